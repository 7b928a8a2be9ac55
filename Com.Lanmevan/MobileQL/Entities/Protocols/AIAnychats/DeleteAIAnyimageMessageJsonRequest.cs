/*
 * Identifies one image message by CatalogId and MessageId, with a ClientId string; the workspace
 * and user fields come from AuthorizationJsonRequest.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.DataModels.Commons;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;
using System;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats
{
    public class DeleteAIAnyimageMessageJsonRequest : AuthorizationJsonRequest
    {
        public DeleteAIAnyimageMessageJsonRequest() : base()
        {
        }
        public Guid CatalogId { get; set; }
        public Guid MessageId { get; set; }
        public string ClientId { get; set; }
    }
}
