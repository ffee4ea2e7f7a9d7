using System.Collections.Generic;

public static class ListConvert
{
    /// <summary>
    /// The item at index, or the default when the list is null or index is out of range.
    /// </summary>
    public static T objectValue<T>(this IList<T> list, int index, T defaultValue = default(T))
    {
        if (list == null || index < 0 || index >= list.Count)
        {
            return defaultValue;
        }
        return list[index];
    }

    public static string stringValue<T>(this IList<T> list, int index, string defaultValue = null)
    {
        return ObjectConvert.toString(objectValue(list, index), defaultValue);
    }

    /// <summary>
    /// A random item, taken out of the list when remove is set; the default for an empty list.
    /// </summary>
    public static T getRandomOne<T>(this List<T> list, bool remove)
    {
        if (list == null || list.Count == 0)
        {
            return default(T);
        }
        int index = IntConvert.toCCRandomIndex(list.Count);
        T one = list[index];
        if (remove)
        {
            list.RemoveAt(index);
        }
        return one;
    }

    public static T getRandomOneByRemove<T>(List<T> list)
    {
        return getRandomOne(list, true);
    }
}
