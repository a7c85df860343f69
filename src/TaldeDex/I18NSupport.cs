using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeDex
{
    /// <summary>
    /// Localized strings by key, from the strings table below (English).
    /// </summary>
    public class I18NSupport
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            {"DISTANCE_FORMAT", "{0} m"},
        };

        /// <summary>
        /// A key missing from the table comes back as itself.
        /// </summary>
        public string LocalizeString(string key)
        {
            string value;
            return key != null && strings.TryGetValue(key, out value) ? value : key;
        }

        /// <summary>
        /// Each Text under go (inactive ones too) holds a key; it is replaced by its string.
        /// </summary>
        public void LocalizeGameObject(GameObject go)
        {
            foreach (Text text in go.GetComponentsInChildren<Text>(true))
            {
                text.text = LocalizeString(text.text);
            }
        }
    }
}
