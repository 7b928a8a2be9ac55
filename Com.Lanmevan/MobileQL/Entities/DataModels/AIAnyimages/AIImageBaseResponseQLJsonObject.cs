using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System;
using System.Collections.Generic;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    /// <summary>
    /// Result of a single AI image request.
    /// </summary>
    public class AIImageBaseResponseQLJsonObject : BusinessJsonObject
    {
        public AIImageBaseResponseQLJsonObject() : base()
        { }
        public Guid? CatalogId { get; set; }
        public Guid? MessageId { get; set; }
        /// <summary>
        /// When true, ExceptionalMessage explains the failure and the image fields may not be
        /// filled.
        /// </summary>
        public bool IsExceptional { get; set; }
        public string ExceptionalMessage { get; set; }
        /// <summary>
        /// Result that indicates if the prompts are having issue.
        /// </summary>
        public List<AIImageDetectionResultQLJsonObject> TextDetectionResult { get; set; }
        /// <summary>
        /// Encapsulated page link to show this image. Only available if user chooses to store it.
        /// </summary>
        public string ImageLocation { get; set; }
        /// <summary>
        /// Always return this image, whether user chooses to store it or not
        /// </summary>
        public string ImageAsBase64 { get; set; }
        /// <summary>
        /// Always return this image, whether user chooses to store it or not<br/>
        /// Mime is <c>image/jpeg</c>
        /// </summary>
        public string ThumbnailAsBase64Jpeg { get; set; }
        /// <summary>
        /// Tells how ImageLocation should be read.
        /// </summary>
        public FileStoreLocationKind LocationKind { get; set; }
        public string ImageMime { get; set; }
        /// <summary>
        /// The seed given by the AI prompt
        /// </summary>
        public int Seed { get; set; }
    }
}
