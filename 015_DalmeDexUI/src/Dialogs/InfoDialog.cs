using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// A small borderless help popup next to a help icon; it closes when it loses focus or is
    /// clicked.
    /// </summary>
    public class InfoDialog : Form
    {
        public InfoDialog(string text)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(255, 255, 225);
            var label = new Label
            {
                Text = text,
                Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel),
                MaximumSize = new Size(300, 0),
                AutoSize = true,
                Location = new Point(8, 8)
            };
            Controls.Add(label);
            Size = new Size(label.PreferredSize.Width + 16, label.PreferredSize.Height + 16);
            label.Click += (s, e) => Close();
            Click += (s, e) => Close();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }
    }
}
