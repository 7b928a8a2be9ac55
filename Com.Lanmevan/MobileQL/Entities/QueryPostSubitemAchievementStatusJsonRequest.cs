using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 查询帖子圆满/成功版动态状态请求
    /// </summary>
    public class QueryPostSubitemAchievementStatusJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 需要查询状态的帖子子项信息列表
        /// </summary>
        public PostSubitemStatifiedAchievementJsonObject[] Achievements { get; set; }
    }
}
