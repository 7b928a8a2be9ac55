/*
 * Declares no members beyond the inherited image prompt base.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class UpscalingPromptQLJsonObject : AIImageBasePromptQLJsonObject
    {
    }
}
