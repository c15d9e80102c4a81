using System.Collections.Generic;
using TimeLogger.Data.Entities.Models;

namespace TimeLogger.Data.Entities.ViewModels
{
    /// <summary>
    /// The signed-in account: what was entered, the token, the roles and the user.
    /// </summary>
    public static class AccountAccess
    {
        public static LoginViewModel LoginInfo { get; set; }
        public static List<string> Roles { get; set; }
        public static TokenViewModel TokenInfo { get; set; }
        public static ApplicationUser UserInfo { get; set; }
    }
}
