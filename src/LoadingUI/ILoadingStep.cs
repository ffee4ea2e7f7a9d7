namespace LoadingUI
{
    /// <summary>
    /// 加载步骤
    /// </summary>
    public enum LoadingStep
    {
        /// <summary>
        /// 无
        /// </summary>
        StepNone,
        /// <summary>
        /// 在此步骤执行初始化SDK
        /// </summary>
        StepInitSDK,
        /// <summary>
        /// 加载初始资源
        /// </summary>
        StepLoadInitAsset,
        /// <summary>
        /// 在这一部显示启动界面的Label等
        /// </summary>
        StepShowLabel,
        /// <summary>
        /// 验证是否有新内容更新
        /// </summary>
        StepCheckLocalData,
        /// <summary>
        /// 同步时间
        /// </summary>
        StepNTP,
        /// <summary>
        /// 执行登录操作
        /// </summary>
        StepLogin,
        /// <summary>
        /// Steps are listed in the loading order their comments describe. A step inserted in the
        /// middle changes the value of every step after it.
        /// </summary>
        StepCheckGuide,
        /// <summary>
        /// 开启初始不需要从服务端同步数据的必要场景
        /// </summary>
        StepInitScene,
        /// <summary>
        /// 切换场景
        /// </summary>
        StepReplaceScene,
        /// <summary>
        /// StepFinish stays last, after the scene switch. New steps belong above it.
        /// </summary>
        StepFinish
    }

    /// <summary>
    /// 加载步骤的各个状态
    /// </summary>
    public enum LoadingStepStatus
    {
        /// <summary>
        /// 开始
        /// </summary>
        LoadingStepBegin,

        /// <summary>
        /// 等待
        /// </summary>
        LoadingStepWaiting,

        /// <summary>
        /// 完成
        /// </summary>
        LoadingStepComplete,
    }
}
