// Stand-in for Unity's engine: UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.SceneManagement.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float minValue = 0;
        public float maxValue = 1;

        /// <summary>
        /// Clamps only when value is set, so changing minValue or maxValue afterwards does not
        /// re-clamp it, unlike Unity, whose range setters do.
        /// </summary>
        public float value { get { return _value; } set { _value = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { _calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in _calls.ToList())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 delta;
        public Vector2 position;
        public Vector2 pressPosition;
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene _active = new Scene { name = "" };

        public static Scene GetActiveScene() { return _active; }

        // Loads at once: the new scene is active and every object that DontDestroyOnLoad does not keep is gone.
        public static void LoadScene(string sceneName)
        {
            _active = new Scene { name = sceneName };
            foreach (GameObject go in GameObject._all.Where(g => g.transform.parent == null && !g._keepOnLoad).ToList())
                go.DestroyNow();
            Debug.Log("SceneManager.LoadScene: " + sceneName);
        }
    }
}
