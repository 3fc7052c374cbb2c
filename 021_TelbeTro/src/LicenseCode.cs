/*
 * Outcome codes returned by AcquireLicenseEx, numbered from 0 (unknown) through 5.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [ComVisible(true)]
    public enum LicenseCode
    {
        eAcqUnknown = 0,
        eAcqLicense = 1,
        eAcqNoPermissions = 2,
        eAcqRevoked = 3,
        eAcqExpired = 4,
        eAcqDeleted = 5
    }

}
