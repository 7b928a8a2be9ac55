/*
 * Extends the simplified catalog model with the AI image session that belongs to the catalog
 * entry.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageCatalogQLJsonObject : SimplifiedCatalogQLJsonObject
    {
        public AIImageCatalogQLJsonObject() : base()
        { }
        public AIImageSessionQLJsonObject Session { get; set; }
    }
}
