// 简单通用数据的根节点数据
// A 配置里的某项数据内容
// B 继承自有user data和config的UnitSimpleData的数据
// C 配置的根节点数据
// Its configs come from a JSON config root, and the entries are built as SimpleProtobufDataRoot builds them.
public class SimpleDataRoot<A, B, C> : SimpleProtobufDataRoot<A, B, C> where A : NSConfigObject, new() where B : UnitSimpleData<A>, new() where C : SimpleConfigRoot<A>, new()
{
}
