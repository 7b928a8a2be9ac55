namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 表示内容的封装形式
    /// </summary>
    public enum ContentFormatKind
    {
        /// <summary>
        /// Members are single bits, so kinds combine with |. All is int.MaxValue, which sets bits
        /// 0-30; any kind ANDed with All is therefore nonzero, for example Audio 64 &amp; All = 64.
        /// </summary>
        None = 0,
        /// <summary>
        /// 文字版（带段落划分）
        /// </summary>
        Text = 1,
        /// <summary>
        /// 图片集
        /// </summary>
        Photo = 2,
        /// <summary>
        /// 图文vlog
        /// </summary>
        Vlog = 4,
        /// <summary>
        /// 纯视频
        /// </summary>
        Video = 8,
        /// <summary>
        /// 直播
        /// </summary>
        Live = 16,
        /// <summary>
        /// 插画（带图的文章）
        /// </summary>
        Illustration = 32,
        /// <summary>
        /// 语音知识
        /// </summary>
        Audio = 64,

        All = int.MaxValue
    }
}
