/*
 * COM add-in module loaded into Word, Excel and PowerPoint. At add-in initialization it asks
 * AppEventHandlerFactory for a handler matching the host application and subscribes it to document
 * events. At the start of shutdown it unsubscribes that handler. The COM register and unregister
 * hooks delegate registry setup to ADXAddinModule.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Extensibility;

using AddinExpress.MSO;

using DalmeDex.Engine.ManagedInterfaces;

namespace OfficePlugin
{
    [System.Runtime.InteropServices.GuidAttribute("3A6F1F5C-925E-4A83-BBC0-8687A19B6233")]
    [ProgId("OfficePlugin.AddinModule")]
    public class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
		private AbstractAppEventHandler eventHandler;
        // required by Add-in Express designer
        private System.ComponentModel.IContainer components; 

		public AddinModule()
		{
		    // AddinExpress MSO
            Application.EnableVisualStyles();
			InitializeComponent();
		}

		/// <summary>
		/// Creates the container on first request. The same container is passed to the handlers'
		/// event components and disposed in Dispose.
		/// </summary>
		public override System.ComponentModel.IContainer GetContainer()
		{
		    // required by Add-in Express designer
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            return components;
		} 

        #region ComRegister functions
        // automatically creates the necessary 'registry' entries when the library is registered on a machine.
        [ComRegisterFunction()]
        public static void AddinRegister(Type t) 
        {
            // Called by COM registration to write the add-in's registry entries.
            ADXAddinModule.ADXRegister(t);
        }

        // automatically creates the necessary 'registry' entries when the library is unregistered from a machine.
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t) 
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }
        #endregion
		
		/// <summary>
		/// The factory returns null for any host other than Word, Excel or PowerPoint, and then no
		/// events are subscribed.
		/// </summary>
		private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
			this.eventHandler = AppEventHandlerFactory.Create(this, this.HostApplication, this.GetContainer());
			if(this.eventHandler != null)
			{
				this.eventHandler.Subscribe();
			}
        }

		/// <summary>
		/// Unsubscribes only if initialization produced a handler.
		/// </summary>
		private void AddinModule_AddinBeginShutdown(object sender, System.EventArgs e)
		{
			if(this.eventHandler != null)
			{
				this.eventHandler.Unsubscribe();
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets registration for all users, limits the add-in to Excel, PowerPoint and Word, and
        /// wires the initialize and shutdown handlers.
        /// </summary>
        private void InitializeComponent()
        {
	        this.AddinName = "DalmeDex Office Plugin";
            this.RegisterForAllUsers = true;
	        this.SupportedApps = ADXOfficeHostApp.ohaExcel | ADXOfficeHostApp.ohaPowerPoint | ADXOfficeHostApp.ohaWord;
	        this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
	        this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
        }
    }

}
