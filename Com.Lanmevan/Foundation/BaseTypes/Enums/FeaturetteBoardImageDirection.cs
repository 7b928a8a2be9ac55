namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 小报图片的渲染方向
    /// </summary>
    public enum FeaturetteBoardImageDirection
    {
        /// <summary>
        /// 靠左
        /// </summary>
        Left=0,
        /// <summary>
        /// 靠右
        /// </summary>
        Right =1
    }
}
