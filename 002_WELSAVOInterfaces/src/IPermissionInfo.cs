/*
 * Declares a smaller permission set (print, edit, copy, spotlight and download) with an expiry
 * given as a DateTime.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface IPermissionInfo
    {
        bool Print { get; set; }
        bool Edit { get; set; }
        bool Copy { get; set; }
        bool Spotlight { get; set; }
        bool Download { get; set; }
        bool NeverExpires { get; set; }
        DateTime ExpirationDate { get; set; }
    }
}
