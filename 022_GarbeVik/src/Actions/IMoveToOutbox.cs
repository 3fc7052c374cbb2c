using Redemption;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Moves the message into the Outbox and saves it.
    /// </summary>
    public interface IMoveToOutbox
    {
        RDOMail Move(RDOMail rdoMail);
    }
}
