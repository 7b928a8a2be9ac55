using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 修改用户资料请求
    /// </summary>
    public class ImproveUserProfileJsonRequest
        : JsonRequest
    {
        /// <summary>
        /// 用户资料
        /// </summary>
        public UserProfileJsonObject UserProfile { get; set; }
    }
}
