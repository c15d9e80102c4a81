/*
 * Invitation entity keyed by Id, exposed as the ProjectsInvitations set.
 */
namespace TimeLogger.Data.Entities.Models
{
    public class ProjectsInvitation
    {
        public int Id { get; set; }
    }
}
