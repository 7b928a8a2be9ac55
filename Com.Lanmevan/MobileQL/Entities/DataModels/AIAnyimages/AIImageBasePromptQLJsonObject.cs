/*
 * Holds the inputs of one image-generation request: model, style, sampler, weighted prompts,
 * names, request kind, image count, size, quality and seed, optionally tied to a message id. Every
 * member is a plain settable property with no checks.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageBasePromptQLJsonObject : BusinessJsonObject
    {
        public AIImageBasePromptQLJsonObject() : base()
        { }

        public Guid? MessageId { get; set; }
        public string AlgorithmModelName { get; set; }
        public string Style { get; set; }
        public string Sampler { get; set; }
        /// <summary>
        /// Each entry pairs prompt text with a numeric weight, and the array stays null until it is
        /// set.
        /// </summary>
        public PromptsType[] Prompts { get; set; }
        public string ManufacturerName { get; set; }
        public string TunedModelUniqueName { get; set; }
        public AIImageRequestKind RequestKind { get; set; }
        public int? N { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public virtual string Quality { get; set; }
        public int Seed { get; set; }

        public class PromptsType
        {
            public string Prompt { get; set; }
            public double Weight { get; set; }
        }
    }
}
