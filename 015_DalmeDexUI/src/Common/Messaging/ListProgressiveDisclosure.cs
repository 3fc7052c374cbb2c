using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Common.Messaging
{
    /// <summary>
    /// A header line (with a busy indicator) above a grid that the owner fills; the grid folds
    /// away and back when the header's caption is clicked.
    /// </summary>
    public class ListProgressiveDisclosure : UserControl
    {
        private readonly Label m_Header = new Label();
        private readonly LinkLabel m_Caption = new LinkLabel();
        private readonly PictureBox m_Throbber = new PictureBox();
        private readonly DataGridView m_Grid = new DataGridView();

        public ListProgressiveDisclosure()
        {
            m_Throbber.Image = Resources.AnimatedProgress25x25;
            m_Throbber.SizeMode = PictureBoxSizeMode.Zoom;
            m_Throbber.Location = new Point(0, 2);
            m_Throbber.Size = new Size(20, 20);
            m_Throbber.Visible = false;

            m_Header.AutoSize = true;
            m_Header.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_Header.Location = new Point(24, 5);

            m_Caption.AutoSize = true;
            m_Caption.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_Caption.Location = new Point(300, 5);
            m_Caption.LinkClicked += (s, e) => m_Grid.Visible = !m_Grid.Visible;

            m_Grid.Location = new Point(0, 28);
            m_Grid.Size = new Size(450, 160);
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.ReadOnly = true;
            m_Grid.RowHeadersVisible = false;
            m_Grid.BackgroundColor = Color.White;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            Controls.Add(m_Throbber);
            Controls.Add(m_Header);
            Controls.Add(m_Caption);
            Controls.Add(m_Grid);
            Size = new Size(450, 194);
        }

        public string HeaderText
        {
            get { return m_Header.Text; }
            set { m_Header.Text = value; }
        }

        public string CaptionText
        {
            get { return m_Caption.Text; }
            set { m_Caption.Text = value; }
        }

        public bool ShowThrobber
        {
            get { return m_Throbber.Visible; }
            set { m_Throbber.Visible = value; }
        }

        public DataGridView ContentGridView
        {
            get { return m_Grid; }
        }
    }
}
