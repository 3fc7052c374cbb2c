/*
 * Sends the mail and saves its store, returning Unit so the call fits a Select in an observable
 * chain.
 */
using System.Reactive;
using System.Reactive.Linq;
using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    public class SendMail : ISendMail
    {
        public Unit Send(RDOMail rdoMail)
        {
            rdoMail.Send();
            rdoMail.Store.Save();
            return Unit.Default;
        }
    }
}
