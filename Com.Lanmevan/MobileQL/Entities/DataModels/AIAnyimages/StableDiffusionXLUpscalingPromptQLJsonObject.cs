/*
 * Upscaling request carrying the source image bytes, an empty array by default rather than null.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class StableDiffusionXLUpscalingPromptQLJsonObject : UpscalingPromptQLJsonObject
    {
        public byte[] Image { get; set; } = Array.Empty<byte>();
    }
}
