namespace WELSAVO.Interfaces
{
    /// <summary>
    /// The numbers follow declaration order. Add new members at the end so stored or compared
    /// values stay stable.
    /// </summary>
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
        NetworkFailure
    }
}
