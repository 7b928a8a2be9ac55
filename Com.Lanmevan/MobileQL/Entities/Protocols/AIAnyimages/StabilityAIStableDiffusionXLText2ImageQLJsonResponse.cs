/*
 * Returns the text-to-image outcome in Result, null until assigned, using the shared
 * AIImageBaseResponseQLJsonObject type.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class StabilityAIStableDiffusionXLText2ImageQLJsonResponse : JsonResponse
    {
        public StabilityAIStableDiffusionXLText2ImageQLJsonResponse() : base()
        {
        }
        public AIImageBaseResponseQLJsonObject Result { get; set; }
    }
}
