using System;
using System.Collections.Generic;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 检查订单请求
    /// </summary>
    public class CheckOrderJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 商品Sku编码或商品编码
        /// </summary>
        public string ProductOrSkuCode { get; set; }
        /// <summary>
        /// 购买商品数量
        /// </summary>
        public int ProductNum { get; set; }

        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 已选择的优惠券编码清单
        /// </summary>
        public List<string> CouponCode { get; set; }

        /// <summary>
        /// 使用的代理优惠券
        /// </summary>
        public string AgencyCouponUsingCode { get; set; }
        /// <summary>
        /// 是否自动续费
        /// </summary>
        public bool IsAutoRenew { get; set; }
        /// <summary>
        /// Paid period requested. It is read alongside IsAutoRenew.
        /// </summary>
        public Foundation.BaseTypes.Enums.Period PaidPeriod { get; set; }
        /// <summary>
        /// 是否要升级
        /// </summary>
        [Obsolete]
        public bool IsUpLevel { get; set; }
}
}
