using Com.Lanmevan.Media;

namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 文件类型
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// 临时地址
        /// </summary>
        TempAddress = 0,

        /// <summary>
        /// 工作组物料
        /// </summary>
        GroupMaterial = 10
    }
}
