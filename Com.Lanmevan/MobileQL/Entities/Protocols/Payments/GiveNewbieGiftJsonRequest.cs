/*
 * Authorized request that names, by CommodityClassification, the sub-service whose newbie gift is
 * to be given.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 礼包相关请求, 目前用了AdhocPaymentController, 商品需要后台配置良好
    /// </summary>
    public class GiveNewbieGiftJsonRequest
        : AuthorizationJsonRequest
    {
        public const string COMMODITY_CLASSIFICATION_AI_ANYCHAT = "AIAnychat";
        public const string COMMODITY_CLASSIFICATION_AI_CREATION = "AICreation";
        /// <summary>
        /// Holds "AILearningLanguage", so the value sent differs from the constant's name;
        /// CommodityClassification is a plain string, so nothing here limits it to these four
        /// codes.
        /// </summary>
        public const string COMMODITY_CLASSIFICATION_AI_IELTS = "AILearningLanguage";
        public const string COMMODITY_CLASSIFICATION_AI_PROMOTER = "AIPromoter";
        public string CommodityClassification { get; set; }
    }
}
