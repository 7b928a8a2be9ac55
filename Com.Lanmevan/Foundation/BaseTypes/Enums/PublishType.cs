namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 发布的类型
    /// </summary>
    public enum PublishType
    {
        /// <summary>
        /// 一般
        /// </summary>
        Normal =0,

        /// <summary>
        /// 帖子快捷发布（发布帖子历程）
        /// </summary>
        PostFast=10,

        /// <summary>
        /// 帖子子历程快捷发布（发布帖子子历程）
        /// </summary>
        PostSubFast=20
    }
}
