/*
 * Request, built on JsonRequest rather than the authorization base, that carries the raw string to
 * sign along with a CommodityClassification code.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取小程序API签名请求
    /// </summary>
    public class GetSignatureForMicroappJsonRequest
        : JsonRequest
    {
        /// <summary>
        /// 参与签名的原始字符串
        /// </summary>
        public string RawString { get; set; }
        public string CommodityClassification { get; set; }
    }
}
