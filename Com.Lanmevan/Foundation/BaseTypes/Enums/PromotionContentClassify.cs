namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 推广内容分类
    /// （业务目的或者方向）
    /// </summary>
    public enum PromotionContentClassify
    {
        /// <summary>
        /// 品牌
        /// </summary>
        Branding=0,

        /// <summary>
        /// 产品
        /// </summary>
        Product=1,

        /// <summary>
        /// 知识科普
        /// </summary>
        KnowledgeSharing=2,

        /// <summary>
        /// 其它
        /// </summary>
        Other=3
    }
}
