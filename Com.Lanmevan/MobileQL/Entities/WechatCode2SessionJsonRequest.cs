using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 将微信小程序传来的Code转换成OpenId和session_key的请求类对象
    /// </summary>
    public class WechatCode2SessionJsonRequest : AuthorizationJsonRequest
    {
        /// <summary>
        /// WeChat mini-program AppId the code was issued for.
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 授权登录获取的临时票据
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 用户敏感数据
        /// </summary>
        public string EncryptedData { get; set; }
        /// <summary>
        /// 初始向量
        /// </summary>
        public string IV { get; set; }
        /// <summary>
        /// 目的。Login - 登录
        /// </summary>
        public string Purpose { get; set; }
    }
}
