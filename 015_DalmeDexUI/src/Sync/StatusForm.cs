/*
 * Shows two live lists of pending file transfers, downloads on top and uploads below, each a
 * BindingList bound to the grid inside a disclosure control. Background code reports queued,
 * started and finished events, and each handler marshals onto the form's thread with Invoke. There
 * it finds the record by ID, adds a clone, updates its status or removes it, and adjusts the byte
 * counters before refreshing the header text and throbber. ShowForm runs the form on its own STA
 * thread with its own message loop and reuses an open instance. FormClosed clears the static
 * reference so the next call builds a new form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Common.Messaging;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync 
{
	public class StatusForm : BaseForm
	{
		/// <summary>
		/// Serialises creation of the single instance between threads started by ShowForm.
		/// </summary>
		private static object m_InstanceLock = new object();
		/// <summary>
		/// The open instance, or null when none is open; it is set on the form's own thread and
		/// cleared by m_OpenForm_FormClosed.
		/// </summary>
		private static StatusForm m_OpenForm;

		/// <summary>
		/// Bound as the download grid's DataSource, so each Add or Remove here adds or removes a
		/// row.
		/// </summary>
		BindingList<StatusRecord> m_Downloads = new BindingList<StatusRecord>();
		/// <summary>
		/// Starts as the sum of record sizes on reset, grows on each later queue and shrinks on
		/// each finish.
		/// </summary>
		private ulong m_BytesRemainToDownload;
		private ulong m_BytesDownloaded;
		/// <summary>
		/// Clock start for the transfer-rate estimate; reset along with the byte counters.
		/// </summary>
		private DateTime m_DownloadStarted;
		private System.ComponentModel.IContainer components = null;
		private ListProgressiveDisclosure m_DownloadControl;

		BindingList<StatusRecord> m_Uploads = new BindingList<StatusRecord>();
		private ulong m_BytesRemainToUpload;
		private ulong m_BytesUploaded;
		private DateTime m_UploadStarted;
		private ListProgressiveDisclosure m_UploadControl;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Header and caption texts set here stay until the first Set*Message call replaces the
		/// header.
		/// </summary>
		public StatusForm()
		{
			InitializeComponent();
			this.Icon = Resources.ConfCombined;
			InitGridViews();
			m_DownloadControl.HeaderText = Resources.FieldDownloadStatusCaption;
			m_UploadControl.HeaderText = Resources.FieldUploadStatusCaption;
			
			m_DownloadControl.CaptionText = Resources.FieldDownloadStatusCaption;
			m_UploadControl.CaptionText = Resources.FieldUploadStatusCaption;

			Text = Resources.FieldDalmeDexSyncStatusText;
			cancelButton.Text = Resources.ButtonCloseText;
		}

		/// <summary>
		/// Returns at once in both branches, because the form's message loop runs on the new thread
		/// rather than the caller's.
		/// </summary>
		public static void ShowForm()
		{
			if (m_OpenForm == null)
			{
				System.Threading.Thread t = new System.Threading.Thread(() =>
				{
					try
					{
						lock (m_InstanceLock)
						{
							// The outer null check is not locked, so a second thread started
							// before the first assigned the field returns here without creating
							// another form.
							if (m_OpenForm != null) return;
							
							m_OpenForm = new StatusForm();
						}
						m_OpenForm.FormClosed += m_OpenForm_FormClosed;
						// Blocks this thread until the form closes, pumping its messages.
						Application.Run(m_OpenForm);
					}
					catch (Exception ex)
					{
						Logger.Log.ErrorException("Failed to show status form", ex);
					}
				});

				// Apartment state must be set before Start; Windows Forms expects an STA thread.
				t.TrySetApartmentState(ApartmentState.STA);
				t.Start();
			}
			else
			{
				// An instance already exists, so it is asked to take focus instead of a second
				// window opening.
				m_OpenForm.SetFocus();
			}
		}


		/// <summary>
		/// Unsubscribing and nulling the field lets a later ShowForm create a fresh form.
		/// </summary>
		private static void m_OpenForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_OpenForm != null)
			{
				m_OpenForm.FormClosed -= m_OpenForm_FormClosed;
				m_OpenForm = null;
			}
		}



		/// <summary>
		/// Adds started records before unstarted ones, which sets their grid order. There is no
		/// Invoke here, so call it on the form's thread, then the counters are recomputed from the
		/// whole list.
		/// </summary>
		public void SetInitialDownloadState(List<StatusRecord> started, List<StatusRecord> unstarted)
		{
			//can't use the AddRange method as it doesn't fire the appropriate events
			foreach (var item in started)
			{
				m_Downloads.Add(item.Clone());
			}
			foreach (var item in unstarted)
			{
				m_Downloads.Add(item.Clone());
			}
			ResetDownloadCalculations();
			SetDownloadMessage();
		}

		/// <summary>
		/// A duplicate ID is ignored. When the list was empty, the first record restarts the clock
		/// and sets remaining to its own size; otherwise its size is added to remaining.
		/// </summary>
		public void DocumentDownloadQueued(StatusRecord downloadRecord)
		{
			try
			{
			// Invoke blocks the caller until the delegate has run on the form's thread; any
			// exception from either is caught and dropped.
			this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Downloads.FirstOrDefault(r => r.ID == downloadRecord.ID);
				if (record == null)
				{
					m_Downloads.Add(downloadRecord.Clone());
					if (m_Downloads.Count == 1)
					{
						ResetDownloadCalculations();
					}
					else
					{
						m_BytesRemainToDownload += downloadRecord.SizeInBytes;
					}

					SetDownloadMessage();
				}
			});
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// An unknown ID is added without touching byte counters or header text; a known one only
		/// has its Status copied.
		/// </summary>
		public void DocumentDownloadStarted(StatusRecord downloadRecord)
		{
			try
			{
            this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Downloads.FirstOrDefault(r => r.ID == downloadRecord.ID);
				if (record == null)
				{
					m_Downloads.Add(downloadRecord.Clone());
				}
				else
				{
					record.Status = downloadRecord.Status;
				}
            });
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// Moves the record's size from remaining to done, e.g. remaining 300 with a 100-byte
		/// record gives remaining 200, downloaded 100. The header is refreshed even when the ID is
		/// not found.
		/// </summary>
		public void DocumentDownloadFinished(StatusRecord downloadRecord)
		{
			try
			{
			this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Downloads.FirstOrDefault(r => r.ID == downloadRecord.ID);
				if (record != null)
				{
					m_Downloads.Remove(record);
					m_BytesRemainToDownload -= record.SizeInBytes;
					m_BytesDownloaded += record.SizeInBytes;
				}
				SetDownloadMessage();
			});
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// Same as SetInitialDownloadState, for the upload list and counters.
		/// </summary>
		public void SetInitialUploadState(List<StatusRecord> started, List<StatusRecord> unstarted)
		{
			//can't use the AddRange method as it doesn't fire the appropriate events
			foreach (var item in started)
			{
				m_Uploads.Add(item.Clone());
			}
			foreach (var item in unstarted)
			{
				m_Uploads.Add(item.Clone());
			}
			ResetUploadCalculations();
			SetUploadMessage();
		}

		/// <summary>
		/// Same rules as DocumentDownloadQueued, applied to uploads.
		/// </summary>
		public void DocumentUploadQueued(StatusRecord uploadRecord)
		{
			try
			{
			this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Uploads.FirstOrDefault(r => r.ID == uploadRecord.ID);
				if (record == null)
				{
					m_Uploads.Add(uploadRecord.Clone());
					if (m_Uploads.Count == 1)
					{
						ResetUploadCalculations();
					}
					else
					{
						m_BytesRemainToUpload += uploadRecord.SizeInBytes;
					}
					SetUploadMessage();
				}
			});
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// Same as DocumentDownloadStarted, for the upload list.
		/// </summary>
		public void DocumentUploadStarted(StatusRecord uploadRecord)
		{
			try
			{
			this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Uploads.FirstOrDefault(r => r.ID == uploadRecord.ID);
				if (record == null)
				{
					m_Uploads.Add(uploadRecord.Clone());
				}
				else
				{
					record.Status = uploadRecord.Status;
				}
			});
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// Takes only the ID; otherwise works like DocumentDownloadFinished.
		/// </summary>
		public void DocumentUploadFinished(string uploadRecordID)
		{
			try
			{
			this.Invoke((System.Threading.ThreadStart)delegate
			{
				
				StatusRecord record = m_Uploads.FirstOrDefault(r => r.ID == uploadRecordID);
				if (record != null)
				{
					m_Uploads.Remove(record);
					m_BytesRemainToUpload -= record.SizeInBytes;
					m_BytesUploaded += record.SizeInBytes; 
				}
				SetUploadMessage();
			});
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// One record shows the singular text, several show the plural format filled with the
		/// count, and none shows the empty text and hides the throbber.
		/// </summary>
		private void SetDownloadMessage()
		{
			if (m_Downloads.Count > 0)
			{
				if (m_Downloads.Count == 1)
				{
                    m_DownloadControl.HeaderText = Resources.FieldDownloadControlText;
				}
				else
				{
                    m_DownloadControl.HeaderText = string.Format(Resources.FieldDownloadControlPluralFormText, m_Downloads.Count);
				}

                m_DownloadControl.ShowThrobber = true;
			}
			else
			{
                m_DownloadControl.HeaderText = Resources.FieldNoFilesWaitingForDownloadText;
				m_DownloadControl.ShowThrobber = false;
			}
		}

		private void m_DownloadGridView_Load(object sender, EventArgs e)
		{
			// Raised by the download control's Load, and registers this form as the current screen
			// with both managers.
			Sessions.Instance.DownloadManager.CurrentScreen = this as IBaseForm;
			Sessions.Instance.UploadManager.CurrentScreen = this as IBaseForm;
		}

		/// <summary>
		/// Builds separate column objects for each grid, because a column can belong to only one
		/// grid. DataPropertyName maps each column to a StatusRecord property, and the status
		/// column fills the leftover width.
		/// </summary>
		private void InitGridViews()
		{
			DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
			imageColumn.HeaderText = "";
			imageColumn.Name = "FileIconColumn";
			imageColumn.ReadOnly = true;
			imageColumn.Width = 30;

			DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
			nameColumn.HeaderText = Resources.ColumnHeaderTextFileName;
			nameColumn.Name = "NameColumn";
			nameColumn.ReadOnly = true;
			nameColumn.Width = 250;

			DataGridViewTextBoxColumn sizeColumn = new DataGridViewTextBoxColumn();
			sizeColumn.HeaderText = Resources.ColumnHeaderTextFileSize;
			sizeColumn.Name = "SizeColumn";
			sizeColumn.ReadOnly = true;
			sizeColumn.Width = 70;

			DataGridViewTextBoxColumn statusColumn = new DataGridViewTextBoxColumn();
			statusColumn.HeaderText = Resources.ColumnHeaderTextFileStatus;
			statusColumn.Name = "StatusColumn";
			statusColumn.ReadOnly = true;
			statusColumn.Width = 75;
			statusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			m_DownloadControl.ContentGridView.Columns.AddRange(new DataGridViewColumn[] {
			imageColumn,
			nameColumn,
			sizeColumn,
			statusColumn});

			imageColumn.DataPropertyName = "FileIcon";
			nameColumn.DataPropertyName = "Name";
			sizeColumn.DataPropertyName = "Size";
			statusColumn.DataPropertyName = "Status";

			// With auto-generation off, only the four columns above show, whatever other
			// properties StatusRecord exposes.
			m_DownloadControl.ContentGridView.AutoGenerateColumns = false;
			m_DownloadControl.ContentGridView.DataSource = m_Downloads;
			m_DownloadControl.ContentGridView.CellFormatting += DownloadGridView_CellFormatting;
            

            DataGridViewImageColumn imageColumn2 = new DataGridViewImageColumn();
            imageColumn2.HeaderText = "";
            imageColumn2.Name = "FileIconColumn";
            imageColumn2.ReadOnly = true;
            imageColumn2.Width = 30;

            DataGridViewTextBoxColumn nameColumn2 = new DataGridViewTextBoxColumn();
            nameColumn2.HeaderText = Resources.ColumnHeaderTextFileName;
            nameColumn2.Name = "NameColumn";
            nameColumn2.ReadOnly = true;
            nameColumn2.Width = 250;

            DataGridViewTextBoxColumn sizeColumn2 = new DataGridViewTextBoxColumn();
            sizeColumn2.HeaderText = Resources.ColumnHeaderTextFileSize;
            sizeColumn2.Name = "SizeColumn";
            sizeColumn2.ReadOnly = true;
            sizeColumn2.Width = 70;

            DataGridViewTextBoxColumn statusColumn2 = new DataGridViewTextBoxColumn();
            statusColumn2.HeaderText = Resources.ColumnHeaderTextFileStatus;
            statusColumn2.Name = "StatusColumn";
            statusColumn2.ReadOnly = true;
            statusColumn2.Width = 75;
            statusColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            m_UploadControl.ContentGridView.Columns.AddRange(new DataGridViewColumn[] {
			imageColumn2,
			nameColumn2,
			sizeColumn2,
			statusColumn2});

            imageColumn2.DataPropertyName = "FileIcon";
            nameColumn2.DataPropertyName = "Name";
            sizeColumn2.DataPropertyName = "Size";
            statusColumn2.DataPropertyName = "Status";

            m_UploadControl.ContentGridView.AutoGenerateColumns = false;
            m_UploadControl.ContentGridView.DataSource = m_Uploads;
			m_UploadControl.ContentGridView.CellFormatting += UploadGridView_CellFormatting;
		}

		/// <summary>
		/// Each time a non-null Name cell is formatted, its tooltip is copied from the bound
		/// record; the column is found by the name "NameColumn", so both must match.
		/// </summary>
		void DownloadGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null && e.ColumnIndex == m_DownloadControl.ContentGridView.Columns["NameColumn"].Index)
			{
				m_DownloadControl.ContentGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = ((StatusRecord)(m_DownloadControl.ContentGridView.Rows[e.RowIndex].DataBoundItem)).ToolTip;
			}
		}
		/// <summary>
		/// Same as DownloadGridView_CellFormatting, for the upload grid.
		/// </summary>
		void UploadGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null && e.ColumnIndex == m_UploadControl.ContentGridView.Columns["NameColumn"].Index)
			{
				m_UploadControl.ContentGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = ((StatusRecord)(m_UploadControl.ContentGridView.Rows[e.RowIndex].DataBoundItem)).ToolTip;
			}
		}

        /// <summary>
        /// Rate is bytes done over elapsed seconds, and the estimate is remaining over rate. For
        /// example, 500000 bytes in 10 s gives 50000 B/s, so 2000000 remaining gives 40. Zero
        /// elapsed time or zero rate returns ulong.MaxValue.
        /// </summary>
        private ulong CalculateRemainingDownloadSeconds()
        {
            double osSpan = (DateTime.Now - m_DownloadStarted).TotalSeconds;
            if (osSpan == 0) return ulong.MaxValue;

            double bps = m_BytesDownloaded / osSpan;
            if (bps == 0) return ulong.MaxValue;

            return (ulong)((double)m_BytesRemainToDownload / bps);
        }

		private void ResetDownloadCalculations()
		{
			// Summed as decimal because Enumerable.Sum has no unsigned overload, then cast back to
			// ulong.
			m_BytesRemainToDownload = (ulong)m_Downloads.Sum(r => (decimal)r.SizeInBytes);
			m_BytesDownloaded = 0UL;
			m_DownloadStarted = DateTime.Now;
		}

		/// <summary>
		/// Same message rules as SetDownloadMessage, for uploads.
		/// </summary>
		private void SetUploadMessage()
		{
			if (m_Uploads.Count > 0)
			{
				if (m_Uploads.Count == 1)
				{
					m_UploadControl.HeaderText = Resources.FieldUploadControlText;
				}
				else
				{
					m_UploadControl.HeaderText = string.Format(Resources.FieldUploadControlPluralFormText, m_Uploads.Count);
				}

				m_UploadControl.ShowThrobber = true;
			}
			else
			{
                m_UploadControl.HeaderText = Resources.FieldNoFilesWaitingForUploadText;
				m_UploadControl.ShowThrobber = false;
			}
		}

        /// <summary>
        /// Same estimate as CalculateRemainingDownloadSeconds, using the upload counters.
        /// </summary>
        private ulong CalculateRemainingUploadSeconds()
        {
            double osSpan = (DateTime.Now - m_UploadStarted).TotalSeconds;
            if (osSpan == 0) return ulong.MaxValue;

            double bps = m_BytesUploaded / osSpan;
            if (bps == 0) return ulong.MaxValue;

            return (ulong)((double)m_BytesRemainToUpload / bps);
        }

		/// <summary>
		/// Same as ResetDownloadCalculations, for the upload list.
		/// </summary>
		private void ResetUploadCalculations()
		{
			m_BytesRemainToUpload = (ulong)m_Uploads.Sum(r => (decimal)r.SizeInBytes);
			m_BytesUploaded = 0UL;
			m_UploadStarted = DateTime.Now;
		}

        private void StatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keep the form open when a user close arrives while it does not hold the focus.
            if (e.CloseReason == CloseReason.UserClosing && !((Control)sender).ContainsFocus)
            {
                e.Cancel = true;
            }
        }

		
		/// <summary>
		/// Disposes designer components, then lets the base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the two disclosure controls with a thin sunken label between them. The
		/// inherited frame and start button are hidden, and cancelButton is both the Escape button
		/// and the Cancel dialog result.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_DownloadControl = new ListProgressiveDisclosure();
			this.m_UploadControl = new ListProgressiveDisclosure();
			this.label1 = new System.Windows.Forms.Label();
			this.frame.SuspendLayout();
			this.SuspendLayout();
			//
			// cancelButton
			//
			this.cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cancelButton.Location = new System.Drawing.Point(398, 472);
			this.cancelButton.Size = new System.Drawing.Size(75, 27);
			this.cancelButton.Text = "Close";
			//
			// frame
			//
			this.frame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.frame.ForeColor = System.Drawing.Color.Transparent;
			this.frame.Location = new System.Drawing.Point(514, 238);
			this.frame.Size = new System.Drawing.Size(145, 87);
			this.frame.Visible = false;
			//
			// startButton
			//
			this.startButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.startButton.Location = new System.Drawing.Point(316, 472);
			this.startButton.Size = new System.Drawing.Size(75, 27);
			this.startButton.Visible = false;
			//
			// m_DownloadControl
			//
			this.m_DownloadControl.AutoSize = true;
			this.m_DownloadControl.Location = new System.Drawing.Point(21, 15);
			this.m_DownloadControl.MinimumSize = new System.Drawing.Size(348, 28);
			this.m_DownloadControl.Name = "m_DownloadControl";
			this.m_DownloadControl.Size = new System.Drawing.Size(450, 194);
			this.m_DownloadControl.TabIndex = 17;
			this.m_DownloadControl.Load += new System.EventHandler(this.m_DownloadGridView_Load);
			//
			// m_UploadControl
			//
			this.m_UploadControl.AutoSize = true;
			this.m_UploadControl.Location = new System.Drawing.Point(21, 260);
			this.m_UploadControl.MinimumSize = new System.Drawing.Size(348, 28);
			this.m_UploadControl.Name = "m_UploadControl";
			this.m_UploadControl.Size = new System.Drawing.Size(450, 194);
			this.m_UploadControl.TabIndex = 18;
			//
			// label1
			//
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(21, 239);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(450, 2);
			this.label1.TabIndex = 19;
			//
			// StatusForm
			//
			this.AcceptButton = this.startButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(497, 513);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_UploadControl);
			this.Controls.Add(this.m_DownloadControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "StatusForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DalmeDex Sync Status";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusForm_FormClosing);
			this.Controls.SetChildIndex(this.m_DownloadControl, 0);
			this.Controls.SetChildIndex(this.m_UploadControl, 0);
			this.Controls.SetChildIndex(this.frame, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this.startButton, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.frame.ResumeLayout(false);
			this.frame.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
