/*
 * Email and password from sign-in, posted to the token endpoint.
 */
namespace TimeLogger.Data.Entities.ViewModels
{
    public class LoginViewModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
