namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Answer to ISessionCallbacks.SessionIdExpired.
    /// </summary>
    public enum RestartStatus
    {
        Success,
        Failure,
        Pending,
        NetworkFailure,
        RestartNotNeeded,
        RestartSucceededButNeedToSwitchAccount,

        // Names the callers use for the same results.
        RestartSucceeded = Success,
        RestartFailed = Failure,
        Failed = Failure
    }
}
