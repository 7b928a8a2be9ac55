/*
 * Catalog summary with a name, a user code and a purpose kind, the same three fields as the chat
 * purpose summary.
 */
using Lanmevan.Foundation.BaseTypes;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class SimplifiedCatalogQLJsonObject : Com.Lanmevan.MobileQL.Entities.DataModels.BusinessJsonObject
    {
        public SimplifiedCatalogQLJsonObject() : base()
        {
        }

        public string Name { get; set; }

        public string UserCode { get; set; }

        public AIContentPurposeKind PurposeKind { get; set; }
    }
}
