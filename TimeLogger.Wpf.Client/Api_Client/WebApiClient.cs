/*
 * Wraps one HttpClient, rooted at the ApiBaseURL app setting, for JSON calls to a web API. The
 * bearer header is set once, when an instance is built, so an instance created before GetToken
 * succeeds keeps sending an empty token. GetAll and Get throw on any non-success status, while
 * Post, Put and Delete throw only on 401 and return every other response for the caller to check.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TimeLogger.Data.Entities.ViewModels;
using static TimeLogger.Data.Entities.ViewModels.AccountAccess;

namespace TimeLogger.Wpf.Client.Api_Client
{
    public class WebApiClient
    {
        private HttpClient _client;
        /// <summary>
        /// Read from app config as each instance is built; a missing key gives null, and the Uri
        /// constructor in WebApiClient then throws.
        /// </summary>
        string BaseURL = ConfigurationManager.AppSettings["ApiBaseURL"];
        public WebApiClient()
        {
            _client = new HttpClient() { BaseAddress = new Uri(BaseURL) };
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", TokenInfo?.AccessToken ?? ""); 
        }

        /// <summary>
        /// A non-success response body becomes the exception message, so a 404 page's text is what
        /// the caller sees.
        /// </summary>
        public async Task<List<T>> GetAll<T>(string Url)
        {
            var response = await _client.GetAsync(Url);
            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsAsync<List<T>>();
            else
                throw new Exception(await response.Content.ReadAsStringAsync());
        }
        public async Task<T> Get<T>(string Url)
        {
            var response = await _client.GetAsync(Url);
            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsAsync<T>();
            else
                throw new Exception(await response.Content.ReadAsStringAsync());
        }
        public async Task<HttpResponseMessage> Post<T>(string Url, T model)
        {
            try
            {
                var response = await _client.PostAsJsonAsync(Url, model);
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    throw new Exception(await response.Content.ReadAsStringAsync());
                return response;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the original stack trace is kept.
                throw;
            }
        }
        public async Task<HttpResponseMessage> Put<T>(string Url, T model)
        {
            var response = await _client.PutAsJsonAsync(Url, model);
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new Exception(await response.Content.ReadAsStringAsync());
            return response;
        }
        public async Task<HttpResponseMessage> Delete<T>(string Url, T model)
        {
            // The model argument is never sent; only the URL identifies what to delete.
            var response = await _client.DeleteAsync(Url);
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new Exception(await response.Content.ReadAsStringAsync());
            return response;
        }
        #region Auth Calls
        /// <summary>
        /// Posts the password-grant fields as a form and reads the body as TValue whatever the
        /// status, so an error body must also fit TValue; the bool tells the caller which case it
        /// got.
        /// </summary>
        public async Task<(bool, TValue)> GetToken<TValue>(string Url, LoginViewModel loginVM)
        {
            var parameters = new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "username", loginVM.Email },
                { "password", loginVM.Password }
            };
            var content = new FormUrlEncodedContent(parameters);
            var response = await _client.PostAsync(Url, content);
            var status = response.IsSuccessStatusCode;
            var model = await response.Content.ReadAsAsync<TValue>();
            return (status, model);
        }
        #endregion
    }
}
