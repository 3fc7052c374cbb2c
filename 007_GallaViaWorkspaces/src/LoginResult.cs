/*
 * Outcome codes of a login attempt. Unknown is zero, so a default-initialized value reports no
 * result rather than success.
 */
namespace GallaVia.Workspaces
{
    /// <summary>
    /// Results of a login attempt.
    /// </summary>
    public enum LoginResult
    {
        Unknown = 0,
        Success = 1,
        MissingParameters = 2,
        LoginFailedOrUserNotExist = 3,
        LoginForbidden = 4,
        Failed = 5,
        ServerDoesNotSupportOAuth = 6,
        SessionAlreadyStarted = 7,
        OAuthSessionPending = 8,
        OAuthSkipped = 9,
        NetworkFailure = 10,
        PartialFailure = 11,
        ExpiredServerLicense = 12
    }
}
