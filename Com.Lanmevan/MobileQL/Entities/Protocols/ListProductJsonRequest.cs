/*
 * Authorized request for a product list, carrying a commodity classification code, a SkuCode and a
 * ProductCode.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 获取商品清单请求
    /// </summary>
    public class ListProductJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 商品分类或子服务代码
        /// </summary>
        public string CommodityClassification { get; set; }

        /// <summary>
        /// Both SkuCode and ProductCode are plain strings and start as null.
        /// </summary>
        public string SkuCode { get; set; }

        public string ProductCode { get; set; }
    }
}
