/*
 * Wraps the reminder settings control with an ask-before-sending checkbox and reports through
 * ValuesChanged whether anything differs from what was last loaded or saved. Load reads the inner
 * control's preferences and the stored checkbox value. The checkbox stays tied to the inner
 * option: when sending happens only through the button, the box is forced on and locked.
 * SavePreferences saves the inner control first and writes the checkbox value only if that
 * succeeds.
 */
using System;
using System.Windows.Forms;

using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Registry;

namespace DalmeDex.UI.Controls
{
    public partial class OutlookPreferencesControl : UserControl
    {
        #region variables

        public event EventHandler SelectedOptionChanged;

        public Action<bool> ValuesChanged;

        bool AlwaysAskBeforeSending;

        /// <summary>
        /// Baseline for the checkbox value, set on load and after each save; the dirty check
        /// compares against it.
        /// </summary>
        bool m_InitialAskBeforeSending;

        bool m_InnerControlChanged = false;


        #endregion


        #region C'tors

        public OutlookPreferencesControl()
        {
            InitializeComponent();
            chbAlwaysAskBeforeSending.Text=Properties.Resources.FieldAskBeforeSendingText;

            //add event handler to inner control
            reminderSettingsControl.WasChanged += InnerChanged;
        }

        /// <summary>
        /// Called through the inner control's WasChanged with the inner dirty flag, which is kept
        /// so that a later checkbox change can be combined with it.
        /// </summary>
        private void InnerChanged(bool didChangeOccur)
        {
            m_InnerControlChanged = didChangeOccur;
            CheckChanges();
        }

        private void CheckChanges()
        {
            if (ValuesChanged != null)
            {
                // Dirty when either part differs. For example, with the inner control unchanged
                // and the box toggled from its loaded false to true, this reports true.
                ValuesChanged(m_InnerControlChanged || (m_InitialAskBeforeSending != AlwaysAskBeforeSending));
            }
        }
        #endregion


        #region Properties

        private int _height;
        public int ControlHeight { get { return _height; } }

        private void OnControlHeightChanged()
        {
            if (ControlHeightChanged != null)
                ControlHeightChanged(null, null);
            
        }

        #endregion
        

        #region Methods

        public event EventHandler ControlHeightChanged;

        public bool SavePreferences()
        {

            // The inner save throws a FormatException when the size box is ticked but empty, so
            // nothing below runs. It also raises WasChanged(false), which clears
            // m_InnerControlChanged before CheckChanges here reports.
            bool bValidated = reminderSettingsControl.SavePreferences();

            if (bValidated)
            {
                UserSettings.AlwaysAskBeforeSending = AlwaysAskBeforeSending;
                m_InitialAskBeforeSending = AlwaysAskBeforeSending;
                CheckChanges();
            }

          

            return bValidated;

        }

        #endregion

        private void OutlookPreferencesControl_Load(object sender, EventArgs e)
        {
            

            reminderSettingsControl.LoadPreferences();

            AlwaysAskBeforeSending = UserSettings.AlwaysAskBeforeSending;
            m_InitialAskBeforeSending = AlwaysAskBeforeSending;
            UpdateAlwaysAskBeforeSending();

            // Subscribed only after loading, so option changes made while loading do not reach
            // this handler.
            reminderSettingsControl.SelectedOptionChanged += new EventHandler(reminderSettingsControl_SelectedOptionChanged);
            
        }

        void reminderSettingsControl_SelectedOptionChanged(object sender, EventArgs e)
        {
            UpdateAlwaysAskBeforeSending();
            if (SelectedOptionChanged != null)
            {
                SelectedOptionChanged(sender, e);
                
            }
           

        }

        private void UpdateAlwaysAskBeforeSending()
        {
            if (reminderSettingsControl.WhenToSend == WhenToSendWithDalmeDex.InvokedUsingDalmeDexButtonOnly)
            {
                // If the box was clear, setting Checked raises CheckedChanged, so
                // AlwaysAskBeforeSending also becomes true and may then differ from its baseline.
                chbAlwaysAskBeforeSending.Checked = true;
                chbAlwaysAskBeforeSending.Enabled = false;
            }
            else
            {
                chbAlwaysAskBeforeSending.Checked = AlwaysAskBeforeSending;
                chbAlwaysAskBeforeSending.Enabled = true;
            }
        }

        private void chbAlwaysAskBeforeSending_CheckedChanged(object sender, EventArgs e)
        {
            AlwaysAskBeforeSending = chbAlwaysAskBeforeSending.Checked;
            CheckChanges();
        }
    }
}
