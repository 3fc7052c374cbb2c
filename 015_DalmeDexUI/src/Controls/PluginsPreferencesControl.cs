/*
 * A preferences page that turns the Outlook, Office and PDF plug-ins on or off and hosts a nested
 * Outlook options control. Each checkbox is the inverse of a Disable* value in UserSettings. On
 * Load, LoadPreferences fills the boxes and records their states in the m_Enable* fields, and
 * CheckValuesChanged compares the boxes against those states to set ChangesMade. Apply saves this
 * page and the nested control, shows one message if either fails, and refreshes the recorded
 * states. The set-default button's state comes from WispAssociator, which can ask for a refresh
 * through a callback set here.
 */
using System;
using System.Windows.Forms;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Registry;
using GarriRex;
using Resources = DalmeDex.UI.Properties.Resources;
using UserSettings = DalmeDex.UI.Registry.UserSettings;

namespace DalmeDex.UI.Controls
{
    public partial class PluginsPreferencesControl : BasePreferenceControl
    {
        public PluginsPreferencesControl()
        {
            InitializeComponent();
            // Resource texts replace the texts set by the designer.
            chbEnableOutlookPlugin.Text = Resources.FieldEnableOutlookPluginText;
            chbEnableWIRM.Text = Resources.FieldEnableWirmText;
            labelWorkWithPDF.Text = Resources.FieldWorkWithPDFText;
            chbEnablePDF.Text = Resources.EnableOldPdfPluginText;
            lblTitle.Text = Resources.FieldPluginSettingsText;
            outlookPreferencesControl1.ValuesChanged += new System.Action<bool>(ReceiveInnerChanges);
            // Lets WispAssociator ask this page to recompute the set-default button.
            WispAssociator.RefreshPreferences = RefreshWispPreferences;
            this.UpdateButtonEnabled();
        }

        /// <summary>
        /// May be called from another thread; Invoke moves the work to the UI thread, and any
        /// exception from it, such as when no window handle exists, is ignored.
        /// </summary>
        private void RefreshWispPreferences()
        {
            try
            {
                Invoke((MethodInvoker)this.UpdateButtonEnabled);
            }
            catch
            {
            }
        }

        /// <summary>
        /// States recorded after loading and after a successful save; CheckValuesChanged compares
        /// the checkboxes against these.
        /// </summary>
        private bool m_EnableOffice;
        private bool m_EnableAdobe;
        private bool m_EnableOutlook;
        /// <summary>
        /// Last value reported by the nested Outlook control through ValuesChanged.
        /// </summary>
        private bool m_OutlookSettingsChanged;

        /// <summary>
        /// Disabled maps to unchecked: setting true clears the box.
        /// </summary>
        public bool DisableOutlookPlugin
        {
            get
            {
                return !chbEnableOutlookPlugin.Checked;
            }
            set
            {
                chbEnableOutlookPlugin.Checked = !value;
            }
        }

        public bool DisableWordExcelPowerPointPlugin
        {
            get
            {
                return !chbEnableWIRM.Checked;
            }
            set
            {
                chbEnableWIRM.Checked = !value;
            }
        }

