using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Common
{
    public enum WDMBButton
    {
        OK,
        Close,
        Default,
        YesNo,
        YesNoCancel,
        /// <summary>
        /// Remove answers Yes, Review answers No, Cancel answers Cancel.
        /// </summary>
        RemoveReviewCancel
    }

    public enum WDMBIcon
    {
        Error,
        Exclamation,
        Info,
        Information,
        None,
        Question,
        Warning,
        WindowQuestion
    }

    /// <summary>
    /// The product's message box: the same choices as MessageBox, with the product's button texts.
    /// Show blocks and returns the choice; ShowAsync shows the box on its own thread and returns at
    /// once; ShowHTML renders the text as HTML.
    /// </summary>
    public static class WDMessageBox
    {
        public static DialogResult Show(string text, string caption, WDMBButton buttons, WDMBIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, WDMBButton buttons, WDMBIcon icon)
        {
            return ShowBox(owner, text, caption, buttons, icon, false);
        }

        public static void ShowAsync(string text, string caption, WDMBButton buttons, WDMBIcon icon)
        {
            ShowAsync(null, text, caption, buttons, icon);
        }

        /// <summary>
        /// An owner that is a BaseForm can close the box later through CloseLastMessageBox.
        /// </summary>
        public static void ShowAsync(IWin32Window owner, string text, string caption, WDMBButton buttons, WDMBIcon icon)
        {
            var box = new WDMessageBoxForm(text, caption, buttons, icon, false);
            var baseForm = owner as BaseForm;
            if (baseForm != null)
            {
                baseForm.AddMessageBox(box);
            }

            var thread = new Thread(() =>
            {
                try
                {
                    using (box)
                    {
                        box.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to show message box", ex);
                }
            });
            thread.IsBackground = true;
            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static DialogResult ShowHTML(string html, string caption, WDMBButton buttons, WDMBIcon icon)
        {
            return ShowBox(null, html, caption, buttons, icon, true);
        }

        private static DialogResult ShowBox(IWin32Window owner, string text, string caption, WDMBButton buttons, WDMBIcon icon, bool isHtml)
        {
            // A box owned by a control of another thread is shown on that control's thread.
            var ownerControl = owner as Control;
            if (ownerControl != null && ownerControl.InvokeRequired)
            {
                return (DialogResult)ownerControl.Invoke(new Func<DialogResult>(() => ShowBox(owner, text, caption, buttons, icon, isHtml)));
            }

            using (var box = new WDMessageBoxForm(text, caption, buttons, icon, isHtml))
            {
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }
    }

    /// <summary>
    /// The window behind WDMessageBox.
    /// </summary>
    public class WDMessageBoxForm : Form
    {
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel();

        public WDMessageBoxForm(string text, string caption, WDMBButton buttons, WDMBIcon icon, bool isHtml)
        {
            Text = caption;
            Icon = Resources.ConfCombined;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 170);
            Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);

            int textLeft = 15;
            Icon systemIcon = SystemIconOf(icon);
            if (systemIcon != null)
            {
                var picture = new PictureBox { Image = systemIcon.ToBitmap(), Location = new Point(15, 15), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage };
                Controls.Add(picture);
                textLeft = 60;
            }

            Control body;
            if (isHtml)
            {
                body = new TheArtOfDev.HtmlRenderer.WinForms.HtmlPanel { Text = text, BackColor = SystemColors.Control };
            }
            else
            {
                body = new Label { Text = text, AutoEllipsis = true };
            }
            body.Name = "messageText";
            body.Location = new Point(textLeft, 15);
            body.Size = new Size(ClientSize.Width - textLeft - 15, 100);
            Controls.Add(body);

            m_Buttons.FlowDirection = FlowDirection.RightToLeft;
            m_Buttons.Dock = DockStyle.Bottom;
            m_Buttons.Height = 40;
            m_Buttons.Padding = new Padding(0, 5, 10, 0);
            Controls.Add(m_Buttons);

            switch (buttons)
            {
                case WDMBButton.YesNo:
                    AddButton(Resources.ButtonNoText, DialogResult.No);
                    AddButton(Resources.ButtonYesText, DialogResult.Yes);
                    break;
                case WDMBButton.YesNoCancel:
                    AddButton(Resources.ButtonCancelText, DialogResult.Cancel);
                    AddButton(Resources.ButtonNoText, DialogResult.No);
                    AddButton(Resources.ButtonYesText, DialogResult.Yes);
                    break;
                case WDMBButton.RemoveReviewCancel:
                    AddButton(Resources.ButtonCancelText, DialogResult.Cancel);
                    AddButton(Resources.ButtonReviewText, DialogResult.No);
                    AddButton(Resources.ButtonRemoveText, DialogResult.Yes);
                    break;
                case WDMBButton.Close:
                    AddButton(Resources.ButtonCloseText, DialogResult.OK);
                    break;
                default:
                    AddButton(Resources.ButtonOkText, DialogResult.OK);
                    break;
            }
        }

        private void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true, MinimumSize = new Size(75, 25), UseVisualStyleBackColor = true };
            m_Buttons.Controls.Add(button);
            // The last added button is the leftmost: Yes / Remove / OK / Close, the default answer.
            AcceptButton = button;
            if (result == DialogResult.Cancel || result == DialogResult.No && CancelButton == null)
            {
                CancelButton = button;
            }
        }

        private static Icon SystemIconOf(WDMBIcon icon)
        {
            switch (icon)
            {
                case WDMBIcon.Error:
                    return SystemIcons.Error;
                case WDMBIcon.Exclamation:
                case WDMBIcon.Warning:
                    return SystemIcons.Warning;
                case WDMBIcon.Info:
                case WDMBIcon.Information:
                    return SystemIcons.Information;
                case WDMBIcon.Question:
                case WDMBIcon.WindowQuestion:
                    return SystemIcons.Question;
                default:
                    return null;
            }
        }
    }
}
