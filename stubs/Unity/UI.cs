/*
 * Stand-in for UnityEngine.SceneManagement, UnityEngine.Events, UnityEngine.UI,
 * UnityEngine.EventSystems and TMPro (not Unity itself): scene loading through the host's
 * builders, UnityEvent with persistent (scene-wired) and runtime listeners, and the UI components
 * the scripts use, holding their state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestScene(sceneName, operation);
            return operation;
        }

        public static Scene GetActiveScene() { return new Scene(Engine.ActiveScene); }
        internal static void RaiseLoaded(string name) { Engine.Catch(() => sceneLoaded?.Invoke(new Scene(name), LoadSceneMode.Single)); }
        internal static void Reset() { sceneLoaded = null; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>A listener wired in the scene: target.method(argument), or the event's own argument when dynamic.</summary>
        sealed class PersistentCall
        {
            public Object target;
            public string method;
            public object argument;
            public bool dynamic;
        }

        readonly List<PersistentCall> persistent = new List<PersistentCall>();

        public void AddPersistentListener(Object target, string method, object argument = null, bool dynamic = false)
        {
            persistent.Add(new PersistentCall { target = target, method = method, argument = argument, dynamic = dynamic });
        }

        protected void InvokePersistent(object eventArgument)
        {
            foreach (PersistentCall call in persistent.ToList())
            {
                if (call.target == null) continue;
                object argument = call.dynamic ? eventArgument : call.argument;
                MethodInfo m = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(x => x.Name == call.method && x.GetParameters().Length == (argument == null && !call.dynamic ? 0 : 1));
                if (m == null) throw new MissingMethodException(call.target.GetType().Name, call.method);
                Engine.Catch(() => m.Invoke(call.target, m.GetParameters().Length == 0 ? null : new[] { argument }));
            }
        }

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (PersistentCall call in persistent)
                copy.AddPersistentListener(call.target != null && map.TryGetValue(call.target, out Object t) ? t : call.target, call.method,
                    call.argument is Object o && map.TryGetValue(o, out Object a) ? a : call.argument, call.dynamic);
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction call in listeners.ToList()) Engine.Catch(() => call());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> call in listeners.ToList()) Engine.Catch(() => call(arg0));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f, maxValue = 1f;
        float current;

        public float value
        {
            get { return current; }
            set
            {
                // Unlike Unity's Slider there is no wholeNumbers rounding, and minValue and
                // maxValue are plain fields, so changing them does not re-clamp the value as
                // Unity's setters do.
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        string current = "";

        public string text
        {
            get { return current; }
            set
            {
                string v = value ?? "";
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    /// <summary>
    /// Lays out nothing in this stub; Unity's HorizontalLayoutGroup positions and sizes its
    /// children in a row.
    /// </summary>
    public class HorizontalLayoutGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Receives the pointer's drag events; the host's drag command plays its part.</summary>
    public class EventTrigger : MonoBehaviour { }
}

namespace TMPro
{
    /// <summary>
    /// Derives from UI.Text here, so it has a text field and GetComponent&lt;Text&gt; finds it; in
    /// TMPro it derives from TMP_Text, which is not a UI.Text.
    /// </summary>
    public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
