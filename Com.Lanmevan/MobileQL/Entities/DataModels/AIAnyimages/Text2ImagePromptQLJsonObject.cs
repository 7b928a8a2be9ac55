/*
 * Text-to-image base: an overall weight of 1 by default, an optional weighted prompt array and an
 * IsNative flag that starts false.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class Text2ImagePromptQLJsonObject : AIImageBasePromptQLJsonObject
    {
        public float Weight { get; set; } = 1f;

        public WeightedPromptQLJsonObject[]? Prompts { get; set; }

        public bool IsNative { get; set; }
    }
}
