/*
 * Saves the open compose item and wraps it as a Redemption RDOMail through the injected session.
 * It then closes the compose UI: the inline reply when an explorer is present, otherwise the
 * inspector window.
 */
using System;
using Unity;
using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    public class CloseCompose : ICloseCompose
    {
        [Dependency]
        public RDOSession RDOSession { get; set; }

        public RDOMail Close(UIMailEvent mailEvent)
        {
            var mailItem = mailEvent.MailItem;
            mailItem.Save();
            var rdoMail = RDOSession.GetRDOObjectFromOutlookObject(mailItem, Type.Missing) as RDOMail;

            if (mailEvent.Explorer != null)
            {
                mailEvent.Explorer.ActiveInlineResponseDiscard();
            }
            else
            {
                mailEvent.Inspector.Close();
            }

            return rdoMail;
        }
    }
}
