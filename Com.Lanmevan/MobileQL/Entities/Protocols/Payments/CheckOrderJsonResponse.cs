using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 检查订单响应类
    /// </summary>
    public class CheckOrderJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 优惠券优惠总金额
        /// </summary>
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal ActualPayment { get; set; }
        /// <summary>
        /// 账户总余额
        /// </summary>
        public decimal TotalBalance { get; set; }
        /// <summary>
        /// Whether the check passed. Treat the amounts as meaningful only when this is true.
        /// </summary>
        public bool IsSuccess { get; set; }
    }
}
