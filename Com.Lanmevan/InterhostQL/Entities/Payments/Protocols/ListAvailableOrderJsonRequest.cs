using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.InterhostQL.Entities.Payments.Protocols
{
    /// <summary>
    /// 验证可用订单请求对象
    /// </summary>
    public class ListAvailableOrderJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 支付渠道
        /// </summary>
        public PayChannel[] PayChannels { get; set; }
        /// <summary>
        /// 商品分类/子服务代码
        /// </summary>
        public string CommodityClassification { get; set; }
    }
}
