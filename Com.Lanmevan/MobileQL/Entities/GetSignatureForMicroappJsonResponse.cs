using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取小程序API签名响应
    /// </summary>
    public class GetSignatureForMicroappJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 签名
        /// </summary>
        public string Signature { get; set; }
    }
}
