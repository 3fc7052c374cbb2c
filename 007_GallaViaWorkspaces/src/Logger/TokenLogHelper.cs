using System;

namespace GallaVia.Workspaces.Logger
{
    /// <summary>
    /// Masks tokens before they are written to a log. A short prefix stays readable so that log
    /// lines of one session can be matched; the rest is replaced by a fixed mask. At most half of
    /// a short value is shown.
    /// </summary>
    public static class TokenLogHelper
    {
        private const string MASK = "****";

        // The access token is also censored as a whole "Bearer <token>" header value, so its prefix
        // is longer than the scheme name.
        private const int ACCESS_TOKEN_VISIBLE_CHARS = 12;

        public static string CensorAccessToken(string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken))
                return accessToken;

            int visible = Math.Min(ACCESS_TOKEN_VISIBLE_CHARS, accessToken.Length / 2);
            return accessToken.Substring(0, visible) + MASK;
        }
    }
}
