namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 发布日期是否可变更
    /// </summary>
    public enum PublishDateCanChange
    {
        /// <summary>
        /// 支持
        /// </summary>
        Able =0,

        /// <summary>
        /// 不支持
        /// </summary>
        Unable=10
    }
}
