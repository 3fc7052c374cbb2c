/*
 * Lists sign-in outcomes, numbered 0 to 14 from Unknown to NoRefreshToken, followed by aliases
 * that reuse those values.
 */
namespace WELSAVO.Interfaces
{
    public enum LoginResult
    {
        Unknown,
        Success,
        MissingParameters,
        LoginFailedOrUserNotExist,
        LoginForbidden,
        Failed,
        ServerDoesNotSupportOAuth,
        SessionAlreadyStarted,
        OAuthSessionPending,
        OAuthSkipped,
        NetworkFailure,
        InProgress,
        OKSwitchAccount,
        TOO_MANY_FAILED_ATTEMPTS,
        NoRefreshToken,

        // Names the callers use for the same results.
        OK = Success,
        /// <summary>
        /// Aliases reuse values: Ok equals Success (1) and None equals Unknown (0), the default, so
        /// a switch cannot use both names of a pair as cases.
        /// </summary>
        Ok = Success,
        UnexpectedFailure = Failed,
        NetworkConnectionError = NetworkFailure,
        UserPasswordInvalid = LoginFailedOrUserNotExist,
        InvalidCredentials = LoginFailedOrUserNotExist,
        SessionAlreadyActive = SessionAlreadyStarted,
        OAuthRequestPending = OAuthSessionPending,
        None = Unknown
    }
}
