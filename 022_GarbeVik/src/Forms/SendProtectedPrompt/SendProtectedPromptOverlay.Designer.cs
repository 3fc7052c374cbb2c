using System.Drawing;
using System.Windows.Forms;
using GarbeVik.Models;

namespace GarbeVik.Forms.SendProtectedPrompt
{
    partial class SendProtectedPromptOverlay
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes component
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            //
            // SendProtectedPromptOverlay
            //
            AccessibleDescription = "This form is used to prevent users from clicking inspector/explorer while prompt is shown.";
            AccessibleName = "SendProtectedPromptOverlay";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(124, 55);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            Name = "SendProtectedPromptOverlay";
            Opacity = .01;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "SendProtectedPromptOverlay";

            ResumeLayout(false);
        }

        #endregion
    }
}
