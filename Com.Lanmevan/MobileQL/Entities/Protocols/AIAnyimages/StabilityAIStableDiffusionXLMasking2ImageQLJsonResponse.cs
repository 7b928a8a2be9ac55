/*
 * Holds the masking run's outcome in Result, which stays null until assigned and shares its type
 * with the other image responses.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class StabilityAIStableDiffusionXLMasking2ImageQLJsonResponse : JsonResponse
    {
        public StabilityAIStableDiffusionXLMasking2ImageQLJsonResponse() : base()
        {
        }
        public AIImageBaseResponseQLJsonObject Result { get; set; }
    }
}
