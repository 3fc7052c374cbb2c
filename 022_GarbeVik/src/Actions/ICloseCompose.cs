using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Saves the compose item, closes its window and returns the saved message.
    /// </summary>
    public interface ICloseCompose
    {
        RDOMail Close(UIMailEvent mailEvent);
    }
}
