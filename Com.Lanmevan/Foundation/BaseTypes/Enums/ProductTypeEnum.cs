/*
 * Product billing levels spaced by 10: personal, group and extension pack.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 商品计费类型
    /// </summary>
    public enum ProductTypeEnum
    {
        PersonalLevel = 0,
        GroupLevel = 10,
        ExtensionPack = 20
    }
}
