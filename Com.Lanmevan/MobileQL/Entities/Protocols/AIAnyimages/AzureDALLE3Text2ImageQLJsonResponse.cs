/*
 * Wraps the image result in the AIImageBaseResponseQLJsonObject shape that the three Stable
 * Diffusion XL responses also use.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class AzureDALLE3Text2ImageQLJsonResponse : JsonResponse
    {
        public AzureDALLE3Text2ImageQLJsonResponse() : base()
        {
        }
        public AIImageBaseResponseQLJsonObject Result { get; set; }
    }
}
