using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.UI.Common
{
    /// <summary>
    /// Dialog frame shared by the product's forms: a group box (frame) that the derived designer
    /// code fills, a start button and a cancel button below it. The cancel button closes the form.
    /// </summary>
    public class BaseForm : Form, IBaseForm
    {
        protected GroupBox frame;
        protected Button startButton;
        protected Button cancelButton;

        /// <summary>
        /// Message boxes opened with this form as owner (WDMessageBox.ShowAsync(owner, ...)), so
        /// CloseLastMessageBox can close the newest one.
        /// </summary>
        private readonly Stack<Form> m_MessageBoxes = new Stack<Form>();

        public BaseForm()
        {
            this.frame = new GroupBox();
            this.startButton = new Button();
            this.cancelButton = new Button();
            this.frame.SuspendLayout();
            this.SuspendLayout();

            this.frame.Location = new Point(15, 15);
            this.frame.Name = "frame";
            this.frame.Size = new Size(460, 150);
            this.frame.TabIndex = 0;
            this.frame.TabStop = false;

            this.startButton.Location = new Point(320, 175);
            this.startButton.Name = "startButton";
            this.startButton.Size = new Size(75, 23);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "OK";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.cancelButton.Location = new Point(400, 175);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Click += (sender, e) => Close();

            this.Controls.Add(this.frame);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.frame.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Restores and activates the form; safe from any thread.
        /// </summary>
        public void SetFocus()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SetFocus));
                return;
            }

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Show();
            BringToFront();
            Activate();
        }

        internal void AddMessageBox(Form box)
        {
            lock (m_MessageBoxes)
            {
                m_MessageBoxes.Push(box);
            }
        }

        public void CloseLastMessageBox()
        {
            Form box = null;
            lock (m_MessageBoxes)
            {
                while (m_MessageBoxes.Count > 0 && (box == null || box.IsDisposed))
                {
                    box = m_MessageBoxes.Pop();
                }
            }

            if (box == null || box.IsDisposed)
            {
                return;
            }

            if (box.InvokeRequired)
            {
                box.BeginInvoke(new MethodInvoker(box.Close));
            }
            else
            {
                box.Close();
            }
        }
    }
}
