using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 创建订单响应类
    /// </summary>
    public class CreateOrderJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 所有费用的总和
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 总的优惠金额
        /// </summary>
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// 实际付款金额
        /// </summary>
        public decimal ActualPayment { get; set; }
        /// <summary>
        /// 额外数据，用于后续定位问题源头
        /// </summary>
        public string Additional { get; set; }
        /// <summary>
        /// 支付订单商品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 支付订单商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 支付订单商品详细描述
        /// </summary>
        public string ProductDescription { get; set; }
        /// <summary>
        /// 订单支付商品数量
        /// </summary>
        public int ProductQuantity { get; set; }
        /// <summary>
        /// 订单支付商品单价
        /// </summary>
        public decimal ProductUnitPrice { get; set; }
        /// <summary>
        /// 订单支付货币类型
        /// </summary>
        public CurrencyType Currency { get; set; }
        /// <summary>
        /// 使用的优惠券
        /// </summary>
        public string CouponCode { get; set; }
        /// <summary>
        /// 使用的团队优惠券
        /// </summary>
        public string UsingCode { get; set; }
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
        /// 商品分类或子服务代码
        /// </summary>
        public string CommodityClassification { get; set; }
        /// <summary>
        /// 支付渠道回传校验二级对象
        /// </summary>
        public string PayResponseBody { get; set; }
    }
}
