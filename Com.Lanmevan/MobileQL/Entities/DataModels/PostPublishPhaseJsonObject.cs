/*
 * Carries one post in full: creating group and user, planning texts such as Title, Outline, Idea
 * and Goal, and plan dates. It then holds a user id, a nullable date and message fields for each
 * of the verify, edit, translate, publish and discard steps, and finally the Subitems. Each
 * PostSubitemJsonObject repeats fields such as LanguageName, PlatformAccountProfileId and the five
 * IsSupport flags, and nests its own Materials and Achievements, so serializing one instance
 * writes the whole post tree.
 */
using System;
using System.Collections.Generic;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostPublishPhaseJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// As a const, the value is compiled into every caller, so changing it requires those
        /// callers to be rebuilt.
        /// </summary>
        public const string FORCE_CUT = "<#>";

        public Guid CreateGroupId { get; set; }
        public Guid CreateUserId { get; set; }
        public string Hashtags { get; set; }

        public string Outline { get; set; }

        public string Title { get; set; }
        public string Mood { get; set; }
        public string Goal { get; set; }
        public string Psychology { get; set; }
        public string Idea { get; set; }

        public bool HasTitle { get; set; }
        public string IsFollowSubItem { get; set; }
        public Guid PlatformAccountProfileId { get; set; }
        public string PlatformProfile { get; set; }
        public string Text { get; set; }
        public string HyperLink{ get; set; }
        /// <summary>
        /// FinallzeDate is the only nullable date in this group; the four below are plain DateTime,
        /// so an unset one reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime? FinallzeDate { get; set; }
        public DateTime PlanWritingCompletionDate{ get; set; }
        public DateTime PlanTranslateFinishedDate { get; set; }
        public DateTime WorkStartupAt { get; set; }
        public DateTime PlanPublishDate { get; set; }
        public PublishDateCanChange PlanPublishDateCanChange { get; set; }
        public PostState PostState { get; set; }
        public string PostStateDescription { get; set; }
        public bool IsSupportIllustration { get; set; }
        public bool IsSupportPicture { get; set; }
        public bool IsSupportAudio { get; set; }
        public bool IsSupportVideo { get; set; }
        public bool IsSupportSimplified { get; set; }
        /// <summary>
        /// Each stage from here down pairs a Guid user id, which is Guid.Empty until assigned, with
        /// a nullable date that stays null until the stage records a time.
        /// </summary>
        public Guid VerifyUserId { get; set; }
        public DateTime? VerifyDate { get; set; }
        public string VerifyMessage { get; set; }
        public string IdeaVerifyAttachment { get; set; }
        public Guid EditUserId { get; set; }
        public DateTime? EditAcceptDate { get; set; }
        public DateTime? EditFinallyDate { get; set; }
        public Guid EditVerifyUserId { get; set; }
        public DateTime? EditVerifyDate { get; set; }
        public string EditVerifyMessage { get; set; }
        public string EditVerifyAttachment { get; set; }
        public Guid TranslateUserId { get; set; }
        public DateTime? TranslateAcceptDate { get; set; }
        public DateTime? TranslateFinallyDate { get; set; }
        public Guid TranslateVerifyUserId { get; set; }
        public DateTime? TranslateVerifyDate { get; set; }
        public string TranslateVerifyMessage { get; set; }
        public string TranslateVerifyAttachment { get; set; }
        public Guid PublishUserId { get; set; }
        public string PublishIP { get; set; }
        public DateTime? PublishDate { get; set; }
        public PublishType PublishType { get; set; }
        public int PublishStatusCode { get; set; }
        public Guid DiscardUserId { get; set; }
        public DateTime? DiscardDate { get; set; }
        public string DiscardMessage { get; set; }
        public string LanguageName { get; set; }
        public string Subject { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Null unless assigned, so code walking the tree checks Subitems, and each subitem's
        /// lists, before iterating.
        /// </summary>
        public List<PostSubitemJsonObject> Subitems { get; set; }
    }
}
