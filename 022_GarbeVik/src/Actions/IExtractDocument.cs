using System;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Word;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Yields the Word document behind an Outlook window.
    /// </summary>
    public interface IExtractDocument
    {
        IObservable<Document> Extract(Explorer explorer);
        IObservable<Document> Extract(Inspector inspector);
    }
}
