// Stand-in for DOTween (DG.Tweening), only the delayed call CameraTouch uses: it calls back after
// that many seconds of game time, unless killed first.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal bool _killed;
    }

    public static class DOVirtual
    {
        class Runner : MonoBehaviour { }

        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            Runner runner = Object.FindObjectOfType<Runner>();
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
                Object.DontDestroyOnLoad(runner.gameObject);
            }
            Tween tween = new Tween();
            runner.StartCoroutine(Call(delay, callback, tween));
            return tween;
        }

        static IEnumerator Call(float delay, TweenCallback callback, Tween tween)
        {
            yield return new WaitForSeconds(delay);
            if (!tween._killed)
                callback();
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// Complete is ignored here; in DOTween, Kill(true) completes the tween first, so a pending
        /// delayed call would still fire its callback.
        /// </summary>
        public static void Kill(this Tween tween, bool complete = false)
        {
            if (tween != null)
                tween._killed = true;
        }
    }
}
