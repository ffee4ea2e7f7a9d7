/*
 * Protobuf counterpart of SimpleDataHandler: OnInit sets module plus ".bytes" as the config path,
 * module as the table name, and turns on isProtobuf. User data loads the same way, but configRoot
 * is a public field this class never assigns, so reloadData receives whatever a subclass stored
 * there.
 */
using System;
using Google.Protobuf;

public class SimpleProtoBufDataHandler<A, B, C> : DataHandler<C>
    where A : IMessage<A>, new()
    where B : UnitSimpleData<A>, new()
    where C : SimpleProtoBufDataHandler<A, B, C>, new()
{
    public A configRoot;
    public B dataRoot { get; private set; }

    // 模块名，对应config里的json根key，同时是表名和读export等文件的文件名。
    public virtual string module
    {
        get { return String.Empty; }
    }

    protected override void OnInit()
    {
        _configRelativeURL = module + ".bytes";
        _tableName = module;
        isProtobuf = true;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        dataRoot = new B();
        dataRoot.reloadData(DictionaryConvert.dictionaryValue(_userData, module), configRoot);
        // Replaces the module's raw slice in the user data with the data root's cache form.
        _userData[module] = dataRoot.toCacheData();
    }

    public override void SaveCacheData()
    {
        dataRoot.toCacheData();
        base.SaveCacheData();
    }
}
