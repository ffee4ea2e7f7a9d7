using System.Collections.Generic;

// 简单通用数据的根节点数据
// A 配置里的某项数据内容
// B 继承自有user data和config的UnitSimpleData的数据
// C 配置的根节点数据
public class SimpleDataRoot<A, B, C> : UnitSimpleData<C> where A : NSConfigObject, new() where B : UnitSimpleData<A>, new() where C : SimpleConfigRoot<A>, new()
{
    public Dictionary<int, B> datas { get; private set; }
    public List<B> dataList { get; private set; }

    protected virtual string key
    {
        get
        {
            return "data";
        }
    }

    public B getData(int id)
    {
        return DictionaryConvert.objectValue<int, B>(this.datas, id);
    }

    public override void initialize()
    {
        base.initialize();

        // Created here so both reload paths have a dictionary to fill.
        this.datas = new Dictionary<int, B>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        // Null parameters mean the entries are built from config alone, with no saved data.
        this.loadUserDataByList<A, B>(null, this.key, this.datas, this.config.configs);
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        this.loadUserDataByList<A, B>(parameters, this.key, this.datas, this.config.configs);
    }

    protected override void updateValue()
    {
        base.updateValue();
        this.dataList = DictionaryConvert.getValuesList<int, B>(this.datas);
        this.dataList.Sort(delegate(B x, B y) {
            return x.id.CompareTo(y.id);
        });
    }

    public override Dictionary<string, object> toCacheData()
    {
        // Each child rebuilds its own cache data first, so the root's cache holds current values.
        foreach (var one in this.datas)
        {
            one.Value.toCacheData();
        }
        return base.toCacheData();
    }
}
