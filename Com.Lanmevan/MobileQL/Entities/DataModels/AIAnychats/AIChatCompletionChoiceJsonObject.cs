/*
 * Groups a request id, an exceptional flag, a list of text choices, usage data and detection
 * results. Clone deep-copies each nested object through that object's own Clone, so the copy
 * shares no list with the source.
 */
using System;
using System.Collections.Generic;
using Lanmevan.Foundation.BaseTypes;
using Com.Lanmevan.Cognitive.AICreationKit.Models;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionChoiceJsonObject : BusinessJsonObject
    {
        public AIChatCompletionChoiceJsonObject() : base()
        {

        }

        public Guid? RequestId { get; set; }

        public bool? IsExceptional { get; set; }

        public List<AIChatCompletionChoiceContentJsonObject> Choices { get; set; }

        public AIChatCompletionChoiceUsageJsonObject Usage { get; set; }

        public List<AIChatCompletionChoiceDetectionResultJsonObject> Results { get; set; }

        public override object Clone()
        {
            return new AIChatCompletionChoiceJsonObject()
            {
                Choices = this.Choices?.ConvertAll(x => x.Clone() as AIChatCompletionChoiceContentJsonObject),
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                IsExceptional = IsExceptional,
                RequestId = RequestId,
                Results = this.Results?.ConvertAll(x => x?.Clone() as AIChatCompletionChoiceDetectionResultJsonObject),
                Usage = this.Usage?.Clone() as AIChatCompletionChoiceUsageJsonObject
            };
        }
    }
}
