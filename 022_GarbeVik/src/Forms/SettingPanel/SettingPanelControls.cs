/*
 * Backs a settings panel where the user chooses whether to be prompted to protect attachments and
 * which mail accounts to include. PopulateComponents loads stored settings and the account list
 * into the controls. Listen turns user edits on either control into one change stream. Save writes
 * the control states back through SettingsController and persists them. The accounts array and the
 * list box items are filled together and read by position, so accounts must be loaded before check
 * states are applied or saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using Unity;
using GarbeVik.Models;
using GarbeVik.Settings;

namespace GarbeVik.Forms.SettingPanel
{
    public partial class SettingPanelControls : UserControl, ISettingPanelControls
    {
        /// <summary>
        /// Parallel to the list box items: index i in emailsCheckedListBox is accounts[i]. Save and
        /// PopulateLordeRenEmailAccounts both rely on this.
        /// </summary>
        private AccountInfo[] accounts;

        /// <summary>
        /// Unity sets this by property injection after the constructor runs, so it can be used only
        /// from PopulateComponents, Save and later calls.
        /// </summary>
        [Dependency]
        public ISettingsController SettingsController { get; set; }

        [Dependency]
        public IOutlookAccountsManager OutlookAccountsManager { get; set; }

        public SettingPanelControls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Emits one payload-free Unit per user edit on either control; handlers are attached only
        /// while the result is subscribed and detached when that subscription is disposed.
        /// </summary>
        public IObservable<Unit> Listen()
        {
            return Observable.Merge(ObserveOnAlwaysSendProtectedCheckedChanged(),
                                    ObserveOnEmailItemCheck())
                             .Select(_ => Unit.Default);
        }

        public int Height()
        {
            // base is needed because this method's own name hides the inherited Height property.
            return base.Height;
        }

        public void Save()
        {
            SettingsController.PromptToProtectAttachments = alwaysSendProtectedCheckBox.Checked;
            Dictionary<int, string> accounts = new Dictionary<int, string>();
            
            // CheckedIndices are list box positions and match positions in the accounts array; a
            // repeated account ID would make Add throw.
            foreach (int index in emailsCheckedListBox.CheckedIndices)
            {
                accounts.Add(this.accounts[index].ID, string.Empty);
            }
            
            // Only the keys carry meaning: an account counts as selected when its ID is a key,
            // which is what PopulateLordeRenEmailAccounts tests.
            SettingsController.DalmeDexOutlookEmails = accounts;

            SettingsController.Save();

            Logger.Log.Info("User settings are now:\n\tIsSendAttachmentDalmeDex: {0}\n\tDalmeDexOutlookEmails: {1}",
                            SettingsController.PromptToProtectAttachments,
                            accounts.Select(kv => kv.Value));
        }

        public void PopulateComponents()
        {
            alwaysSendProtectedCheckBox.Checked = SettingsController.PromptToProtectAttachments;
            // Must run before PopulateLordeRenEmailAccounts, which indexes the items and array it
            // fills.
            LoadEmailAccountsList();
            PopulateLordeRenEmailAccounts();
        }

        private void LoadEmailAccountsList()
        {
            emailsCheckedListBox.Items.Clear();
            // The list is cleared and refilled in the same pass so the items and the array keep
            // the same length and order.
            accounts = OutlookAccountsManager.GetEmailAccounts().ToArray();
            foreach (var account in accounts)
            {
                emailsCheckedListBox.Items.Add(account.Address);
            }
        }

        private void PopulateLordeRenEmailAccounts()
        {
            var selectedAccounts = SettingsController.DalmeDexOutlookEmails;
            for (int i = 0; i < accounts.Length; i++)
            {
                // An item is checked only when its account ID is a key in the stored dictionary,
                // so accounts missing from the settings start unchecked.
                emailsCheckedListBox.SetItemChecked(i,
                                                    selectedAccounts.ContainsKey(
                                                        accounts[i].ID));
            }
        }

        private IObservable<object> ObserveOnAlwaysSendProtectedCheckedChanged()
        {
            return Observable.FromEvent<EventHandler, object>(streamNext => (sender, args) => streamNext(sender),
                                        handler => alwaysSendProtectedCheckBox.CheckedChanged += handler,
                                        handler => alwaysSendProtectedCheckBox.CheckedChanged -= handler)
                             .Do(sender =>
                                 Logger.Log.Info(
                                     "Property Page - Send all attachments with DalmeDex checked: {0}",
                                     ((CheckBox)sender).Checked));
        }

        private IObservable<object> ObserveOnEmailItemCheck()
        {
            // ItemCheck is raised before the check state changes, so GetItemChecked still returns
            // the old state and the logged value is negated to show the new one.
            return Observable.FromEvent<ItemCheckEventHandler, object>(streamNext => (sender, args) => streamNext(sender),
                                        handler => emailsCheckedListBox.ItemCheck += handler,
                                        handler => emailsCheckedListBox.ItemCheck -= handler)
                             .Do(sender =>
                                 {
                                     var checkedList = (CheckedListBox)sender;
                                     Logger.Log.Info("Property Page - Email sync with DalmeDex: {0}, Checked: {1}",
                                                     checkedList.SelectedItem,
                                                     !checkedList.GetItemChecked(checkedList.SelectedIndex));
                                 });
        }
    }
}
