/*
 * Names one image message by CatalogId and MessageId. It carries the same client, nickname and
 * content-detection fields, and the same three detection constants, as the other image requests.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using System;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIAnyimageOriginImageJsonRequest : AuthorizationJsonRequest
    {
        public const string ADDITIONAL_DETECTION_DOUYIN = "DOUYIN";

        public const string ADDITIONAL_DETECTION_HUAWEI = "HUAWEI";

        public const string ADDITIONAL_DETECTION_CUSTOM = "CUSTOM";

        public GetAIAnyimageOriginImageJsonRequest() : base()
        {
        }
        
        public Guid CatalogId { get; set; }

        public Guid MessageId { get; set; }

        public string[] AdditionalContentDetection { get; set; }

        public string ClientId { get; set; }
        public string NickName { get; set; }
    }
}
