using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Properties;
using TheArtOfDev.HtmlRenderer.WinForms;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// A small window showing an HTML text (a sync error's details).
    /// </summary>
    public class BrowserDialog : Form
    {
        private readonly HtmlPanel m_Panel = new HtmlPanel();

        public BrowserDialog()
        {
            Icon = Resources.ConfCombined;
            Text = Resources.SyncProductName;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Size = new Size(400, 250);
            m_Panel.Dock = DockStyle.Fill;
            m_Panel.BackColor = Color.White;
            m_Panel.AutoScroll = true;
            Controls.Add(m_Panel);
        }

        public void SetText(string html)
        {
            m_Panel.Text = html;
        }
    }
}
