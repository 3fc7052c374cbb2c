/*
 * Per-user plug-in preferences are stored as DWORD values under HKCU\Software\DalmeDex. Every
 * getter passes RegUtils a key path and a default, then turns the stored number into a bool or an
 * enum. Every setter writes through GetUserRegKey, which builds the key chain on the first write.
 * The Is...Saved checks read the raw value, so callers can tell an explicit choice from a
 * fallback. Values under the Sections key only have getters here.
 */
namespace DalmeDex.UI.Registry
{
    using System;
    using DalmeDex.Engine.ManagedInterfaces;
    using Microsoft.Win32;
    using LeanManagedUtils;

    public class UserSettings
    {
        /// <summary>
        /// Returns the per-user OutlookPlugIn key opened writable, creating DalmeDex and
        /// OutlookPlugIn under HKCU\Software if they are absent. All setters write through this
        /// key, while getters read the same path through OUTLOOK_PLUGIN_KEY_NAME, so both must stay
        /// in step.
        /// </summary>
        private static RegistryKey GetUserRegKey()
        {
            // Software is opened read-only here; only the DalmeDex child needs write access for
            // later SetValue calls.
            RegistryKey regKeyDalmeDex = Registry.CurrentUser.OpenSubKey("Software");
            // This returns null when the DalmeDex key does not exist yet, which sends control to
            // the creation branch.
            regKeyDalmeDex = regKeyDalmeDex.OpenSubKey("DalmeDex", true);

            if (regKeyDalmeDex == null)
            {
                regKeyDalmeDex = Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("DalmeDex");
            }

            RegistryKey regKeyUser = regKeyDalmeDex.OpenSubKey("OutlookPlugIn", true);

            if (regKeyUser == null)
            {
                // The key is reopened from HKCU so the new child sits under a writable DalmeDex
                // key.
                regKeyUser = Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("DalmeDex", true).CreateSubKey("OutlookPlugIn");
            }

            return regKeyUser;
        }

        /// <summary>
        /// Groups the sharing permission and expiry options. Each member reads and writes the same
        /// OutlookPlugIn key as the outer class.
        /// </summary>
        public class Permissions
        {
            /// <summary>
            /// This is the one permission that reads as true when its value is absent, because its
            /// fallback is 1. Any stored number other than 1, for example 2, reads as false.
            /// </summary>
            public static bool View
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAllowView", 1)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowView", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool Print
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAllowPrint", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowPrint", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool Edit
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAllowEdit", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowEdit", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool CopyPaste
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAllowCopy", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwAllowCopy", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool DownloadProtected
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwDownloadProtected", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwDownloadProtected", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            /// <summary>
            /// It reads through GetUserRegKey rather than RegUtils, so even this check creates the
            /// DalmeDex\OutlookPlugIn keys if they are missing. It returns true for any stored
            /// value, including 0.
            /// </summary>
            public static bool IsDownloadProtectedSaved
            {
                get
                {
                    return GetUserRegKey().GetValue("dwDownloadProtected", null) != null;
                }
            }

            public static bool Watermark
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwWatermark", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwWatermark", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool IsWatermarkSaved
            {
                get
                {
                    return GetUserRegKey().GetValue("dwWatermark", null) != null;
                }
            }

