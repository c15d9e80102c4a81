namespace TimeLogger.Data.Entities.Models
{
    /// <summary>
    /// A signed-in user, stored in dbo.AspNetUsers.
    /// </summary>
    public class ApplicationUser
    {
        public string Id { get; set; }
    }
}
