/*
 * JsonResponse subtype whose body is a plain string; status code and description are passed to the
 * base constructor.
 */
namespace Com.Lanmevan.GraphQL.Entities
{
    public class HttpMessageJsonResponse : JsonResponse
    {
        public HttpMessageJsonResponse() : base() { }
        public HttpMessageJsonResponse(int statusCode, string statusDescription) : base(statusCode, statusDescription) { }
        public string HttpMessageResponseBody { get; set; }
    }
}
