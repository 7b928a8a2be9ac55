namespace Com.Lanmevan.GraphQL.Entities
{
    /// <summary>
    /// Base of every request: who sends it, in which culture, from which address.
    /// </summary>
    public class JsonRequest
    {
        public string AccessToken { get; set; }
        public string CultureName { get; set; }
        public string AccessIP { get; set; }
    }
}
