using System;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    /// <summary>
    /// Base of the serializable data models.
    /// </summary>
    public class BaseJsonObject
    {
    }

    /// <summary>
    /// A stored business record: identity, creation time, culture and whether it is active.
    /// </summary>
    public class BusinessJsonObject : BaseJsonObject, IBusinessJsonObject, ICloneable
    {
        public BusinessJsonObject() { }

        public BusinessJsonObject(BusinessJsonObject model)
        {
            Id = model.Id;
            created_time = model.created_time;
            CultureName = model.CultureName;
            IsActive = model.IsActive;
        }

        public Guid Id { get; set; }
        public DateTime created_time { get; set; }
        public string CultureName { get; set; }
        public bool IsActive { get; set; }

        public virtual object Clone() => new BusinessJsonObject(this);
    }
}
