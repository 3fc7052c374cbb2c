namespace GallaVia.Workspaces.Helpers
{
    /// <summary>
    /// Content types sent with requests.
    /// </summary>
    public static class Constants
    {
        public const string ApplicationJson = "application/json";

        public const string ApplicationXWwwFormUrlEncoded = "application/x-www-form-urlencoded";

        public const string MultipartFormData = "multipart/form-data";
    }
}
