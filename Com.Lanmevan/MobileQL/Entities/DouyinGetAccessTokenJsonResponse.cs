using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取抖音AccessToken响应类对象
    /// </summary>
    public class DouyinGetAccessTokenJsonResponse : JsonResponse
    {
        /// <summary>
        /// 抖音AccessToken
        /// </summary>
        public string DouyinAccessToken { get; set; }
        /// <summary>
        /// 抖音AppId
        /// </summary>
        public string DouyinAppId { get; set; }
    }
}
