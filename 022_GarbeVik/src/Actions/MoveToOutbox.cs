/*
 * Moves a mail into the session's default Outbox and saves it; if that folder isn't found, the
 * mail stays where it is but is still saved.
 */
using Unity;
using Redemption;

namespace GarbeVik.Actions
{
    public class MoveToOutbox : IMoveToOutbox
    {
        [Dependency]
        public RDOSession RDOSession { get; set; }

        public RDOMail Move(RDOMail rdoMail)
        {
            var outbox = RDOSession.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
            if (outbox != null)
            {
                rdoMail = rdoMail.Move(outbox);
            }

            rdoMail.Save();

            return rdoMail;
        }
    }
}
