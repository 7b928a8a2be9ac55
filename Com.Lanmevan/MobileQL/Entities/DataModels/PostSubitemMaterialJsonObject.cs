/*
 * Links one material to a post subitem through PostId and PostSubitemId. It names the group
 * material by id and access id, gives its source and material type and file name details, and
 * carries an int UsingOrder.
 */
using System;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemMaterialJsonObject : BusinessJsonObject
    {
        public Guid PostId { get; set; }
        public Guid PostSubitemId { get; set; }
        public SubHistorySourceType SourceType { get; set; }
        public virtual MaterialType MaterialType { get; set; }
        public Guid GroupMaterialId { get; set; }
        public string GroupMaterialAccessId { get; set; }
        public int UsingOrder { get; set; }
        public string FileOriginalName { get; set; }
        public string FileExtension { get; set; }
        public FileType FileType { get; set; }
    }
}
