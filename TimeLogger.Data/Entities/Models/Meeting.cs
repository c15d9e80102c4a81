using System;

namespace TimeLogger.Data.Entities.Models
{
    /// <summary>
    /// A meeting of a user, stored in dbo.Meetings; the check-out time stays empty until the
    /// meeting ends.
    /// </summary>
    public class Meeting
    {
        public int Id { get; set; }
        public string Agenda { get; set; }
        public string Description { get; set; }
        public string UserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsActive { get; set; }
        public DateTime CheckInTime { get; set; }
        public DateTime? CheckOutTime { get; set; }
    }
}
