namespace DalmeDex.UI.Controls
{
    partial class MoreLessButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.picArrow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(79)))));
            this.lblText.Location = new System.Drawing.Point(3, 3);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(13, 13);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "  ";
            this.lblText.Click += new System.EventHandler(this.lblText_Click);
            // 
            // picArrow
            // 
            this.picArrow.Image = global::DalmeDex.UI.Properties.Resources.expand_arrow;
            this.picArrow.Location = new System.Drawing.Point(22, 6);
            this.picArrow.Name = "picArrow";
            this.picArrow.Size = new System.Drawing.Size(12, 11);
            this.picArrow.TabIndex = 1;
            this.picArrow.TabStop = false;
            this.picArrow.Click += new System.EventHandler(this.picArrow_Click);
            // 
            // MoreLessButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picArrow);
            this.Controls.Add(this.lblText);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "MoreLessButton";
            this.Size = new System.Drawing.Size(56, 20);
            this.Click += new System.EventHandler(this.MoreLessButton_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picArrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.PictureBox picArrow;
    }
}
