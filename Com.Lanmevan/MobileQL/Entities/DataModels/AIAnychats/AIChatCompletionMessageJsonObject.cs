/*
 * One message within a chat session, pairing a model name and a prompt object with a list of
 * response objects. Clone copies Request and each response through their own Clone methods, so the
 * copy owns separate lists and objects.
 */
using System;
using System.Collections.Generic;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionMessageJsonObject : BusinessJsonObject
    {
        public AIChatCompletionMessageJsonObject() : base()
        {

        }

        public Guid? SessionId { get; set; }

        public string Model { get; set; }

        public AIChatCompletionPromptJsonObject Request { get; set; }

        public List<AIChatCompletionChoiceJsonObject> Responses { get; set; }

        public override object Clone()
        {
            return new AIChatCompletionMessageJsonObject()
            {
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                Request = this.Request?.Clone() as AIChatCompletionPromptJsonObject,
                Responses = Responses?.ConvertAll(x => x?.Clone() as AIChatCompletionChoiceJsonObject),
                SessionId = this.SessionId,
                Model = Model
            };
        }
    }
}
