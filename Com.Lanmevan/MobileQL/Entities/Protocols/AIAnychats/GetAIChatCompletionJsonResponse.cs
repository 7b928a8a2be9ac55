/*
 * Returns the PurposeId together with the message as an AIChatCompletionMessageJsonObject, which
 * is null until set.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels.Payments;
using System;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIChatCompletionJsonResponse : JsonResponse
    {
        public Guid PurposeId { get; set; }
        public AIChatCompletionMessageJsonObject Message { get; set; }
        public GetAIChatCompletionJsonResponse() : base()
        {
        }
    }
}
