/*
 * Holds one text-detection result as a business JSON object: Status, Category and Confidence, a
 * list of text Segments, an Orientation, a Source label and a list of quota Costs. Copies can be
 * made through the copy constructor or through Clone, and the two differ in how they handle
 * Segments.
 */
using System.Collections.Generic;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.DataModels;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;

namespace Com.Lanmevan.Cognitive.AICreationKit.Models
{
    /// <summary>
    /// Abstraction model of <see cref="Lanmevan.AI.ChatCompletions.HttpTextDetectionResult"/>
    /// </summary>
    public class HttpTextDetectionResultJsonObject
        : BusinessJsonObject
    {
        /// <summary>
        /// Labels for Source, kept as plain strings rather than an enum, so any check against
        /// Source is a case-sensitive string comparison.
        /// </summary>
        public const string DETECTION_SOURCE_CUSTOM = "CUSTOM";
        public const string DETECTION_SOURCE_HUAWEI = "HUAWEI";
        public const string DETECTION_SOURCE_DOUYIN = "DOUYIN";
        public HttpTextDetectionResultJsonObject() { }
        public HttpTextDetectionResultJsonObject(HttpTextDetectionResultJsonObject model)
            : base(model)
        {
            this.Status = model.Status;
            this.Category = model.Category;
            this.Confidence = model.Confidence;
            // Assigns the same list object, so the copy and the original share Segments and an
            // edit made through one is visible in the other; Clone builds a new list instead.
            this.Segments = model.Segments;
        }
        public AIContentTextDetectionOrientation Orientation { get; set; }
        public string Source { get; set; }
        public AIContentTextDetectionStatus Status { get; set; }
        public AIContentTextDetectionCategory Category { get; set; }
        public float Confidence { get; set; }
        /// <summary>
        /// Can be null; Clone keeps a null Segments as null instead of creating an empty list.
        /// </summary>
        public List<string> Segments { get; set; }
        /// <summary>
        /// Quota limit annotation objects attached to this result, one list per result.
        /// </summary>
        public List<QuotaLimitAnnotationJsonObject> Costs { get; set; }
        /// <summary>
        /// This operation always returns a new instance.
        /// </summary>
        /// <returns>New instance of clone.</returns>
        public override object Clone()
            => new HttpTextDetectionResultJsonObject()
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
