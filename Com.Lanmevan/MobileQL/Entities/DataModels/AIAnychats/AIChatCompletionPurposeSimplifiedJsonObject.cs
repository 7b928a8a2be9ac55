/*
 * Summary of a chat purpose holding a name, a user code and a purpose kind. Unlike the chat
 * session types, it declares no Clone override.
 */
using Lanmevan.Foundation.BaseTypes;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionPurposeSimplifiedJsonObject : Com.Lanmevan.MobileQL.Entities.DataModels.BusinessJsonObject
    {
        public AIChatCompletionPurposeSimplifiedJsonObject() : base()
        {
        }

        public string Name { get; set; }

        public string UserCode { get; set; }

        public AIContentPurposeKind PurposeKind { get; set; }
    }
}
