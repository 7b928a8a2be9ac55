using System;

namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    #region 通知模块枚举
    /// <summary>
    /// Deal is 0 and means raw per-deal time; the rest aggregate.
    /// </summary>
    public enum AggregatedTimeType
    {
        /// <summary>
        /// 成交时间
        /// </summary>
        Deal =0,

        /// <summary>
        /// 按日聚合
        /// </summary>
        Daily =1,

        /// <summary>
        /// 按月聚合
        /// </summary>
        Monthly =2,

        /// <summary>
        /// 按年聚合
        /// </summary>
        Yearly =3,

        /// <summary>
        /// 自定义日期
        /// </summary>
        Custom =4,

        /// <summary>
        /// 成交合计
        /// </summary>
        Total=5
    }
    #endregion

    /// <summary>
    /// Members after None are single bits: 1, 2, 4, 8.
    /// </summary>
    public enum BenefitKind
    {
        None = 0,
        /// <summary>
        /// 阅读权益
        /// </summary>
        View = 1,
        /// <summary>
        /// 订阅权益
        /// </summary>
        Subscription = 1 << 1,

        /// <summary>
        /// 打赏权益
        /// </summary>
        Reward = 1 << 2,

        /// <summary>
        /// 广告
        /// </summary>
        Ad = 1 << 3,

        /// <summary>
        /// All is int.MaxValue, which covers every single-bit member.
        /// </summary>
        All = int.MaxValue,
    }

    /// <summary>
    /// Cash starts at bit 1 (value 2), Coin is 4 and Other is 32768.
    /// </summary>
    [Flags]
    public enum BillingKind
    {
        None = 0,
        /// <summary>
        /// 现金。用来成交，但是不一定真实存在。
        /// </summary>
        Cash = 1 << 1,
        /// <summary>
        /// 平台（代）币。等同于需要向平台充值，才能消费。
        /// </summary>
        Coin = 1 << 2,

        /// <summary>
        /// 其他形式的支付方式。
        /// </summary>
        Other = 1 << 15,

        /// <summary>
        /// All sets bits 0-30, so it contains every billing kind.
        /// </summary>
        All = int.MaxValue
    }

    /// <summary>
    /// Values rise with openness: 0 none, 1 followers, 2 anyone.
    /// </summary>
    public enum CommentOpenness
    {
        /// <summary>
        /// 不允许评论
        /// </summary>
        Disable =0,
        /// <summary>
        /// 订阅者可以评论
        /// </summary>
        OnlyFollowers =1,
        /// <summary>
        /// 任何人都可以评论
        /// </summary>
        Anyone =2,
    }

    public enum CreateType
    {
        /// <summary>
        /// 用户创建
        /// </summary>
        User = 0,
        /// <summary>
        /// 系统创建
        /// </summary>
        System = 10
    }

    /// <summary>
    /// Bits 0-4 may be combined; for example, Picture | Video = 4 | 16 = 20.
    /// </summary>
    [Flags]
    public enum PublishContentFormat
    {
        None =0,
        /// <summary>
        /// 简式文字
        /// </summary>
        Simplified = 1 <<0,
        /// <summary>
        /// 带图文字
        /// </summary>
        Illustration = 1 << 1,
        /// <summary>
        /// 图片
        /// </summary>
        Picture = 1 << 2,
        /// <summary>
        /// 音频
        /// </summary>
        Audio = 1 << 3,
        /// <summary>
        /// 视频
        /// </summary>
        Video = 1 <<4,
    }

    #region 订阅模块枚举

    /// <summary>
    /// None 0 means no period and has no display label.
    /// </summary>
    public enum Period
    {

        None=0,

        /// <summary>
        /// 日 统计周期
        /// </summary>
        Daily =10,

        /// <summary>
        /// 月 统计周期
        /// </summary>
        Monthly =20,

        /// <summary>
        /// 季度  统计周期
        /// </summary>
        Quarterly =30,

        /// <summary>
        /// 年 统计周期
        /// </summary>
        Annual =40

    }

    #endregion
}
