/*
 * Sign-in contract. It finds which sign-in methods a server or an email supports, requests OAuth
 * and service-account tokens, and remembers verified emails and the auto sign-in choice. It also
 * exposes the outcome of the last login, including the user's rooms, the server version and the
 * subdomain customization. Hosts learn of completion through the SignInCompleted event.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces
{
    public interface ISignInManager
    {
        event EventHandler SignInCompleted;

        ItemListJson<WorkspaceInfoJson> UserRooms { get; }

        LoginResult LastLoginResult { get; }

        string AuthUri { get; }

        string AccessUri { get; }

        string LogoffUri { get; }

        string MultimodeUri { get; }

        SignInType SupportedMethod { get; }

        string RefreshToken { get; }

        Version ServerVersion { get; }

        OrganizationSubdomainCustomizationJson CustomizationValues { get; }

        string GetUserFullName();

        string GetAutoSignInEmail();

        string[] GetVerifiedEmails();

        List<AvailableUserInfoJson> GetVerifiedUsers();

        bool IsEmailVerified(string email);

        bool IsAutoSignInOn();

        void OnSignInCompleted();

        void SaveOption_AutoSignIn(string email);

        void StartSignupWizard();

        /// <summary>
        /// SignInType is a flags enum, so the result may combine several methods; email defaults to
        /// null.
        /// </summary>
        SignInType GetSignInMethods(string email = null);

        bool BringOAuthBrowserToFront();

        bool LogOffOAuth(string accessToken = null);

        string GetOAuthAccessToken(string accessRequestUri, string email = null, string refreshToken = null);

        string GetServiceAccountToken(string userEmail, string issuer, int expiresInMinutes, X509Certificate2 cert);

        bool IsAdminInRoom(string sid, int room);
    }
}
