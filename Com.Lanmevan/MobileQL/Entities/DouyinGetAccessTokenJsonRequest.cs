/*
 * Authorized request that names the Douyin AppId whose access token is wanted, together with the
 * temporary login Code.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取抖音AccessToken请求类对象
    /// </summary>
    public class DouyinGetAccessTokenJsonRequest : AuthorizationJsonRequest
    {
        public string AppId { get; set; }
        /// <summary>
        /// 授权登录获取的临时票据
        /// </summary>
        public string Code { get; set; }
    }
}
