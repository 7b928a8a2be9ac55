/*
 * Carries a downloaded file's bytes, content type and file name.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class downloadImage
    {
        public downloadImage() { }
        public downloadImage(byte[] fileContents, string contentType)
        {
            this.FileContents = fileContents;
            this.ContentType = contentType;
        }

        public byte[] FileContents { get; set; }
        /// <summary>
        /// This property is get-only, so only the two-argument constructor sets it, and the
        /// parameterless one leaves it null.
        /// </summary>
        public string ContentType { get; }
        public string FileDownloadName { get; set; }
    }
}
