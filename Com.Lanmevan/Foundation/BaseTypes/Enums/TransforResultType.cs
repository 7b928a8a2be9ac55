namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 转码结果类型
    /// </summary>
    public enum TransforResultType
    {
        /// <summary>
        /// Non 0 means no transcode result.
        /// </summary>
        Non=0,

        /// <summary>
        /// 短视频的转码结果
        /// </summary>
        ShortVideo=10,

        /// <summary>
        /// 长视频的转码结果
        /// </summary>
        LongVideo=20
    }
}
