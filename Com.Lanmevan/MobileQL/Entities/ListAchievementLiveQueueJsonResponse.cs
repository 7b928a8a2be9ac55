/*
 * Response that returns the achievement queue as an array of statified achievement objects.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取成功版动态的输出队列清单响应
    /// </summary>
    public class ListAchievementLiveQueueJsonResponse : JsonResponse
    {
        public ListAchievementLiveQueueJsonResponse() { }

        /// <summary>
        /// Stays null until assigned, because the empty constructor does not create an array.
        /// </summary>
        public PostSubitemStatifiedAchievementJsonObject[] Achievements { get; set; }
    }
}
