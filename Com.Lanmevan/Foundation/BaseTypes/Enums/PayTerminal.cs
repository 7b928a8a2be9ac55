namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// WEB is 0, so an unset terminal reads as WEB.
    /// </summary>
    public enum PayTerminal
    {
        /// <summary>
        /// web
        /// </summary>
        WEB = 0,

        /// <summary>
        /// wap
        /// </summary>
        WAP = 1,

        /// <summary>
        /// app
        /// </summary>
        APP = 2,

        /// <summary>
        /// 小程序
        /// </summary>
        MiniApp=3
    }
}
