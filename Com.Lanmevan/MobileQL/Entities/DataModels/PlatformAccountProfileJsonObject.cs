/*
 * Describes a platform account profile tied to a group by GroupId: its name, description, idea,
 * psychology and goal texts, plus a profile and a background image, each a string paired with its
 * own MIME type string.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PlatformAccountProfileJsonObject : BusinessJsonObject
    {
        public virtual Guid GroupId { get; set; }
        public virtual string ProfileImg { get; set; }
        public virtual string ProfileMime { get; set; }
        public virtual string BackgroundImg { get; set; }
        public virtual string BackgroundMime { get; set; }
        public virtual string AccountName { get; set; }
        public virtual string Description { get; set; }
        public virtual string Idea { get; set; }
        public virtual string Psychology { get; set; }
        public virtual string Goal { get; set; }
    }
}
