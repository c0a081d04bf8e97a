// Stand-in for the Unity player: runs the game's [RuntimeInitializeOnLoadMethod] start, then runs
// frames on commands read one a line: wait SECONDS, click NAME, down NAME, up NAME, drag NAME DX,
// type TEXT, pause, resume, show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        static float fixedAccumulator;

        static int FrameRate { get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 60; } }

        public static void Run(TextReader commands, params Assembly[] game)
        {
            foreach (MethodInfo start in game.SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
            {
                start.Invoke(null, null);
            }
            Frame(1f / FrameRate);
            string line;
            while ((line = commands.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                try
                {
                    Command(line);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            PlayerPrefs.Save();
        }

        static void Command(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "wait":
                    int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * FrameRate);
                    for (int i = 0; i < frames; i++) Frame(1f / FrameRate);
                    break;
                case "click":
                    Button button = World.Hierarchy().Select(go => go.GetComponent<Button>())
                        .FirstOrDefault(b => b != null && b.enabled && (b.name == arg || Label(b.gameObject) == arg));
                    if (button == null) Console.WriteLine("player: no button " + arg);
                    else if (!button.interactable) Console.WriteLine("player: button " + arg + " is not interactable");
                    else button.onClick.Invoke();
                    break;
                case "down": Trigger(arg, EventTriggerType.PointerDown); break;
                case "up": Trigger(arg, EventTriggerType.PointerUp); break;
                case "drag":
                    string[] parts = arg.Split(' ');
                    Input.touches = new[] { new Touch { deltaPosition = new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), 0) } };
                    Trigger(parts[0], EventTriggerType.Drag);
                    Input.touches = new Touch[0];
                    Trigger(parts[0], EventTriggerType.EndDrag);
                    break;
                case "type":
                    if (TouchScreenKeyboard.open == null) { Console.WriteLine("player: no keyboard is open"); break; }
                    TouchScreenKeyboard.open.text = arg;
                    TouchScreenKeyboard.open.done = true;
                    TouchScreenKeyboard.open = null;
                    break;
                case "pause": World.Broadcast("OnApplicationPause", true); break;
                case "resume": World.Broadcast("OnApplicationPause", false); break;
                case "show": Show(); break;
                default: Console.WriteLine("player: unknown command " + line); break;
            }
        }

        static string Label(GameObject go)
        {
            Text text = go.GetComponentInChildren<Text>();
            return text == null ? null : text.text;
        }

        static void Trigger(string name, EventTriggerType type)
        {
            EventTrigger trigger = World.Hierarchy().Where(go => go.name == name).Select(go => go.GetComponent<EventTrigger>()).FirstOrDefault(t => t != null);
            if (trigger == null) { Console.WriteLine("player: nothing to touch named " + name); return; }
            foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToArray())
                entry.callback.Invoke(new BaseEventData());
        }

        /// <summary>Prints the screen: every active Text and Button that is not faded out, in hierarchy order.</summary>
        static void Show()
        {
            Console.WriteLine("--- screen ---");
            foreach (GameObject go in World.Hierarchy())
            {
                Button b = go.GetComponent<Button>();
                Image image = go.GetComponent<Image>();
                if (b != null && b.enabled && (image == null || image.color.a > 0))
                    Console.WriteLine("button " + go.name + (image != null && image.sprite ? " [" + image.sprite.name + "]" : "") + (b.interactable ? "" : " (disabled)"));
                Text t = go.GetComponent<Text>();
                if (t != null && t.enabled && t.color.a > 0) Console.WriteLine("text " + go.name + ": " + t.text.Replace("\n", "\\n"));
            }
            Console.WriteLine("--------------");
        }

        /// <summary>One frame: fixed steps of scaled time, Start, Update, coroutines, then destruction.</summary>
        static void Frame(float dt)
        {
            // Every frame lasts exactly one over the frame rate, so deltaTime is the same each
            // frame, unlike Unity, where it follows the real time a frame took.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                World.CallStarts();
                // Time.deltaTime keeps the frame's value during FixedUpdate here, while Unity
                // returns fixedDeltaTime there.
                World.Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Coroutine.Step(true);
                World.FlushDestroy();
            }
            World.CallStarts();
            World.Broadcast("Update");
            Coroutine.Step(false);
            Camera.CheckVisibility();
            World.FlushDestroy();
        }
    }
}
