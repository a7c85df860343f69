// Stand-in for the Unity engine: GameObject (not Unity's code). Holds the components and the
// active state; Awake and OnEnable wait for the first activation of an inactive object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> ComponentList = new List<Component>();
        bool activeSelf_ = true;
        Transform transform_;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform_ = new Transform();
            Attach(transform_);
            PlayerLoop.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return transform_; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored here; Unity throws for a tag that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf_ && (transform_.parent == null || transform_.parent.gameObject.activeInHierarchy); }
        }
        public bool CompareTag(string t) { return tag == t; }

        /// <summary>Makes this object's transform a RectTransform, as UI objects have.</summary>
        internal void UseRectTransform()
        {
            var rect = new RectTransform();
            rect.CopyFrom(transform_);
            ComponentList[0] = rect;
            rect.gameObject_ = this;
            transform_ = rect;
        }

        void Attach(Component c)
        {
            c.gameObject_ = this;
            c.name = name;
            ComponentList.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = AddComponentDeferred(type);
            if (c is Transform) return c;
            if (activeInHierarchy) PlayerLoop.Awaken(c);
            return c;
        }

        internal Component AddComponentDeferred(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (!(transform_ is RectTransform)) UseRectTransform();
                return transform_;
            }
            if (type == typeof(Transform)) return transform_;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.Selectable).IsAssignableFrom(type)
                || type == typeof(Canvas) || type == typeof(CanvasGroup))
            {
                if (!(transform_ is RectTransform)) UseRectTransform();
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Object.FillSerializedDefaults(c);
            Attach(c);
            PlayerLoop.Register(c);
            return c;
        }

        internal void RemoveComponent(Component c) { ComponentList.Remove(c); }

        public void SetActive(bool value)
        {
            if (value == activeSelf_) return;
            bool wasActive = activeInHierarchy;
            activeSelf_ = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive) PlayerLoop.ActivationChanged(this, isActive);
        }

        internal void SetActiveSilently(bool value) { activeSelf_ = value; }

        /// <summary>Runs Awake and OnEnable of an object that has just become active in the scene.</summary>
        internal void ActivateIfNeeded()
        {
            if (activeInHierarchy) PlayerLoop.ActivationChanged(this, true);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in ComponentList) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() { var list = new List<T>(); CollectOwn(list); return list.ToArray(); }

        void CollectOwn<T>(List<T> list)
        {
            foreach (var c in ComponentList) if (c is T t && !c.destroyed) list.Add(t);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var list = GetComponentsInChildren<T>(includeInactive);
            return list.Length > 0 ? list[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            CollectOwn(list);
            foreach (Transform child in transform_) child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform_; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>
        /// Nothing happens when no component has the method; Unity's default option logs an error
        /// then.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in ComponentList.ToArray())
                if (c is MonoBehaviour mb) PlayerLoop.Send(mb, methodName, value);
        }
    }
}
