/*
 * Image-to-image request that adds the starting image bytes and a mode string whose declared
 * values are IMAGE_STRENGTH and STEP_SCHEDULE. Defaults are an empty image, strength 0.35,
 * schedule start 0.65 and no schedule end.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class StableDiffusionXLImage2ImagePromptQLJsonObject : StableDiffusionXLText2ImagePromptQLJsonObject
    {
        public const string IIM_IMAGE_STRENGTH = "IMAGE_STRENGTH";
        public const string IIM_STEP_SCHEDULE= "STEP_SCHEDULE";

        public byte[] InitImage { get; set; } = Array.Empty<byte>();

        public string InitImageMode { get; set; } = IIM_IMAGE_STRENGTH;

        public float? ImageStrength { get; set; } = 0.35f;

        public double? StepScheduleStart { get; set; } = 0.65;

        public double? StepScheduleEnd { get; set; }
    }
}
