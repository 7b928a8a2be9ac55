/*
 * Names a parameter specification and carries its parameters as one string. Clone copies the four
 * inherited fields and both own strings into a new instance.
 */
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats
{
    public class AIChatCompletionServiceSpecificationJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// The one specification name declared here; nothing in this class checks that
        /// PatameterSpecification holds it.
        /// </summary>
        public const string PARAMETER_SPECIFICATION_GPT35_CHAT_COMPLETION = "GPT35ChatCompletion";

        public string PatameterSpecification { get; set; }

        public string ParameterAsString { get; set; }

        public override object Clone()
        {
            return new AIChatCompletionServiceSpecificationJsonObject()
            {
                created_time = created_time,
                CultureName = CultureName,
                Id = Id,
                IsActive = IsActive,
                ParameterAsString = ParameterAsString,
                PatameterSpecification = PatameterSpecification
            };
        }



        public AIChatCompletionServiceSpecificationJsonObject() : base()
        {
        }
    }
}
