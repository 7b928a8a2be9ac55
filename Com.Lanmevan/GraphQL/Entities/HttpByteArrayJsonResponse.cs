/*
 * JsonResponse subtype that adds a raw byte payload and a file name; status code and description
 * are set through the base constructors.
 */
namespace Com.Lanmevan.GraphQL.Entities
{
    public class HttpByteArrayJsonResponse : JsonResponse
    {
        public HttpByteArrayJsonResponse() : base() { }
        public HttpByteArrayJsonResponse(int statusCode, string statusDescription) : base(statusCode, statusDescription) { }
        public byte[] ResponseBody { get; set; }
        public string FileName { get; set; }
    }
}
