/*
 * A prompt string with a weight of 1 by default; the parameterless constructor leaves Prompt null,
 * and the other sets both.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class WeightedPromptQLJsonObject
    {
        public float Weight { get; set; } = 1f;

        public WeightedPromptQLJsonObject()
        {

        }

        public WeightedPromptQLJsonObject(string prompt, float weight = 1f)
        {
            this.Prompt = prompt;
            this.Weight = weight;
        }

        public string? Prompt { get; set; }
    }
}
