/*
 * Adds a workspace id, a workspace code and a user code to JsonRequest; the AI chat and image
 * requests, among others, derive from it.
 */
using System;
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Commons
{
    public class AuthorizationJsonRequest : JsonRequest
    {
        public Guid WorkspaceId { get; set; }
        public string WorkspaceCode { get; set; }
        public string UserCode { get; set; }
    }
}
