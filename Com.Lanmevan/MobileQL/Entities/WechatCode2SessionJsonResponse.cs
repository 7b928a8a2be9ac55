/*
 * Response to the WeChat code-to-session exchange. It has the same fields as the Douyin response
 * except AnonymousOpenId: a session key, UnionId and OpenId, an AccessToken, the user profile, an
 * array of team profiles and a map of Claims from string to string.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 将微信小程序传来的Code转换成OpenId和session_key的响应类对象
    /// </summary>
    public class WechatCode2SessionJsonResponse : JsonResponse
    {
        public string SessionKey { get; set; }
        public string UnionId { get; set; }
        public string OpenId { get; set; }
        public string AccessToken { get; set; }
        public UserProfileJsonObject UserProfile { get; set; }
        public TeamProfileJsonObject[] TeamProfiles { get; set; }
        public Dictionary<string, string> Claims { get; set; }
    }
}
