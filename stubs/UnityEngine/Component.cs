// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (not Unity's code).
// Messages (Awake, Update, ...) are found by name and run by the stand-in's player loop.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;
        internal bool awoken;

        public GameObject gameObject { get { return gameObject_; } }
        public Transform transform { get { return gameObject_.transform; } }
        public override string name { get { return gameObject_ != null ? gameObject_.name : base.name; } set { if (gameObject_ != null) gameObject_.name = value; else base.name = value; } }
        public bool CompareTag(string t) { return gameObject_.CompareTag(t); }
        public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject_.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject_.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject_.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject_.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject_.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject_.GetComponentInParent<T>(); }

        /// <summary>Engine-side work of built-in components each frame (Animator, ...).</summary>
        internal virtual void EngineUpdate(float deltaTime) { }
        /// <summary>Engine-side work of built-in components each fixed step (Rigidbody, ...).</summary>
        internal virtual void EngineFixedUpdate(float fixedDeltaTime) { }
        internal virtual bool IsEnabledForLoop { get { return true; } }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (!destroyed && gameObject != null && gameObject.activeInHierarchy) PlayerLoop.EnabledChanged(this, value);
            }
        }

        public bool isActiveAndEnabled { get { return enabled_ && gameObject != null && gameObject.activeInHierarchy; } }
        internal void SetEnabledSilently(bool value) { enabled_ = value; }
        internal override bool IsEnabledForLoop { get { return enabled_; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>
        /// Only the IEnumerator overload exists; Unity also starts coroutines by method name and
        /// has StopCoroutine and StopAllCoroutines, which this stub lacks.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Derives from YieldInstruction here and has no waitTime; in Unity it is a
    /// CustomYieldInstruction, an IEnumerator whose keepWaiting checks real time.
    /// </summary>
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
