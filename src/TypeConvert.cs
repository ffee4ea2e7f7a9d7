using System;
using System.Reflection;

public static class TypeConvert
{
    /// <summary>
    /// Value of a public static property of the type or of one of its bases; default if none.
    /// </summary>
    public static T getStaticProperty<T>(this Type type, string name)
    {
        PropertyInfo property = type?.GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        if (property == null)
        {
            return default(T);
        }
        return (T)property.GetValue(null);
    }
}
