/*
 * Carries an array of T items in Datas, alongside TotalSize, Skip and Limit paging values, on top
 * of the JSON response base.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Commons
{
    public class CollectionResponseModel<T> : JsonResponse
    {
        public int TotalSize { get; set; }
        public int Skip { get; set; }
        public int Limit { get; set; }
        public T[] Datas { get; set; }
    }
}
