using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 校验小程序API签名响应
    /// </summary>
    public class VerifySignatureForMicroappJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 验证通过
        /// </summary>
        public bool IsPass { get; set; }
    }
}
