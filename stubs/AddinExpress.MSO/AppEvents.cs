// Stand-in for the Add-in Express application-event components of Word, Excel and PowerPoint
// (ADXWordAppEvents, ADXExcelAppEvents, ADXPowerPointAppEvents) and their delegates and event
// arguments, not the vendor's code. A component adds itself to the container it is created in;
// a host (test or example) plays the user with the Raise* methods.
using System;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);

    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);

    public delegate void ADXHostBeforeSave_EventHandler(object sender, ADXHostBeforeSaveEventArgs e);

    public delegate void ADXPowerPointPresentationBeforeClose_EventHandler(object sender, ADXPowerPointPresentationBeforeCloseEventArgs e);

    public class ADXHostBeforeActionEventArgs : EventArgs
    {
        public ADXHostBeforeActionEventArgs(object hostObj)
        {
            HostObject = hostObj;
        }

        /// <summary>The document, workbook or presentation the action is on.</summary>
        public object HostObject { get; private set; }
    }

    public class ADXHostBeforeSaveEventArgs : ADXHostBeforeActionEventArgs
    {
        public ADXHostBeforeSaveEventArgs(object hostObj, bool saveAsUI) : base(hostObj)
        {
            SaveAsUI = saveAsUI;
        }

        /// <summary>True when the host shows its Save As dialog.</summary>
        public bool SaveAsUI { get; private set; }
    }

    public class ADXPowerPointPresentationBeforeCloseEventArgs : EventArgs
    {
        public ADXPowerPointPresentationBeforeCloseEventArgs(object presentation)
        {
            Presentation = presentation;
        }

        public object Presentation { get; private set; }
    }

    public class ADXWordAppEvents : Component
    {
        public ADXWordAppEvents(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public event ADXHostActiveObject_EventHandler DocumentOpen;
        public event ADXHostBeforeSave_EventHandler DocumentBeforeSave;
        public event ADXHostBeforeAction_EventHandler DocumentBeforePrint;
        public event ADXHostBeforeAction_EventHandler DocumentBeforeClose;

        public void RaiseDocumentOpen(object document)
        {
            DocumentOpen?.Invoke(this, document);
        }

        public void RaiseDocumentBeforeSave(object document, bool saveAsUI)
        {
            DocumentBeforeSave?.Invoke(this, new ADXHostBeforeSaveEventArgs(document, saveAsUI));
        }

        public void RaiseDocumentBeforePrint(object document)
        {
            DocumentBeforePrint?.Invoke(this, new ADXHostBeforeActionEventArgs(document));
        }

        public void RaiseDocumentBeforeClose(object document)
        {
            DocumentBeforeClose?.Invoke(this, new ADXHostBeforeActionEventArgs(document));
        }
    }

    public class ADXExcelAppEvents : Component
    {
        public ADXExcelAppEvents(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public event ADXHostActiveObject_EventHandler WorkbookOpen;
        public event ADXHostBeforeSave_EventHandler WorkbookBeforeSave;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforePrint;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;

        public void RaiseWorkbookOpen(object workbook)
        {
            WorkbookOpen?.Invoke(this, workbook);
        }

        public void RaiseWorkbookBeforeSave(object workbook, bool saveAsUI)
        {
            WorkbookBeforeSave?.Invoke(this, new ADXHostBeforeSaveEventArgs(workbook, saveAsUI));
        }

        public void RaiseWorkbookBeforePrint(object workbook)
        {
            WorkbookBeforePrint?.Invoke(this, new ADXHostBeforeActionEventArgs(workbook));
        }

        public void RaiseWorkbookBeforeClose(object workbook)
        {
            WorkbookBeforeClose?.Invoke(this, new ADXHostBeforeActionEventArgs(workbook));
        }
    }

    public class ADXPowerPointAppEvents : Component
    {
        public ADXPowerPointAppEvents(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public event ADXHostActiveObject_EventHandler PresentationOpen;
        public event ADXHostBeforeAction_EventHandler PresentationBeforeSave;
        public event ADXHostActiveObject_EventHandler PresentationPrint;
        public event ADXPowerPointPresentationBeforeClose_EventHandler PresentationBeforeClose;

        public void RaisePresentationOpen(object presentation)
        {
            PresentationOpen?.Invoke(this, presentation);
        }

        public void RaisePresentationBeforeSave(object presentation)
        {
            PresentationBeforeSave?.Invoke(this, new ADXHostBeforeActionEventArgs(presentation));
        }

        public void RaisePresentationPrint(object presentation)
        {
            PresentationPrint?.Invoke(this, presentation);
        }

        public void RaisePresentationBeforeClose(object presentation)
        {
            PresentationBeforeClose?.Invoke(this, new ADXPowerPointPresentationBeforeCloseEventArgs(presentation));
        }
    }
}
