/*
 * Shows the details of one sync item and, depending on its type, either the HTML of a single error
 * or a grid of errors under a root path. The constructor fills the details control and stores the
 * error and path for later. The Load handler reads the item type back from the details control and
 * switches between the two views. InitializeComponent builds the layout and wires up that Load
 * handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Common;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync
{
	public class ItemDetailsForm : BaseForm
	{
        /// <summary>
        /// Passed to syncErrorsControl.InitializeGrid only for folder and workspace items; file
        /// items never read it.
        /// </summary>
        private string m_RootPath;

        /// <summary>
        /// May be null; for a file item, a null error makes the panel show a fixed no-error message
        /// instead of FullErrorHTML.
        /// </summary>
        private ISyncError m_Error;

		private System.ComponentModel.IContainer components;

		private DetailsCtrl detailsCtrl;
        private Panel panel1;
        private SyncErrorsControl syncErrorsControl;
        private Label labelSyncErrors;
        private Panel browserPanel;
        private TheArtOfDev.HtmlRenderer.WinForms.HtmlPanel errorHtmlPanel;


		public ItemDetailsForm(ISyncItemDetails details, ISyncError err, string rootPath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = Resources.ConfCombined;

            cancelButton.Text = Resources.ButtonCloseText;

			// Must happen before Load fires, because the Load handler reads
			// detailsCtrl.Details.DetailsType to choose which view to show.
			detailsCtrl.Init(details);

            m_Error = err;

            m_RootPath = rootPath;
		}

        private void ItemDetailsForm_Load(object sender, EventArgs e)
        {
            this.Text = Resources.FieldDalmeDexFileDetailsText;

            // A file gets a single HTML error view and a narrower form, 513 pixels wide; any other
            // type is treated as a folder or workspace and gets the grid.
            if (detailsCtrl.Details.DetailsType == ItemType.File)
            {
                //hide the dataGrid

                syncErrorsControl.Visible = false;
                
                //and show the HTML browsers

                errorHtmlPanel.Visible = true;
                browserPanel.Visible = true;

                //change the label text to reflect it's for a file

                labelSyncErrors.Text = Resources.FileErrorLabelText;

                //resize the form for the file details
                this.Width = 513;

                //If the error passed in is null, show an error message

                if (m_Error == null)
                {
                    errorHtmlPanel.Text = Resources.NoErrorHTMLDetails;
                }
                else //otherwise, show the error in the lower browser
                {
                    errorHtmlPanel.Text = m_Error.FullErrorHTML;
                }    
            }
            else //we're dealing with a workspace or folder
            {
                //hide the HTML browsers

                browserPanel.Visible = false;
                // The grid and browserPanel occupy nearly the same area (top at 38 versus 37), so
                // one is hidden whenever the other is shown.
                errorHtmlPanel.Visible = false;

                //fill the grid with the details for the workspace or folder

                syncErrorsControl.InitializeGrid(m_RootPath);

                //and show it

                syncErrorsControl.Visible = true;

                //change the form's text to reflect what we're displaying the details for

                if (detailsCtrl.Details.DetailsType == ItemType.Folder)
                    this.Text = Resources.FieldDalmeDexFolderDetailsText;
                else
                    this.Text = Resources.FieldDalmeDexWorkspaceDetailsText;
            }

            //set the sync details label text

            labelSyncErrors.Text = Resources.FieldSyncDetailsText;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not on the
			// finalizer path where disposing is false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.detailsCtrl = new DalmeDex.UI.Sync.DetailsCtrl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSyncErrors = new System.Windows.Forms.Label();
            this.browserPanel = new System.Windows.Forms.Panel();
            this.errorHtmlPanel = new TheArtOfDev.HtmlRenderer.WinForms.HtmlPanel();
            this.syncErrorsControl = new DalmeDex.UI.Sync.SyncErrorsControl();
            this.frame.SuspendLayout();
            this.panel1.SuspendLayout();
            this.browserPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(616, 447);
            this.startButton.Visible = false;
            // 
            // cancelButton
            // 
            this.cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.Location = new System.Drawing.Point(707, 445);
            this.cancelButton.Size = new System.Drawing.Size(75, 27);
            this.cancelButton.Text = "Close";
            // 
            // frame
            // 
            this.frame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frame.Controls.Add(this.detailsCtrl);
            this.frame.Controls.Add(this.panel1);
            this.frame.Location = new System.Drawing.Point(-2, -7);
            this.frame.Size = new System.Drawing.Size(796, 443);
            // 
            // detailsCtrl
            // 
            this.detailsCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.detailsCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.detailsCtrl.ForeColor = System.Drawing.Color.Transparent;
            this.detailsCtrl.Location = new System.Drawing.Point(0, 10);
            this.detailsCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.detailsCtrl.Name = "detailsCtrl";
            this.detailsCtrl.Size = new System.Drawing.Size(501, 107);
            this.detailsCtrl.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.labelSyncErrors);
            this.panel1.Controls.Add(this.browserPanel);
            this.panel1.Controls.Add(this.syncErrorsControl);
            this.panel1.Location = new System.Drawing.Point(0, 119);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(796, 313);
            this.panel1.TabIndex = 18;
            // 
            // labelSyncErrors
            // 
            this.labelSyncErrors.AutoSize = true;
            this.labelSyncErrors.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSyncErrors.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSyncErrors.Location = new System.Drawing.Point(13, 9);
            this.labelSyncErrors.Name = "labelSyncErrors";
            this.labelSyncErrors.Size = new System.Drawing.Size(86, 16);
            this.labelSyncErrors.TabIndex = 26;
            this.labelSyncErrors.Text = "Sync Details";
            // 
            // browserPanel
            // 
            this.browserPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.browserPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.browserPanel.Controls.Add(this.errorHtmlPanel);
            this.browserPanel.ForeColor = System.Drawing.SystemColors.Control;
            this.browserPanel.Location = new System.Drawing.Point(13, 37);
            this.browserPanel.Name = "browserPanel";
            this.browserPanel.Size = new System.Drawing.Size(769, 259);
            this.browserPanel.TabIndex = 27;
            // 
            // errorHtmlPanel
            // 
            this.errorHtmlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.errorHtmlPanel.AutoScroll = true;
            this.errorHtmlPanel.BackColor = System.Drawing.Color.White;
            this.errorHtmlPanel.BaseStylesheet = null;
            this.errorHtmlPanel.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.errorHtmlPanel.Location = new System.Drawing.Point(0, 0);
            this.errorHtmlPanel.MinimumSize = new System.Drawing.Size(20, 20);
            this.errorHtmlPanel.Name = "errorHtmlPanel";
            this.errorHtmlPanel.Size = new System.Drawing.Size(767, 257);
            this.errorHtmlPanel.TabIndex = 17;
            this.errorHtmlPanel.Text = null;
            // 
            // syncErrorsControl
            // 
            this.syncErrorsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.syncErrorsControl.ForeColor = System.Drawing.Color.Transparent;
            this.syncErrorsControl.Location = new System.Drawing.Point(13, 38);
            this.syncErrorsControl.Name = "syncErrorsControl";
            this.syncErrorsControl.Size = new System.Drawing.Size(767, 258);
            this.syncErrorsControl.TabIndex = 25;
            // 
            // ItemDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 481);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ItemDetailsForm";
            this.Text = "DalmeDex File Details";
            this.Load += new System.EventHandler(this.ItemDetailsForm_Load);
            this.frame.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.browserPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
