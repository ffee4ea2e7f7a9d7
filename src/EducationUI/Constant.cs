using UnityEngine;

namespace EducationUI
{
    /// <summary>
    /// Both properties have setters, so an implementer must accept the loader and the count being
    /// assigned from outside.
    /// </summary>
    public interface IRewardNode
    {
        FairyGUI.GLoader iconLoader { get; set; }

        ObjectKeyCount keyCount { get; set; }
    }

    /// <summary>
    /// None comes first, so default(NTPNetworkStatus) is None.
    /// </summary>
    public enum NTPNetworkStatus
    {
        None,
        ShowWindow,
        ReShowWindow,
        Timeing,
        Offset
    }

    public enum UnitTextAniType
    {
        /// <summary>
        /// 伤害
        /// </summary>
        Damage,
        /// <summary>
        /// 亮光
        /// </summary>
        Shine,
        /// <summary>
        /// 飘字1
        /// </summary>
        Floating1,
        /// <summary>
        /// 飘字2
        /// </summary>
        Floating2,
        /// <summary>
        /// 哪高一点
        /// </summary>
        Floating3,
        /// <summary>
        /// 哪低一点
        /// </summary>
        Floating4,
    }

}
