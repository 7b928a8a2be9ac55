using System.Collections.Generic;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Charges
{
    /// <summary>
    /// Represents json as (C#) object of top level response from user's limit detail.
    /// </summary>
    public class QuotaLimitBundleJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// Contains limit details which the "scope" is based on subscription/product.<br/>
        /// For example,<br/>
        /// If user purchased a custom plan that allows editor to publish up to 100 posts per month. This field would then store the post counting from editor's action.
        /// </summary>
        public QuotaLimitAnnotationJsonObject QuotaLimitAnnotation { get; set; }

        /// <summary>
        /// Contains limit details which the "scope" is to each team/workspace.<br/>
        /// If a team/workspace put under management by a compliance/agency.
        /// </summary>
        public List<QuotaLimitDetailLedgerEntryJsonObject> QuotaLimitDetails { get; set; }
    }
}