            public static bool ProgrammaticAccess
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwProgrammaticAccess", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwProgrammaticAccess", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            public static bool Spotlight
            {
                get
                {
                    return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwSpotlight", 0)) == 1;
                }
                set
                {
                    GetUserRegKey().SetValue("dwSpotlight", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            /// <summary>
            /// The setter stores the enum's underlying int, and the getter casts it back without
            /// checking that it names a defined member.
            /// </summary>
            public static ForwardPermissionType Forward
            {
                get
                {
                    return (ForwardPermissionType)(Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwPerms", 0)));
                }
                set
                {
                    GetUserRegKey().SetValue("dwPerms", (int)value, RegistryValueKind.DWord);
                }
            }

            /// <summary>
            /// The value is stored inverted: setting true writes dwHasExp 0, and setting false
            /// writes 1. An absent dwHasExp falls back to 0, so Never reads as true until an expiry
            /// is chosen.
            /// </summary>
            public static bool Never
            {
                get
                {
                    return (Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwHasExp", 0)) == 0);
                }
                set
                {
                    GetUserRegKey().SetValue("dwHasExp", value ? 0 : 1, RegistryValueKind.DWord);
                }
            }

            /// <summary>
            /// When unset, the raw fallback 4 is cast to DocumentExpirationOption. Any stored int
            /// is cast back without a range check.
            /// </summary>
            public static DocumentExpirationOption DocumentExpiration
            {
                get
                {
                    return (DocumentExpirationOption)(Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwWithin", 4)));
                }
                set
                {
                    GetUserRegKey().SetValue("dwWithin", (int)value, RegistryValueKind.DWord);
                }
            }

        }

        public const string OUTLOOK_PLUGIN_KEY_NAME = @"Software\DalmeDex\OutlookPlugIn";
        /// <summary>
        /// No member of this class writes under this path; it is only read for the
        /// installed-component flags.
        /// </summary>
        public const string SECTIONS_KEY_NAME = @"Software\DalmeDex\Sections";

        /// <summary>
        /// Each of the three Disable flags uses its own value name in the OutlookPlugIn key and
        /// reads as false until a 1 is stored.
        /// </summary>
        public static bool DisableOutlookPlugin
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwDisableOLPlugin", 0)) == 1;
            }
            set
            {
                GetUserRegKey().SetValue("dwDisableOLPlugin", value ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        public static bool DisablePDFPlugin
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwDisableWIRMPDFPlugin", 0)) == 1;
            }
            set
            {
                GetUserRegKey().SetValue("dwDisableWIRMPDFPlugin", value ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        public static bool DisableWordExcelPowerPointPlugin
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwDisableWIRMOfficePlugin", 0)) == 1;
            }
            set
            {
                GetUserRegKey().SetValue("dwDisableWIRMOfficePlugin", value ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        public static DalmeDexSendType SendType
        {
            get
            {
                return (DalmeDexSendType)RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwSendType", 0);
            }
            set
            {
                GetUserRegKey().SetValue("dwSendType", (int)value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// As with the other Is...Saved checks, this opens the key through GetUserRegKey and
        /// reports true whenever dwSendType exists, whatever its number.
        /// </summary>
        public static bool IsSendTypeSaved
        {
            get
            {
                return GetUserRegKey().GetValue("dwSendType", null) != null;
            }
        }

        /// <summary>
        /// The fallback is 10 when unset. The setter stores any int unchecked, including zero or a
        /// negative number.
        /// </summary>
        public static int AboveSizeInMB
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAboveSizeInMB", 10));
            }
            set
            {
                GetUserRegKey().SetValue("dwAboveSizeInMB", (int)value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The fallback default(WhenToSendWithDalmeDex) is the enum's zero value, so an unset
        /// option reads back as 0 after Convert.ToInt32.
        /// </summary>
        public static WhenToSendWithDalmeDex WhenToSendWithDalmeDex
        {
            get
            {
                return (WhenToSendWithDalmeDex)(Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwRmndrOpt", default(WhenToSendWithDalmeDex))));
            }
            set
            {
                GetUserRegKey().SetValue("dwRmndrOpt", (int)value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The fallback is 1, so this reads as true until a 0 is stored.
        /// </summary>
        public static bool AlwaysAskBeforeSending
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(OUTLOOK_PLUGIN_KEY_NAME, "dwAlwaysAskBeforeSending", 1)) == 1;
            }
            set
            {
                GetUserRegKey().SetValue("dwAlwaysAskBeforeSending", value ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The installed flags come from the Sections key, and a component counts as present only
        /// when its value is exactly 1.
        /// </summary>
        public static bool OfficePluginInstalled
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(SECTIONS_KEY_NAME, "Office", 0)) == 1;
            }
        }

        public static bool OutlookPluginInstalled
        {
            get
            {
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(SECTIONS_KEY_NAME, "Outlook", 0)) == 1;
            }
        }

        public static bool PDFPluginInstalled
        {
            get
            {
                // This is true when either Acrobat value is 1. The AdobeAcrobat lookup runs only
                // when AcrobatReader is not 1.
                return Convert.ToInt32(RegUtils.GetUserSpecificRegValue(SECTIONS_KEY_NAME, "AcrobatReader", 0)) == 1 ||
                    Convert.ToInt32(RegUtils.GetUserSpecificRegValue(SECTIONS_KEY_NAME, "AdobeAcrobat", 0)) == 1;
            }
        }
    }
}
