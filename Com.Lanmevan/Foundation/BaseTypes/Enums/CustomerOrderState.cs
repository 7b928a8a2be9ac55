namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 顾客订单状态
    /// </summary>
    public enum CustomerOrderState
    {
        /// <summary>
        /// 草拟
        /// </summary>
        Save = 0,

        /// <summary>
        /// 发起、提交
        /// </summary>
        Submit = 10,

        /// <summary>
        /// 停止
        /// </summary>
        Discontinued = 20,

        /// <summary>
        /// 已完成交易
        /// </summary>
        Completed = 30,
    }
}
