// Stand-in for the Unity engine: the headless world that holds every object, sends the messages
// by name (Awake, OnEnable, Start, Update, FixedUpdate, ...) and clones hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The method of that name on the most derived type that declares one, private ones too.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        internal static void Invoke(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>The object and its descendants in hierarchy order.</summary>
        internal static IEnumerable<GameObject> Subtree(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.activeInHierarchy) yield break;
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
                foreach (GameObject go in Subtree(child.gameObject, includeInactive))
                    yield return go;
        }

        /// <summary>Every live object in hierarchy order, roots in the order they were made.</summary>
        internal static IEnumerable<GameObject> Hierarchy()
        {
            return objects.Where(go => go.transform.parent == null).ToArray().SelectMany(go => Subtree(go, false));
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || !mb || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Invoke(mb, "Awake", null);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable", null);
        }

        /// <summary>Sends Awake and OnEnable, or OnDisable, when an object's subtree turns active or inactive.</summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now)
            {
                foreach (GameObject g in Subtree(go, false).ToArray())
                    foreach (Component c in g.components.ToArray())
                        Awaken(c);
            }
            else
            {
                foreach (GameObject g in Subtree(go, true).Where(g => g.activeSelf).ToArray())
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken && mb.enabled) Invoke(mb, "OnDisable", null);
            }
        }

        internal static void MarkDestroy(GameObject go)
        {
            if (!pendingDestroy.Contains(go)) pendingDestroy.Add(go);
        }

        /// <summary>Destroys what was marked during the step: OnDisable, OnDestroy, then gone.</summary>
        internal static void FlushDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                GameObject go = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (go.destroyed) continue;
                GameObject[] tree = Subtree(go, true).ToArray();
                if (go.activeInHierarchy) go.SetActive(false);
                foreach (GameObject g in tree)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken) Invoke(mb, "OnDestroy", null);
                go.transform.SetParent(null, false);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component c in g.components) c.destroyed = true;
                    components.RemoveAll(c => c.gameObject == g);
                }
            }
        }

        /// <summary>Runs Start on every live, enabled MonoBehaviour that has not started yet.</summary>
        internal static void CallStarts()
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.started || !mb.awoken || !mb || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                Invoke(mb, "Start", null);
            }
        }

        /// <summary>Sends a message to every started, enabled MonoBehaviour of an active object.</summary>
        internal static void Broadcast(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.started || !mb || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                Invoke(mb, message, arg);
            }
        }
    }

    /// <summary>Instantiate: copies a hierarchy and points its references into the original at the copies.</summary>
    internal static class Cloner
    {
        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(source, null, map);
            root.name = source.name + "(Clone)";
            Func<object, object> remap = o => o != null && map.TryGetValue(o, out object v) ? v : o;
            foreach (KeyValuePair<object, object> pair in map.ToArray())
                if (pair.Key is Component c) c.CopyTo((Component)pair.Value, remap);
            root.transform.localPosition = source.transform.position;
            root.transform.localRotation = source.transform.rotation;
            root.transform.localScale = source.transform.lossyScale;
            if (source.activeSelf)
            {
                root.SetActive(true);
            }
            return root;
        }

        static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            if (parent == null) copy.SetActive(false);
            else
            {
                if (!source.activeSelf) copy.SetActive(false);
                copy.transform.SetParent(parent.transform, false);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy, map);
            return copy;
        }

        /// <summary>Engine state is copied whole; a script's fields are copied when public or [SerializeField].</summary>
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.DeclaringType.Assembly == typeof(Cloner).Assembly) return true;
            // Unity never serializes readonly fields, yet a public readonly script field passes
            // this test; Unity also needs [Serializable] on a plain class used as a field type,
            // which is not checked here.
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType);
        }

        internal static object CopyValue(object value, Func<object, object> remap)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return remap(o);
                case Delegate d: return RemapDelegate(d, remap);
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), remap), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, remap));
                    return copy;
                case Events.UnityEventBase e: return e.Copy(remap);
                case EventSystems.EventTrigger.Entry entry:
                    return new EventSystems.EventTrigger.Entry { eventID = entry.eventID, callback = (EventSystems.EventTrigger.TriggerEvent)entry.callback.Copy(remap) };
                default: return value;
            }
        }

        /// <summary>A listener bound to an object of the original, or a closure holding one, is bound to the copy.</summary>
        internal static Delegate RemapDelegate(Delegate d, Func<object, object> remap)
        {
            Delegate result = null;
            foreach (Delegate single in d.GetInvocationList())
            {
                object target = single.Target;
                if (target is Object) target = remap(target);
                else if (target != null && target.GetType().Name.Contains("<>"))
                {
                    object closure = Activator.CreateInstance(target.GetType());
                    foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        f.SetValue(closure, CopyValue(f.GetValue(target), remap));
                    target = closure;
                }
                result = Delegate.Combine(result, target == null ? single : Delegate.CreateDelegate(single.GetType(), target, single.Method));
            }
            return result;
        }
    }
}
