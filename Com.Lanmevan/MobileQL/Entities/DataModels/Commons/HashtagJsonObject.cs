/*
 * Extends the authorization model, so each hashtag also carries token, team and permission data.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Commons
{
    public class HashtagJsonObject : AuthorizationJsonObject
    {
        public virtual Guid WorkspaceId { get; set; }
        public virtual string HashtagName { get; set; }
    }
}
