/*
 * Represents one subitem of a post, as held in PostPublishPhaseJsonObject.Subitems. It carries its
 * target platform and accounts, its own text and dates, translated title, text and link, editor
 * and publisher stamps, and nested Materials and Achievements lists. PostId and GroupId tie it
 * back to its post and group. Only some properties are virtual, so a subclass can override just
 * those.
 */
using System;
using System.Collections.Generic;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class PostSubitemJsonObject : BusinessJsonObject
    {
        public Guid PlatformAccountProfileId { get; set; }
        public string PlatformProfile { get; set; }
        public string LanguageName { get; set; }
        /// <summary>
        /// Account ids appear twice, as this list and as the PlatformAccountIdStr string; nothing
        /// in this class keeps the two in step, so code that changes one updates the other itself.
        /// </summary>
        public List<Guid> PlatformAccountId { get; set; }
        public TransforResultType TransforResultType { get; set; }

        public bool IsSupportIllustration { get; set; }
        public bool IsSupportPicture { get; set; }
        public bool IsSupportAudio { get; set; }
        public bool IsSupportVideo { get; set; }
        public bool IsSupportSimplified { get; set; }

        public virtual Guid PostId { get; set; }
        public virtual Guid GroupId { get; set; }        
        public string Outline { get; set; }
        public string Title { get; set; }        
        public virtual PostSubItemType PostSubItemType { get; set; }
        public virtual string Hashtags { get; set; }
        public virtual string Subject { get; set; }
        public virtual string Platform { get; set; }
        public virtual string PlatformAccountIdStr { get; set; }
        public virtual DateTime PlanPublishDate { get; set; }
        public virtual DateTime PlanTranslateFinishedDate { get; set; }
        public virtual string TranslationLanguage { get; set; }
        public virtual string TranslationCulture { get; set; }
        public virtual string Text { get; set; }
        /// <summary>
        /// AutoTranslateText and the IsAutoTranslate flag sit beside the separate TranslateTitle,
        /// TranslateText and TranslateHyperLink fields further down.
        /// </summary>
        public virtual string AutoTranslateText { get; set; }
        public virtual bool IsAutoTranslate { get; set; }
        public virtual string HyperLink { get; set; }
        public virtual Guid EditorUserId { get; set; }
        /// <summary>
        /// EditorAcceptDate, EditorEndDate and PublishDate are nullable, while PlanPublishDate and
        /// PlanTranslateFinishedDate above read as DateTime.MinValue when unset.
        /// </summary>
        public virtual DateTime? EditorAcceptDate { get; set; }
        public virtual DateTime? EditorEndDate { get; set; }
        public bool TranslateIsAudioRepetitive { get; set; }        
        public virtual string TranslateTitle { get; set; }        
        public virtual string TranslateText { get; set; }
        public virtual string TranslateHyperLink { get; set; }
        public virtual Guid PublishUserId { get; set; }
        public virtual DateTime? PublishDate { get; set; }
        public virtual string PublishDescription { get; set; }
        public List<PostSubitemMaterialJsonObject> Materials { get; set; }
        public List<PostSubitemAchievementJsonObject> Achievements { get; set; }
    }
}
