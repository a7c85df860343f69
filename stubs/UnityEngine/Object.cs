// Stand-in for the Unity engine: UnityEngine.Object (not Unity's code). Destroyed objects compare
// equal to null, Instantiate copies a hierarchy as Unity's serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId = 1;
        readonly int instanceId = nextId++;
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoop.ScheduleDestroy(obj, t); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var c in PlayerLoop.LiveComponents())
                if (c is T t && c.gameObject.activeInHierarchy) return t;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var c in PlayerLoop.LiveComponents())
                if (c is T t && c.gameObject.activeInHierarchy) list.Add(t);
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                new Copier().CopyFields(original, copy);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var copier = new Copier();
            GameObject clone = copier.CopyHierarchy(source);
            clone.name = source.name + "(Clone)";
            copier.Finish();
            clone.ActivateIfNeeded();
            return (T)(original is Component ? copier.Map[original] : clone);
        }

        /// <summary>Gives a new script's null serialized fields the empty values Unity's serializer makes.</summary>
        internal static void FillSerializedDefaults(object target)
        {
            if (!(target is MonoBehaviour)) return;
            for (var type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Copier.IsSerialized(f) || f.GetValue(target) != null) continue;
                    var ft = f.FieldType;
                    if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsClass && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false)
                        && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                        f.SetValue(target, Activator.CreateInstance(ft, true));
                }
        }

        /// <summary>Copies a GameObject hierarchy the way Unity's serializer does.</summary>
        class Copier
        {
            public readonly Dictionary<object, Object> Map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            readonly List<(Component from, Component to)> pairs = new List<(Component, Component)>();

            public GameObject CopyHierarchy(GameObject source)
            {
                var go = new GameObject(source.name);
                go.SetActiveSilently(source.activeSelf);
                go.tag = source.tag;
                go.layer = source.layer;
                Map[source] = go;
                foreach (var comp in source.ComponentList)
                {
                    Component copy;
                    if (comp is Transform)
                    {
                        if (comp is RectTransform && !(go.transform is RectTransform)) go.UseRectTransform();
                        copy = go.transform;
                        var t = (Transform)comp;
                        go.transform.localPosition = t.localPosition;
                        go.transform.localRotation = t.localRotation;
                        go.transform.localScale = t.localScale;
                    }
                    else copy = go.AddComponentDeferred(comp.GetType());
                    Map[comp] = copy;
                    pairs.Add((comp, copy));
                }
                foreach (Transform child in source.transform)
                {
                    var childCopy = CopyHierarchy(child.gameObject);
                    childCopy.transform.SetParent(go.transform, false);
                }
                return go;
            }

            public void Finish()
            {
                foreach (var (from, to) in pairs)
                {
                    if (from is Behaviour b) ((Behaviour)to).SetEnabledSilently(b.enabled);
                    CopyFields(from, to);
                }
            }

            public void CopyFields(object from, object to)
            {
                for (var type = from.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
                {
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!IsSerialized(f)) continue;
                        f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType));
                    }
                }
            }

            internal static bool IsSerialized(FieldInfo f)
            {
                if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
                if (f.DeclaringType.Namespace != null && f.DeclaringType.Namespace.StartsWith("UnityEngine")) return true;
                return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
            }

            object CopyValue(object value, Type declared)
            {
                // A null value stays null in the copy; Unity's serializer instead gives a null
                // serialized string, list, array or serializable class field an empty value.
                if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
                if (value is Object o) return Map.TryGetValue(o, out var mapped) ? mapped : o;
                // A listener on an object of the copied hierarchy is bound to that object's copy.
                if (value is Delegate d)
                    return d.Target is Object target && Map.TryGetValue(target, out var copied) ? Delegate.CreateDelegate(d.GetType(), copied, d.Method) : d;
                if (value is Array array)
                {
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), null), i);
                    return copy;
                }
                var vt = value.GetType();
                if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(vt);
                    foreach (var item in (IList)value) list.Add(CopyValue(item, null));
                    return list;
                }
                if (vt.IsDefined(typeof(SerializableAttribute), false) && !(vt.Namespace ?? "").StartsWith("System"))
                {
                    object copy = vt.IsValueType ? value : Activator.CreateInstance(vt, true);
                    CopyFields(value, copy);
                    return copy;
                }
                // Any other reference, such as a dictionary, is shared by original and copy here;
                // Unity does not serialize such fields, so its copy keeps the field's initial
                // value.
                return value;
            }
        }
    }
}
