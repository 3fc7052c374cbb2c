/*
 * COM-visible view of one document being sent. Clear, IsOwnerAuthenticated and Init are marked
 * ComVisible(false), so they are hidden from COM callers and reachable only from .NET code.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("5F79539F-5C17-4A26-A536-93B8EF61456B"), ComVisible(true)]
    public interface IDocument
    {
        IUsers Users { get; }
        [ComVisible(false)]
        void Clear();
        ulong ExpirationDate { get; }
        [ComVisible(false)]
        bool IsOwnerAuthenticated();
        /// <summary>
        /// Takes the same five values, in the same order, as IDocuments.CreateDocument.
        /// </summary>
        [ComVisible(false)]
        void Init(ulong expDate, string name, string realPath, string recipients, int sendMethod);
        string Id { get; }

        string Name
        {
            get;
            set;
        }

        string URL
        {
            get;
            set;
        }

        string ViewerURL { get; }

        long HResult
        {
            get;
            set;
        }

        string ErrorDescription { get; }
        string ProcessedPath
        {
            get;
            set;
        }


        string OpenToAnyone { get; }
        string SupportedFileType
        {
            get;
        }

        bool DownladEnabled { get; }
        string Recipients { get; }

        int SendingMethod { get; }
        /// <summary>
        /// Write-only: no getter is declared, so COM callers can set it but not read it back.
        /// </summary>
        string MailID
        {
            set;
        }

    }

}
