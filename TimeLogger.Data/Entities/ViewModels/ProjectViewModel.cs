using System.Collections.Generic;

namespace TimeLogger.Data.Entities.ViewModels
{
    public class ProjectViewModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public List<ProjectsInvitationViewModel> Invitations { get; set; } = new List<ProjectsInvitationViewModel>();
    }

    /// <summary>
    /// An invitation to a project; it links back to the project that lists it.
    /// </summary>
    public class ProjectsInvitationViewModel
    {
        public ProjectViewModel Project { get; set; }
    }
}
