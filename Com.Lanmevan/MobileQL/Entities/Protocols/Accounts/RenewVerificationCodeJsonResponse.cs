/*
 * Returns the code data as an SMSVerificationCodeDataObject, which is null until assigned.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RenewVerificationCodeJsonResponse : JsonResponse
    {
        public SMSVerificationCodeDataObject Data { get; set; }
    }
}
