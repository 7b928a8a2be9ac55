namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// A record that LiteDBManager stores in its own collection.
    /// </summary>
    public abstract class DataObject
    {
    }
}
