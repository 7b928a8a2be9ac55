/*
 * Describes one content detection result for prompt text: its source, status, category,
 * orientation and confidence. Source is a plain string, and nothing here limits it to the three
 * constants.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageDetectionResultQLJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// Source: Huawei
        /// </summary>
        public const string DETECTION_SOURCE_HUAWEI = "HUAWEI";
        /// <summary>
        /// Source: Douyin
        /// </summary>
        public const string DETECTION_SOURCE_DOUYIN = "DOUYIN";
        /// <summary>
        /// Source: Custom check
        /// </summary>
        public const string DETECTION_SOURCE_CUSTOM = "CUSTOM";

        public AIImageDetectionResultQLJsonObject() : base()
        { }

        /// <summary>
        /// The model must not be null, because the body reads its properties. The copy takes
        /// Status, Category and Confidence plus whatever the base copy carries, while Orientation
        /// and Source keep their defaults.
        /// </summary>
        public AIImageDetectionResultQLJsonObject(AIImageDetectionResultQLJsonObject model) : base(model)
        {
            this.Status = model.Status;
            this.Category = model.Category;
            this.Confidence = model.Confidence;
        }

        public AIContentTextDetectionOrientation Orientation { get; set; }

        public string Source { get; set; }

        public AIContentTextDetectionStatus Status { get; set; }

        public AIContentTextDetectionCategory Category { get; set; }

        public float Confidence { get; set; }
    }
}
