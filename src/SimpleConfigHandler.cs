/*
 * Loads a module's JSON config through ConfigHandler and wraps it in a typed root of type A.
 * Subclasses supply the module name, which OnInit turns into the config path.
 */
using System;

public class SimpleConfigHandler<A, C> : ConfigHandler<C>
    where A : NSConfigObject, new()
    where C : SimpleConfigHandler<A, C>, new()
{
    public A configRoot { get; private set; }

    // 模块名，对应config里的json根key，同时是表名和读export等文件的文件名。
    public virtual string module
    {
        get { return String.Empty; }
    }

    protected override void OnInit()
    {
        _configRelativeURL = module + ".json";
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // configRoot is built only for JSON input; when isProtobuf is set it stays unassigned.
        if (!isProtobuf)
        {
            configRoot = new A();
            configRoot.initialize(_config);
        }
    }
}
