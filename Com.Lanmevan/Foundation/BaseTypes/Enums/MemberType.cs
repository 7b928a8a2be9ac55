namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 成员类型
    /// </summary>
    public enum MemberType
    {
        /// <summary>
        /// 管理者
        /// </summary>
        Manager=0,

        /// <summary>
        /// 成员
        /// </summary>
        Member= 1,


        /// <summary>
        /// 个人拥有者
        /// </summary>
        PrivateOwner =2,

        /// <summary>
        /// 发布者
        /// </summary>
        Publisher = 3
    }
}
