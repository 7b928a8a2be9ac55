/*
 * Messages starts as the shared empty array, so a response that never fills it still iterates as
 * zero items.
 */
using System;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIAnyimageMessageJsonResponse : JsonResponse
    {
        public AIImageMessageQLJsonObject[] Messages { get; set; } = Array.Empty<AIImageMessageQLJsonObject>();
    }
}
