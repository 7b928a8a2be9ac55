/*
 * Groups the messages of one AI image session under a content purpose kind.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System.Collections.Generic;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages
{
    public class AIImageSessionQLJsonObject : BusinessJsonObject
    {
        public AIImageSessionQLJsonObject() : base()
        {
            // New sessions start with an empty list, so callers can append without a null check,
            // although the setter can still replace it with null.
            this.Messages = new List<AIImageMessageQLJsonObject>();
        }
        public AIContentPurposeKind PurposeKind { get; set; }
        public virtual List<AIImageMessageQLJsonObject> Messages { get; set; }
    }
}
