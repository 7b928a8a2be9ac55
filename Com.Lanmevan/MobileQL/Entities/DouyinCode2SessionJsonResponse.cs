/*
 * Response to the Douyin code-to-session exchange: the session key, the UnionId, OpenId and
 * AnonymousOpenId, an AccessToken, the user's profile, an array of team profiles and a map of
 * Claims from string to string.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 抖音code2session的响应类对象
    /// </summary>
    public class DouyinCode2SessionJsonResponse : JsonResponse
    {
        public string SessionKey { get; set; }
        public string UnionId { get; set; }
        public string OpenId { get; set; }
        public string AnonymousOpenId { get; set; }
        public string AccessToken { get; set; }
        public UserProfileJsonObject UserProfile { get; set; }
        public TeamProfileJsonObject[] TeamProfiles { get; set; }
        public Dictionary<string, string> Claims { get; set; }
    }
}
