/*
 * Battle tuning read from parameters: a range and a rate used in idol weight calculation, each
 * defaulting to 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrizeBattleConfig : NSConfigObject {
    /// 偶像使用权重计算的范围
    public float range { get; private set; }

    /// 偶像使用权重计算的比例
    public float rate { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters) {
        base.initializeByParameters(parameters);

        range = parameters.floatValue("range", 0);
        rate = parameters.floatValue("rate", 0);
    }
}
