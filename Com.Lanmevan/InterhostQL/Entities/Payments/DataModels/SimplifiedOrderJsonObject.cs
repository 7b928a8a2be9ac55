using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
namespace Com.Lanmevan.InterhostQL.Entities.Payments.DataModels
{
    /// <summary>
    /// Flat order record returned to callers. It carries the user, product, amounts, pay state,
    /// service window and pay channel in one object.
    /// </summary>
    public class SimplifiedOrderJsonObject
        : BusinessJsonObject
    {
        /// <summary>
        /// AutoRenewCycle初始次数是0次
        /// </summary>
        public const int AutoRenewCycleInitNum = 0;

        /// <summary>
        /// Team code that the order belongs to. It sits alongside UserCode, so one user can hold
        /// orders under different teams.
        /// </summary>
        public string GroupCode { get; set; }
        /// <summary>
        /// 用户编码
        /// </summary>
        public string UserCode { get; set; }
        /// <summary>
        /// 支付平台的openid,目前主要用于小程序登录的唯一账号, 微信openid或douyinopenid
        /// </summary>
        public string OpenId { get; set; }
        /// <summary>
        /// 订单总费用
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 实际付款金额
        /// </summary>
        public decimal ActualPayment { get; set; }

        /// <summary>
        /// 购买的商品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 购买商品数量
        /// </summary>
        public int ProductNum { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        public Foundation.BaseTypes.Enums.PayState PayState { get; set; }
        /// <summary>
        /// 支付日期
        /// </summary>
        public DateTime? PayDate { get; set; }
        /// <summary>
        /// 锁定订单日期
        /// </summary>
        public DateTime? LockedDate { get; set; }
        /// <summary>
        /// 整体服务起始日期
        /// </summary>
        public DateTime OverallStartDate { get; set; }
        /// <summary>
        /// 整体服务结束日期
        /// </summary>
        public DateTime OverallEndDate { get; set; }
        /// <summary>
        /// 是否已经续费过了
        /// </summary>
        public bool IsRenewed { get; set; }
        /// <summary>
        /// 如果订单是续费/升级版/升级可视化服务或跳转续费订单的ID
        /// </summary>
        public Guid OriginalOrderId { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderType OrderType { get; set; }
        /// <summary>
        /// 已付费的有效期限
        /// </summary>
        public Validity PaidValidity { get; set; }
        /// <summary>
        /// 购买商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 使用的团队优惠券
        /// </summary>
        public string UsingCode { get; set; }
        /// <summary>
        /// 折扣优惠券
        /// </summary>
        public string CouponCode { get; set; }
        /// <summary>
        /// 支付渠道
        /// </summary>
        public PayChannel? PayChannel { get; set; }
        /// <summary>
        /// 支付渠道返回的原始数据
        /// </summary>
        public string PayChannelOriginalResponse { get; set; }
    }
}
