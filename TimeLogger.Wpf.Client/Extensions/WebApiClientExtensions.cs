using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Api_Client;

namespace TimeLogger.Wpf.Client.Extensions
{
    public static class WebApiClientExtensions
    {
        /// <summary>
        /// The projects of a user of the given type whose names match the search text.
        /// </summary>
        public static Task<List<ProjectViewModel>> LoadProjects(this WebApiClient client, string userId, string userType, string search)
        {
            return client.GetAll<ProjectViewModel>($"api/Projects/GetProjects?userId={Uri.EscapeDataString(userId)}&userType={Uri.EscapeDataString(userType)}&search={Uri.EscapeDataString(search)}");
        }
    }
}
