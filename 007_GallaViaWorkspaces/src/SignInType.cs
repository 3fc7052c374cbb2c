/*
 * Flags for sign-in methods. Each value is a distinct bit, so a server that supports both password
 * and OAuth reports 2 | 4 = 6.
 */
using System;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Supported sign-in methods.
    /// </summary>
    [Flags]
    public enum SignInType
    {
        UsingDeviceID = 1,
        UsingPassword = 2,
        UsingOAuth = 4,
        Mixed = 8,
        UsingEmailOverOAuth = 16,
        UsingInga = 32,
        UsingServiceAccount = 64
    }
}
