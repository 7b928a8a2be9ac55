/*
 * Reports token use for a group and a user. It holds a single CountItem string and also
 * ConsumeUseCounts, an array of UseCount items, each pairing a CountItem with a long Number.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Charges
{
    public class UsePosterbenchTokenJsonRequest : JsonRequest
    {
        public string GroupCode { get; set; }
        public string UserCode { get; set; }
        public string NickName { get; set; }
        public string CountItem { get; set; }
        public UseCount[] ConsumeUseCounts { get; set; }
        public bool IsUsed { get; set; }
    }

    public class UseCount
    {
        public string CountItem { get; set; }
        public long Number { get; set; }

    }
}
