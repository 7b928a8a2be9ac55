using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 查询帖子圆满/成功版动态状态响应
    /// </summary>
    public class QueryPostSubitemAchievementStatusJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 帖子子项信息列表，其中为查询最新状态
        /// </summary>
        public PostSubitemStatifiedAchievementJsonObject[] StatifiedAchievements { get; set; }
    }
}
