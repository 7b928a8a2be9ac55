/*
 * Adds a response format and a user field to the text-to-image prompt, and the class is marked
 * obsolete.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    [Obsolete]
    public class DALLE2Text2ImagePromptQLJsonObject : Text2ImagePromptQLJsonObject
    {
        public DALLE2Text2ImagePromptQLJsonObject() : base()
        { }

        public string ResponseFormat { get; set; }
        public string User { get; set; }
    }
}
