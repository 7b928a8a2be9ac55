namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 展示的时间单位
    /// </summary>
    public enum DisplayTimeUnit
    {
        /// <summary>
        /// 天
        /// </summary>
        Day = 0,
        /// <summary>
        /// 周 暂时不用
        /// </summary>
        Week = 5,
        /// <summary>
        /// 月
        /// </summary>
        Month = 10
    }
}
