/*
 * Request, without the authorization base, to check a mini-program API signature: it carries the
 * Timestamp and Nonce, the HTTP body, the signature to check and a CommodityClassification.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 校验小程序API签名请求
    /// </summary>
    public class VerifySignatureForMicroappJsonRequest
        : JsonRequest
    {
        public string Timestamp { get; set; }
        public string Nonce { get; set; }
        /// <summary>
        /// http请求携带的Body信息
        /// </summary>
        public string HttpBody { get; set; }
        /// <summary>
        /// 待校验的签名
        /// </summary>
        public string Signature { get; set; }
        public string CommodityClassification { get; set; }
    }
}
