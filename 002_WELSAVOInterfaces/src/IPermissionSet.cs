/*
 * Declares permissions as three-state YesNoDefault values, plus expiration options and a date.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface IPermissionSet
    {
        /// <summary>
        /// YesNoDefault has DEFAULT as 0, so a member that was never set reads as DEFAULT, not as
        /// NO.
        /// </summary>
        YesNoDefault Copy { get; set; }
        YesNoDefault DownloadControlled { get; set; }
        YesNoDefault DownloadOriginal { get; set; }
        YesNoDefault Edit { get; set; }
        ExpirationOptions Expiration { get; set; }
        DateTime ExpirationDate { get; set; }
        YesNoDefault Print { get; set; }
        YesNoDefault ProgrammaticAccess { get; set; }
        YesNoDefault Spotlight { get; set; }
        YesNoDefault Watermark { get; set; }
    }
}
