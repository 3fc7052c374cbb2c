using System;

namespace WELSAVO.HTTP.Logic
{
    /// <summary>
    /// Masks tokens before they are written to a log. A short prefix stays readable so that log
    /// lines of one session can be matched; the rest is replaced by a fixed mask, so neither the
    /// token nor its length can be read back. At most half of a short value is shown.
    /// </summary>
    public static class TokenLogHelper
    {
        private const string MASK = "****";

        // The access token is also censored as a whole "Bearer <token>" header value, so its prefix
        // is longer than the scheme name.
        private const int ACCESS_TOKEN_VISIBLE_CHARS = 12;
        private const int REFRESH_TOKEN_VISIBLE_CHARS = 4;

        public static string CensorAccessToken(string accessToken)
        {
            return Censor(accessToken, ACCESS_TOKEN_VISIBLE_CHARS);
        }

        public static string CensorRefreshToken(string refreshToken)
        {
            return Censor(refreshToken, REFRESH_TOKEN_VISIBLE_CHARS);
        }

        private static string Censor(string token, int visibleChars)
        {
            if (string.IsNullOrEmpty(token))
                return token;

            int visible = Math.Min(visibleChars, token.Length / 2);
            return token.Substring(0, visible) + MASK;
        }
    }
}
