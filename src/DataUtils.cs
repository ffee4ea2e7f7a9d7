using System;

public sealed class DataUtils : SingletonData<DataUtils>
{
    /// <summary>
    /// A new object of the named class of this game (its init has run in its constructor).
    /// </summary>
    public T getObject<T>(string className) where T : class
    {
        Type type = Type.GetType(className);
        return Activator.CreateInstance(type) as T;
    }
}
