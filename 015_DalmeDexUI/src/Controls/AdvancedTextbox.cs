/*
 * A TextBox that shows its vertical scrollbar only when the measured text height comes within
 * VScrollbarDisplayThreshold pixels of the box height. It rechecks on every text change and adds
 * Ctrl+A select-all.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    public class AdvancedTextbox : TextBox
    {
        
        public int VScrollbarDisplayThreshold { get; set; }

        public AdvancedTextbox()
		{
			InitializeComponent();

            VScrollbarDisplayThreshold = 10;
            KeyDown += new KeyEventHandler(AdvancedTextbox_KeyDown);
            TextChanged += new EventHandler(AdvancedTextbox_TextChanged);
		}
        
        /// <summary>
        /// The text is measured wrapped to the control's own size. For example, with Height 100 and
        /// threshold 10, a measured height of 89.2 rounds up to 90, which is at least 90, so the
        /// scrollbar shows; a height of 89 hides it. Only text changes trigger this check, so
        /// resizing alone does not.
        /// </summary>
        void AdvancedTextbox_TextChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                SizeF sizeF = Size;
                if ((int)(Math.Ceiling(
                    (double)g.MeasureString(Text, Font, sizeF).Height)) >= Height - VScrollbarDisplayThreshold)
                {
                    base.ScrollBars = ScrollBars.Vertical;
                }
                else
                {
                    base.ScrollBars = ScrollBars.None;
                }
            }

        }
        
        void AdvancedTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                SelectAll();
                // Marking the key handled stops further processing of Ctrl+A.
                e.Handled = true;
            }
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
		}
        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				
			}
			base.Dispose( disposing );
		}
		#endregion
    }
}
