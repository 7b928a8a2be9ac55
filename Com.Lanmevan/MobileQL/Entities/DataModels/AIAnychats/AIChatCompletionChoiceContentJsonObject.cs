/*
 * One completion text with an optional index and an optional finish reason, and a Clone that
 * builds a new instance field by field.
 */
using System;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionChoiceContentJsonObject : BusinessJsonObject
    {
        public AIChatCompletionChoiceContentJsonObject() : base()
        {

        }

        public string Text { get; set; }

        public int? Index { get; set; }

        public string? FinishReason { get; set; }

        /// <summary>
        /// The copy gets only the four inherited fields listed and the three own ones. Its own
        /// fields are strings or a nullable int, which cannot be changed in place, so nothing
        /// mutable is shared with the source.
        /// </summary>
        public override object Clone()
        {
            return new AIChatCompletionChoiceContentJsonObject()
            {
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                
                Text = Text,
                Index = Index,
                FinishReason = FinishReason
            };
        }
    }
}
