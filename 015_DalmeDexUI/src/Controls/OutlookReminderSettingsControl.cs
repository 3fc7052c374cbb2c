/*
 * Edits the WhenToSendWithDalmeDex choice by mapping three radio buttons and two sub-option
 * checkboxes to one enum value, plus a size threshold in MB. LoadPreferences copies stored
 * settings into the controls and records them as baselines, and SavePreferences writes them back
 * and resets those baselines. In between, each edit runs CheckChanges, which raises WasChanged
 * only when the dirty state flips. The loaded flag keeps the handlers quiet until loading ends,
 * and the checkbox handlers stop the user from clearing both sub-options.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DalmeDex.UI.Registry;

using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Common;

namespace DalmeDex.UI.Controls
{
    public partial class OutlookReminderSettingsControl : UserControl
    {
        public event EventHandler SelectedOptionChanged;

        /// <summary>
        /// Stays false until LoadPreferences ends. Before then the checkbox and text handlers
        /// return early and radio changes skip CheckChanges, so filling the controls neither shows
        /// the one-option message nor compares against unset baselines.
        /// </summary>
        private bool loaded = false;
        private WhenToSendWithDalmeDex m_WhenToSendWithDalmedex = WhenToSendWithDalmeDex.InvokedUsingDalmeDexButtonOnly;
        /// <summary>
        /// Dirty state last reported through WasChanged, so the event is raised only when that
        /// state flips.
        /// </summary>
        private bool m_WasChanged = false;

        public Action<bool> WasChanged;
        private int m_AboveSizeInMB = 0;

        public OutlookReminderSettingsControl()
        {
            InitializeComponent();
            radioEveryMail.Text = Properties.Resources.FieldRadioEveryMailText;
            radioWhenAttachments.Text = Properties.Resources.FieldRadioWhenAttachmentsText;
            radioDontUse.Text = Properties.Resources.FieldRadioDontUseText;
            chbExternalRecipients.Text = Properties.Resources.FieldExternalRecipientsText;
            chbFileSizeAbove.Text = Properties.Resources.FieldFileSizeAboveText;

        }


        #region properties

        public WhenToSendWithDalmeDex WhenToSend
        {
            get
            {
                // Under radioWhenAttachments the two checkboxes pick one of three values. With
                // both cleared, or with no radio checked, control falls through to the exception
                // below.
                if (radioEveryMail.Checked)
                {
                    return WhenToSendWithDalmeDex.AllMails;
                }
                else if (radioWhenAttachments.Checked)
                {
                    if (chbExternalRecipients.Checked && chbFileSizeAbove.Checked)
                        return WhenToSendWithDalmeDex.ExernalRecipientsOrAboveThreshold;
                    if (chbExternalRecipients.Checked)
                        return WhenToSendWithDalmeDex.ExternalRecipientsOnly;
                    if (chbFileSizeAbove.Checked)
                        return WhenToSendWithDalmeDex.AboveThresholdOnly;
                }
                else if (radioDontUse.Checked)
                {
                    return WhenToSendWithDalmeDex.InvokedUsingDalmeDexButtonOnly;
                }

                throw (new Exception("Unknown option"));
            }
            set
            {
                // For AllMails and the button-only choice, the checkboxes are reset to external
                // recipients only, so switching back to the attachments radio shows that
                // combination.
                if (value == WhenToSendWithDalmeDex.AllMails)
                {
                    radioEveryMail.Checked = true;
                    chbExternalRecipients.Checked = true;
                    chbFileSizeAbove.Checked = false;
                }
                else if (value == WhenToSendWithDalmeDex.ExernalRecipientsOrAboveThreshold)
                {
                    radioWhenAttachments.Checked = true;
                    chbExternalRecipients.Checked = true;
                    chbFileSizeAbove.Checked = true;
                }
                else if (value == WhenToSendWithDalmeDex.ExternalRecipientsOnly)
                {
                    radioWhenAttachments.Checked = true;
                    chbExternalRecipients.Checked = true;
                    chbFileSizeAbove.Checked = false;
                }
                else if (value == WhenToSendWithDalmeDex.AboveThresholdOnly)
                {
                    radioWhenAttachments.Checked = true;
                    chbExternalRecipients.Checked = false;
                    chbFileSizeAbove.Checked = true;
                }
                else if (value == WhenToSendWithDalmeDex.InvokedUsingDalmeDexButtonOnly)
                {
                    radioDontUse.Checked = true;
                    chbExternalRecipients.Checked = true;
                    chbFileSizeAbove.Checked = false;
                }

                // Runs last and overrides whatever the radio handler set, so the size box is
                // enabled exactly when the size option is ticked.
                txtAboveMB.Enabled = chbFileSizeAbove.Checked;
            }
        }

        public int AboveSizeInMB
        {
            get { return txtAboveMB.IntValue; }
            // Writing Text raises TextChanged, which runs CheckChanges once loaded.
            set { txtAboveMB.Text = value.ToString(); }
        }

        #endregion

        #region events

        private void SettingsControl_Load(object sender, EventArgs e)
        {
            txtAboveMB.Enabled = chbFileSizeAbove.Checked;


        }

        private void radioOption_CheckedChanged(object sender, EventArgs e)
        {
            // Update group foreColor before SelectedOptionChanged event occurs.
            radioEveryMail.ForeColor = (sender == radioEveryMail ? Color.Black : Color.FromArgb(92, 92, 92));
            radioWhenAttachments.ForeColor = (sender == radioWhenAttachments ? Color.Black : Color.FromArgb(92, 92, 92));
            radioDontUse.ForeColor = (sender == radioDontUse ? Color.Black : Color.FromArgb(92, 92, 92));

            // The sub-options and size box are editable only while the attachments radio is
            // selected.
            chbExternalRecipients.Enabled = radioWhenAttachments.Checked;
            chbFileSizeAbove.Enabled = radioWhenAttachments.Checked;
            txtAboveMB.Enabled = radioWhenAttachments.Checked;


            if (SelectedOptionChanged!=null)
            {
                SelectedOptionChanged(sender, e);
            }
            if (loaded)
            {
                CheckChanges();
            }
            
        }

        void CheckChanges()
        {
            bool bChanged = false;

            //if numeric value is empty - don't calculate the int value
            if (!String.IsNullOrEmpty(txtAboveMB.Text))
            {
                // With a baseline of 10, the text 12 gives true. An empty box skips this test, so
                // clearing the box alone is not counted as a change.
                bChanged = (m_AboveSizeInMB != this.AboveSizeInMB);
            }
            
            //check the selected option for change
            bChanged = bChanged || (m_WhenToSendWithDalmedex != WhenToSend);

            //trigger an event if there has been a change since the last event
            if (m_WasChanged != bChanged)
            if (WasChanged != null)
            {
                WasChanged(bChanged);
            }

            // Stored whether or not an event was raised. For example, typing 12 and then 125 over
            // a baseline of 10 raises WasChanged(true) only once.
            m_WasChanged = bChanged;

        }

        #endregion

        #region methods

        public bool SavePreferences()
        {
            // Rejects a ticked size option with an empty box before anything is written.
            if (chbFileSizeAbove.Checked && txtAboveMB.Text.Length == 0)
            {
                throw new FormatException(Properties.Resources.EnterFileSizeErrorMessage);

            }

            // The threshold is stored only when the size option is ticked; otherwise the stored
            // value is left as it was.
            if (chbFileSizeAbove.Checked)
            {
                UserSettings.AboveSizeInMB = this.AboveSizeInMB;
            }

            UserSettings.WhenToSendWithDalmeDex = this.WhenToSend;

            m_AboveSizeInMB = AboveSizeInMB;
            m_WhenToSendWithDalmedex = WhenToSend;

            m_WasChanged = false;
            // Raised unconditionally, unlike in CheckChanges, so listeners hear the control is
            // clean even if it already was.
            if (WasChanged != null)
                WasChanged(false);
            return true;
        }

        public bool LoadPreferences()
        {
            // Both writes happen while loaded is still false, so their change events skip the
            // checks. Setting AboveThresholdOnly clears the external box before ticking the size
            // box, and for a moment both are clear.
            AboveSizeInMB = UserSettings.AboveSizeInMB;
            WhenToSend = UserSettings.WhenToSendWithDalmeDex;

            // Baselines are read back from the controls rather than from UserSettings, so they
            // hold exactly what CheckChanges later compares against.
            m_AboveSizeInMB = AboveSizeInMB;
            m_WhenToSendWithDalmedex = WhenToSend;

            loaded = true;



            return true;
        }

        #endregion

        private void chbExternalRecipients_CheckedChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                return;
            }

            // Clearing the last ticked sub-option shows a message and re-ticks this box. The
            // re-tick raises this handler again, which runs CheckChanges before the outer call
            // does.
            if ((chbExternalRecipients.Checked == false) && (chbFileSizeAbove.Checked == false))
            {

                WDMessageBox.Show(this, Properties.Resources.SelectOneOptionText, Properties.Resources.DalmeDexNotificationText, WDMBButton.OK, WDMBIcon.None);
                chbExternalRecipients.Checked = true;
            }

            CheckChanges();
        }

        private void chbFileSizeAbove_CheckedChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                return;
            }

            // The size box follows the size option; if the check below re-ticks the option, the
            // nested handler call re-enables the box.
            txtAboveMB.Enabled = chbFileSizeAbove.Checked;


            if ((chbExternalRecipients.Checked == false) && (chbFileSizeAbove.Checked == false))
            {
                WDMessageBox.Show(this, Properties.Resources.SelectOneOptionText, Properties.Resources.DalmeDexNotificationText, WDMBButton.OK, WDMBIcon.None);

                chbFileSizeAbove.Checked = true;
            }

            CheckChanges();

        }

        private void txtAboveMB_TextChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                return;
            }
            CheckChanges();

        }

    }
}
