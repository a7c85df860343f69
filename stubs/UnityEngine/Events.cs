// Stand-in for the Unity engine: UnityEvent and UnityAction (not Unity's code).
// Persistent listeners (those a scene sets up; the host adds them with AddPersistentListener) are
// copied by Instantiate (bound to the copy of their target where it is in the copied hierarchy) and
// run first; listeners added with AddListener are not copied, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> persistent = new List<UnityAction>();
        [NonSerialized] List<UnityAction> runtime = new List<UnityAction>();

        public void AddListener(UnityAction call) { runtime.Add(call); }
        public void RemoveAllListeners() { runtime.Clear(); }
        // Host helper (not Unity API): a listener as set up in the inspector.
        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }

        public void Invoke()
        {
            foreach (var call in persistent.ToArray()) call();
            foreach (var call in runtime.ToArray()) call();
        }
    }
}
