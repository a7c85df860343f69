// Stand-in for the Unity engine: the player loop (not Unity's code). Runs the messages in Unity's
// order: Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, then the destroys that are due;
// within each, the scripts in their execution order (DefaultExecutionOrder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Coroutine, Func<bool>> waits = new Dictionary<Coroutine, Func<bool>>();
        static readonly List<(Object obj, float due)> pendingDestroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
        static float fixedAccumulator;
        static bool endOfFrame;

        internal static void Register(GameObject go) { objects.Add(go); }
        /// <summary>Keeps the components in script execution order; those of one order stay in the order they were made in.</summary>
        internal static void Register(Component c)
        {
            int order = Order(c.GetType());
            components.Insert(components.FindLastIndex(other => Order(other.GetType()) <= order) + 1, c);
        }

        static int Order(Type type)
        {
            if (!orders.TryGetValue(type, out var order))
                orders[type] = order = type.GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0;
            return order;
        }

        internal static IEnumerable<Component> LiveComponents() { return components.FindAll(c => !c.destroyed); }

        static MethodInfo Find(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            messages[(type, name)] = m;
            return m;
        }

        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is rethrown, so it leaves Frame and the rest of the frame
                // does not run; Unity logs the exception and goes on with the next script.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is MonoBehaviour mb)
            {
                Send(mb, "Awake", null);
                if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable", null);
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (var c in go.ComponentList.ToArray())
            {
                if (c.destroyed || go.activeInHierarchy != active) continue;
                if (active)
                {
                    if (!c.awoken) Awaken(c);
                    else if (c is MonoBehaviour mb && mb.enabled) Send(mb, "OnEnable", null);
                }
                else if (c is MonoBehaviour mb && c.awoken)
                {
                    StopAllCoroutines(mb);
                    if (mb.enabled) Send(mb, "OnDisable", null);
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (!mb.awoken) { Awaken(mb); return; }
            Send(mb, enabled ? "OnEnable" : "OnDisable", null);
        }

        // Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
            {
                Finish(co);
                return;
            }
            var current = co.routine.Current;
            float startTime = Time.time, startUnscaled = Time.unscaledTime;
            int frame = Time.frameCount;
            switch (current)
            {
                case WaitForSeconds w: waits[co] = () => Time.time >= startTime + w.seconds; break;
                case WaitForSecondsRealtime w: waits[co] = () => Time.unscaledTime >= startUnscaled + w.seconds; break;
                case WaitForEndOfFrame _: waits[co] = () => endOfFrame; break;
                case Coroutine inner: waits[co] = () => inner.done; break;
                case IEnumerator nested: var child = StartCoroutine(co.owner, nested); waits[co] = () => child.done; break;
                default: waits[co] = () => Time.frameCount > frame; break;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            waits.Remove(co);
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && waits.TryGetValue(co, out var ready) && ready()) Advance(co);
        }
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.ToArray()) if (ReferenceEquals(co.owner, owner)) Finish(co);
        }

        // Destroy

        internal static void ScheduleDestroy(Object obj, float delay) { pendingDestroys.Add((obj, Time.time + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyObject(go);
            else if (obj is Component c)
            {
                // This stub throws; Unity logs this as an error and leaves the Transform in place.
                if (c is Transform) throw new InvalidOperationException("Can't destroy Transform component of '" + c.name + "'.");
                DestroyComponent(c);
                c.gameObject.RemoveComponent(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (var c in go.ComponentList.ToArray())
                if (c is MonoBehaviour mb && active && mb.awoken && mb.enabled && !mb.destroyed) { StopAllCoroutines(mb); Send(mb, "OnDisable", null); }
            foreach (var c in go.ComponentList.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy", null);
            foreach (Transform child in go.transform) DestroyObject(child.gameObject);
            foreach (var c in go.ComponentList) c.destroyed = true;
            go.transform.DetachForDestroy();
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable", null);
                if (mb.awoken) Send(mb, "OnDestroy", null);
            }
            c.destroyed = true;
        }

        // The frame

        static bool Runs(Component c) { return !c.destroyed && c.IsEnabledForLoop && c.gameObject.activeInHierarchy; }

        static void Each(string message, Component[] snapshot)
        {
            foreach (var c in snapshot)
                if (c is MonoBehaviour mb && Runs(c)) Send(mb, message, null);
        }

        internal static void Frame(float dt)
        {
            Time.BeginFrame(dt);
            Input.BeginFrame();
            endOfFrame = false;

            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.started && mb.awoken && Runs(mb)) { mb.started = true; Send(mb, "Start", null); }

            fixedAccumulator += Time.deltaTime;
            // Unity caps the time caught up in one frame at Time.maximumDeltaTime; this
            // accumulator has no cap, so a long frame runs every fixed step it owes.
            while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.BeginFixedStep();
                var snapshot = components.ToArray();
                Each("FixedUpdate", snapshot);
                foreach (var c in snapshot) if (!(c is MonoBehaviour) && Runs(c)) c.EngineFixedUpdate(Time.fixedDeltaTime);
                Time.EndFixedStep();
            }

            var all = components.ToArray();
            foreach (var c in all)
                if (c is MonoBehaviour mb && mb.started && Runs(mb)) Send(mb, "Update", null);
            foreach (var c in all) if (!(c is MonoBehaviour) && Runs(c)) c.EngineUpdate(Time.deltaTime);
            RunCoroutines();
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && mb.started && Runs(mb)) Send(mb, "LateUpdate", null);
            Each("OnGUI", components.ToArray());
            endOfFrame = true;
            RunCoroutines();

            foreach (var pending in pendingDestroys.ToArray())
                if (pending.due <= Time.time)
                {
                    pendingDestroys.Remove(pending);
                    DestroyNow(pending.obj);
                }
            components.RemoveAll(c => c.destroyed);
            objects.RemoveAll(o => o.destroyed);
        }

        internal static void Clear()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null)
                {
                    try { DestroyObject(go); }
                    catch (Exception) { }
                }
            foreach (var c in components) c.destroyed = true;
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            waits.Clear();
            pendingDestroys.Clear();
            fixedAccumulator = 0f;
        }
    }
}
