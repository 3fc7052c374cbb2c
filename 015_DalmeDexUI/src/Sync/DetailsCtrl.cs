using System.Drawing;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync
{
    /// <summary>
    /// The top of the item details window: the item's name, workspace, last change and link.
    /// </summary>
    public class DetailsCtrl : UserControl
    {
        private readonly Label m_Name = new Label();
        private readonly Label m_Workspace = new Label();
        private readonly Label m_Modified = new Label();
        private readonly LinkLabel m_Link = new LinkLabel();

        public DetailsCtrl()
        {
            int y = 10;
            foreach (Label label in new Label[] { m_Name, m_Workspace, m_Modified, m_Link })
            {
                label.AutoSize = true;
                label.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
                label.ForeColor = Color.FromArgb(10, 37, 48);
                label.Location = new Point(20, y);
                y += 22;
                Controls.Add(label);
            }
            m_Name.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            m_Link.LinkClicked += (s, e) =>
            {
                try
                {
                    System.Diagnostics.Process.Start(m_Link.Text);
                }
                catch (System.Exception ex)
                {
                    Logger.Log.ErrorException("Failed to open link " + m_Link.Text, ex);
                }
            };
        }

        public ISyncItemDetails Details { get; private set; }

        public void Init(ISyncItemDetails details)
        {
            Details = details;
            m_Name.Text = details.FileName;
            m_Workspace.Text = string.Format(Resources.FieldDetailsWorkspaceText, details.WSName);
            m_Modified.Text = string.Format(Resources.FieldDetailsLastModifiedText, details.LastModified);
            m_Link.Text = details.Link ?? string.Empty;
        }
    }
}
