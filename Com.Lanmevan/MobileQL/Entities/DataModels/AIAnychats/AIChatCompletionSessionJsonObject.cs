/*
 * A chat session made of a purpose kind, a service specification, an ordered message list and
 * optional system role text. Clone copies it deeply by calling the Clone of the specification and
 * of each message.
 */
using System.Collections.Generic;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionSessionJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// A new session starts with a blank specification and an empty list, so it holds no nulls;
        /// the setters can still assign null.
        /// </summary>
        public AIChatCompletionSessionJsonObject() : base()
        {
            this.ServiceSpecification = new AIChatCompletionServiceSpecificationJsonObject();
            this.Messages = new List<AIChatCompletionMessageJsonObject>();
        }

        public AIContentPurposeKind PurposeKind { get; set; }

        public AIChatCompletionServiceSpecificationJsonObject? ServiceSpecification { get; set; }

        public virtual List<AIChatCompletionMessageJsonObject>? Messages { get; set; }

        public string? SystemRoleDefinition { get; set; }

        public override object Clone()
        {
            return new AIChatCompletionSessionJsonObject()
            {
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                Messages = this.Messages?.ConvertAll(x => x.Clone() as AIChatCompletionMessageJsonObject),
                PurposeKind = PurposeKind,
                ServiceSpecification = this.ServiceSpecification?.Clone() as AIChatCompletionServiceSpecificationJsonObject,
                SystemRoleDefinition = SystemRoleDefinition
            };
        }
    }
}
