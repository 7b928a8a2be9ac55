/*
 * Lists image catalogs in simplified form; Catalogs starts as the shared empty array, so an
 * unfilled response iterates as zero items.
 */
using System;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class ListAIAnyimageCatalogJsonResponse : JsonResponse
    {
        public ListAIAnyimageCatalogJsonResponse() : base()
        {
        }

        public SimplifiedCatalogQLJsonObject[] Catalogs { get; set; } = Array.Empty<SimplifiedCatalogQLJsonObject>();
    }
}
