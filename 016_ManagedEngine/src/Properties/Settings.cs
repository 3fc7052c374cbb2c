namespace ManagedEngine.Properties {
    
    
    internal sealed partial class Settings {
        
        protected override void OnSettingsLoaded(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            base.OnSettingsLoaded(sender, e);
            global::GarriRex.Settings.TakeUserSettingsFromConfig(this);
        }
    }
}
