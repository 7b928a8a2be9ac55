/*
 * Sends an array of hashtag objects; Hashtags has no initializer, so it may be null.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Commons;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Commons
{
    public class HashtagJsonRequest : JsonRequest
    {
        public HashtagJsonRequest() : base()
        {
        }
        public HashtagJsonObject[] Hashtags { get; set; }
    }
}
