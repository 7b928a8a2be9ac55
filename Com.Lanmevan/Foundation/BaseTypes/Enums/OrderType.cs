namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 订单类型
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        /// 一般
        /// </summary>
        Normal = 0,


        /// <summary>
        /// 升级
        /// </summary>
        Uplevel = 10,


        /// <summary>
        /// 赠送
        /// </summary>
        Gift = 20
    }
}
