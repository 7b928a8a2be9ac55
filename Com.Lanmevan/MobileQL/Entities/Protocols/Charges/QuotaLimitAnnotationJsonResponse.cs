/*
 * Returns quota limit annotations for one workspace, named by WorkspaceCode; QuotaLimits has no
 * initializer and may be null.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Charges
{
    public class QuotaLimitAnnotationJsonResponse : JsonResponse
    {
        public QuotaLimitAnnotationJsonResponse() : base()
        {
        }

        public string WorkspaceCode { get; set; }

        public QuotaLimitAnnotationJsonObject[] QuotaLimits { get; set; }
    }
}
