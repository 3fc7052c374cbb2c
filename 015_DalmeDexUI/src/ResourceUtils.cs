/*
 * Looks up a named string in the UI resources for a given culture, returning null when no resource
 * has that name.
 */
namespace DalmeDex.UI
{
    using System.Globalization;
    using DalmeDex.UI.Properties;

    public class ResourceUtils
    {
        public static string getString(string name, CultureInfo ci)
        {
            return Resources.ResourceManager.GetString(name, ci);
        }
    }
}
