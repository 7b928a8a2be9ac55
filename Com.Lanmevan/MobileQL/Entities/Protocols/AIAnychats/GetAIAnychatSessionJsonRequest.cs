/*
 * Asks for a chat session by PurposeId, with a ClientId and NickName, and an
 * AdditionalContentDetection array. Entries in that array may use the three constants declared
 * here, which are compiled into each calling assembly.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using System;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIAnychatSessionJsonRequest : AuthorizationJsonRequest
    {
        public const string ADDITIONAL_DETECTION_DOUYIN = "DOUYIN";

        public const string ADDITIONAL_DETECTION_HUAWEI = "HUAWEI";

        public const string ADDITIONAL_DETECTION_CUSTOM = "CUSTOM";

        public GetAIAnychatSessionJsonRequest() : base()
        {
        }
        
        public Guid PurposeId { get; set; }

        public string[] AdditionalContentDetection { get; set; }

        public string ClientId { get; set; }
        public string NickName { get; set; }
    }
}
