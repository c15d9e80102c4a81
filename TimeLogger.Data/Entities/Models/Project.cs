/*
 * Project entity keyed by Id, exposed as the Projects set.
 */
namespace TimeLogger.Data.Entities.Models
{
    public class Project
    {
        public int Id { get; set; }
    }
}
