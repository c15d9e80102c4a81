using System;

namespace TimeLogger.Data.Entities.ViewModels
{
    /// <summary>
    /// A time log of a user on a project; a running log has no stop time yet.
    /// </summary>
    public class TimeLogViewModel
    {
        public int Id { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? StopTime { get; set; }
        public DateTime LogDate { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }
        public int ProjectId { get; set; }
        public ProjectViewModel Project { get; set; }
        public string UserId { get; set; }
    }
}
