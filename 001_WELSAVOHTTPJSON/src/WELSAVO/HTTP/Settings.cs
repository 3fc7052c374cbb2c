using WELSAVO.Interfaces;

namespace WELSAVO.HTTP
{
    /// <summary>
    /// User settings of this assembly. Every read passes its own default, so a missing section or
    /// setting gives the value written at the call.
    /// </summary>
    internal sealed class Settings
    {
        public static PortableSettings Portable = new PortableSettings("WELSAVO.HTTP.Settings");
    }
}
