/*
 * Config for an id sequence: reads the sequence and random int lists from parameters and drops
 * every 0 from both, so only non-zero ids are handed out.
 */
using System.Collections.Generic;

// 简单的序列配置
// id: 配置Id
// sequence: 先顺序读取的列表
// random: 顺序读取完后，从这个列表随机读取
public class SimpleSequenceConfig : NSConfigObject
{
    public List<int> sequence { get; private set; }
    public List<int> random { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        this.sequence = DictionaryConvert.intListValue(parameters, "sequence");
        // E.g. [3, 0, 5] becomes [3, 5].
        this.sequence.RemoveAll(delegate(int x) { return x == 0; }); // remove empty ids
        this.random = DictionaryConvert.intListValue(parameters, "random");
        this.random.RemoveAll(delegate(int x) { return x == 0; }); // remove empty ids
    }
}
