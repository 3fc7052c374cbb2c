using System.Reactive;
using Redemption;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Sends the message and commits its store.
    /// </summary>
    public interface ISendMail
    {
        Unit Send(RDOMail rdoMail);
    }
}
