/*
 * Masking request that adds a starting image, a mask image and a mask source chosen from three
 * declared strings. Both images default to empty arrays rather than null, and the source defaults
 * to MASK_IMAGE_WHITE.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class StableDiffusionXLMasking2ImagePromptQLJsonObject : StableDiffusionXLText2ImagePromptQLJsonObject
    {
        public const string MS_MASK_IMAGE_WHITE = "MASK_IMAGE_WHITE";
        public const string MS_MASK_IMAGE_BLACK = "MASK_IMAGE_BLACK";
        public const string MS_INIT_IMAGE_ALPHA = "INIT_IMAGE_ALPHA";

        public byte[] InitImage { get; set; } = Array.Empty<byte>();

        public string MaskSource { get; set; } = MS_MASK_IMAGE_WHITE;

        public byte[] MaskImage { get; set; } = Array.Empty<byte>();
    }
}
