/*
 * Lists sorted site names in a drop-down and records the one chosen when Done is clicked. A static
 * reference to the open dialog and a static flag let other code check whether a selection is in
 * progress and bring the dialog forward. The constructor sets both, and closing clears both.
 * DialogResult starts as Cancel and becomes OK only in the Done handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalmeDex.UI.Dialogs
{
    public partial class SubdomainSelectionDialog : Form
    {
        #region Public Properties + Structures

        /// <summary>
        /// Set from the combo's value in the constructor and again on Done; rely on it as the
        /// user's choice only after a DialogResult of OK.
        /// </summary>
        public string SelectedSubdomain { get; private set; }

        /// <summary>
        /// Combo item: Value is the bound name and Display is shown, e.g. Value "acme" shows
        /// "acme.dalmedex.com". ToString returns Display so the full host still shows wherever
        /// DisplayMember is not applied.
        /// </summary>
        public struct SubdomainOptionsDisplay
        {
            public string Display
            {
                get
                {
                    return Value + ".dalmedex.com";
                }
            }
            public string Value { get; set; }

            public override string ToString()
            {
                return Display;
            }
            
        }

        #endregion

        #region Private Data

        /// <summary>
        /// Most recently constructed dialog, shared so static callers can reach it; cleared in
        /// FormClosing.
        /// </summary>
        private static SubdomainSelectionDialog s_Instance;
        public static bool IsSelectingDomain { get; private set; }

        #endregion

        #region Build methods
        
        /// <summary>
        /// Does nothing when no dialog is open; otherwise raises and focuses it, using Invoke to
        /// run on the form's UI thread when called from another thread.
        /// </summary>
        public static void BringInstanceToFront()
        {
            if (s_Instance == null)
            {
                return;
            }

            Action act = () =>
            {
                s_Instance.BringToFront();
                s_Instance.Focus();
            };
            if(s_Instance.InvokeRequired)
            {
                s_Instance.Invoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// Sorts the caller's list in place before binding, so the caller sees the new order too;
        /// e.g. ["b","a"] becomes ["a","b"] and "a" is listed first.
        /// </summary>
        public SubdomainSelectionDialog(List<string> subdomains)
        {
            InitializeComponent();
            IsSelectingDomain = true;

            s_Instance = this;
            this.DialogResult = DialogResult.Cancel;
            
            ArrayList subdomainOptions = new ArrayList();

            subdomains.Sort();
            subdomains.ForEach((s) => subdomainOptions.Add(new SubdomainOptionsDisplay() { Value = s }));

            cmbSubdomain.Items.Clear();
            // ValueMember and DisplayMember name the struct's properties as strings, so renaming
            // Value or Display breaks the binding.
            cmbSubdomain.ValueMember = "Value";
            cmbSubdomain.DisplayMember = "Display";
            cmbSubdomain.DataSource = subdomainOptions;
            SelectedSubdomain = (string)cmbSubdomain.SelectedValue;

            // Resource strings replace the designer texts, so the resources decide what the user
            // sees.
            lblAboutThisVersion.Text = DalmeDex.UI.Properties.Resources.SDSeparationAboutVersion;
            lblImportantTitle.Text = DalmeDex.UI.Properties.Resources.SDSeparationDescriptionTitle;
            lblDescription.Text = DalmeDex.UI.Properties.Resources.SDSeparationDescriptionText;
            lblSubdomain.Text = DalmeDex.UI.Properties.Resources.SDSeparationActiveAccountLabel;
            lblFooter.Text = DalmeDex.UI.Properties.Resources.SDSeparationBottomTipText;
            buttonDone.Text = DalmeDex.UI.Properties.Resources.ButtonDoneText;
            this.Text = DalmeDex.UI.Properties.Resources.SyncProductName;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// OK and the selection are set before Close, so FormClosing runs with the final values in
        /// place.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            SelectedSubdomain = (string)cmbSubdomain.SelectedValue;
            this.Close();
        }

        /// <summary>
        /// Runs on each close, by Done or otherwise, clearing the shared state the constructor set.
        /// </summary>
        private void SubdomainSelectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsSelectingDomain = false;
            s_Instance = null;
        }
        #endregion
    }
}
