// Stands in for the DOTween package (DG.Tweening): the two shortcuts src/ calls, moving linearly
// over frames.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>A running move; it sits on the moved object and ends itself when done.</summary>
    public class Tweener : MonoBehaviour
    {
        internal Vector3 from, to;
        internal float duration, elapsed;

        void Update()
        {
            elapsed += Time.deltaTime;
            var t = elapsed >= duration ? 1 : elapsed / duration;
            transform.localPosition = Vector3.Lerp(from, to, t);
            if (t >= 1) { enabled = false; Destroy(this); }
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target)
        {
            var tweens = target.GetComponents<Tweener>();
            foreach (var t in tweens) { t.enabled = false; Object.Destroy(t); }
            return tweens.Length;
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var t = target.gameObject.AddComponent<Tweener>();
            t.from = target.localPosition;
            t.to = endValue;
            t.duration = duration;
            return t;
        }
    }
}
