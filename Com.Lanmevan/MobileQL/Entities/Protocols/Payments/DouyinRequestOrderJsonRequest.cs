/*
 * Douyin order request that inherits every CreateOrderJsonRequest field and adds a mini-program
 * path and a parameter string for the product details page.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 抖音请求交易单的请求基类
    /// </summary>
    public class DouyinRequestOrderJsonRequest
        : CreateOrderJsonRequest
    {
        /// <summary>
        /// Runs the base constructor implicitly, so CommodityClassification starts as an empty
        /// string rather than null.
        /// </summary>
        public DouyinRequestOrderJsonRequest(){}

        /// <summary>
        /// 商品详情跳转的小程序路径
        /// </summary>
        public string ProductDescriptionMiniappPath { get; set; }
        /// <summary>
        /// 商品详情跳转的小程序参数
        /// </summary>
        public string ProductDescriptionMiniappParams { get; set; }
    }
}
