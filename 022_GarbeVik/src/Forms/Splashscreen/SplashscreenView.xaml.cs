/*
 * Builds the first-run splashscreen. It shows one checkbox per Outlook email account, all ticked
 * at the start, and a checkbox tied to the attachment-prompt setting. UpdateSize centres the
 * window on an Outlook window and then clamps it to the bounds of the monitor it is on. When the
 * window closes, the IDs of the ticked accounts become the saved email selection and the
 * splashscreen is marked as seen. The checkbox list and the accounts array share indexes, and that
 * is what links a checkbox to its account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using GarbeVik.Models;
using GarbeVik.Properties;
using GarbeVik.Settings;
using Rectangle = System.Drawing.Rectangle;
using CheckBox = System.Windows.Controls.CheckBox;

namespace GarbeVik.Forms.Splashscreen
{
    /// <summary>
    /// This is the splashscreen that shows the user for features offered by the Plugin.
    /// 'CheckListBox' is a StackPanel + CheckBoxes which allow the user to determine what emails to show protected.
    /// </summary>
    public partial class SplashscreenView : SplashscreenComponent, ISplashscreenView
    {
        private readonly ISettingsController settingsController;
        private readonly IOutlookAccountsManager outlookAccountsManager;
        private readonly List<CheckBox> checkBoxList;
        private AccountInfo[] accounts;

        public SplashscreenView(ISettingsController settingsController, IOutlookAccountsManager outlookAccountsManager)
        {
            this.settingsController = settingsController;
            this.outlookAccountsManager = outlookAccountsManager;
            checkBoxList = new List<CheckBox>();
            // The named XAML elements used below exist only after this call, so setting their
            // content and building the account list must come after it.
            InitializeComponent();
            SendAccountSelection.Content = Properties.Resources.SelectAccounts;
            SendAttachmentCheckbox.Content = Properties.Resources.AlwaysPromptToProtect;
            ShowListOfOutlookEmails();
            Closing += ClosingEvent;
        }

        /// <summary>
        /// Centres on the Outlook window: with Top 100, Height 800 and a grid height of 400, the
        /// top is 100 + (800 - 400) / 2 = 300. Width and Height are set before the clamp because
        /// the clamp reads them.
        /// </summary>
        public override void UpdateSize(IOutlookWindow outlookWindow)
        {
            double currentTop = outlookWindow.Top() + (outlookWindow.Height() - WindowGrid.Height) / 2;
            double currentLeft = outlookWindow.Left() + (outlookWindow.Width() - WindowGrid.Width) / 2;

            Width = WindowGrid.Width;
            Height = WindowGrid.Height;

            HandleTopLeftBoundaries(currentTop, currentLeft);
        }

        public IObservable<EventPattern<RoutedEventArgs>> ObserveCloseButtonClick()
        {
            return Observable.FromEventPattern<RoutedEventArgs>(BtnClose, "Click");
        }

        private void ShowListOfOutlookEmails() {
            var parentControl = CheckListBox;
            parentControl.CanVerticallyScroll = true;
            // A snapshot of the accounts is kept so that ClosingEvent can map checkbox index i
            // back to accounts[i].
            accounts = outlookAccountsManager.GetEmailAccounts().ToArray();

            foreach (AccountInfo account in accounts) {
                var checkBox = new CheckBox() {
                    Content = account.Address,
                    IsChecked = true
                };

                parentControl.Children.Add(checkBox);
                checkBoxList.Add(checkBox);
            }
        }

        /// <summary>
        /// Pulls the window back inside the monitor on each axis. For example, with a screen bottom
        /// of 1080 and a height of 400, a top of 900 would reach 1300, so it becomes 680. A top
        /// above the screen's top becomes the screen's top.
        /// </summary>
        private void HandleTopLeftBoundaries(double newTop, double newLeft)
        {
            Rectangle screenDimenions = GetActiveMonitorScreenDimension();

            if (newTop < screenDimenions.Top)
                newTop = screenDimenions.Top;

            else if ((newTop + Height) > screenDimenions.Bottom)
                newTop = screenDimenions.Bottom - Height;

            if (newLeft < screenDimenions.Left)
                newLeft = screenDimenions.Left;

            else if ((newLeft + Width) > screenDimenions.Right)
                newLeft = screenDimenions.Right - Width;

            this.Top = newTop;
            this.Left = newLeft;
        }

        private Rectangle GetActiveMonitorScreenDimension()
        {
            return Screen.FromHandle(WindowInteropHelper.Handle).Bounds;
        }

        private void ClosingEvent(object sender, CancelEventArgs e)
        {
            // The handler is removed first so the settings are written only once per window.
            Closing -= ClosingEvent;
            var selectedEmailsToDalmeDex = new Dictionary<int, string>();

            for (int i = 0; i < checkBoxList.Count; i++) {
                if (checkBoxList[i].IsChecked.GetValueOrDefault()) {
                    // Account IDs are the keys and the values are empty strings; a repeated ID
                    // would make Add throw.
                    selectedEmailsToDalmeDex.Add(accounts[i].ID, string.Empty);
                }
            }

            settingsController.DalmeDexOutlookEmails = selectedEmailsToDalmeDex;
            settingsController.HasSeenSplashscreen = true;
            settingsController.Save();
        }

        private void SendAttachmentUnchecked(object sender, RoutedEventArgs e)
        {
            settingsController.PromptToProtectAttachments = false;
        }

        private void SendAttachmentChecked(object sender, RoutedEventArgs e)
        {
            // Skips the write until IsInitialized is true, so a Checked event raised while the
            // window is still being built leaves the setting as it is.
            if (!IsInitialized) return;

            settingsController.PromptToProtectAttachments = true;
        }
    }
}
