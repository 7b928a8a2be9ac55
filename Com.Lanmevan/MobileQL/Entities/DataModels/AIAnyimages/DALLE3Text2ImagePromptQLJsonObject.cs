/*
 * Extends the text-to-image prompt with response format, user, quality and style strings, and
 * offers constants for the values each accepts; nothing here checks that an assigned string
 * matches one of them.
 */
using System.Text.Json;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class DALLE3Text2ImagePromptQLJsonObject : Text2ImagePromptQLJsonObject
    {
        public const string SIZE_1024x1024 = "1024x1024";
        public const string SIZE_1024x1792 = "1024x1792";
        public const string SIZE_1792x1024 = "1792x1024";
        public DALLE3Text2ImagePromptQLJsonObject() : base() { }

        public const string RESPONSE_FORMAT_URL = "url";
        public const string RESPONSE_FORMAT_B64_JSON = "b64_json";
        public string ResponseFormat { get; set; }
        public string User { get; set; }
        /// <summary>
        /// Overrides the base Quality with a plain auto-property; the expected values are
        /// QUALITY_STANDARD or QUALITY_HD.
        /// </summary>
        public override string Quality { get; set; }

        public const string QUALITY_STANDARD = "standard";
        public const string QUALITY_HD = "hd";
        public const string STYLE_VIVID = "vivid";
        public const string STYLE_NATURAL = "natural";
        public string Style { get; set; }
    }
}
