/*
 * Marks a post sub-item as Root (0), the default, or Node (1).
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum PostSubItemType
    {
        Root = 0,
        Node = 1
    }
}
