using System;
using System.Linq;
using Microsoft.Win32;
using DalmeDex.Engine.ServerInterop;

namespace GarriRex
{
    /// <summary>
    /// Adobe Reader / Acrobat as seen in the registry, for the engine task that keeps Reader's
    /// protected mode off so that the PDF plug-in can load. An install is a version key with an
    /// InstallPath under HKLM\SOFTWARE\Adobe\&lt;product&gt; (or its 32-bit view); the user's
    /// setting is Privileged\bProtectedMode under HKCU\Software\Adobe\Acrobat Reader\&lt;version&gt;,
    /// on when absent (Reader's own default) or not 0.
    /// </summary>
    public static class AdobeUtils
    {
        private const string ADOBE_READER_KEY = @"SOFTWARE\Adobe\Acrobat Reader";
        private const string ADOBE_ACROBAT_KEY = @"SOFTWARE\Adobe\Adobe Acrobat";
        private const string ADOBE_READER_WOW_KEY = @"SOFTWARE\Wow6432Node\Adobe\Acrobat Reader";
        private const string ADOBE_ACROBAT_WOW_KEY = @"SOFTWARE\Wow6432Node\Adobe\Adobe Acrobat";
        private const string INSTALL_PATH_KEY = "InstallPath";
        private const string PRIVILEGED_KEY = "Privileged";
        private const string PROTECTED_MODE_VALUE = "bProtectedMode";

        public static bool GetIsAdobeReaderInstalled()
        {
            return IsInstalled(ADOBE_READER_KEY) || IsInstalled(ADOBE_READER_WOW_KEY);
        }

        public static bool GetIsAdobeAcrobatInstalled()
        {
            return IsInstalled(ADOBE_ACROBAT_KEY) || IsInstalled(ADOBE_ACROBAT_WOW_KEY);
        }

        public static bool IsAdobeReaderProtectedViewOn()
        {
            foreach (string version in GetInstalledVersions(ADOBE_READER_KEY).Concat(GetInstalledVersions(ADOBE_READER_WOW_KEY)).Distinct())
            {
                using (RegistryKey privileged = Registry.CurrentUser.OpenSubKey(ADOBE_READER_KEY + @"\" + version + @"\" + PRIVILEGED_KEY))
                {
                    object value = privileged == null ? null : privileged.GetValue(PROTECTED_MODE_VALUE);
                    if (value == null || Convert.ToInt32(value) != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static void TurnOffAdobeReaderProtectedView()
        {
            foreach (string version in GetInstalledVersions(ADOBE_READER_KEY).Concat(GetInstalledVersions(ADOBE_READER_WOW_KEY)).Distinct())
            {
                try
                {
                    using (RegistryKey privileged = Registry.CurrentUser.CreateSubKey(ADOBE_READER_KEY + @"\" + version + @"\" + PRIVILEGED_KEY))
                    {
                        privileged.SetValue(PROTECTED_MODE_VALUE, 0, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to turn off Adobe Reader protected mode for version " + version, ex);
                }
            }
        }

        private static bool IsInstalled(string productKey)
        {
            return GetInstalledVersions(productKey).Any();
        }

        private static string[] GetInstalledVersions(string productKey)
        {
            try
            {
                using (RegistryKey product = Registry.LocalMachine.OpenSubKey(productKey))
                {
                    if (product == null)
                    {
                        return new string[0];
                    }

                    return product.GetSubKeyNames().Where(version =>
                    {
                        using (RegistryKey installPath = product.OpenSubKey(version + @"\" + INSTALL_PATH_KEY))
                        {
                            return installPath != null;
                        }
                    }).ToArray();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to read Adobe installs under " + productKey, ex);
                return new string[0];
            }
        }
    }
}
