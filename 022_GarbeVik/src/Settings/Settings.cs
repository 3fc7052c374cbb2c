/*
 * Typed per-user application settings backed by ApplicationSettingsBase: three user-scoped values
 * with declared defaults, read and written through string-keyed indexer lookups on one shared
 * synchronized instance reached through Default.
 */
using System.Configuration;

namespace GarbeVik.Settings {
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
  internal sealed class Settings:
  System.Configuration.ApplicationSettingsBase {
    /// <summary>
    /// Synchronized wraps the single instance so that concurrent threads can read and write
    /// settings through Default.
    /// </summary>
    private static Settings defaultInstance = ((Settings)
        (global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default {
      get {
        return defaultInstance;
      }
    }

    /// <summary>
    /// User scope makes the value per user and writable at run time, and the default True is
    /// returned until a value has been stored.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool promptToProtectAttachments {
      get {
        // The indexer key must match the property name exactly, or ApplicationSettingsBase throws
        // SettingsPropertyNotFoundException.
        return ((bool)(this["promptToProtectAttachments"]));
      }
      set {
        this["promptToProtectAttachments"] = value;
      }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool hasSeenSplashscreen {
      get {
        return ((bool)(this["hasSeenSplashscreen"]));
      }
      set {
        this["hasSeenSplashscreen"] = value;
      }
    }
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string dalmeDexOutlookEmails {
      get {
        return ((string)(this["dalmeDexOutlookEmails"]));
      }
      set {
        this["dalmeDexOutlookEmails"] = value;
      }
    }
  }
}
