/*
 * Authorized request that names, by PostIds, the posts whose achievement output queue should be
 * listed.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 获取成功版动态的输出队列清单请求
    /// </summary>
    public class ListAchievementLiveQueueJsonRequest: AuthorizationJsonRequest
    {
        public Guid[] PostIds { get; set; }
    }
}
