/*
 * Pairs one request string with its image response and links the pair to a session through an
 * optional session id.
 */
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageMessageQLJsonObject : BusinessJsonObject
    {
        public AIImageMessageQLJsonObject() : base()
        { }
        public Guid? SessionId { get; set; }
        public string Request { get; set; }
        public AIImageBaseResponseQLJsonObject Response { get; set; }
    }
}
