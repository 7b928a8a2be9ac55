namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 加工步骤
    /// </summary>
    
    public enum ProcessStep
    {
        /// <summary>
        /// 创作
        /// </summary>
        Copywriting =0,

        /// <summary>
        /// 翻译
        /// </summary>
        Translating =10
    }
}
