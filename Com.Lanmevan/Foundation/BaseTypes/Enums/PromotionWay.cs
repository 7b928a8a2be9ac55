namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 推广的方式
    /// （一般指采取的行动或者形式）
    /// </summary>
    public enum PromotionWay
    {
        /// <summary>
        /// 百科文章（伪百科）
        /// </summary>
        Article =0,

        /// <summary>
        /// 搜索排名
        /// </summary>
        SearchRanking = 1,

        /// <summary>
        /// 互动问答（种草）
        /// </summary>
        InteractiveQnA = 2,

        /// <summary>
        /// 营销活动
        /// </summary>
        MarketingCampaign =3,

        /// <summary>
        /// 其他
        /// </summary>
        Other =4
    }
}