        public bool DisablePDFPlugin
        {
            get
            {
                return !chbEnablePDF.Checked;
            }
            set
            {
                chbEnablePDF.Checked = !value;
            }
        }
        /// <summary>
        /// Each box is compared with the stored effective state, which counts a plug-in that is not
        /// installed as disabled. For example, if Outlook is not installed, the box is forced
        /// unchecked, both sides are true, and no notice appears. Outlook and Office changes also
        /// trigger RegRepair; a PDF change only shows its notice. All three values are written
        /// either way, and exceptions propagate to Apply.
        /// </summary>
        public bool SavePreferences()
        {
            bool mustFixRegistry = false;
            if (DisableOutlookPlugin != (UserSettings.DisableOutlookPlugin || !UserSettings.OutlookPluginInstalled))
            {
                NotifyAboutOutlookPlugin(DisableOutlookPlugin);
                mustFixRegistry = true;
            }
            if (DisablePDFPlugin != (UserSettings.DisablePDFPlugin || !UserSettings.PDFPluginInstalled))
            {
                NotifyAboutPdfReaderPlugin(DisablePDFPlugin);
            }
            if (DisableWordExcelPowerPointPlugin != (UserSettings.DisableWordExcelPowerPointPlugin || !UserSettings.OfficePluginInstalled))
            {
                NotifyAboutWordPPExcelPlugin(DisableWordExcelPowerPointPlugin);
                mustFixRegistry = true;
            }

            UserSettings.DisableOutlookPlugin = DisableOutlookPlugin;
            UserSettings.DisablePDFPlugin = DisablePDFPlugin;
            UserSettings.DisableWordExcelPowerPointPlugin = DisableWordExcelPowerPointPlugin;
            if (mustFixRegistry)
            {
                RegistryUtils.RegRepair();
            }
            return true;
        }
        /// <summary>
        /// Plug-ins that are not installed are forced unchecked and disabled, overriding the stored
        /// value. The recorded states are taken after this, so the forced state does not count as a
        /// change.
        /// </summary>
        public bool LoadPreferences()
        {
            DisableOutlookPlugin = UserSettings.DisableOutlookPlugin;
            DisablePDFPlugin = UserSettings.DisablePDFPlugin;
            DisableWordExcelPowerPointPlugin = UserSettings.DisableWordExcelPowerPointPlugin;

            if (!UserSettings.OutlookPluginInstalled)
            {
                chbEnableOutlookPlugin.Checked = false;
                chbEnableOutlookPlugin.Enabled = false;
            }
            if (!UserSettings.PDFPluginInstalled)
            {
                chbEnablePDF.Checked = false;
                chbEnablePDF.Enabled = false;
            }
            if (!UserSettings.OfficePluginInstalled)
            {
                chbEnableWIRM.Checked = false;
                chbEnableWIRM.Enabled = false;
            }

            m_EnableAdobe = chbEnablePDF.Checked;
            m_EnableOffice = chbEnableWIRM.Checked;
            m_EnableOutlook = chbEnableOutlookPlugin.Checked;
            // During Load m_Loaded is still false, so this call and the CheckedChanged events
            // raised above do not mark the page changed.
            CheckValuesChanged();
            return true;
        }

        /// <summary>
        /// The message shown depends on whether the Outlook plug-in is now disabled or enabled.
        /// </summary>
        private void NotifyAboutOutlookPlugin(bool isNowDisabled)
        {
            if (isNowDisabled)
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.OutlookPluginDisableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
            else
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.OutlookPluginEnableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
        }
        /// <summary>
        /// Same pattern for the Office plug-in.
        /// </summary>
        private void NotifyAboutWordPPExcelPlugin(bool isNowDisabled)
        {
            if (isNowDisabled)
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.OfficePluginDisableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
            else
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.OfficePluginEnableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
        }
        /// <summary>
        /// Same pattern for the PDF plug-in.
        /// </summary>
        private void NotifyAboutPdfReaderPlugin(bool isNowDisabled)
        {
            if (isNowDisabled)
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.PdfPluginDisableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
            else
            {
                WDMessageBox.Show(this, DalmeDex.UI.Properties.Resources.PdfPluginEnableText, DalmeDex.UI.Properties.Resources.DalmeDexSettingsText, WDMBButton.OK, WDMBIcon.Information);
            }
        }
        /// <summary>
        /// False until LoadPreferences finishes in the Load handler; it gates CheckValuesChanged.
        /// </summary>
        private bool m_Loaded;


