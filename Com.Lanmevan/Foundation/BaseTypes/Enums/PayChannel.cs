namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 订单设计
    /// </summary>
    public enum PayChannel
    {
        /// <summary>
        /// 支付宝
        /// </summary>
        Alipay=0,
        /// <summary>
        /// 微信
        /// </summary>
        Wechatpay =1,

        /// <summary>
        /// 抖音
        /// </summary>
        DouyinPay =2
    }
}
