namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Names are used as HTTP verb text.
    /// </summary>
    public enum RequestMethod
    {
        POST,
        GET,
        DELETE,

        // Names the callers use for the same verbs.
        Post = POST,
        Get = GET,
        Delete = DELETE
    }
}
