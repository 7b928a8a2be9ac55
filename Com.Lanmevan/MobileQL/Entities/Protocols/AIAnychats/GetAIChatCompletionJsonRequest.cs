/*
 * Sends one chat prompt under a PurposeId, with a model name, a system message, an int
 * MemoryNumber and detection settings. Workspace and user identity come from
 * AuthorizationJsonRequest.
 */
using System;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels.Commons;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class GetAIChatCompletionJsonRequest : AuthorizationJsonRequest
    {
        /// <summary>
        /// Model is a free string; these four constants give model names a caller can pass, but the
        /// property accepts any text.
        /// </summary>
        public const string AZURE_MODEL_GPT_35_TURBO = "gpt-3.5-turbo";
		public const string AZURE_MODEL_GPT_35_TURBO_16K = "gpt-3.5-turbo-16k";
        public const string AZURE_MODEL_GPT_4 = "gpt-4";
		public const string AZURE_MODEL_GPT_4_32K = "gpt-4-32k";

        /// <summary>
        /// Its value is the same as ADDITIONAL_DETECTION_DOUYIN in the sibling requests, so string
        /// comparisons match either.
        /// </summary>
        public const string ADDITIONAL_DETECTION_DOUTYIN = "DOUYIN";

        public const string ADDITIONAL_DETECTION_HUAWEI = "HUAWEI";

        public const string ADDITIONAL_DETECTION_CUSTOM = "CUSTOM";

        public Guid PurposeId { get; set; }

        public string Model { get; set; }
        public int MemoryNumber { get; set; }
        public string SystemMessage { get; set; }
        public string Prompt { get; set; }

        public string[] AdditionalContentDetection { get; set; }
        public string NickName { get; set; }
        public string ClientId { get; set; }

        public GetAIChatCompletionJsonRequest() : base()
        {
        }
    }
}
