// Stand-in for Unity's player loop and Time: the host (the example or a test) runs frames with PlayerLoop.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double _time;
        static double _fixedTime;

        public static float time { get { return (float)_time; } }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }

        internal static int FixedSteps()
        {
            int steps = 0;
            // Unity limits this catch-up through Time.maximumDeltaTime; here a long step runs
            // every fixed step it covers.
            while (_fixedTime + fixedDeltaTime <= _time + 1e-6)
            {
                _fixedTime += fixedDeltaTime;
                steps++;
            }
            return steps;
        }

        internal static void Reset()
        {
            _time = _fixedTime = 0;
            deltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }
    }

    // The one class beyond Unity's API: it runs frames as Unity's player loop would.
    public static class PlayerLoop
    {
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal static readonly List<Object> _pendingDestroy = new List<Object>();

        public static void Step(float deltaTime = 0.02f, KeyCode keyUp = KeyCode.None)
        {
            Input._keyUp = keyUp;
            Time.frameCount++;
            float scaled = deltaTime * Time.timeScale;
            Time._time += scaled;
            DestroyPending();

            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour._started || !IsLive(behaviour))
                    continue;
                behaviour._started = true;
                System.Collections.IEnumerator routine = behaviour.Send("Start") as System.Collections.IEnumerator;
                if (routine != null)
                    behaviour.StartCoroutine(routine);
            }

            // Unity makes Time.time return the fixed time inside FixedUpdate; here it keeps the
            // frame's time.
            Time.deltaTime = Time.fixedDeltaTime;
            for (int i = Time.FixedSteps(); i > 0; i--)
                Broadcast("FixedUpdate");
            Time.deltaTime = scaled;
            Broadcast("Update");

            foreach (Coroutine coroutine in _coroutines.ToList())
                if (coroutine.Ready)
                    coroutine.Step();
            _coroutines.RemoveAll(c => c._done);

            Broadcast("LateUpdate");
            DestroyPending();
            Input._keyUp = KeyCode.None;
        }

        // Objects destroyed outside a frame, as in Awake at a scene load, are gone before the next frame starts them.
        static void DestroyPending()
        {
            foreach (Object obj in _pendingDestroy.ToList())
            {
                GameObject go = obj as GameObject;
                if (go != null)
                    go.DestroyNow();
                else if (!obj._destroyed)
                    ((Component)obj).DestroyNow(((Component)obj).gameObject.activeInHierarchy);
            }
            _pendingDestroy.Clear();
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
                Step(deltaTime);
        }

        // Starts the player afresh: an empty scene, no coroutines, empty prefs and time at zero.
        public static void Reset()
        {
            foreach (GameObject go in GameObject._all.ToList())
                go.DestroyNow();
            _coroutines.Clear();
            _pendingDestroy.Clear();
            PlayerPrefs.DeleteAll();
            Time.Reset();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in _coroutines)
                if (coroutine._owner == owner)
                    coroutine._done = true;
        }

        static List<MonoBehaviour> Live()
        {
            return GameObject._all.Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList();
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return !behaviour._destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Live())
                if (behaviour._started && IsLive(behaviour))
                    behaviour.Send(message);
        }
    }
}
