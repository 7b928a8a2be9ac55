/*
 * Holds one text-moderation result for a chat completion choice as a business JSON object: Status,
 * Category and Confidence, a list of text Segments, an Orientation and a Source label. Copies can
 * be made through the copy constructor or through Clone, and the two differ in how they handle
 * Segments.
 */
using System.Collections.Generic;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.DataModels;

namespace Com.Lanmevan.Cognitive.AICreationKit.Models
{
    /// <summary>
    /// Abstraction model of <see cref="Lanmevan.AI.ChatCompletions.ChatCompletionsChoiceDetectionResult"/>
    /// </summary>
    public class AIChatCompletionChoiceDetectionResultJsonObject
        : BusinessJsonObject
    {
        /// <summary>
        /// Labels for Source, kept as plain strings rather than an enum, so any check against
        /// Source is a case-sensitive string comparison.
        /// </summary>
        public const string DETECTION_SOURCE_HUAWEI = "HUAWEI";
        public const string DETECTION_SOURCE_DOUYIN = "DOUYIN";
        public const string DETECTION_SOURCE_CUSTOM = "CUSTOM";
        public AIChatCompletionChoiceDetectionResultJsonObject() { }
        public AIChatCompletionChoiceDetectionResultJsonObject(AIChatCompletionChoiceDetectionResultJsonObject model)
            : base(model)
        {
            this.Status = model.Status;
            this.Category = model.Category;
            this.Confidence = model.Confidence;
            // Assigns the same list object, so the copy and the original share Segments and a
            // change made through one shows in the other; Clone builds a new list instead.
            this.Segments = model.Segments;
        }
        public AIContentTextDetectionOrientation Orientation { get; set; }
        public string Source { get; set; }
        public AIContentTextDetectionStatus Status { get; set; }
        public AIContentTextDetectionCategory Category { get; set; }
        public float Confidence { get; set; }
        /// <summary>
        /// Can be null; Clone passes a null Segments through as null rather than creating an empty
        /// list.
        /// </summary>
        public List<string> Segments { get; set; }
        /// <summary>
        /// This operation always returns a new instance.
        /// </summary>
        /// <returns>New instance of clone.</returns>
        public override object Clone()
            => new AIChatCompletionChoiceDetectionResultJsonObject()
            {
                Category = this.Category,
                Confidence = this.Confidence,
                CultureName = base.CultureName,
                Segments = this.Segments?.ConvertAll<string>(x => x),
                Status = this.Status,
                created_time = this.created_time,
                Id = this.Id,
                IsActive = this.IsActive
            };
    }
}
