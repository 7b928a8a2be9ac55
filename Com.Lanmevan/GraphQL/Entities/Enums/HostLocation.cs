namespace Com.Lanmevan.GraphQL.Entities.Enums
{
    /// <summary>
    /// Where a product may be sold. No member is named by the code that reads it.
    /// </summary>
    public enum HostLocation
    {
    }
}
