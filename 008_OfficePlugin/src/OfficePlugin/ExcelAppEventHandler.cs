/*
 * Reports Excel workbook open, save, print and close events to EventNotifier, tagged with the
 * Excel type and the parsed major version. If no workbook is active when an open event fires, the
 * open is deferred by posting a message through the add-in. The OnSendMessage handler then looks
 * up the active workbook once more. A save is routed to Save-as handling when Excel shows the Save
 * As dialog. Every handler catches and logs its own exceptions.
 */
using System;
using System.ComponentModel;
using Excel = Microsoft.Office.Interop.Excel;

namespace OfficePlugin
{
    using AddinExpress.MSO;
    using DalmeDex;
    using DalmeDex.Engine.ManagedInterfaces;

    public class ExcelAppEventHandler : AbstractAppEventHandler
    {
        private ADXExcelAppEvents _events;
        private Excel.Application _app;
		private ADXAddinModule _addin;
		/// <summary>
		/// Message id posted through the add-in and matched in _addin_OnSendMessage to finish a
		/// deferred open.
		/// </summary>
		private const int DOCUMENT_PROTECTED_VIEW_OPENED = 1073;
	    
		public ExcelAppEventHandler(ADXAddinModule addin, object application, IContainer container)
	        : base(application, container)
        {
            AppType = OfficeApplicationType.Excel;

            // The factory passes only an Excel application here; any other object makes _app null
            // and the next line throw.
            _app = application as Excel.Application;
            _events = new ADXExcelAppEvents(container);
			_addin = addin;
            // The result is ignored; if the version cannot be parsed, AppVersion stays 0.
            TryParseAppVersion(_app.Version);
        }

		public override void Subscribe()
        {
            _events.WorkbookOpen += new ADXHostActiveObject_EventHandler(excelApp_WorkbookOpenEvent);
            _events.WorkbookBeforeSave += new ADXHostBeforeSave_EventHandler(excelApp_WorkbookBeforeSaveEvent);
            _events.WorkbookBeforePrint += new ADXHostBeforeAction_EventHandler(excelApp_WorkbookBeforePrintEvent);
            _events.WorkbookBeforeClose += new ADXHostBeforeAction_EventHandler(excelApp_WorkbookBeforeCloseEvent);

			// workaround for WD-11578 : Protected view in Excel 2010
			_addin.OnSendMessage += _addin_OnSendMessage;
        }

		/// <summary>
		/// Runs when the posted message comes back. If the workbook is still not available it logs
		/// and gives up, with no further retry.
		/// </summary>
		private void _addin_OnSendMessage(object sender, ADXSendMessageEventArgs e)
		{
			if (e.Message == DOCUMENT_PROTECTED_VIEW_OPENED)
			{
				if (_app.ActiveWorkbook == null)
				{
					EventNotifier.Logger.LogError("Couldn't log presentation 'Open' event in Excel, ActiveWorkbook is still null.");
					return;
				}
				try
				{
					string filename = _app.ActiveWorkbook.FullName;
					EventNotifier.Instance.HandleOfficeElementOpen(filename, this.AppType, this.AppVersion);
				}
				catch (Exception ex)
				{
		            EventNotifier.Logger.LogExError(ex, "Couldn't log presentation \'Open\' event in Excel. [SENDMESSAGE]");
				}
			}
		}
        
        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method.
        /// </summary>
        public override void Unsubscribe()
        {
            _events.WorkbookBeforeClose -= new ADXHostBeforeAction_EventHandler(excelApp_WorkbookBeforeCloseEvent);
            _events.WorkbookBeforePrint -= new ADXHostBeforeAction_EventHandler(excelApp_WorkbookBeforePrintEvent);
            _events.WorkbookBeforeSave -= new ADXHostBeforeSave_EventHandler(excelApp_WorkbookBeforeSaveEvent);
            _events.WorkbookOpen -= new ADXHostActiveObject_EventHandler(excelApp_WorkbookOpenEvent);

			// workaround for WD-11578 : Protected view in Excel 2010
            _addin.OnSendMessage -= _addin_OnSendMessage;
        }

        #region Add-in Express Excel Events

        /// <summary>
        /// The file name comes from the active workbook, not from hostObj.
        /// </summary>
        public void excelApp_WorkbookOpenEvent(object sender, object hostObj)
        {
             try
			 {
				 if(_app.ActiveWorkbook == null)
				 {
					// workaround for WD-11578 : Protected view in Excel 2010
					_addin.SendMessage(DOCUMENT_PROTECTED_VIEW_OPENED); // can't read the doc here, it is in protected view
					return;
				 }

				 string filename = _app.ActiveWorkbook.FullName;
				 EventNotifier.Instance.HandleOfficeElementOpen(filename, this.AppType, this.AppVersion);
			 }
			 catch (Exception ex)
			 {
				EventNotifier.Logger.LogExError(ex, "Couldn't log presentation \'Open\' event in Excel.");
			 }
        }

        /// <summary>
        /// SaveAsUI true sends the save through HandleOfficeElementSaveAs, which re-reads the
        /// file's properties instead of using the cache.
        /// </summary>
        public void excelApp_WorkbookBeforeSaveEvent(object sender, ADXHostBeforeSaveEventArgs e)
        {
            try
            {
                string filename = _app.ActiveWorkbook.FullName;
                if (e.SaveAsUI)
                {
                    EventNotifier.Instance.HandleOfficeElementSaveAs(filename, this.AppType, this.AppVersion);
                }
                else
                {
                    EventNotifier.Instance.HandleOfficeElementSave(filename, this.AppType, this.AppVersion);
                }
            }
            catch (Exception ex)
            {
                EventNotifier.Logger.LogExError(ex, "Couldn't log presentation \'BeforeSave\' event in Excel.");
            }

        }

        public void excelApp_WorkbookBeforePrintEvent(object sender, ADXHostBeforeActionEventArgs e)
        {
			try
			{
				string filename = _app.ActiveWorkbook.FullName;
				EventNotifier.Instance.HandleOfficeElementPrint(filename, this.AppType, this.AppVersion);
			}
			catch (Exception ex)
			{
				EventNotifier.Logger.LogExError(ex, "Couldn't log presentation \'BeforePrint\' event in Excel.");
			}
        }

		public void excelApp_WorkbookBeforeCloseEvent(object sender, ADXHostBeforeActionEventArgs e)
		{
            try
			{
                // Prefers the workbook being closed from the event arguments and falls back to the
                // active workbook when that is null.
                string filename = ((Excel.Workbook)e.HostObject ?? _app.ActiveWorkbook).FullName;
                EventNotifier.Instance.HandleOfficeElementClose(filename, this.AppType, this.AppVersion);
			}
			catch (Exception ex)
			{
				EventNotifier.Logger.LogExError(ex, "Couldn't log presentation \'BeforeClose\' event in Excel.");
			}
		}

        #endregion
    }
}
