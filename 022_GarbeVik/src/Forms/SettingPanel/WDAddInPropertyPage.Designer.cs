using AddinExpress.MSO;
using Unity;
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GarbeVik.Forms.SettingPanel
{
    [ProgId("GarbeVik.WDAddInPropertyPage")]
    [ComVisible(true), Guid("12F7A7F6-C329-4A4A-9535-71F8736C0F89")]
    public class WDAddInPropertyPage : ADXOlPropertyPage
    {
        private IUnityContainer uContainer;
        private IDisposable streamDisposable;
        
        [Dependency]
        public ISettingPanelControls SettingPanelControls { get; set; }

        private IContainer components = null;

        public WDAddInPropertyPage() : this(AddinModule.CurrentInstance.InjectionContainer) { }

        public WDAddInPropertyPage(IUnityContainer injectionContainer)
        {
            InitializeComponent();
            uContainer = injectionContainer.CreateChildContainer();
            uContainer.BuildUp(this);
        }

        private void InitializeControls()
        {
            this.Height += SettingPanelControls.Height();
            this.Controls.Add(SettingPanelControls as UserControl);
        }

        void UnRegisterControlEvents()
        {
            if (streamDisposable != null)
            {
                streamDisposable.Dispose();
            }
        }

        IDisposable RegisterControlEvents()
        {
            return SettingPanelControls.Listen()
                .Do(_ => OnStatusChange())
                .Subscribe();
        }

        private void WDAddinPropertyPage_Load(object sender, System.EventArgs e)
        {
            UnRegisterControlEvents();

            Logger.Log.Info("Show property page");
            SettingPanelControls.PopulateComponents();

            this.InitializeControls();
            streamDisposable = RegisterControlEvents();
        }

        private void WDAddinPropertyPage_Apply(object sender, System.EventArgs e)
        {
            Logger.Log.Info("Property Page - Apply button clicked, save user settings");
            SettingPanelControls.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (uContainer != null)
            {
                uContainer.Dispose();
            }

            if (streamDisposable != null)
            {
                streamDisposable.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WDAddInPropertyPage
            // 
            this.AccessibleName = "WDAddInPropertyPage";
            this.Name = "WDAddInPropertyPage";
            this.Size = new System.Drawing.Size(110, 71);

            this.Apply += new System.EventHandler(this.WDAddinPropertyPage_Apply);
            this.Load += new System.EventHandler(this.WDAddinPropertyPage_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
