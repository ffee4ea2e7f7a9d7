/*
 * Three check outcomes numbered from 1, so the default value 0 matches none of them.
 */
using UnityEngine;
using FenvaDex.Union.Constant;

namespace FenvaDex.Union {
    public enum SensitiveWordsEnum {
        PASS = 1,     // 通过
        REJIECT = 2,           // 拦截
        UNKNOW = 3,     // 不确定
    }
}
