namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 平台的受众特征说明类型（或者说针对类型）
    /// </summary>
    public enum PlatformCharacteristicKind
    {
        /// <summary>
        /// 针对地域
        /// </summary>
        Regional = 0,

        /// <summary>
        /// 针对年龄
        /// </summary>
        Age = 1,

        /// <summary>
        /// 针对性别
        /// </summary>
        Gender = 2,

        /// <summary>
        /// 针对语言
        /// </summary>
        Language = 3,

        /// <summary>
        /// 针对职业
        /// </summary>
        Professional = 4,
    }
}
