/*
 * Declares two enums: kinds of value encoding, and an internal list of license kinds whose first
 * member, zero, marks an unknown license.
 */
using WELSAVO.SrvCalls;
using WELSAVO.Interfaces;
using SQLiteDal;
using System.IO.IsolatedStorage;
using DalmeDex.RMS.LicenseCache;

namespace DalmeDex.Licenses
{
    public enum DRMENCODINGTYPE
    {
        BASE64,
        STRING,
        LONG,
        TIME,
        UINT,
        RAW
    };

    internal enum LannetoLicenseType
    {
        /// <summary>
        /// The members after this one take 1, 2 and so on in declaration order.
        /// </summary>
        UknownLicense = 0,
        PL,
        EUL,
        CA,
        GIC,
        GICChain,
        SpecificGIC,
        SpecificGICChain,
        IL,
        SpecifiedClientLicensor,
        SpecifiedClientLicensorChain,
        MachineCertificateChain,
    };
}
