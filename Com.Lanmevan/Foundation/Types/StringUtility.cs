namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// String helpers; JsonUtility logs its parse failures under this name.
    /// </summary>
    public static class StringUtility
    {
    }
}
