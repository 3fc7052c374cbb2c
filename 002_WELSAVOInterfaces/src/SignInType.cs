/*
 * Defines bit flags for sign-in methods, one bit each from 0x01 to 0x40, which combine with |.
 */
using System;

namespace WELSAVO.Interfaces
{
    [Flags]
    public enum SignInType
    {
        UsingDeviceID = 0x01,
        UsingPassword = 0x02,
        UsingOAuth = 0x04,
        Mixed = 0x08,
        UsingEmailOverOAuth = 0x10,
        SAML = 0x20,
        Error = 0x40,

        /// <summary>
        /// None is 0, so HasFlag(None) is true for every value; test for None with == instead.
        /// </summary>
        None = 0,
        // Names the callers use for the same flags.
        Automatic = UsingDeviceID,
        Password = UsingPassword,
        OAuth = UsingOAuth,
        OAuthEmail = UsingEmailOverOAuth,
        MultiMethod = Mixed
    }
}
