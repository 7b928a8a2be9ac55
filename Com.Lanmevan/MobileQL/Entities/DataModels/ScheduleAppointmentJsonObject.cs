/*
 * Describes an appointment with subject, content, location, start and end times, color and icon
 * strings and a UserCode. It derives from BaseJsonObject rather than BusinessJsonObject and
 * declares its own Guid Id.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities;
using System;
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class ScheduleAppointmentJsonObject : BaseJsonObject
    {
        public Guid Id { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string Location { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string CategoryColor { get; set; }
        public string Icon { get; set; }
        public string UserCode { get; set; }
        public string Description { get; set; }
    }
}
