using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// The [GameDesignParam] fields, each kept under its category and its name, and set from the
    /// remote values, which hold { category: { field name: value } }. The fields of an object with a
    /// GameDesignParamOverride are kept under its nameOverride: { category: { nameOverride: { field
    /// name: value } } }. A field the values don't hold keeps its value.
    /// </summary>
    public static class RemoteGameDesignParamsHolder
    {
        class Param
        {
            public MonoBehaviour target; // null for a static field
            public FieldInfo field;
            public string category;
            public string nameOverride;
        }

        static List<Param> parameters = new List<Param>();
        // The [GameDesignParam] fields of each instance type scanned so far.
        static Dictionary<Type, List<Param>> scannedTypes = new Dictionary<Type, List<Param>>();

        public static void RegisterStaticParam(Type type, FieldInfo field, GameDesignParamAttribute attribute)
        {
            Keep(new Param { field = field, category = attribute.category });
        }

        public static void RegisterInstanceParam(MonoBehaviour target, FieldInfo field, GameDesignParamAttribute attribute)
        {
            List<Param> fields;
            if (!scannedTypes.TryGetValue(target.GetType(), out fields))
                scannedTypes[target.GetType()] = fields = new List<Param>();
            fields.Add(new Param { field = field, category = attribute.category });
            Keep(new Param { target = target, field = field, category = attribute.category });
        }

        /// <summary>
        /// Sets the fields of a target whose type was scanned before; false for a new type.
        /// </summary>
        public static bool TryQuickUpdate(MonoBehaviour target)
        {
            List<Param> fields;
            if (!scannedTypes.TryGetValue(target.GetType(), out fields))
                return false;
            foreach (Param param in fields)
                Keep(new Param { target = target, field = param.field, category = param.category });
            return true;
        }

        /// <summary>
        /// The remote values were loaded: every kept field is set again, those of destroyed
        /// objects dropped.
        /// </summary>
        public static void UpdateParams()
        {
            parameters.RemoveAll(p => !p.field.IsStatic && p.target == null);
            parameters.ForEach(Apply);
        }

        static void Keep(Param param)
        {
            GameDesignParamOverride paramOverride = param.target != null ? param.target.GetComponent<GameDesignParamOverride>() : null;
            if (paramOverride != null && !string.IsNullOrEmpty(paramOverride.nameOverride))
                param.nameOverride = paramOverride.nameOverride;
            parameters.Add(param);
            Apply(param);
        }

        static void Apply(Param param)
        {
            IParameterContainer container = Services.GetInstance().GetParameterContainer();
            // GetValues answers all the values for a category it doesn't hold.
            Dictionary<string, object> values = container.GetValues().ContainsKey(param.category) ? container.GetValues(param.category) : null;
            object value;
            if (values != null && param.nameOverride != null)
                values = values.TryGetValue(param.nameOverride, out value) ? value as Dictionary<string, object> : null;
            if (values == null || !values.TryGetValue(param.field.Name, out value))
                return;
            Type type = param.field.FieldType;
            try
            {
                param.field.SetValue(param.target, type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                Log.w("RemoteGameDesignParamsHolder: {0} {1} can't take {2}: {3}", param.category, param.field.Name, value, e.Message);
            }
        }
    }
}
