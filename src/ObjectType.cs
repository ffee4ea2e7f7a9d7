/*
 * Defines object type names and two protobuf messages: ObjectKeyCount pairs an object key with a
 * double count, and ObjectConfig describes an object's type, id, sale flag, reward id, texts and
 * two asset paths. Both follow the protobuf wire format, writing only non-default fields and
 * keeping unrecognised fields so they survive a read and write. ObjectKeyCount resolves its
 * ObjectConfig through the object data handler. ObjectConfig lazily resolves full asset paths and,
 * for the resource type, a cached instance from the resource handler. ObjectKeyCountConvert builds
 * key-count lists from plain dictionaries, dropping zero counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;


public static class ObjectType {
    /// 金钱货币类型(没有Fid数据)
    public const string money = "money";
    /// 实物类型(Fid可以获得物品Inst)
    public const string resource = "resource";
    /// 研发材料(DesignStore.Key)
    public const string chip = "chip";
    /// 系统获取项(storyCount,daySchedule)
    public const string system = "system";

    /// <summary>
    /// Only resource and system are listed; for keys found here, ObjectKeyCount.objectConfig passes
    /// the count as an extra lookup argument.
    /// </summary>
    public static List<string> objectTypes = new List<string> {
        ObjectType.resource,
        ObjectType.system
    };
}


public sealed class ObjectKeyCount : IMessage<ObjectKeyCount>, IMessage, IEquatable<ObjectKeyCount>, IDeepCloneable<ObjectKeyCount>, IBufferMessage {
    public int IntCount {
        get {
            // Casting truncates toward zero, so a count of 2.9 gives 2.
            return (int)Count;
        }
    }

    public ObjectConfig objectConfig {
        get {
            // Keys outside objectTypes, such as money or chip, are looked up by key alone;
            // "resource" and "system" also pass IntCount.
            if (!ObjectType.objectTypes.Contains(this.Key)) {
                return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(this.Key);
            }
            return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(this.Key, IntCount);
        }
    }

    /// <summary>
    /// Reads "key" and "count" from a parsed dictionary; the Key setter throws
    /// ArgumentNullException if the key value is null.
    /// </summary>
    public ObjectKeyCount(Dictionary<string, object> parameters) {
        this.Key = parameters.stringValue("key");
        this.Count = parameters.doubleValue("count");
    }

    public ObjectKeyCount(string key, double count) {
        this.Key = key;
        this.Count = count;
    }
    /// 重新加载数据,不产生新的对象，所以性能比较高
    public void RealodData(string key, double count) {
        this.Key = key;
        this.Count = count;
    }

    /// <summary>
    /// The parser builds each message through the empty constructor and then merges wire data into
    /// it.
    /// </summary>
    private static readonly MessageParser<ObjectKeyCount> _parser = new MessageParser<ObjectKeyCount>(() => new ObjectKeyCount());
    private UnknownFieldSet _unknownFields;

    /// <summary>
    /// Key is field 1, written with tag 10 = (1 &lt;&lt; 3) | 2, the length-delimited wire type.
    /// </summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";

    /// <summary>
    /// Count is field 2, written with tag 17 = (2 &lt;&lt; 3) | 1, the fixed 64-bit wire type,
    /// which is why its size is always 1 + 8 bytes.
    /// </summary>
    public const int CountFieldNumber = 2;
    private double count_;

    [DebuggerNonUserCode]
    public static MessageParser<ObjectKeyCount> Parser {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    public static MessageDescriptor Descriptor {
        // Index 0 of the descriptor file's message list; ObjectConfig uses index 1, so both must
        // follow the order of the generated descriptor.
        get { return ObjectConfigReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public ObjectKeyCount() {
    }

    [DebuggerNonUserCode]
    public ObjectKeyCount(ObjectKeyCount other) : this() {
        key_ = other.key_;
        count_ = other.count_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public ObjectKeyCount Clone() {
        return new ObjectKeyCount(this);
    }

    [DebuggerNonUserCode]
    public string Key {
        get { return key_; }
        set { key_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public double Count {
        get { return count_; }
        set { count_ = value; }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
        // Any argument that is not an ObjectKeyCount becomes null and compares unequal.
        return Equals(other as ObjectKeyCount);
    }

    [DebuggerNonUserCode]
    public bool Equals(ObjectKeyCount other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Key != other.Key) {
            return false;
        }
        // Counts compare by bit pattern, so a NaN equals an identical NaN while 0.0 and -0.0
        // differ.
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Count, other.Count)) {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
        int hash = 1;
        // Default values (empty key, zero count) add nothing to the hash, matching the rule that
        // they are not serialized.
        if (Key.Length != 0) {
            hash ^= Key.GetHashCode();
        }
        if (Count != 0D) {
            hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Count);
        }
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
        // Produces the protobuf JSON diagnostic form for logging.
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output) {
        // Forwards to InternalWriteTo through the library's buffer path.
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        // Empty Key and zero Count are not written, so a reader sees them as defaults.
        if (Key.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Key);
        }
        if (Count != 0D) {
            output.WriteRawTag(17);
            output.WriteDouble(Count);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
        int size = 0;
        if (Key.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Key);
        }
        if (Count != 0D) {
            // One tag byte plus eight bytes for the double.
            size += 1 + 8;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(ObjectKeyCount other) {
        if (other == null) {
            return;
        }
        // Only non-default values overwrite, so merging can never reset a field to empty or zero.
        if (other.Key.Length != 0) {
            Key = other.Key;
        }
        if (other.Count != 0D) {
            Count = other.Count;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input) {
        // ReadRawMessage hands the stream to InternalMergeFrom below.
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        // Reads tags until 0, which marks the end of input; unrecognised tags are stored in
        // _unknownFields and written back out by InternalWriteTo.
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    Key = input.ReadString();
                    break;
                case 17:
                    Count = input.ReadDouble();
                    break;
            }
        }
    }
}

public sealed class ObjectConfig : IMessage<ObjectConfig>, IMessage, IEquatable<ObjectConfig>, IDeepCloneable<ObjectConfig>, IBufferMessage {
    private string _fullUrl;
    public string FullUrl {
        get {
            // Computed on the first read that finds a non-empty Url. Paths starting with
            // CacheUtils.URL_PREFIX go through FairyGUI's UIPackage.NormalizeURL, and all others
            // through FileUtils.GetFullPath. The result is kept, so a later change to Url does not
            // change it; an empty result is computed again on the next read.
            if (string.IsNullOrEmpty(_fullUrl) && (!string.IsNullOrEmpty(Url))) {
                if (Url.StartsWith(CacheUtils.URL_PREFIX, StringComparison.Ordinal)) {
                    _fullUrl = FairyGUI.UIPackage.NormalizeURL(Url);
                }
                else {
                    _fullUrl = SingletonData<FileUtils>.Instance.GetFullPath(Url);
                }
            }
            return _fullUrl;
        }
    }

    

    private string _fullShowUrl;
    public string FullShowUrl {
        get {
            // Same caching rule as FullUrl, applied to ShowUrl.
            if (string.IsNullOrEmpty(_fullShowUrl) && (!string.IsNullOrEmpty(ShowUrl))) {
                if (ShowUrl.StartsWith(CacheUtils.URL_PREFIX, StringComparison.Ordinal)) {
                    _fullShowUrl = FairyGUI.UIPackage.NormalizeURL(ShowUrl);
                }
                else {
                    _fullShowUrl = SingletonData<FileUtils>.Instance.GetFullPath(ShowUrl);
                }
            }
            return _fullShowUrl;
        }
    }


    private IObject _inst;

    public IObject Inst {
        get {
            // Loaded lazily. Only type "resource" loads anything, taken from the resource
            // handler's cache by Fid, so other types stay null and retry on every read.
            if (this._inst == null) {
                ReloadInstance();
            }
            return _inst;
        }
    }

    public IObjectCount numerableInst {
        get {
            // Null when the instance is missing or does not implement IObjectCount.
            return Inst as IObjectCount;
        }
    }

    private void ReloadInstance() {
        switch (this.Type) {
            case ObjectType.resource:
                _inst = DataHandler<ResourceDataHandler>.Instance.getCacheData(this.Fid);
                break;
        }
    }

    public void CleanCache() {
        // Drops only the instance, so the next Inst read reloads it; the two URL caches are kept.
        _inst = null;
    }

    private static readonly MessageParser<ObjectConfig> _parser = new MessageParser<ObjectConfig>(() => new ObjectConfig());
    private UnknownFieldSet _unknownFields;

    /// <summary>
    /// Tags follow (field number &lt;&lt; 3) | wire type. The string fields use type 2 (Key 10,
    /// Type 18, Title 50, Desc 58, Tips 66, Url 74, ShowUrl 82), and the int and bool fields use
    /// type 0 (Fid 24, Salable 32, RewardId 40).
    /// </summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";

    public const int TypeFieldNumber = 2;
    private string type_ = "";

    public const int FidFieldNumber = 3;
    private int fid_;

    public const int SalableFieldNumber = 4;
    private bool salable_;

    public const int RewardIdFieldNumber = 5;
    private int rewardId_;

    public const int TitleFieldNumber = 6;
    private string title_ = "";

    public const int DescFieldNumber = 7;
    private string desc_ = "";

    public const int TipsFieldNumber = 8;
    private string tips_ = "";

    public const int UrlFieldNumber = 9;
    private string url_ = "";

    public const int ShowUrlFieldNumber = 10;
    private string showUrl_ = "";

    [DebuggerNonUserCode]
    public static MessageParser<ObjectConfig> Parser {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    public static MessageDescriptor Descriptor {
        // Index 1 of the descriptor file's message list, right after ObjectKeyCount.
        get { return ObjectConfigReflection.Descriptor.MessageTypes[1]; }
    }

    [DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public ObjectConfig() {
    }

    [DebuggerNonUserCode]
    public ObjectConfig(ObjectConfig other) : this() {
        // Copies the serialized fields only; _fullUrl, _fullShowUrl and _inst start empty in the
        // copy and are rebuilt on demand.
        key_ = other.key_;
        type_ = other.type_;
        fid_ = other.fid_;
        salable_ = other.salable_;
        rewardId_ = other.rewardId_;
        title_ = other.title_;
        desc_ = other.desc_;
        tips_ = other.tips_;
        url_ = other.url_;
        showUrl_ = other.showUrl_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public ObjectConfig Clone() {
        return new ObjectConfig(this);
    }

    [DebuggerNonUserCode]
    public string Key {
        get { return key_; }
        set { key_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public string Type {
        get { return type_; }
        set { type_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public int Fid {
        get { return fid_; }
        set { fid_ = value; }
    }

    [DebuggerNonUserCode]
    public bool Salable {
        get { return salable_; }
        set { salable_ = value; }
    }

    [DebuggerNonUserCode]
    public int RewardId {
        get { return rewardId_; }
        set { rewardId_ = value; }
    }

    [DebuggerNonUserCode]
    public string Title {
        get { return title_; }
        set { title_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public string Desc {
        get { return desc_; }
        set { desc_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public string Tips {
        get { return tips_; }
        set { tips_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public string Url {
        get { return url_; }
        set { url_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public string ShowUrl {
        get { return showUrl_; }
        set { showUrl_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
        return Equals(other as ObjectConfig);
    }

    [DebuggerNonUserCode]
    public bool Equals(ObjectConfig other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // All ten fields and the unknown fields must match; the cached URLs and instance play no
        // part.
        if (Key != other.Key) {
            return false;
        }
        if (Type != other.Type) {
            return false;
        }
        if (Fid != other.Fid) {
            return false;
        }
        if (Salable != other.Salable) {
            return false;
        }
        if (RewardId != other.RewardId) {
            return false;
        }
        if (Title != other.Title) {
            return false;
        }
        if (Desc != other.Desc) {
            return false;
        }
        if (Tips != other.Tips) {
            return false;
        }
        if (Url != other.Url) {
            return false;
        }
        if (ShowUrl != other.ShowUrl) {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
        // As in ObjectKeyCount, only non-default fields are mixed in with XOR.
        int hash = 1;
        if (Key.Length != 0) {
            hash ^= Key.GetHashCode();
        }
        if (Type.Length != 0) {
            hash ^= Type.GetHashCode();
        }
        if (Fid != 0) {
            hash ^= Fid.GetHashCode();
        }
        if (Salable != false) {
            hash ^= Salable.GetHashCode();
        }
        if (RewardId != 0) {
            hash ^= RewardId.GetHashCode();
        }
        if (Title.Length != 0) {
            hash ^= Title.GetHashCode();
        }
        if (Desc.Length != 0) {
            hash ^= Desc.GetHashCode();
        }
        if (Tips.Length != 0) {
            hash ^= Tips.GetHashCode();
        }
        if (Url.Length != 0) {
            hash ^= Url.GetHashCode();
        }
        if (ShowUrl.Length != 0) {
            hash ^= ShowUrl.GetHashCode();
        }
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        // Empty strings, zero ints and false are skipped, so each field is written only when it
        // differs from its default.
        if (Key.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Key);
        }
        if (Type.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Type);
        }
        if (Fid != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Fid);
        }
        if (Salable != false) {
            output.WriteRawTag(32);
            output.WriteBool(Salable);
        }
        if (RewardId != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(RewardId);
        }
        if (Title.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(Title);
        }
        if (Desc.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(Desc);
        }
        if (Tips.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(Tips);
        }
        if (Url.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(Url);
        }
        if (ShowUrl.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(ShowUrl);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
        int size = 0;
        if (Key.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Key);
        }
        if (Type.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Type);
        }
        if (Fid != 0) {
            // Int32 values are varints: a small positive Fid takes one byte, and a negative one
            // takes ten.
            size += 1 + CodedOutputStream.ComputeInt32Size(Fid);
        }
        if (Salable != false) {
            // One tag byte plus one byte for the bool.
            size += 1 + 1;
        }
        if (RewardId != 0) {
            size += 1 + CodedOutputStream.ComputeInt32Size(RewardId);
        }
        if (Title.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Title);
        }
        if (Desc.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Desc);
        }
        if (Tips.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Tips);
        }
        if (Url.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(Url);
        }
        if (ShowUrl.Length != 0) {
            size += 1 + CodedOutputStream.ComputeStringSize(ShowUrl);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(ObjectConfig other) {
        if (other == null) {
            return;
        }
        // Defaults in other are not copied. The URL and instance caches are not cleared either, so
        // merging a new Url does not refresh a FullUrl that was already cached.
        if (other.Key.Length != 0) {
            Key = other.Key;
        }
        if (other.Type.Length != 0) {
            Type = other.Type;
        }
        if (other.Fid != 0) {
            Fid = other.Fid;
        }
        if (other.Salable != false) {
            Salable = other.Salable;
        }
        if (other.RewardId != 0) {
            RewardId = other.RewardId;
        }
        if (other.Title.Length != 0) {
            Title = other.Title;
        }
        if (other.Desc.Length != 0) {
            Desc = other.Desc;
        }
        if (other.Tips.Length != 0) {
            Tips = other.Tips;
        }
        if (other.Url.Length != 0) {
            Url = other.Url;
        }
        if (other.ShowUrl.Length != 0) {
            ShowUrl = other.ShowUrl;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        // Same loop as ObjectKeyCount: it stops at tag 0 and keeps unknown tags for rewriting.
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    Key = input.ReadString();
                    break;
                case 18:
                    Type = input.ReadString();
                    break;
                case 24:
                    Fid = input.ReadInt32();
                    break;
                case 32:
                    Salable = input.ReadBool();
                    break;
                case 40:
                    RewardId = input.ReadInt32();
                    break;
                case 50:
                    Title = input.ReadString();
                    break;
                case 58:
                    Desc = input.ReadString();
                    break;
                case 66:
                    Tips = input.ReadString();
                    break;
                case 74:
                    Url = input.ReadString();
                    break;
                case 82:
                    ShowUrl = input.ReadString();
                    break;
            }
        }
    }
}


public static class ObjectKeyCountConvert {
    /// <summary>
    /// Turns a key-to-count dictionary into ObjectKeyCount items; when key is given, it reads the
    /// nested dictionary stored under that key instead of parameters itself.
    /// </summary>
    public static List<ObjectKeyCount> objectKeyCountList(this Dictionary<string, object> parameters, string key = null) {
        var list = new List<ObjectKeyCount>();
        var tempParameters = key == null ? parameters : (Dictionary<string, object>)parameters.dictionaryValue(key);
        // When no dictionary is found, the result is an empty list.
        if (tempParameters != null) {
            foreach (var keyValue in tempParameters) {
                ObjectKeyCount keyCount = new ObjectKeyCount();
                keyCount.Key = keyValue.Key;
                // Values that fail conversion become 0 and, like real zeros, are dropped: {"gold":
                // 5, "gem": 0} gives one entry, gold with count 5.
                keyCount.Count = ObjectConvert.toDouble(keyValue.Value, 0);
                if (!Mathd.isZero(keyCount.Count)) {
                    list.Add(keyCount);
                }
            }
        }
        return list;
    }
}
