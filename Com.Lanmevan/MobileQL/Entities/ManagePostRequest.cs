/*
 * Authorized request that identifies a single post by its PostId; ManagePublishRequest extends it.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 向任务处理系统发起某项任务，处理帖子相关活动的请求对象
    /// </summary>
    public class ManagePostRequest
        : AuthorizationJsonRequest
    {
        public Guid PostId { get; set; }
    }
}
