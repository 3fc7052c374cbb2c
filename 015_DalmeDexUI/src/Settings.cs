using System.Configuration;

namespace DalmeDex.UI
{
    /// <summary>
    /// User settings of the UI, section "DalmeDex.UI.Settings" of the config file (017 Sessions
    /// rewrites SilentSignInBalloonTimerInterval there from the install properties).
    /// </summary>
    [SettingsProvider(typeof(LocalFileSettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings s_Default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return s_Default; }
        }

        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);
            GarriRex.Settings.TakeUserSettingsFromConfig(this);
        }

        /// <summary>
        /// How often, in ms, the silent sign-in balloon is shown again.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3600000")]
        public int SilentSignInBalloonTimerInterval
        {
            get { return (int)this["SilentSignInBalloonTimerInterval"]; }
            set { this["SilentSignInBalloonTimerInterval"] = value; }
        }
    }
}
