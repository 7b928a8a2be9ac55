/*
 * Adds the raw image bytes and a cutout mode to the base cutout prompt model.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageCutoutPromptQLJsonObject : ImageCutoutPromptQLJsonObject
    {
        /// <summary>
        /// Starts as an empty array rather than null, so its length can be read without a null
        /// check.
        /// </summary>
        public byte[] Image { get; set; } = Array.Empty<byte>();
        public AIImageCutoutPromptQLJsonObject() : base()
        {
        }
        public Com.Lanmevan.Foundation.BaseTypes.Enums.AIImageCutoutMode Mode { get; set; }
    }
}
