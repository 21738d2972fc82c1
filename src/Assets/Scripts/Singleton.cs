/*
 * Returns the first active component of type T, or creates a GameObject named after T with a new T
 * when none is found. The Common version forwards to it, and each read searches again.
 */
using UnityEngine;

namespace WelbeVel
{
    public static class Singleton<T> where T : MonoBehaviour, new()
    {
        public static T instance
        {
            get
            {
                T found = Object.FindObjectOfType<T>();
                return found ? found : new GameObject(typeof(T).Name).AddComponent<T>();
            }
        }
    }
}

namespace WelbeVel.Common
{
    public static class Singleton<T> where T : MonoBehaviour, new()
    {
        public static T Instance
        {
            get { return WelbeVel.Singleton<T>.instance; }
        }
    }
}
