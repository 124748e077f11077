/*
 * Stand-in for the engine's UI, events, input events and scene loading, not the engine: only the
 * members that the game's scripts and the console host in example/ use.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0)
        {
            foreach (var call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        [NonSerialized] public UnityEvent onClick = new();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    // Setting isOn or value to a new value invokes onValueChanged, as in the engine.
    public class Toggle : Behaviour
    {
        bool m_IsOn = true;
        public bool interactable = true;
        [NonSerialized] public UnityEvent<bool> onValueChanged = new();

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Behaviour
    {
        float m_Value;
        [NonSerialized] public UnityEvent<float> onValueChanged = new();

        public float value
        {
            get => m_Value;
            set
            {
                value = Mathf.Clamp(value, 0f, 1f);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Stand-in only: the host registers one builder a scene name, which makes that scene's
        // objects as the editor would have saved them.
        public static readonly Dictionary<string, Action> builders = new();
        internal static string next;
        static string active;

        // The scene is replaced before the next frame.
        public static void LoadScene(string sceneName) => next = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };

        // Every object but those kept by DontDestroyOnLoad goes, then the new scene's objects are
        // made and woken, as a loaded scene's are.
        internal static void Load()
        {
            string name = next;
            next = null;
            if (!builders.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded: it has no builder.");
                return;
            }
            foreach (var go in GameObject.all)
                if (!go.kept && go.transform.parent == null) Engine.Kill(go);
            Engine.Flush();
            int first = GameObject.all.Count;
            active = name;
            Engine.loading = true;
            try { build(); }
            finally { Engine.loading = false; }
            foreach (var go in GameObject.all.GetRange(first, GameObject.all.Count - first))
                if (go.activeInHierarchy)
                    foreach (var component in go.components) Engine.Wake(component);
        }
    }
}

namespace UnityEngine.Rendering
{
    // Background.cs imports this namespace and uses none of its members; this keeps it defined.
    internal static class Placeholder { }
}
