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
        NetworkFailure
    }
}
