// Stand-in for Unity's engine (UnityEngine): objects, components and the messages Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Only this conversion notices destruction here. Unity also overloads == and != so that a
        /// destroyed object equals null; this stub does not, so == null stays a plain reference
        /// check.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null && !o._destroyed; }

        /// <summary>
        /// Unity's optional delay argument is absent here.
        /// </summary>
        public static void Destroy(Object obj) { PlayerLoop._pendingDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject._keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject._all.Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> _all = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        internal bool _keepOnLoad;
        bool _activeSelf = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { _gameObject = this };
            _components.Add(transform);
            _all.Add(this);
        }

        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { _gameObject = this };
            _components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
                behaviour.Activate();
            return component;
        }

        public T GetComponent<T>() { return _components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
                Propagate(value);
        }

        void Propagate(bool active)
        {
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                    behaviour.Activate();
                else if (behaviour.enabled)
                    behaviour.Deactivate();
            }
            foreach (Transform child in transform._children.ToList())
                if (child.gameObject._activeSelf)
                    child.gameObject.Propagate(active);
        }

        /// <summary>
        /// A method name that no behaviour has is ignored silently here; Unity's SendMessage with
        /// its default RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
                behaviour.Send(methodName, value);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a slash-separated path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return _all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
        /// <summary>
        /// A tag that was never defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return _all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        internal void DestroyNow()
        {
            if (_destroyed)
                return;
            foreach (Transform child in transform._children.ToList())
                child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component component in _components.ToList())
                component.DestroyNow(wasActive);
            _destroyed = true;
            if (transform.parent != null)
                transform.parent._children.Remove(transform);
            _all.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            found.AddRange(t.gameObject._components.OfType<T>());
            foreach (Transform child in t._children)
                Collect(child, found);
        }

        internal virtual void DestroyNow(bool wasActive)
        {
            _destroyed = true;
            _gameObject._components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && behaviour._awoken && gameObject.activeInHierarchy)
                    behaviour.Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal string _methodName;
        internal bool _done;
        int _frame;
        double _until;
        WWW _www;

        internal bool Ready
        {
            get { return !_done && Time.frameCount > _frame && Time._time >= _until && (_www == null || _www.isDone); }
        }

        internal void Step()
        {
            try
            {
                if (!_routine.MoveNext())
                {
                    _done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                _done = true;
                Debug.LogError(e);
                return;
            }
            _frame = Time.frameCount;
            // Only WaitForSeconds and WWW hold a coroutine back here. Any other yielded value,
            // including a Coroutine or IEnumerator that Unity would wait to finish, resumes it on
            // the next frame.
            WaitForSeconds wait = _routine.Current as WaitForSeconds;
            _until = wait != null ? Time._time + wait._seconds : 0;
            _www = _routine.Current as WWW;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal bool _awoken;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { _owner = this, _routine = routine };
            PlayerLoop._coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = StartCoroutine((IEnumerator)Send(methodName));
            coroutine._methodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in PlayerLoop._coroutines)
                if (coroutine._owner == this && coroutine._methodName == methodName)
                    coroutine._done = true;
        }

        internal void Activate()
        {
            if (!_awoken)
            {
                _awoken = true;
                Send("Awake");
            }
            if (enabled && !_destroyed && gameObject.activeInHierarchy)
                Send("OnEnable");
        }

        internal void Deactivate()
        {
            Send("OnDisable");
            PlayerLoop.StopCoroutines(this);
        }

        internal override void DestroyNow(bool wasActive)
        {
            if (wasActive && enabled && _awoken)
                Deactivate();
            if (_awoken)
                Send("OnDestroy");
            PlayerLoop.StopCoroutines(this);
            base.DestroyNow(wasActive);
        }

        internal object Send(string methodName, object value = null)
        {
            MethodInfo method = FindMessage(GetType(), methodName);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMessage(Type type, string methodName)
        {
            Dictionary<string, MethodInfo> methods;
            if (!_messages.TryGetValue(type, out methods))
                _messages[type] = methods = new Dictionary<string, MethodInfo>();
            MethodInfo method;
            if (!methods.TryGetValue(methodName, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                methods[methodName] = method;
            }
            return method;
        }
    }
}
