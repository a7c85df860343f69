using System.Collections.Generic;
using TaldeDex;
using UnityEngine;

/// <summary>
/// Given a list of string-Object pairs, ObjectIndexer allows indexing the
/// list using strings, without having to create new code for that.
/// </summary>
public class ObjectIndexer : MonoBehaviour
{
    public ObjectEntry[] objectEntries;

    [System.Serializable]
    public struct ObjectEntry
    {
        public string key;
        public Object value;
    }

    /// <summary>
    /// Linear scan returning the first matching key, so with duplicate keys later entries are never
    /// reached. A null entry key throws.
    /// </summary>
    public Object GetValue(string key)
    {
        foreach (var keyValue in objectEntries)
        {
            if (keyValue.key.Equals(key))
            {
                return keyValue.value;
            }
        }

        Log.w("Key {0} does not exist.", key);
        return null;
    }

    /// <summary>
    /// Substring match over all keys. An empty key matches every entry, and no match yields an
    /// empty array rather than null.
    /// </summary>
    public Object[] GetValuesContaining(string key)
    {
        var list = new List<Object>();
        foreach (var keyValue in objectEntries)
        {
            if (keyValue.key.Contains(key))
                list.Add(keyValue.value);
        }
        return list.ToArray();
    }
}
