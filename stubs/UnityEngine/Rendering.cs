// Stand-in for the Unity engine's rendering and sound parts. Nothing is drawn or heard: they hold
// the state the scripts set and read, and the camera tells which renderers left its view.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public int sortingOrder;
        [System.NonSerialized] internal bool? wasVisible;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main
        {
            get { return World.components.OfType<Camera>().FirstOrDefault(c => c && c.enabled && c.gameObject.activeInHierarchy); }
        }

        /// <summary>Sends OnBecameInvisible to each object whose renderer left the main camera's view.</summary>
        internal static void CheckVisibility()
        {
            Camera cam = main;
            if (cam == null) return;
            Vector3 c = cam.transform.position;
            float hh = cam.orthographicSize + 1, hw = cam.orthographicSize * cam.aspect + 1;
            foreach (Renderer r in World.components.OfType<Renderer>().ToArray())
            {
                if (!r || !r.gameObject.activeInHierarchy) continue;
                Vector3 p = r.transform.position;
                bool visible = System.Math.Abs(p.x - c.x) <= hw && System.Math.Abs(p.y - c.y) <= hh;
                if (r.wasVisible == true && !visible) r.gameObject.SendMessage("OnBecameInvisible");
                r.wasVisible = visible;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        bool playing, paused;
        float startedAt;

        /// <summary>A clip that does not loop stops playing once its length has passed.</summary>
        public bool isPlaying
        {
            get { return playing && !paused && clip != null && (loop || Time.time < startedAt + clip.length / System.Math.Max(pitch, 0.01f)); }
        }

        public void Play() { playing = true; paused = false; startedAt = Time.time; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public void Stop() { playing = false; paused = false; }
    }
}
