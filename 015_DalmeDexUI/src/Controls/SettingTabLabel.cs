/*
 * Makes a radio button act as an image tab in a settings strip. Hovering, pressing and checking
 * swap among the three images. Checking a tab shows its linked preference panel and moves it to
 * child index 1 of the parent, while unchecking hides the panel. Radio buttons that share a
 * container check one at a time, so selecting one tab hides the other tabs' panels. The caption is
 * drawn from TabName, centred above the bottom edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    public class SettingTabLabel : RadioButton
    {
        private System.ComponentModel.IContainer components = null;

        public Image DefaultImage
        {
            get;set;
        }

        public Image HoverImage
        {
            get;
            set;
        }

        public Image SelectedImage
        {
            get;
            set;
        }

        public string TabName
        {
            get;
            set;
        }
        public BasePreferenceControl UserControl
        {
            get;
            set;
        }

        public SettingTabLabel()
        {
            this.InitializeComponent();
            
        }


        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Shows the selected image as soon as the tab is pressed, before Checked changes.
            this.BackgroundImage = SelectedImage;
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            // A checked tab keeps its selected image, so hovering or leaving does not replace it.
            if (!Checked)
            {
                this.BackgroundImage = HoverImage;
            }
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            if (!Checked)
            {
                this.BackgroundImage = DefaultImage;
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            this.BackgroundImage = (Checked) ? SelectedImage:  DefaultImage;

            if (this.UserControl != null)
            {
                this.UserControl.Visible = Checked;
                if (Checked)
                {
                    // Index 1 in the parent's z-order puts the panel just behind child 0. Parent
                    // must already be set when a panel is linked.
                    this.Parent.Controls.SetChildIndex(this.UserControl, 1);
                }
            }

            // The base call comes last, so CheckedChanged handlers see the panel already shown or
            // hidden.
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // The text box is centred across the width, and its bottom sits 8 pixels above the
            // control's bottom. For example, Width 80 and text width 40 give x = 20. A disabled
            // tab uses the same box but is drawn with the disabled style.
            var textSize = pevent.Graphics.MeasureString(TabName, Font);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                if (Enabled)
                    pevent.Graphics.DrawString(TabName, Font, brush, (Width - textSize.Width) / 2, Height - textSize.Height - 8);
                else
                    ControlPaint.DrawStringDisabled(pevent.Graphics, TabName, Font, Color.Transparent, new RectangleF((Width - textSize.Width) / 2, Height - textSize.Height - 8, textSize.Width, textSize.Height), new StringFormat());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SettingTabLabel
            // 
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonFace;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
