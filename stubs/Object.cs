/*
 * Stand-in for the engine, not the engine: objects, components, their life cycle and the frame
 * loop, only as far as the game's scripts in src/ and the console host in example/ use them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Transform parent) => Engine.Copy(original, original.transform.position, parent);
        /// <summary>
        /// The rotation is ignored here; Unity gives the copy that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) => Engine.Copy(original, position, parent);
        // The object goes at the end of the frame in which t seconds of game time have passed.
        public static void Destroy(Object obj, float t = 0f) => Engine.destroying.Add(new((GameObject)obj, Time.time + t));
        /// <summary>
        /// Only a GameObject is accepted here, and a component throws InvalidCastException, as it
        /// does in Destroy above; Unity keeps or removes just what it is given.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in GameObject.all)
            {
                var found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        // Every live object, in the order it was made; the host reads it to show the scene.
        public static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Deactivating calls no OnDisable here, and neither does disabling a behaviour; Unity
            // calls it in both cases.
            if (value && activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy) Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Depth first over this object and all its children; as in the engine, inactive ones only
        // when asked for.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = includeInactive || activeInHierarchy ? GetComponent<T>() : default;
            foreach (Transform child in transform)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>(includeInactive);
            }
            return found;
        }

        /// <summary>
        /// Only the object's own name is compared here; Unity's Find also takes a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => all.Find(go => go.name == name && go.activeInHierarchy);

        public void SendMessage(string methodName)
        {
            // A message that no component takes is ignored here; Unity's default SendMessage logs
            // an error for it.
            foreach (var component in components.ToArray()) Engine.Call(component, methodName);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new();
        /// <summary>
        /// position is a plain world value here: moving a parent does not move its children, as it
        /// does in Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (value && gameObject.activeInHierarchy) Engine.Wake(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<IEnumerator> routines = new();

        // Runs the routine up to its first yield now; the frame loop resumes it once a frame, or once
        // the time of a WaitForSeconds it yields has passed.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }

        public void StopAllCoroutines() => routines.Clear();
    }

    // Stand-in only, the host's side of the engine: it runs the frames and loads the scenes.
    public static class Engine
    {
        internal static bool loading;
        internal static readonly List<KeyValuePair<GameObject, float>> destroying = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        // Calls a life-cycle method by name, private ones too, as the engine does.
        internal static void Call(Component component, string name)
        {
            var key = (component.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { method?.Invoke(component, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        // Awake once, then OnEnable, for each component of an object that has become active.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var component in go.components.ToArray()) Wake(component);
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }

        internal static void Wake(Component component)
        {
            if (loading) return;
            if (!component.awoken)
            {
                component.awoken = true;
                Call(component, "Awake");
            }
            if (component is not Behaviour b || b.enabled) Call(component, "OnEnable");
        }

        // One frame of dt seconds: a pending scene load, Start, Update, coroutines, LateUpdate, and
        // the destroys that are due; the input set for this frame ends with it.
        public static void Frame(float dt)
        {
            if (SceneManager.next != null) SceneManager.Load();
            Time.time += dt * Time.timeScale;
            var scripts = new List<MonoBehaviour>();
            foreach (var go in GameObject.all)
                foreach (var component in go.components)
                    if (component is MonoBehaviour script) scripts.Add(script);
            var waiting = scripts.ConvertAll(script => script.routines.ToArray());

            foreach (var script in scripts)
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in scripts)
                if (script.started && Live(script)) Call(script, "Update");
            for (int i = 0; i < scripts.Count; i++)
                foreach (var routine in waiting[i])
                    if (scripts[i].gameObject.activeInHierarchy && scripts[i].routines.Contains(routine) && Due(routine) && !routine.MoveNext())
                        scripts[i].routines.Remove(routine);
            foreach (var script in scripts)
                if (script.started && Live(script)) Call(script, "LateUpdate");
            Flush();
            Input.EndFrame();
        }

        static bool Live(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;
        static bool Due(IEnumerator routine) => routine.Current is not WaitForSeconds wait || Time.time >= wait.until;

        internal static void Flush()
        {
            foreach (var due in destroying.ToArray())
                if (due.Value <= Time.time)
                {
                    destroying.Remove(due);
                    Kill(due.Key);
                }
            GameObject.all.RemoveAll(go => go.destroyed);
        }

        internal static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            foreach (var component in go.components)
            {
                component.destroyed = true;
                // Only OnDestroy is called here; Unity calls OnDisable first on active, enabled
                // components.
                if (component.awoken) Call(component, "OnDestroy");
            }
            foreach (Transform child in go.transform) Kill(child.gameObject);
            go.transform.SetParent(null);
        }

        // A deep copy of the original's hierarchy; the components get the original's field values,
        // with references into that hierarchy pointing at the copies.
        internal static GameObject Copy(GameObject original, Vector3 position, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Clone(original, parent, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var pair in copies)
                if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, copies);
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var go = new GameObject(original.name) { active = original.active };
            go.transform.SetParent(parent);
            go.transform.position = original.transform.position;
            go.transform.localScale = original.transform.localScale;
            copies[original] = go;
            copies[original.transform] = go.transform;
            foreach (var component in original.components)
            {
                var made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = go;
                go.components.Add(made);
                copies[component] = made;
            }
            foreach (Transform child in original.transform) Clone(child.gameObject, go.transform, copies);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field but [NonSerialized] ones is copied here, private ones without
                    // SerializeField too, and lists and other objects are shared, not copied;
                    // Unity's Instantiate copies only serialized fields.
                    if (field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    var value = field.GetValue(from);
                    field.SetValue(to, value is Object o && copies.TryGetValue(o, out var copy) ? copy : value);
                }
        }
    }
}
