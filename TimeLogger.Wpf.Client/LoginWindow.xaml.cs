/*
 * Checks that an email and a password were entered. When the machine reports an internet
 * connection, it requests a token, keeps the token and the login in AccountAccess, fetches the
 * user, and writes that user encrypted to User/UserInfo.txt under Data.BaseUrl. Without a
 * connection it skips all of that and goes straight to the main window. Any exception is logged
 * and shown as its chain of messages, and the window stays open.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using TimeLogger.Data.Entities.Models;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Api_Client;
using TimeLogger.Wpf.Client.Extensions;

namespace TimeLogger.Wpf.Client
{
    /// <summary>
    /// Signs the user in and opens the main window; offline, it opens the main window directly,
    /// which restores the user stored at the last sign-in.
    /// </summary>
    public partial class LoginWindow : MetroWindow
    {
        private readonly LoginViewModel _login = new LoginViewModel();
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        public LoginWindow()
        {
            InitializeComponent();
            DataContext = _login;
        }

        private async void SignIn_Click(object sender, RoutedEventArgs e)
        {
            // Copies the password box text into the model so that the check below sees both
            // fields.
            _login.Password = Password.Password;
            if (String.IsNullOrEmpty(_login.Email) || String.IsNullOrEmpty(_login.Password))
            {
                await DialogCoordinator.Instance.ShowMessageAsync(this, "Sign in", "Email and password required");
                return;
            }
            try
            {
                if (new NETWORKLIST.NetworkListManager().IsConnectedToInternet)
                {
                    // A refusal comes back with accepted set to false and the token's error fields
                    // filled. The dialog prefers the description and falls back to the bare error
                    // code.
                    var (accepted, token) = await new WebApiClient().GetToken<TokenViewModel>("Token", _login);
                    if (!accepted)
                    {
                        await DialogCoordinator.Instance.ShowMessageAsync(this, "Sign in", token.ErrorDescription ?? token.Error);
                        return;
                    }
                    AccountAccess.TokenInfo = token;
                    AccountAccess.LoginInfo = _login;
                    // A new client, built now, sends the token.
                    AccountAccess.UserInfo = await new WebApiClient().Get<ApplicationUser>("api/Account/UserInfo");
                    File.WriteAllText(Path.Combine(Data.BaseUrl, "User", "UserInfo.txt"), JsonConvert.SerializeObject(AccountAccess.UserInfo).Encrypt());
                }
                // Reached after a successful online sign-in and in every offline start. Offline,
                // AccountAccess keeps whatever it held before.
                new MainWindow().Show();
                Close();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                // Walks the InnerException chain, outer exception first. For example, a wrapper
                // with one inner exception shows two lines: the wrapper's message, then the inner
                // message.
                await DialogCoordinator.Instance.ShowMessageAsync(this, "Sign in", string.Join(Environment.NewLine, ex.FromHierarchy(x => x.InnerException).Select(x => x.Message)));
            }
        }
    }
}
