using System;

namespace Lanmevan.Foundation.BaseTypes
{
    /// <summary>
    /// What every business record carries.
    /// </summary>
    public interface IBusinessJsonObject
    {
        Guid Id { get; set; }
        DateTime created_time { get; set; }
        string CultureName { get; set; }
        bool IsActive { get; set; }
    }
}
