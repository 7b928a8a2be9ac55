/*
 * Extends the simplified product with a list of annotations, each naming a product code, a count
 * name and a total number.
 */
using System.Collections.Generic;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Payments
{
    public class ProductAnnotationJsonObject : BusinessJsonObject
    {
        public string ProductCode { get; set; }
        public string CountName { get; set; }
        public long TotalNum { get; set; }
    }

    public class ProductJsonObject : SimplifiedProductJsonObject
    {
        /// <summary>
        /// Not initialized, so it stays null until set.
        /// </summary>
        public List<ProductAnnotationJsonObject> ProductAnnotations { get; set; }
    }
}
