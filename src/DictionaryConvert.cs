/*
 * Extension methods that read typed values out of loosely typed dictionaries, such as parsed
 * config. The scalar readers fetch the raw entry through rawValue and hand it to ObjectConvert
 * together with the caller's default. Most collection readers return a new container that may be
 * empty, so callers can iterate without null checks. The object readers build NSConfigObject
 * entries and can key them by id. The remaining helpers treat a null dictionary as empty.
 */
using System.Collections.Generic;

/// <summary>
/// Typed reads of config and save dictionaries. Every read is safe on a null dictionary or a
/// missing key and then gives the default.
/// </summary>
public static class DictionaryConvert
{
    /// <summary>
    /// Unlike the typed readers, this returns the stored value with no conversion, so a key that is
    /// present with a null value gives null, not the default.
    /// </summary>
    public static V objectValue<K, V>(this IDictionary<K, V> dict, K key, V defaultValue = default(V))
    {
        V value;
        if (dict == null || key == null || !dict.TryGetValue(key, out value))
        {
            return defaultValue;
        }
        return value;
    }

    /// <summary>
    /// Boxes the found value so the typed readers can convert it; a missing key and a stored null
    /// both come back as null, so the converters cannot tell the two apart.
    /// </summary>
    private static object rawValue<K, V>(IDictionary<K, V> dict, K key)
    {
        V value;
        if (dict == null || key == null || !dict.TryGetValue(key, out value))
        {
            return null;
        }
        return value;
    }

    public static int intValue<K, V>(this IDictionary<K, V> dict, K key, int defaultValue = 0)
    {
        return ObjectConvert.toInt(rawValue(dict, key), defaultValue);
    }

    public static string stringValue<K, V>(this IDictionary<K, V> dict, K key, string defaultValue = null)
    {
        return ObjectConvert.toString(rawValue(dict, key), defaultValue);
    }

    public static bool boolValue<K, V>(this IDictionary<K, V> dict, K key, bool defaultValue = false)
    {
        return ObjectConvert.toBool(rawValue(dict, key), defaultValue);
    }

    public static float floatValue<K, V>(this IDictionary<K, V> dict, K key, float defaultValue = 0f)
    {
        return ObjectConvert.toFloat(rawValue(dict, key), defaultValue);
    }

    public static double doubleValue<K, V>(this IDictionary<K, V> dict, K key, double defaultValue = 0)
    {
        return ObjectConvert.toDouble(rawValue(dict, key), defaultValue);
    }

    public static Dictionary<string, object> dictionaryValue(this Dictionary<string, object> dict, string key, Dictionary<string, object> defaultValue = null)
    {
        return ObjectConvert.toDictionary(rawValue(dict, key), defaultValue);
    }

    public static Dictionary<K, V> dictionaryValue<K, V>(this Dictionary<string, object> dict, string key, Dictionary<K, V> defaultValue = null)
    {
        // A value is returned only if its runtime type is a Dictionary<K, V>. Any other type falls
        // back to the default and is not converted: a Dictionary<string, object> read as
        // Dictionary<string, int> gives the default.
        return rawValue(dict, key) as Dictionary<K, V> ?? defaultValue;
    }

    public static List<object> listValue(this Dictionary<string, object> dict, string key)
    {
        // Null when the key is missing or the value is not a List<object>; an array, for example,
        // also gives null.
        return rawValue(dict, key) as List<object>;
    }

    public static List<int> intListValue(this Dictionary<string, object> dict, string key)
    {
        List<int> result = new List<int>();
        List<object> list = listValue(dict, key);
        if (list != null)
        {
            foreach (object item in list)
            {
                // Each element is converted in place, so the result keeps the source list's length
                // and order.
                result.Add(ObjectConvert.toInt(item));
            }
        }
        return result;
    }

    public static List<double> doubleListValue(this Dictionary<string, object> dict, string key)
    {
        List<double> result = new List<double>();
        List<object> list = listValue(dict, key);
        if (list != null)
        {
            foreach (object item in list)
            {
                result.Add(ObjectConvert.toDouble(item, 0));
            }
        }
        return result;
    }

    public static Dictionary<string, int> stringIntDictValue(this Dictionary<string, object> dict, string key)
    {
        Dictionary<string, int> result = new Dictionary<string, int>();
        Dictionary<string, object> value = dictionaryValue(dict, key);
        if (value != null)
        {
            foreach (KeyValuePair<string, object> pair in value)
            {
                // Keys are copied as they are and each value is converted with toInt.
                result[pair.Key] = ObjectConvert.toInt(pair.Value);
            }
        }
        return result;
    }

    /// <summary>
    /// A list of entries, each built with initialize; empty when the value is not a list.
    /// </summary>
    public static List<T> objectListValue<T>(this Dictionary<string, object> dict, string key) where T : NSConfigObject, new()
    {
        List<T> result = new List<T>();
        List<object> list = listValue(dict, key);
        if (list != null)
        {
            foreach (object item in list)
            {
                T one = new T();
                // Each item is converted with toDictionary and the entry is added whatever that
                // gives, so the result has one entry per source item.
                one.initialize(ObjectConvert.toDictionary(item));
                result.Add(one);
            }
        }
        return result;
    }

    /// <summary>
    /// An object keyed by id: each entry built with initialize(key, entry), stored under its id.
    /// </summary>
    public static Dictionary<int, T> objectDictValueByDict<T>(this Dictionary<string, object> dict, string key) where T : NSConfigObject, new()
    {
        Dictionary<int, T> result = new Dictionary<int, T>();
        Dictionary<string, object> value = dictionaryValue(dict, key);
        if (value != null)
        {
            foreach (KeyValuePair<string, object> pair in value)
            {
                T one = new T();
                one.initialize(pair.Key, ObjectConvert.toDictionary(pair.Value));
                // Each entry is stored under the id that initialize sets, not under its dictionary
                // key; when two entries get the same id, the one enumerated later replaces the
                // earlier.
                result[one.id] = one;
            }
        }
        return result;
    }

    /// <summary>
    /// A list of entries stored under their ids.
    /// </summary>
    public static Dictionary<int, T> objectDictValueByList<T>(this Dictionary<string, object> dict, string key) where T : NSConfigObject, new()
    {
        Dictionary<int, T> result = new Dictionary<int, T>();
        foreach (T one in objectListValue<T>(dict, key))
        {
            // When ids repeat, the entry that comes last in the list is kept.
            result[one.id] = one;
        }
        return result;
    }

    public static List<V> getValuesList<K, V>(this IDictionary<K, V> dict)
    {
        // Returns a new list, so adding to or removing from the result leaves the dictionary
        // unchanged.
        return dict == null ? new List<V>() : new List<V>(dict.Values);
    }

    public static K[] getKeys<K, V>(this IDictionary<K, V> dict)
    {
        return dict == null ? new K[0] : new List<K>(dict.Keys).ToArray();
    }

    public static bool isEmpty<K, V>(this IDictionary<K, V> dict)
    {
        return dict == null || dict.Count == 0;
    }

    public static void addEntriesFromDictionary<K, V>(this IDictionary<K, V> dict, IDictionary<K, V> other)
    {
        if (dict == null || other == null)
        {
            return;
        }
        foreach (KeyValuePair<K, V> pair in other)
        {
            // Same-keyed entries of other overwrite those in dict; a null on either side makes the
            // call do nothing.
            dict[pair.Key] = pair.Value;
        }
    }
}
