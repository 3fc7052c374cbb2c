/*
 * Returns a transaction's UUID together with the GUIDs it reports; both members are read-only.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IExternalTransactionResponse
    {
        List<string> Guids { get; }
        string TransactionUUID { get; }
    }
}
