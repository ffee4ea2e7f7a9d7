/*
 * Pairs a module's JSON config with that module's user data. OnInit derives the config path and
 * table name from module, and OnLoadConfig builds the typed config root. OnLoadUserData then
 * builds the data root from the module's slice of the user data, handing it the config root
 * already loaded.
 */
using System;

public class SimpleDataHandler<A, B, C> : DataHandler<C>
    where A : NSConfigObject, new()
    where B : UnitSimpleData<A>, new()
    where C : SimpleDataHandler<A, B, C>, new()
{
    public A configRoot { get; private set; }
    public B dataRoot { get; private set; }

    // 模块名，对应config里的json根key，同时是表名和读export等文件的文件名。
    public virtual string module
    {
        get { return String.Empty; }
    }

    protected override void OnInit()
    {
        _configRelativeURL = module + ".json";
        _tableName = module;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        if (!isProtobuf)
        {
            configRoot = new A();
            configRoot.initialize(_config);
        }
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        dataRoot = new B();
        dataRoot.reloadData(DictionaryConvert.dictionaryValue(_userData, module), configRoot);
        // The cache form is written back under the module key, replacing the raw slice just read.
        _userData[module] = dataRoot.toCacheData();
    }

    public override void SaveCacheData()
    {
        // toCacheData is called only for its effect before the base class saves; its result is not
        // stored, unlike in OnLoadUserData.
        dataRoot.toCacheData();
        base.SaveCacheData();
    }
}
