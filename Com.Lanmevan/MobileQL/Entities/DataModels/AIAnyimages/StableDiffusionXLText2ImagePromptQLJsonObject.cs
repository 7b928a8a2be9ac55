/*
 * Stable Diffusion XL text-to-image settings: named constants for CFG scale, clip guidance
 * presets, samplers, step counts, quality labels and styles. The properties default to CFG 7,
 * preset NONE and 30 steps, and Quality is derived from Steps rather than stored.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class StableDiffusionXLText2ImagePromptQLJsonObject : Text2ImagePromptQLJsonObject
    {
        /// <summary>
        /// Five CFG presets from 1 to 30; CfgScale is a plain int, so other values are not rejected
        /// here.
        /// </summary>
        public const int CFG_IGNORE = 1;
        public const int CFG_CREATIVE = 3;
        public const int CFG_BALANCE = 7;
        public const int CFG_ADHERE = 15;
        public const int CFG_STRICTLY = 30;
        /// <summary>
        /// Clip guidance preset values for ClipGuidancePreset, which defaults to NONE.
        /// </summary>
        public const string CGP_FAST_BLUE = "FAST_BLUE";
        public const string CGP_FAST_GREEN = "FAST_GREEN";
        public const string CGP_NONE = "NONE";
        public const string CGP_SIMPLE = "SIMPLE";
        public const string CGP_SLOW = "SLOW";
        public const string CGP_SLOWER = "SLOWER";
        public const string CGP_SLOWEST = "SLOWEST";
        /// <summary>
        /// Sampler names; Sampler stays null unless one is set.
        /// </summary>
        public const string SAMPLER_K_EULER_ANCESTRAL = "K_EULER_ANCESTRAL";
        public const string SAMPLER_DDIM = "DDIM";
        public const string SAMPLER_DDPM = "DDPM";
        public const string SAMPLER_K_LMS = "K_LMS";
        public const string SAMPLER_K_EULER = "K_EULER";
        public const string SAMPLER_K_DPMPP_2S_ANCESTRAL = "K_DPMPP_2S_ANCESTRAL";
        public const string SAMPLER_K_DPM_2_ANCESTRAL = "K_DPM_2_ANCESTRAL";
        public const string SAMPLER_K_DPMPP_2M = "K_DPMPP_2M";
        public const string SAMPLER_K_HEUN = "K_HEUN";
        public const string SAMPLER_K_DPM_2 = "K_DPM_2";
        /// <summary>
        /// Step counts; Steps defaults to STEP_STANDARD, and Quality compares against it.
        /// </summary>
        public const int STEP_STANDARD = 30;
        public const int STEP_HD = 50;
        public const string QUALITY_STANDARD = "standard";
        public const string QUALITY_HD = "hd";
        /// <summary>
        /// Style names for Style, which is null by default.
        /// </summary>
        public const string STYLE_3D_MODEL = "3d-model";
        public const string STYLE_ANALOG_FILM = "analog-film";
        public const string STYLE_ANIME = "anime";
        public const string STYLE_CINEMATIC = "cinematic";
        public const string STYLE_COMIC_BOOK = "comic-book";
        public const string STYLE_DIGITAL_ART = "digital-art";
        public const string STYLE_ENHANCE = "enhance";
        public const string STYLE_FANTASY_ART = "fantasy-art";
        public const string STYLE_ISOMETRIC = "isometric";
        public const string STYLE_LINE_ART = "line-art";
        public const string STYLE_LOW_POLY = "low-poly";
        public const string STYLE_MODELING_COMPOUND = "modeling-compound";
        public const string STYLE_NEON_PUNK = "neon-punk";
        public const string STYLE_ORIGAMI = "origami";
        public const string STYLE_PHOTOGRAPHIC = "photographic";
        public const string STYLE_PIXEL_ART = "pixel-art";
        public const string STYLE_TILE_TEXTURE = "tile-texture";

        public int CfgScale { get; set; } = CFG_BALANCE;

        public string ClipGuidancePreset { get; set; } = CGP_NONE;

        public int Steps { get; set; } = STEP_STANDARD;

        public string? Sampler { get; set; }

        /// <summary>
        /// Read-only and recomputed on each read: 30 steps or fewer gives standard, and anything
        /// higher gives hd. Steps 31 already reports hd, although STEP_HD is 50.
        /// </summary>
        public override string Quality => this.Steps <= STEP_STANDARD ? QUALITY_STANDARD : QUALITY_HD;

        public string? Style { get; set; }
    }
}
