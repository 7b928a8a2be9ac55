/*
 * Adds Title, Hashtags and Text to the status-level achievement; PostSubitemAchievementJsonObject
 * builds on it further.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemSimplifiedAchievementJsonObject : PostSubitemStatifiedAchievementJsonObject
    {
        public string Title { get; set; }
        public string Hashtags { get; set; }
        public string Text { get; set; }
    }
}
