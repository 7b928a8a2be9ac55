using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 订单请求基类
    /// </summary>
    public class CreateOrderJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// Channel name strings. They are separate from the PayChannel enum property below.
        /// </summary>
        public const string PAY_CHANNEL_ALIPAY = "Alipay";
        public const string PAY_CHANNEL_WECHATPAY = "Wechatpay";
        public const string PAY_CHANNEL_DOUYINPAY = "Douyinpay";

        /// <summary>
        /// 订单请求基类
        /// </summary>
        public CreateOrderJsonRequest()
        {
            // Starts as an empty string rather than null, so readers that check for empty see no
            // classification.
            this.CommodityClassification = string.Empty;
        }
        /// <summary>
        /// 商品分类或子服务代码
        /// </summary>
        public string CommodityClassification { get; set; }
        /// <summary>
        /// 商品编码或Sku编码
        /// </summary>
        public string ProductOrSkuCode { get; set; }
        /// <summary>
        /// 购买商品数量
        /// </summary>
        public int ProductNum { get; set; }
        /// <summary>
        /// 团队优惠券兑换码
        /// </summary>
        public string AgencyCouponUsingCode { get; set; }
        /// <summary>
        /// 优惠券编码清单
        /// </summary>
        public List<string> CouponCodes { get; set; }
        /// <summary>
        /// 所有费用的总和
        /// </summary>
        public virtual decimal TotalAmount { get; set; }
        /// <summary>
        /// 实际付款金额
        /// </summary>
        public virtual decimal ActualPayment { get; set; }
        /// <summary>
        /// 是否自动续费标识
        /// </summary>
        public bool IsAutoRenew { get; set; }
        /// <summary>
        /// 已付费的有效期限
        /// </summary>
        public Period PaidPeriod { get; set; }
        /// <summary>
        /// 待升级版的ID
        /// </summary>
        [Obsolete]
        public virtual List<Guid> UplevelId { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderType OrderType { get; set; }
        /// <summary>
        /// 支付渠道
        /// </summary>
        public PayChannel PayChannel { get; set; }
        /// <summary>
        /// 支付终端
        /// </summary>
        public PayTerminal PayTerminal { get; set; }
        /// <summary>
        /// 货币类型
        /// </summary>
        public CurrencyType Currency { get; set; }
        /// <summary>
        /// 创建订单对象用户的OpenId
        /// </summary>
        public string OpenId { get; set; }
    }
}
