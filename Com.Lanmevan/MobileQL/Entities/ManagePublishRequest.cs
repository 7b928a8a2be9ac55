/*
 * Adds a PostSubHistoryId to the inherited PostId and authorization fields.
 */
namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 发布请求
    /// </summary>
    public class ManagePublishRequest
        : ManagePostRequest
    {
        public Guid PostSubHistoryId { get; set; }
    }
}
