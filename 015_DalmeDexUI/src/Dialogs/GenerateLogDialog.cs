/*
 * Drives a log-collection dialog that runs a support executable from the install folder, either to
 * send logs by email (Send) or to write a zip to a user-chosen path (Save). Both buttons lead into
 * Start, which switches the UI to a marquee progress state and passes the optional target path to
 * a BackgroundWorker. The worker launches the tool hidden and polls until the process exits, a
 * named event is signalled, or cancellation is requested. The Exited handler and the worker share
 * collectorExitcode, where -1 means no exit has been seen. RunWorkerCompleted reads it together
 * with the cancelled flag to either close the dialog or show a final message, and closing mid-run
 * is turned into a cancellation.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using System.ComponentModel;
using GarriRex;

namespace DalmeDex.UI.Dialogs
{
    public class GenerateLogDialog : BaseForm
    {
        /// <summary>
        /// {0} receives the company name and {1} a timestamp when Save proposes a file name.
        /// </summary>
        private const string LOG_FILE_NAME = "{0} for Windows Logs {1}.zip";

        /// <summary>
        /// Name of a system-wide event; any process opening the same name can signal it and end the
        /// worker's wait early.
        /// </summary>
        private const string LOGS_COLLECTED_EVENT = "LOGS_COLLECTED_EVENT";
        
        #region Members

        /// <summary>
        /// When true, the tool is launched with the "runas" verb.
        /// </summary>
        private bool runAsAdmin;

        /// <summary>
        /// Set only by FormClosing during a run, so that RunWorkerCompleted closes the dialog
        /// instead of showing the result.
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// The value -1 means no exit has been observed. The Exited handler overwrites it and the
        /// polling loop stops once it changes; it is written on the Exited thread and read on the
        /// worker and UI threads.
        /// </summary>
        private int collectorExitcode = -1;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Label sendLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        #endregion Members

        #region Events

        public event EnableGenerateLogsMenuItemDel OnEnableGenerateLogsMenuItem;

        #endregion Events

        #region Constructor
        public GenerateLogDialog(bool runAsAdmin = false)
        {
            InitializeComponent();
            this.Icon = global::DalmeDex.UI.Properties.Resources.ConfCombined;
            this.runAsAdmin = runAsAdmin;

            this.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogWindow;
            this.headerLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogHeader;
            this.descriptionLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogDescription;
            this.sendLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogButtonsDescription;
            this.cancelButton.Text = global::DalmeDex.UI.Properties.Resources.ButtonCancelText;
            this.startButton.Text = global::DalmeDex.UI.Properties.Resources.ButtonSendText;
            this.saveButton.Text = global::DalmeDex.UI.Properties.Resources.ButtonSaveText;
        }

        #endregion Constructor

        #region Events


        private void startButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Start();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception thrown in startButton_Click", ex);
            }
        }

        /// <summary>
        /// A null or empty path means Send: the Outlook check applies and no /ONLY_ZIP argument is
        /// passed. A path means Save and skips the check. Hiding the buttons stops a second run
        /// from starting while the worker is busy.
        /// </summary>
        private void Start(string supportFilePath = null)
        {
            //Check if Outlook is the default mail client.
            if (string.IsNullOrEmpty(supportFilePath) && !RegistryUtils.CheckIfOutlookIsDefualtMailClient())
            {
                WDMessageBox.ShowAsync(DalmeDex.UI.Properties.Resources.NoEmailClientHTML,
                    DalmeDex.UI.Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Exclamation);
                return;
            }

            this.headerLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogSecondHeader;
            this.descriptionLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogSecondDesc;
            this.sendLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogProgressLabel;
            this.cancelButton.Hide();
            this.startButton.Hide();
            this.saveButton.Hide();
            this.progressBar.Show();

            // CancelAsync in FormClosing would throw unless this is enabled.
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.RunWorkerAsync(supportFilePath);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var supportFilePath = e.Argument as string;
            this.OpenSupportTool(supportFilePath);
        }

        private void OpenSupportTool(string targetFile)
        {
            try
            {
                string sptFile =   System.IO.Path.Combine(Sessions.Instance.InstallLocation, "MelvaLia.exe");
                ProcessStartInfo processInfo = null;
                string argument = "/q";
                if (string.IsNullOrEmpty(targetFile))
                {
                   processInfo =  new ProcessStartInfo(sptFile, argument);
                }
                else
                {
                    // For example, the path C:\logs\a b.zip yields /q /ONLY_ZIP "C:\logs\a b.zip";
                    // the quotes keep a path with spaces as one argument.
                    argument = argument + " /ONLY_ZIP \"" + targetFile + "\"";
                    processInfo = new ProcessStartInfo(sptFile, argument);
                }

                if (this.runAsAdmin)
                {
                    processInfo.Verb = "runas";
                    Logger.Log.Info("starting support util as Admin");
                }
                
                processInfo.WindowStyle = ProcessWindowStyle.Hidden;

                Logger.Log.Info("starting support util with arguments: " + processInfo.Arguments);
           
                using (Process p = new Process())
                {
                    bool raisedEvent = false;
                    p.EnableRaisingEvents = true;
                    // Exited is raised only because EnableRaisingEvents is true, and its handler
                    // runs on another thread from the worker.
                    p.Exited +=new EventHandler(logsCollectionProcess_Exited);
                    
                    p.StartInfo = processInfo;
                    // The auto-reset named event is created before the process starts, so it
                    // already exists while the tool runs.
                    using (EventWaitHandle evt = new EventWaitHandle(false, EventResetMode.AutoReset, LOGS_COLLECTED_EVENT))
                    {
                        p.Start();
                        // Waiting one second at a time lets cancellation and the exit code be
                        // noticed within about a second, and the loop ends on whichever comes
                        // first.
                        while (this.collectorExitcode == -1 && !raisedEvent && !backgroundWorker.CancellationPending)
                        {
                            raisedEvent = evt.WaitOne(1000);
                        }

                        if (this.collectorExitcode == -1)
                        {
                            Logger.Log.Debug("Support tool exited successfully.");
                        }
                        else
                        {
                            Logger.Log.Error(string.Format("Support tool exited with exit code = '{0}'.", this.collectorExitcode));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to collect logs", ex);
            }

        }

        /// <summary>
        /// Runs on the UI thread. Any exit code other than 0 closes the dialog, including the -1
        /// left when the loop ended through the event or cancellation. The progress bar is hidden
        /// first because FormClosing treats a visible bar as a run in progress and would cancel
        /// this Close.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.cancelled || this.collectorExitcode != 0)
            {
                this.progressBar.Hide();
                this.Close();
                return;
            }

            this.Show();
            this.SetFocus();
            this.headerLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogThirdHeader;
            // FileName is filled only on the Save path, so an empty value means Send was used.
            if (string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                this.descriptionLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogEmailOpened;
            }
            else
            {
                this.descriptionLabel.Text = global::DalmeDex.UI.Properties.Resources.GenerateLogSaved;
            }
            this.sendLabel.Hide();
            // The cancel button moves into the rightmost slot, where it becomes the only remaining
            // button and is relabelled Close.
            this.cancelButton.Location = this.saveButton.Location;
            this.cancelButton.Text = global::DalmeDex.UI.Properties.Resources.ButtonCloseText;
            this.cancelButton.Show();
            this.progressBar.Hide();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The proposed name joins the company name with a day_month_year_hour_minute_second
            // stamp, so saves made in different seconds get different names.
            this.saveFileDialog.FileName = String.Format(LOG_FILE_NAME,
                DalmeDex.UI.Properties.Resources.CompanyName, DateTime.Now.ToString("dd_MM_yy_HH_mm_ss"));
            this.saveFileDialog.ShowDialog();
        }

        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // FileOk fires only after the user confirms a path, so cancelling the save dialog
            // starts nothing.
            this.Start(saveFileDialog.FileName);
        }

        private void logsCollectionProcess_Exited(object sender, EventArgs e)
        {
            Process p = sender as Process;
            // Setting 0 before reading ExitCode means that a failed read still leaves a value
            // other than -1. This ends the worker's loop and lets the run count as successful.
            this.collectorExitcode = 0;

            try
            {
                this.collectorExitcode = p != null ? p.ExitCode  : 0;  
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("Failed reading exitcode", ex);
            }
        }

        private void GenerateLogDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            //User clicked the X on the running app
            try
            {
                //If we were working on collecting the logs
                //Close and Handle the close operation
                if (this.progressBar != null && this.progressBar.Visible)
                {
                    // Cancelling keeps the form alive while the worker stops. The cancelled flag
                    // makes RunWorkerCompleted issue the real Close, which then passes this branch
                    // because the bar is hidden by then.
                    e.Cancel = true;
                    this.cancelled = true;
                    if (this.backgroundWorker.IsBusy)
                    {
                        this.backgroundWorker.CancelAsync();
                    }   
                    return;
                }

                this.OnEnableGenerateLogsMenuItem(this, new EventArgs());
                
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed in GenerateLogDialog_FormClosing", ex);
            }
            finally
            {
                // The finally block hides the window on every close attempt, including a cancelled
                // one, so the dialog disappears while the worker winds down.
                this.Hide();
            }
        }
        #endregion Events

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Click, FileOk, DoWork, RunWorkerCompleted and FormClosing handlers. The
        /// progress bar starts hidden, and its visibility is the run-in-progress flag that
        /// FormClosing checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.sendLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.headerLabel = new System.Windows.Forms.Label();
            this.frame.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(330, 166);
            this.startButton.TabIndex = 6;
            this.startButton.Text = "Send";
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(252, 166);
            // 
            // frame
            // 
            this.frame.Controls.Add(this.progressBar);
            this.frame.Controls.Add(this.sendLabel);
            this.frame.Controls.Add(this.descriptionLabel);
            this.frame.Controls.Add(this.headerLabel);
            this.frame.Location = new System.Drawing.Point(-2, -11);
            this.frame.Size = new System.Drawing.Size(500, 172);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.descriptionLabel.Location = new System.Drawing.Point(20, 52);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(339, 15);
            this.descriptionLabel.TabIndex = 16;
            this.descriptionLabel.Text = "A log can greatly assist our support team in resolving issues.";
            // 
            // sendLabel
            // 
            this.sendLabel.AutoSize = true;
            this.sendLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sendLabel.Location = new System.Drawing.Point(20, 86);
            this.sendLabel.Margin = new System.Windows.Forms.Padding(0);
            this.sendLabel.Name = "sendLabel";
            this.sendLabel.Size = new System.Drawing.Size(392, 30);
            this.sendLabel.TabIndex = 17;
            this.sendLabel.Text = "Press 'Send' to open your default e-mail application and send the logs.\r\nPress 'Save' to save the logs locally and send them later.";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(408, 166);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "zip";
            this.saveFileDialog.Filter = "Zip files|*.zip";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(23, 133);
            this.progressBar.MarqueeAnimationSpeed = 20;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(462, 15);
            this.progressBar.Step = 50;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 18;
            this.progressBar.Visible = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerLabel.Location = new System.Drawing.Point(20, 30);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(96, 16);
            this.headerLabel.TabIndex = 19;
            this.headerLabel.Text = "Generate Log";
            // 
            // GenerateLogDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 198);
            this.Controls.Add(this.saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GenerateLogDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Generate Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateLogDialog_FormClosing);
            this.Controls.SetChildIndex(this.frame, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.startButton, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.frame.ResumeLayout(false);
            this.frame.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
