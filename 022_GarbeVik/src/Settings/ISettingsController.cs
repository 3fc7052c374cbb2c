/*
 * Persisted add-in settings: splash-screen and prompt flags plus a map from int keys to email
 * strings. All three are settable, and Save is a separate method.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using NLog;
using GarbeVik.Models;
using Exception = System.Exception;
using File = System.IO.File;
using SystemException = System.Exception;


namespace GarbeVik.Settings
{
    public interface ISettingsController
    {
        bool HasSeenSplashscreen { get; set; }
        bool PromptToProtectAttachments { get; set; }
        IDictionary<int, string> DalmeDexOutlookEmails { get; set; }

        void Save();
    }
}
