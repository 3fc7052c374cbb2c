/*
 * Manages sign-in: it finds the methods an email supports, authenticates, restores cookies,
 * handles OAuth tokens and log-off, and tracks verified emails, rooms and the last LoginResult.
 */
using System.Collections.Generic;
using System;

namespace WELSAVO.Interfaces
{
    public interface ISignInManager
    {
        event System.EventHandler SignInCompleted;

        List<IVDR> UserRooms { get; }
        LoginResult LastLoginResult { get; }
        string AuthUri { get; }
        string AccessUri { get; }
        string LogoffUri { get; }
        string MultimodeUri { get; }
        SignInType SupportedMethod { get; }
        string RefreshToken { get; }
        Version ServerVersion { get; }


        string GetUserFullName();
        string GetAutoSignInEmail();
        string[] GetVerifiedEmails();
        List<IUserDetails> GetVerifiedUsers();
        bool IsEmailVerified(string email);
        bool IsAutoSignInOn();
        void OnSignInCompleted();
        void SaveOption_AutoSignIn(string email);
        void StartSignupWizard();

        /// <summary>
        /// Returns SignInType flags, so one result can hold several methods, for example
        /// UsingPassword|UsingOAuth = 0x06; test them with HasFlag or a bitwise and.
        /// </summary>
        SignInType GetSignInMethods(string email = null);
        /// <summary>
        /// Optional parameter defaults are compiled into each caller, so changing one means
        /// rebuilding the callers.
        /// </summary>
        bool AuthenticateUser(string email, string name, bool forEngine = false);
        void RestoreCookie(string deviceId, bool forEngine = false);
        bool IsFlashInstalled();
        void BringOAuthBrowserToFront();
        bool LogOffOAuth(string accessToken = null);
        string GetOAuthAccessToken(string accessRequestUri, string email = null, string refreshToken = null);
    }
}
