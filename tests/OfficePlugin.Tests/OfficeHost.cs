using System;
using System.Linq;
using AddinExpress.MSO;
using Extensibility;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficePlugin.Tests
{
    /// <summary>
    /// Plays one Office host through the stand-ins: loads the add-in as the host does and does to a
    /// document what the user does there. Excel opens in protected view (no active workbook until
    /// the posted message is delivered).
    /// </summary>
    public sealed class OfficeHost : IDisposable
    {
        public readonly string Name;
        public readonly AddinModule Addin = new AddinModule();
        private readonly object m_App;

        public OfficeHost(string name)
        {
            Name = name;
            m_App = name == "Word" ? new Word.ApplicationClass { Version = "16.0" }
                  : name == "Excel" ? new Excel.ApplicationClass { Version = "16.0" }
                  : name == "PowerPoint" ? (object)new PowerPoint.ApplicationClass { Version = "16.0" }
                  : new object();
            Array custom = new object[0];
            ((IDTExtensibility2)Addin).OnConnection(m_App, ext_ConnectMode.ext_cm_Startup, Addin, ref custom);
        }

        public object[] Components { get { return Addin.GetContainer().Components.Cast<object>().ToArray(); } }

        private T Events<T>() { return Components.OfType<T>().Single(); }

        /// <summary>Opens the file as the active document; returns the host's document object.</summary>
        public object Open(string path)
        {
            switch (Name)
            {
                case "Word":
                    var doc = new Word.DocumentClass((Word.Application)m_App) { FullName = path };
                    ((Word.ApplicationClass)m_App).ActiveDocument = doc;
                    Events<ADXWordAppEvents>().RaiseDocumentOpen(doc);
                    return doc;
                case "Excel":
                    var book = new Excel.WorkbookClass { FullName = path };
                    ((Excel.ApplicationClass)m_App).ActiveWorkbook = null;
                    Events<ADXExcelAppEvents>().RaiseWorkbookOpen(book);
                    ((Excel.ApplicationClass)m_App).ActiveWorkbook = book;
                    Addin.DeliverPostedMessages();
                    return book;
                default:
                    var pres = new PowerPoint.PresentationClass { FullName = path };
                    ((PowerPoint.ApplicationClass)m_App).ActivePresentation = pres;
                    Events<ADXPowerPointAppEvents>().RaisePresentationOpen(pres);
                    return pres;
            }
        }

        public void Save(bool saveAsUI)
        {
            if (Name == "Word") Events<ADXWordAppEvents>().RaiseDocumentBeforeSave(null, saveAsUI);
            else if (Name == "Excel") Events<ADXExcelAppEvents>().RaiseWorkbookBeforeSave(null, saveAsUI);
            else Events<ADXPowerPointAppEvents>().RaisePresentationBeforeSave(null);
        }

        public void Print()
        {
            if (Name == "Word") Events<ADXWordAppEvents>().RaiseDocumentBeforePrint(null);
            else if (Name == "Excel") Events<ADXExcelAppEvents>().RaiseWorkbookBeforePrint(null);
            else Events<ADXPowerPointAppEvents>().RaisePresentationPrint(null);
        }

        public void Close()
        {
            if (Name == "Word") Events<ADXWordAppEvents>().RaiseDocumentBeforeClose(null);
            else if (Name == "Excel") Events<ADXExcelAppEvents>().RaiseWorkbookBeforeClose(null);
            else Events<ADXPowerPointAppEvents>().RaisePresentationBeforeClose(((PowerPoint.Application)m_App).ActivePresentation);
        }

        /// <summary>Closes the given document, which need not be the active one.</summary>
        public void Close(object document)
        {
            if (Name == "Word") Events<ADXWordAppEvents>().RaiseDocumentBeforeClose(document);
            else if (Name == "Excel") Events<ADXExcelAppEvents>().RaiseWorkbookBeforeClose(document);
            else Events<ADXPowerPointAppEvents>().RaisePresentationBeforeClose(document);
        }

        public void Shutdown()
        {
            Array custom = new object[0];
            ((IDTExtensibility2)Addin).OnBeginShutdown(ref custom);
        }

        public void Dispose()
        {
            Shutdown();
            Addin.Dispose();
        }
    }
}
