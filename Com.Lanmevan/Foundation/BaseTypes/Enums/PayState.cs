namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 支付状态
    /// </summary>
    public enum PayState
    {
        /// <summary>
        /// None 0 is separate from Unpaid 10, so an unset state is not read as unpaid.
        /// </summary>
        None = 0,


        /// <summary>
        /// 未支付
        /// </summary>
        Unpaid = 10,


        /// <summary>
        /// 已扣除
        /// </summary>
        Paid = 20
    }
}
