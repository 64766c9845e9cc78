// Stands in for Unity's UnityEngine.Events: listeners are kept and called for real; a UnityEvent's Inspector
// calls too (before the others, as Unity does).
using System.Collections.Generic;
using System.Reflection;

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
        public void Invoke()
        {
            foreach (var p in persistent.ToArray())
                p.target.GetType().GetMethod(p.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.GetTypeArray(p.arguments))
                    .Invoke(p.target, BindingFlags.DoNotWrapExceptions, null, p.arguments, null);
            foreach (var c in calls.ToArray()) c();
        }
        // A call set in the Inspector (for host/): an object's public method, with no argument or the one static argument
        // the Inspector allows, kept by Instantiate on the copy's object; RemoveAllListeners leaves it.
        public void AddPersistentListener(UnityAction call) => persistent.Add(new PersistentCall { target = (Object)call.Target, method = call.Method.Name, arguments = new object[0] });
        public void AddPersistentListener<T>(UnityAction<T> call, T argument) => persistent.Add(new PersistentCall { target = (Object)call.Target, method = call.Method.Name, arguments = new object[] { argument } });
        class PersistentCall { public Object target; public string method; public object[] arguments; }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}
