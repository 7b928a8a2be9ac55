namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 货币种类
    /// </summary>
    public enum CurrencyType
    {
        /// <summary>
        /// UNKNOW is -1 so that 0, the default of an unset field, means CNY.
        /// </summary>
        UNKNOW=-1,

        /// <summary>
        /// 人民币
        /// </summary>
        CNY=0

    }
}
