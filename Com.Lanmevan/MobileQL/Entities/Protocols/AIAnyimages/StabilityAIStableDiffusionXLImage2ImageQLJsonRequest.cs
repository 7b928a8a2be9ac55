/*
 * Asks for a Stable Diffusion XL image-to-image run within one catalog. The three SDXL requests
 * differ only in the type of their Prompt object and share NickName, CatalogId, the detection list
 * and ClientId.
 */
using System;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class StabilityAIStableDiffusionXLImage2ImageQLJsonRequest : AuthorizationJsonRequest
    {
        public StabilityAIStableDiffusionXLImage2ImageQLJsonRequest() : base()
        {
        }

        public string NickName { get; set; }

        public Guid CatalogId { get; set; }

        public StableDiffusionXLImage2ImagePromptQLJsonObject Prompt { get; set; }

        public string[] AdditionalContentDetection { get; set; }
        public string ClientId { get; set; }
    }
}
