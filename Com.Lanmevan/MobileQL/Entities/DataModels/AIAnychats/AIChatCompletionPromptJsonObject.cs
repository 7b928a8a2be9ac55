/*
 * A prompt text with optional additional text and an optional MessageId. Clone is a plain field
 * copy, which is enough because each own field is a string or a nullable Guid, and neither can be
 * changed in place.
 */
using System;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionPromptJsonObject : BusinessJsonObject
    {
        public AIChatCompletionPromptJsonObject() : base()
        {

        }

        public Guid? MessageId { get; set; }

        public string Prompt { get; set; }

        public string? Additional { get; set; }

        public override object Clone()
        {
            return new AIChatCompletionPromptJsonObject()
            {
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                MessageId = MessageId,
                Prompt = Prompt,
                Additional = Additional
            };
        }
    }
}
