using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 修改用户资料响应
    /// </summary>
    public class ImproveUserProfileJsonResponse
        : JsonResponse
    {
    }
}
