/*
 * Full purpose record: the simplified name, user code and kind, plus an optional Session that may
 * be null.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionPurposeJsonObject : AIChatCompletionPurposeSimplifiedJsonObject
    {
        public AIChatCompletionPurposeJsonObject() : base()
        {

        }

        public AIChatCompletionSessionJsonObject? Session { get; set; }
    }
}
