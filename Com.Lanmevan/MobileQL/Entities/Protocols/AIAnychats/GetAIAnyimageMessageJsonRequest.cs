/*
 * Requests the image messages of one catalog, chosen by CatalogId, with Skip and Limit counts. The
 * detection constants match those of the chat session request.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.DataModels.Commons;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using System;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIAnyimageMessageJsonRequest : AuthorizationJsonRequest
    {
        public const string ADDITIONAL_DETECTION_DOUYIN = "DOUYIN";

        public const string ADDITIONAL_DETECTION_HUAWEI = "HUAWEI";

        public const string ADDITIONAL_DETECTION_CUSTOM = "CUSTOM";

        public GetAIAnyimageMessageJsonRequest() : base()
        {
        }
        public Guid CatalogId { get; set; }

        public string[] AdditionalContentDetection { get; set; }
        public string ClientId { get; set; }
        public string NickName { get; set; }
        public int Skip { get; set; }
        /// <summary>
        /// A request left unassigned sends Skip 0 and Limit 15: Skip takes the int default and
        /// Limit takes its initializer.
        /// </summary>
        public int Limit { get; set; } = 15;
    }
}
