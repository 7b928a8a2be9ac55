using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 简易支付的发起支付请求
    /// </summary>
    public class SimplifiedPayJsonRequest
        : JsonRequest
    {
        /// <summary>
        /// 邀约码
        /// </summary>
        public string WorkspaceCode { get; set; }
        /// <summary>
        /// 目前只允许对接二级域名的微应用业务，务必传入已提供的商品编码
        /// </summary>
        public virtual string ProductCode { get; set; }
        /// <summary>
        /// 支付方式，目前只支持支付宝支付
        /// </summary>
        public string PayMethod { get; set; }
        /// <summary>
        /// 该业务场景使用优惠折扣的情况下需要校验是否合法，目前的使用的折扣模式是优惠订单的状态变为“已使用”
        /// </summary>
        public string CouponCode { get; set; }
        /// <summary>
        /// 代理的使用邀约码，不可与折扣码同时使用
        /// </summary>
        public string UsingCode { get; set; }
    }
}
