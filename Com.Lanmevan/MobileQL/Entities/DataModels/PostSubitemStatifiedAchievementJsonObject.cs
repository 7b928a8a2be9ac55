/*
 * Base of the achievement chain: ties an achievement to a workspace, post and subitem, and points
 * to its material by access id, URL and file extension. It also records template use and an int
 * StatusCode with a description. PostSubitemAchievementStatusChangedMessage carries arrays of this
 * type.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
using System;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemStatifiedAchievementJsonObject : BusinessJsonObject
    {
        public string WorkspaceCode { get; set; }
        public Guid PostId { get; set; }
        public Guid PostSubitemId { get; set; }
        public int ContentFormat { get; set; }
        public string GroupMaterialAccessId { get; set; }
        public string MaterialUrl { get; set; }
        public string FileExtension { get; set; }
        public bool IsUsePredefinedTemplate { get; set; }
        public string TemplateCode { get; set; }
        public int StatusCode { get; set; }
        public string StatusDescription { get; set; }
    }
}
