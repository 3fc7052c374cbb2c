namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Names are used as HTTP verb text.
    /// </summary>
    public enum RequestMethod
    {
        POST,
        GET,
        DELETE
    }
}
