namespace Com.Lanmevan.GraphQL.Entities
{
    /// <summary>
    /// Base of every reply: an HTTP-style status code (200 is success) and its description.
    /// </summary>
    public class JsonResponse
    {
        public JsonResponse() { }
        public JsonResponse(int statusCode, string statusDescription)
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }
        public int StatusCode { get; set; }
        public string StatusDescription { get; set; }
    }
}
