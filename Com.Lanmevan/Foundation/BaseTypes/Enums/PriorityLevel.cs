namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 优先级
    /// </summary>
    public enum PriorityLevel
    {
        /// <summary>
        /// 普通
        /// </summary>
        Normal =0,

        /// <summary>
        /// 加急
        /// </summary>
        Promote =1
    }
}
