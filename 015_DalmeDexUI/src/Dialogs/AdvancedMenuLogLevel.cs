/*
 * Shows and edits the logging mode (Normal or Verbose) and whether logs may be displayed in real
 * time. Load reads the current values from a BasicConfiguration into the radio buttons and
 * checkbox. Save compares the controls against that configuration and acts only if something
 * differs: it either writes the values directly or starts an elevated helper process with the
 * chosen values as arguments, then shows a restart notice. ShowForm keeps a single static
 * instance, which FormClosing clears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using LeanManagedUtils;
using LeanManagedUtils.Logging;

using DalmeDex.Engine.ServerInterop;

using DalmeDex.UI.Common;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Dialogs
{
    public partial class AdvancedMenuLogLevel : BaseForm
    {
        /// <summary>
        /// Created in Load and read by ConfigurationChanged and startButton_Click; while it is
        /// null, ConfigurationChanged reports no change.
        /// </summary>
        private BasicConfiguration m_logConfiguration = null;
        /// <summary>
        /// Set by ShowForm and reset to null by FormClosing, so the next ShowForm builds a fresh
        /// dialog.
        /// </summary>
        private static AdvancedMenuLogLevel m_Instance = null;
        private static readonly string DalmeDexElevatedRunnerExe = "DalmeDexElevatedRunner.exe";

        public AdvancedMenuLogLevel()
        {
            InitializeComponent();
            Text = Resources.FieldDalmeDexLogLevelControlText;
            headerLabel.Text = Resources.FieldLogLevelControlText;
            rdDefault.Text = Resources.FieldLogLevelNormalText;
            rdVerbose.Text = Resources.FieldLogLevelVerboseText;
            chkDebugOutput.Text = Resources.FieldAllowRealTimeDisplayOfLogsText;
            startButton.Text = Resources.ButtonSaveText;
            cancelButton.Text = Resources.ButtonCancelText;
        }

        /// <summary>
        /// The first call blocks in ShowDialog until the dialog closes, so m_Instance is read after
        /// FormClosing has already reset it. A call made while an instance exists brings that
        /// instance forward and restores it from minimized.
        /// </summary>
        public static AdvancedMenuLogLevel ShowForm()
        {
            if (m_Instance == null)
            {
                m_Instance = new AdvancedMenuLogLevel();
                m_Instance.ShowDialog();
            }
            else
            {
                m_Instance.Activate();
                m_Instance.WindowState = FormWindowState.Normal;
            }
            return m_Instance;
        }

        private void AdvancedMenuLogLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Instance = null;
        }

        private void AdvancedMenuLogLevel_Load(object sender, EventArgs e)
        {
            m_logConfiguration = new BasicConfiguration();
            // If the mode is neither Default nor Verbose, neither radio button is checked.
            LoggerSettings.LogMode logMode = m_logConfiguration.GetCurrentLogMode();
            if (logMode == LoggerSettings.LogMode.Default)
            {
                rdDefault.Checked = true;
            }
            else if (logMode == LoggerSettings.LogMode.Verbose)
            {
                rdVerbose.Checked = true;
            }
            // The checkbox is ticked only when GetDebugOutput returns Verbose.
            chkDebugOutput.Checked = (m_logConfiguration.GetDebugOutput() == LoggerSettings.LogMode.Verbose);
        }

        /// <summary>
        /// Returns true when the checkbox or the selected radio button disagrees with the stored
        /// values. For example, stored Verbose with rdDefault selected gives true. A stored value
        /// that is neither Default nor Verbose never counts as a change.
        /// </summary>
        private bool ConfigurationChanged()
        {
            if (m_logConfiguration == null)
                return false;

            LoggerSettings.LogMode currDebugOutput = m_logConfiguration.GetDebugOutput();
            if ((currDebugOutput == LoggerSettings.LogMode.Verbose && !chkDebugOutput.Checked) ||
                (currDebugOutput == LoggerSettings.LogMode.Default && chkDebugOutput.Checked))
            {
                return true;
            }

            LoggerSettings.LogMode currLogLevel = m_logConfiguration.GetCurrentLogMode();
            if ((currLogLevel == LoggerSettings.LogMode.Verbose && !rdVerbose.Checked) ||
                (currLogLevel == LoggerSettings.LogMode.Default && !rdDefault.Checked))
            {
                return true;
            }
            
            return false;
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            if (ConfigurationChanged())
            {
                // For a per-user install the settings are written in-process. Otherwise the helper
                // is started with the "runas" verb to request elevation.
                if (!InstallInfo.AllUsersSetup())
                {
                    m_logConfiguration.ApplyLogMode(rdDefault.Checked ? LoggerSettings.LogMode.Default : LoggerSettings.LogMode.Verbose);
                    m_logConfiguration.SetDebugOutput(chkDebugOutput.Checked); 
                    m_logConfiguration.Save();
                }
                else
                {
                    ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Sessions.Instance.InstallLocation, DalmeDexElevatedRunnerExe));
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    info.UseShellExecute = true;
                    info.Verb = "runas";

                    List<string> args = new List<string>();
                    args.Add("LogConfigurator");
                    // With Verbose selected and the checkbox ticked, the arguments are
                    // "LogConfigurator Verbose 1".
                    args.Add((rdDefault.Checked ? "Default" : "Verbose"));
                    args.Add((chkDebugOutput.Checked ? "1" : "0"));
                    info.Arguments = string.Join(" ", args.ToArray());

                    try
                    {
                        // Waits at most 10 seconds for the helper. A failure to start it is
                        // logged, and the restart message below is still shown.
                        Process.Start(info).WaitForExit(10000);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to run elevated runner", ex);
                    }       
                }

                // Shown after either path whenever something changed.
                WDMessageBox.Show(Resources.RestartPluginsMessageBody, Resources.RestartRequiredMessageHeader,
                    WDMBButton.Close, WDMBIcon.Information);
            }

            Close();
        }

        private void cancelButton_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the other button so only one mode stays selected; rdDefault_CheckedChanged does
        /// the same in reverse.
        /// </summary>
        private void rdVerbose_CheckedChanged(object sender, EventArgs e)
        {
            if (rdVerbose.Checked)
            {
                rdDefault.Checked = false;
            }
        }

        private void rdDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (rdDefault.Checked)
            {
                rdVerbose.Checked = false;
            }
        }
    }
}
