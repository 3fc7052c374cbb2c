/*
 * Load, apply and save cycle for preferences; loading and saving report success as bool.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IPreferences
    {
        bool LoadPreferences();

        void ApplyPreferences();

        bool SavePreferences();
    }
}
