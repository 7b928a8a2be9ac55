/*
 * Pairs a long Order with an array of status-level achievement records.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemAchievementStatusChangedMessage
    {
        public long Order { get; set; }
        public PostSubitemStatifiedAchievementJsonObject[] Achievements { get; set; }
    }
}
