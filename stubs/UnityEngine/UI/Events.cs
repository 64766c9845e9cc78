// Stands in for Unity's UnityEngine.Events: listeners are kept and called for real; a UnityEvent's Inspector
// calls too (before the others, as Unity does).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        readonly List<PersistentCall> persistent = new List<PersistentCall>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var p in persistent.ToArray()) ((UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), p.target, p.method))(); foreach (var c in calls.ToArray()) c(); }
        // A call set in the Inspector (for host/): an object's public method, kept by Instantiate on the copy's object;
        // RemoveAllListeners leaves it.
        public void AddPersistentListener(UnityAction call) => persistent.Add(new PersistentCall { target = (Object)call.Target, method = call.Method.Name });
        class PersistentCall { public Object target; public string method; }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}
