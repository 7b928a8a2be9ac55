/*
 * Defines JSON response shapes for content moderation: a base type that adds an optional
 * Additional string to JsonResponse, and a text subclass that also carries a list of text
 * detection results, with both constructors forwarding status code and description to
 * JsonResponse.
 */
using Com.Lanmevan.Cognitive.AICreationKit.Models;
using Com.Lanmevan.GraphQL.Entities;
using System.Collections.Generic;

namespace Com.Lanmevan.Cognitive.AICreationKit.Protocols
{
    public class AIContentModerationJsonResponse : JsonResponse
    {
        public AIContentModerationJsonResponse() : base () { }
        public AIContentModerationJsonResponse(int statusCode, string statusDescription) : base (statusCode, statusDescription) { }

        public string? Additional { get; set; }
    }

    public class AITextContentModerationJsonResponse : AIContentModerationJsonResponse
    {
        public AITextContentModerationJsonResponse() : base() { }
        public AITextContentModerationJsonResponse(int statusCode, string statusDescription) : base(statusCode, statusDescription) { }

        /// <summary>
        /// Neither constructor sets this list, so it stays null until assigned.
        /// </summary>
        public List<HttpTextDetectionResultJsonObject>? Results { get; set; }
    }
}
