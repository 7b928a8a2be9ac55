/*
 * Adds no members, so a cutout prompt carries only what the base image prompt holds.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class ImageCutoutPromptQLJsonObject : AIImageBasePromptQLJsonObject
    {
        public ImageCutoutPromptQLJsonObject() : base() { }
    }
}
