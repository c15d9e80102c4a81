/*
 * Time log entity keyed by Id, exposed as the TimeLogs set.
 */
namespace TimeLogger.Data.Entities.Models
{
    public class TimeLog
    {
        public int Id { get; set; }
    }
}
