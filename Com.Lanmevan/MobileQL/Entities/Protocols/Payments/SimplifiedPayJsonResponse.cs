/*
 * Response to starting a simplified payment, holding the contact Email and PhoneNumber and a
 * PayRequestContent string.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    public class SimplifiedPayJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 简易支付的发起支付响应
        /// </summary>
        public SimplifiedPayJsonResponse() { }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string PayRequestContent { get; set; }
    }
}