        private void chbEnableOutlookPlugin_CheckedChanged(object sender, EventArgs e)
        {
            // Outlook options are editable only while the Outlook plug-in box is checked.
            outlookPreferencesControl1.Enabled = chbEnableOutlookPlugin.Checked;
            CheckValuesChanged();
        }
        private void ReceiveInnerChanges(bool didChange)
        {
            m_OutlookSettingsChanged = didChange;
            CheckValuesChanged();
        }

        /// <summary>
        /// The two saves are in separate try blocks, so the Outlook control still saves if the
        /// plug-in save throws. The recorded states are refreshed only after SavePreferences
        /// returns.
        /// </summary>
        public override bool Apply()
        {
            bool appSaved = false;
            bool outlookSaved = false;
            string strMsg = null;
            try
            {
                appSaved = SavePreferences();
                UpdateLocalValues();
            }
            catch (Exception ax)
            {
                Logger.Log.ErrorException("Failed to save plugin preferences", ax);
            }
            try
            {
                outlookSaved = outlookPreferencesControl1.SavePreferences();
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    // A FormatException from the nested control supplies its own message; any
                    // other failure shows the generic text.
                    strMsg = (ex as FormatException).Message;
                }
                Logger.Log.ErrorException("failed to save outlook preferences", ex);
            }
            if (!outlookSaved || !appSaved)
            {
                WDMessageBox.Show(this,
                    string.IsNullOrEmpty(strMsg) ? Resources.PreferencesSaveErrorText : strMsg,
                    Resources.ErrorText,
                    WDMBButton.OK, WDMBIcon.Error);
                // On failure ChangesMade is left as it was.
                return false;
            }
            else
            {
                CheckValuesChanged();
                return true;
            }
        }

        private void PluginsPreferencesControl_Load(object sender, EventArgs e)
        {
            m_Loaded = false;
            LoadPreferences();
            m_Loaded = true;
        }

        /// <summary>
        /// Shared by the PDF and Office checkboxes.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            CheckValuesChanged();
        }

        private void UpdateLocalValues()
        {
            m_EnableAdobe = chbEnablePDF.Checked;
            m_EnableOffice = chbEnableWIRM.Checked;
            m_EnableOutlook = chbEnableOutlookPlugin.Checked;
        }

        /// <summary>
        /// Example: PDF was recorded as checked and the user unchecks it, so ChangesMade becomes
        /// true. Checking it again makes it false, unless another box differs or the Outlook
        /// control reported a change.
        /// </summary>
        private void CheckValuesChanged()
        {
            if (!m_Loaded)
            {
                return;
            }

            bool valuesModified = false;
            valuesModified = !(chbEnablePDF.Checked == m_EnableAdobe);
            valuesModified = valuesModified || !(chbEnableWIRM.Checked == m_EnableOffice);
            valuesModified = valuesModified || !(chbEnableOutlookPlugin.Checked == m_EnableOutlook);
            valuesModified = valuesModified || m_OutlookSettingsChanged;
            ChangesMade = valuesModified;
        }

        private void buttonSetDefault_Click(object sender, EventArgs e)
        {
            // Below OS version 6.2.9200.0 the association is set directly; from that version on an
            // explanation is shown instead.
            if (Environment.OSVersion.Version < new Version(6, 2, 9200, 0))
            {
                WispAssociator.Win7SetAssociation();
            }
            else
            {
                WispExplanation.ShowAsync();
            }
        }

        /// <summary>
        /// The button is enabled only when WispAssociator reports that configuration is required;
        /// if that check throws, the button keeps its current state.
        /// </summary>
        public void UpdateButtonEnabled()
        {
            try
            {
                bool enabled = WispAssociator.IsConfigurationRequired();
                this.SetButtonState(enabled);
            }
            catch
            {
            }
        }

        private void SetButtonState(bool state)
        {
            this.buttonSetDefault.Enabled = state;
            if (state)
            {
                this.buttonSetDefault.Text = Resources.ButtonSetDefaultText;
            }
            else
            {
                this.buttonSetDefault.Text = Resources.ButtonSetDefaultDisabledText;
            }
        }
    }
}
