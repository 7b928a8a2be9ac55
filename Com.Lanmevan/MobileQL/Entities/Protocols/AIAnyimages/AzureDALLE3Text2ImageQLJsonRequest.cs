/*
 * Carries a DALL-E 3 text-to-image prompt object and a NickName. Unlike the Stable Diffusion
 * requests, it has no CatalogId, ClientId or detection list.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages
{
    public class AzureDALLE3Text2ImageQLJsonRequest : AuthorizationJsonRequest
    {
        public AzureDALLE3Text2ImageQLJsonRequest() : base()
        {
        }

        public string NickName { get; set; }

        public DALLE3Text2ImagePromptQLJsonObject Prompt { get; set; }
    }
}
