/*
 * Returns quota annotations as a List, unlike QuotaLimitAnnotationJsonResponse, which uses an
 * array of the same type.
 */
using System.Collections.Generic;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Charges
{
    public class UsePosterbenchTokenJsonResponse : JsonResponse
    {
        public List<QuotaLimitAnnotationJsonObject> QuotaLimitAnnotations { get; set; }
    }
}
