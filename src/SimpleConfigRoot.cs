/*
 * Root of a simple config table. initializeByParameters reads the dictionary under key ("config"
 * unless overridden) into configs keyed by int id, and builds configList sorted by ascending id.
 * getConfig looks up one entry by id.
 */
using System.Collections.Generic;

// 简单配置的根节点数据
public class SimpleConfigRoot<T>: NSConfigObject, ISimpleProtobufConfigRoot<T> where T : NSConfigObject, new()
{
    public Dictionary<int, T> configs { get; private set; }
    /// <summary>
    /// Explicit interface member that exposes the same dictionary as IDictionary.
    /// </summary>
    IDictionary<int, T> ISimpleProtobufConfigRoot<T>.configs { get { return configs; } }
    public List<T> configList { get; private set; }

    protected virtual string key
    {
        get
        {
            return "config";
        }
    }

    public T getConfig(int id)
    {
        return DictionaryConvert.objectValue<int, T>(this.configs, id);
    }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        this.configs = DictionaryConvert.objectDictValueByDict<T>(parameters, this.key);
        this.configList = DictionaryConvert.getValuesList<int, T>(this.configs);
        this.configList.Sort(delegate(T x, T y) {
            return x.id.CompareTo(y.id);
        });
    }
}
