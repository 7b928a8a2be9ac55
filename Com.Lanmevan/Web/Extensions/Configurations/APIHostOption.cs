namespace Com.Lanmevan.Web.Extensions.Configurations
{
    /// <summary>
    /// Where a service is reached: {Schema}://{Host}:{Port}/{DefaultAreaName}/.
    /// </summary>
    public class APIHostOption
    {
        public string Host { get; set; }
        public string DefaultAreaName { get; set; }
        public string Schema { get; set; }
        public int Port { get; set; }
    }
}
