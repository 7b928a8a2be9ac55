/*
 * Authorized request that carries a Douyin mini-program AppId and login Code, an anonymous code,
 * EncryptedData with its IV, and a Purpose string.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 抖音code2session的请求类对象
    /// </summary>
    public class DouyinCode2SessionJsonRequest : AuthorizationJsonRequest
    {
        public string AppId { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// 匿名code，已登录状态下忽略
        /// </summary>
        public string AnoymousCode { get; set; }
        public string EncryptedData { get; set; }
        public string IV { get; set; }
        public string Purpose { get; set; }
    }
}
