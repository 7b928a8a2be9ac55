namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 子历程的来源类型
    /// </summary>
    public enum SubHistorySourceType
    {
        /// <summary>
        /// 提案
        /// </summary>
        Proposal = 0,
        /// <summary>
        /// 文稿
        /// </summary>
        Manuscript = 10,
        /// <summary>
        /// 翻译
        /// </summary>
        Translate = 20,
    }
}
