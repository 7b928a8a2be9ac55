/*
 * Enumerations that classify AI content work: the purpose of a request, the part of a content
 * piece, credit or debit deals, and text moderation results by category, direction and verdict.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum AIContentPurposeKind
    {
        Unknown = 0,
        Chat = 1,
        Article = 2,
        Promotion = 3,
        /// <summary>
        /// The media purposes start at 0x70000000, far above the small text purposes 1 to 3.
        /// </summary>
        Image = 0x70000000,
        Speech = 0x71000000,
        Video = 0x72000000,
    }

    public enum AIContentPartKind
    {
        Unknown = 0,
        /// <summary>
        /// Part kinds carry the group in the upper 16 bits and the step in the lower 16 bits. For
        /// example, ArticleOutline 0x00020005 masked with 0xFFFF0000 gives 0x00020000, which is
        /// Article.
        /// </summary>
        Chat = 0x00010000,

        Article = 0x00020000,
        ArticleKeyword = 0x00020001,
        ArticleIdea = 0x00020002,
        ArticleBrief = 0x00020003,
        ArticleHeadline = 0x00020004,
        ArticleOutline = 0x00020005,
        ArticleSection = 0x00020006,
        ArticleSubheading = 0x00020007,
        ArticleSectionBody = 0x00020008,
        ArticleCompletion = 0x00020010,

        Promotion = 0x00040000,
        PromotionSEOKeyword = 0x00040001,
        PromotionKeywordOptimizationReport = 0x00040002,
    }

    public enum AIContentDealKind
    {
        Credit = 0,
        Debit = 1
    }

    public enum AIContentTextDetectionCategory
    {
        Unknown = 0,
        Hate = 1,
        HateThreatening = 2,
        Selfharm = 3,
        Sexual = 4,
        Sexualminors = 5,
        Violence = 6,
        Violencegraphic = 7,
        Terrorism = 8,
        Ban = 9,
        Abuse = 10,
        Ad = 11,
        AdLaw = 12,
        Politics = 13,
        Customized = 1000,
    }

    public enum AIContentTextDetectionOrientation
    {
        Request = 0,
        Response = 1
    }

    public enum AIContentTextDetectionStatus
    {
        Pass = 0,
        Review = 1,
        Block = 2
    }
}
