/*
 * Returns one chat purpose object in Purpose, which is null until assigned.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIAnychatSessionJsonResponse : JsonResponse
    {
        public AIChatCompletionPurposeJsonObject Purpose { get; set; }
        public GetAIAnychatSessionJsonResponse() : base()
        {
        }
    }
}
