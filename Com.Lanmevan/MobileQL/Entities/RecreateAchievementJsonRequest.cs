/*
 * Authorized request to recreate a post's achievement output, carrying a UserName string and the
 * post's publish-phase data.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 重新创建定稿版并成功版请求
    /// </summary>
    public class RecreateAchievementJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 子服务的人称代词
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Carries the whole publish-phase object rather than only a post ID, unlike
        /// ManagePostRequest.
        /// </summary>
        public PostPublishPhaseJsonObject Post { get; set; }
    }
}
