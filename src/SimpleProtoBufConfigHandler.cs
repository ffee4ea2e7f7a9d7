/*
 * Protobuf variant of the simple config handler. OnInit points the config path at module plus
 * ".bytes" and sets isProtobuf. configRoot is never assigned in this class and is left for
 * subclasses through its protected setter.
 */
using System;
using Google.Protobuf;
using UnityEngine;

public class SimpleProtoBufConfigHandler<A, C> : ConfigHandler<C>
    where A : IMessage<A>, new()
    where C : SimpleProtoBufConfigHandler<A, C>, new()
{
    public A configRoot { get; protected set; }

    // 模块名，对应config里的json根key，同时是表名和读export等文件的文件名。
    public virtual string module
    {
        get { return String.Empty; }
    }

    protected override void OnInit()
    {
        _configRelativeURL = module + ".bytes";
        isProtobuf = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }
}
