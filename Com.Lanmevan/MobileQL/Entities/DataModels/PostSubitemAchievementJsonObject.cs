/*
 * Adds an ExtendedOptions string to the simplified achievement, making it the fullest of the three
 * achievement shapes.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemAchievementJsonObject : PostSubitemSimplifiedAchievementJsonObject
    {
        public string ExtendedOptions { get; set; }
    }
}
