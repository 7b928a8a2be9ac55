using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取微信AccessToken响应类对象
    /// </summary>
    public class WechatGetAccessTokenJsonResponse : JsonResponse
    {
        /// <summary>
        /// 微信AccessToken
        /// </summary>
        public string WechatAccessToken { get; set; }
        /// <summary>
        /// 微信AppId
        /// </summary>
        public string WechatAppId { get; set; }
    }
}
