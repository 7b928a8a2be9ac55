namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 翻译状态
    /// </summary>
    public enum TranslateState
    {

        /// <summary>
        /// 无需翻译  翻译前工具栏多此状态
        /// </summary>
        NoNeedToTranslate =0,

        /// <summary>
        /// 未开始翻译  1.开始翻译时若状态未翻译  需要调用获取翻译内容的方法
        /// </summary>
        NoProcess=10,

        /// <summary>
        /// AI翻译中  翻译内容时工具栏多此状态
        /// </summary>
        Processing=20,

        /// <summary>
        /// AI翻译失败
        /// </summary>
        Fail=30,

        /// <summary>
        /// AI翻译成功,且未人工干预
        /// </summary>
        Success=40
    }
}
