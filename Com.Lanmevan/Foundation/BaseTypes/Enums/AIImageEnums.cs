/*
 * Enumerations naming AI image request kinds, cutout modes and vision request kinds. None (0) is
 * the default for both request kinds.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum AIImageCutoutMode
    {
        BackgroundRemoval = 0,
        ForegroundMatting = 1
    }

    public enum AIImageRequestKind
    {
        None = 0,
        Text2Image = 1,
        Inpainting = 2,
        Image2Image = 3,
        Upscaling = 4,
        Cutout = 5,
    }

    public enum AIVisionRequestKind
    {
        None = 0,
        Image2Video = 1,
    }
}
