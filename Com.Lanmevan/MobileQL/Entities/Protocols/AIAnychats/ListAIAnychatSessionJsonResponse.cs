/*
 * Lists chat purposes in simplified form; Purposes has no initializer, so it may be null.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class ListAIAnychatSessionJsonResponse : JsonResponse
    {
        public AIChatCompletionPurposeSimplifiedJsonObject[] Purposes { get; set; }
    }
}
