/*
 * Extends the schedule appointment model with post state, outline, current editor details and
 * platform account profile details, plus computed presence flags.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class SchedulePostObject : ScheduleAppointmentJsonObject
    {
        public System.Guid CurrentEditorId { get; set; }
        public string CurrentEditorAvatarImage { get; set; }
        public string CurrentEditorNickName { get; set; }
        /// <summary>
        /// True for any nonzero id, so a new object reports false because CurrentEditorId starts as
        /// Guid.Empty.
        /// </summary>
        public bool HasCurrentEditor => !System.Guid.Empty.Equals(this.CurrentEditorId);
        /// <summary>
        /// Null and empty strings both count as absent, while a whitespace-only string counts as
        /// present.
        /// </summary>
        public bool HasCurrentEditorAvatarImage => !string.IsNullOrEmpty(this.CurrentEditorAvatarImage);
        public string CurrentEditingStatus { get; set; }
        public string Outline { get; set; }
        public Com.Lanmevan.MobileQL.Entities.PostState State { get; set; }
        public string PlatformAccountProfileName { get; set; }
        public string PlatformAccountProfileAvatarImage { get; set; }
        /// <summary>
        /// Depends only on the profile name: a profile with an avatar image but an empty name still
        /// reports false.
        /// </summary>
        public bool HasPlatformAccountProfile => !string.IsNullOrEmpty(this.PlatformAccountProfileName);
        public bool HasPlatformAccountProfileAvatarImage => !string.IsNullOrEmpty(this.PlatformAccountProfileAvatarImage);

        public bool IsPublishDateSpecified { get; set; }

        public string NavigationUrl { get; set; }
    }
}
