namespace GallaVia.Workspaces
{
    public static class SignInTypeEx
    {
        /// <summary>
        /// True if either OAuth flag is set, even when other flags are combined with it.
        /// </summary>
        public static bool IsOAuth(this SignInType st)
        {
            return (st & SignInType.UsingOAuth) == SignInType.UsingOAuth ||
                   (st & SignInType.UsingEmailOverOAuth) == SignInType.UsingEmailOverOAuth;
        }

        /// <summary>
        /// True if the service account flag is set.
        /// </summary>
        public static bool IsServiceAccount(this SignInType st)
        {
            return (st & SignInType.UsingServiceAccount) == SignInType.UsingServiceAccount;
        }
    }
}
