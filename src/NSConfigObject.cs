using System.Collections.Generic;

/// <summary>
/// An object built from one entry of a config dictionary.
/// </summary>
public class NSConfigObject : NSObject
{
    public int id { get; set; }

    public virtual void initialize(Dictionary<string, object> parameters)
    {
        initializeByParameters(parameters);
    }

    /// <summary>
    /// Entry of a dictionary keyed by id: the key gives the id unless the entry has its own.
    /// </summary>
    public virtual void initialize(string key, Dictionary<string, object> parameters)
    {
        id = ObjectConvert.toInt(key);
        initializeByParameters(parameters);
    }

    public virtual void initializeByParameters(Dictionary<string, object> parameters)
    {
        id = parameters.intValue("id", id);
    }
}
