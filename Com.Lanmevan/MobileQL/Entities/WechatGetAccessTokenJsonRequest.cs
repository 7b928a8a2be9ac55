/*
 * Authorized request that names the WeChat AppId whose access token is wanted.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取微信AccessToken请求类对象
    /// </summary>
    public class WechatGetAccessTokenJsonRequest : AuthorizationJsonRequest
    {
        public string AppId { get; set; }
    }
}
