/*
 * Drives sign-in, account switching and sync sign-off from the UI. The StartLogIn overloads funnel
 * into one that opens either the single auth screen or the preferences dialog from a background
 * thread. The Show methods below move that work onto the tray form's UI thread, or onto a new STA
 * thread, when needed. SwitchUsers shows a progress form modally and, once the form has a handle,
 * runs the switch on a worker thread that prepares sign-off, shuts sync down, stores the new email
 * server and starts sync for the new account. SyncUserSignOffPreperations pauses downloads, flags
 * the manager signed out, stops sync-server events and archives the sync folder;
 * SyncUserSignOffRollback reverses those steps.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using SingleAuthScreen = DalmeDex.UI.Dialogs.SingleAuthScreen;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Properties;
using GarriRex;
using DalmeDex.Engine;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;

namespace DalmeDex.UI.Logic
{
    public static class SignInHelper
    {
        /// <summary>
        /// Runs on the worker thread while the switch-accounts form is shown. If a sync account is
        /// active, sign-off preparation must succeed first; otherwise the method returns without
        /// changing anything. Sync is then shut down and the new server stored, the in-memory
        /// session is updated to match, the launcher (if any) is told to resume, and sync starts
        /// for the new account with the form passed along for output.
        /// </summary>
        private static void SwitchUsersInner(UserOutputForm userOutputForm, string newServer, string newEmail)
        {
            Logger.Log.Debug("Entering SwitchUsersInner");

            // A non-empty result is treated as an active sync account, and only then is its folder
            // archived before switching.
            string syncEmail = SyncUtils.Instance.GetActiveSyncExists(Sessions.Instance.SyncServer);
            if (!String.IsNullOrEmpty(syncEmail))
            {
                if (!SyncUserSignOffPreperations(userOutputForm, true))
                {
                    Logger.Log.Debug("Failed to prepare to switch user");
                    return;
                }
            }

            Logger.Log.Debug("Succeeded to prepare to switch users");

            // Shutting down sync and writing the EmailServer setting share one DAL, which is
            // disposed before sync is restarted below.
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                Sessions.Instance.ShutDownSync(dal);
                dal.Settings.SetSysParam("EmailServer", newServer);
            }

            Logger.Log.Debug("Shut down sync successfully");

            Sessions.Instance.EmailServer = newServer;

            if (Sessions.Instance.DownloadLauncher != null)
            {
                Sessions.Instance.DownloadLauncher.ResumeSync();
            }

            Logger.Log.Debug("Resumed sync");

            SyncUtils.Instance.StartSyncSwitchedAccount(newEmail, newServer, userOutputForm);

            Logger.Log.Debug("Successfully started sync");
        }

        /// <summary>
        /// Returns false only when the form ends with DialogResult.Abort, which the worker sets
        /// when SwitchUsersInner throws.
        /// </summary>
        public static bool SwitchUsers(string newServer, string newEmail)
        {
            UserOutputForm userOutputForm = new UserOutputForm(UserOutputForm.Actions.SwitchAccounts);
            userOutputForm.DialogResult = DialogResult.OK;

            // The worker starts only once the form's window handle exists, so its BeginInvoke back
            // onto the form has a handle to post to.
            userOutputForm.HandleCreated += (_sender, _e) =>
            {
                // Create a normal non-blocking thread
                var thread = new Thread(() =>
                {
                    try
                    {
                        SwitchUsersInner(userOutputForm, newServer, newEmail);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to switch users", ex);

                        try
                        {
                            // BeginInvoke posts to the form's UI thread, and setting DialogResult
                            // there ends the modal ShowDialog with Abort.
                            userOutputForm.BeginInvoke((MethodInvoker)(() =>
                            {
                                userOutputForm.DialogResult = DialogResult.Abort;
                            }));
                        }
                        catch (Exception closeEx)
                        {
                            Logger.Log.ErrorException("Failed to close switch users form", closeEx);
                        }
                    }
                });

                // Set the thread to STA
                thread.SetApartmentState(ApartmentState.STA);

                // Start the thread
                thread.Start();
            };

            // Blocks the caller until the form closes.
            userOutputForm.ShowDialog();

            return userOutputForm.DialogResult != DialogResult.Abort;
        }

        /// <summary>
        /// Shortcut with no name, the server field disabled and every flag false, so the sync-state
        /// check alone decides which screen opens.
        /// </summary>
        public static bool StartLogIn(string email, string server)
        {
            return StartLogIn(email, null, server, false, false, false, false, false, false);
        }

        /// <summary>
        /// Reads the stored email, name and server and opens the sign-in UI with the server field
        /// editable.
        /// </summary>
        public static bool StartLogIn(bool singleAuthScreen, bool dontAttemptStartSession, bool silentSignIn, bool updateAllUsers, bool addAccountMode)
        {
            string email, name, server;

            Sessions.Instance.GetSignInSettings(out email, out name, out server);

            return StartLogIn(email, name, server, true, singleAuthScreen, dontAttemptStartSession, silentSignIn, updateAllUsers, addAccountMode);
        }

        /// <summary>
        /// Same as the full overload with showModal false, so the auth screen is shown modelessly.
        /// </summary>
        public static bool StartLogIn(string email, string name, string server, bool enableServerField, bool singleAuthScreen, bool dontAttemptStartSession, bool silentSignIn, bool updateAllUsers, bool addAccountMode)
        {
            return StartLogIn(email, name, server, enableServerField, singleAuthScreen, dontAttemptStartSession, silentSignIn, updateAllUsers, addAccountMode, false);
        }

        /// <summary>
        /// Returns true as soon as the worker thread is started; it neither waits for nor reports
        /// the sign-in outcome. Failures inside the worker are logged, shown in a message box and
        /// close any open auth screen. Only exceptions raised while starting the thread are
        /// rethrown.
        /// </summary>
        public static bool StartLogIn(string email, string name, string server, bool enableServerField, bool singleAuthScreen, bool dontAttemptStartSession, bool silentSignIn, bool updateAllUsers, bool addAccountMode, bool showModal)
        {
            try
            {
                // && binds tighter than ||, so the single auth screen is forced when sync is not
                // initialized and either no session is open or there is no download launcher.
                // Example: flag false, sync not initialized, 0 open sessions gives true; with sync
                // initialized it stays false.
                singleAuthScreen = singleAuthScreen || !SyncRoots.SyncInitialized() &&
                    (Sessions.Instance.CountAllOpenSessions() == 0 || Sessions.Instance.DownloadLauncher == null);

                var thread = new Thread(() =>
                {
                    try
                    {
                        // Refreshing all users runs first, on this background thread, before any
                        // screen is opened.
                        if (updateAllUsers)
                        {
                            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                            {
                                Sessions.Instance.UpdateAllUsers(true, false, dal, false);
                            }
                        }

                        if (singleAuthScreen)
                        {
                            ShowSingleAuthScreen(email, name, server, enableServerField, silentSignIn, addAccountMode, showModal);
                        }
                        else
                        {
                            ShowSignUpForm(email, server, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to open single auth screen", ex);

                        Common.WDMessageBox.Show(Resources.UnexpectedErrorText, Resources.SyncProductName, Common.WDMBButton.Close, Common.WDMBIcon.Information);

                        // Closing has to run on the UI thread, so it goes through the tray form;
                        // nothing is closed when no auth screen instance exists.
                        SystemTrayIconForm.Instance.Invoke((MethodInvoker)(() =>
                        {
                            if (SingleAuthScreen.Instance != null)
                            {
                                SingleAuthScreen.Instance.Close();
                            }
                        }));
                    }
                });

                thread.Start();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Caught exception trying to sign-in", ex);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Builds a fresh API session for the server, applies the saved proxy settings to it, then
        /// asks which sign-in methods the email supports.
        /// </summary>
        public static SignInType GetSignInMethods(string server, string email)
        {
            ApiSession apiSession = new ApiSession(server, null);

            Sessions.Instance.SaveProxySettings(apiSession);

            return apiSession.SignInManager.GetSignInMethods(email);
        }

        /// <summary>
        /// NeedToCheckKeysNow is raised whatever the result. On OK with toSync, the first open
        /// session for the server starts the sync thread for its active email. If sync was never
        /// initialized, the server is first stored as EmailServer in both the database and
        /// Sessions.
        /// </summary>
        public static LoginResult LogInOauth(string email, string server, bool toSync = true, string deviceId = null)
        {
            LoginResult loginResult = Sessions.Instance.AttemptStartSessionWithOAuth(email, server, true, deviceId);

            Sessions.Instance.NeedToCheckKeysNow = true;

            if (loginResult == LoginResult.OK && toSync)
            {
                // FirstOrDefault yields null when no session is open for this server, and then
                // sync is not started even though the result is OK.
                ApiSession ses = Sessions.Instance.GetOpenSessionsByServer(server).FirstOrDefault();

                if (ses != null)
                {
                    if (!SyncRoots.SyncInitialized())
                    {
                        using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            dal.Settings.SetSysParam("EmailServer", server);
                            Sessions.Instance.EmailServer = server;
                        }
                    }

                    SyncUtils.Instance.StartSyncThread(ses.ActiveEmail, server);
                }
            }

            return loginResult;
        }

        /// <summary>
        /// If a sign-in is already in progress, the existing screen is only focused. Otherwise a
        /// new screen is created on the tray form's thread when this runs off that thread.
        /// BeginInvoke queues the creation without waiting, so the worker returns before the screen
        /// appears.
        /// </summary>
        private static void ShowSingleAuthScreen(string email, string name, string server, bool enableServerField, bool silentSignIn, bool addAccountMode, bool showModal)
        {
            if (SingleAuthScreen.IsSigningIn)
            {
                Logger.Log.Info("About to bring SingleAuthScreen back to front");

                SingleAuthScreen sas = SingleAuthScreen.Instance;

                if (sas != null)
                {
                    // Focus must run on the screen's own thread. An ObjectDisposedException means
                    // the screen closed in the meantime and is ignored.
                    if (sas.InvokeRequired)
                    {
                        try
                        {
                            sas.Invoke((MethodInvoker)(() =>
                                {
                                    sas.Focus();
                                }));
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                    else
                    {
                        sas.Focus();
                    }
                }
            }
            else
            {
                Logger.Log.Info("About to show SingleAuthScreen dialog");

                if (SystemTrayIconForm.Instance.InvokeRequired)
                {
                    SystemTrayIconForm.Instance.BeginInvoke((MethodInvoker)(() =>
                        {
                            ShowSingleAuthScreenInner(email, name, server, enableServerField, silentSignIn, addAccountMode, showModal);
                        }));
                }
                else
                {
                    ShowSingleAuthScreenInner(email, name, server, enableServerField, silentSignIn, addAccountMode, showModal);
                }
            }
        }

        /// <summary>
        /// Modeless variant: forwards with showModal false.
        /// </summary>
        private static void ShowSingleAuthScreenInner(string email, string name, string server, bool enableServerField, bool silentSignIn, bool addAccountMode)
        {
            ShowSingleAuthScreenInner(email, name, server, enableServerField, silentSignIn, addAccountMode, false);
        }

        /// <summary>
        /// Accounts are loaded, then the silent sign-in fields are set if requested, and only then
        /// is the form shown. Any exception, including one raised during a modal ShowDialog, is
        /// logged and swallowed, so callers never see it.
        /// </summary>
        private static void ShowSingleAuthScreenInner(string email, string name, string server, bool enableServerField, bool silentSignIn, bool addAccountMode, bool showModal)
        {
            SingleAuthScreen singleAuthScreen = new SingleAuthScreen(email, name, server, enableServerField, addAccountMode);

            try
            {
                singleAuthScreen.LoadAccounts();

                if (silentSignIn)
                {
                    singleAuthScreen.SetSilentSignInFields();
                }

                if (showModal)
                {
                    // ShowDialog blocks this thread until the screen closes; Show returns at once.
                    singleAuthScreen.ShowDialog();
                }
                else
                {
                    singleAuthScreen.Show();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to show single auth screen", ex);
            }
        }

        /// <summary>
        /// An existing preferences dialog is switched to the My Account tab and focused on its own
        /// thread. Otherwise the dialog gets its account fields and tab set, then runs its own
        /// message loop through Application.Run on a new STA thread.
        /// </summary>
        private static void ShowSignUpForm(string email, string server, bool isOauth)
        {
            if (PreferencesDialog.Exists)
            {
                Logger.Log.Info("About to bring SignUpForm back to front");

                PreferencesDialog suf = PreferencesDialog.Instance;

                if (suf != null)
                {
                    if (suf.InvokeRequired)
                    {
                        suf.Invoke((MethodInvoker)(() =>
                            {
                                suf.ActiveTab = PreferencesDialog.PreferenceTabs.MyAccount;
                                suf.Focus();
                            }));
                    }
                    else
                    {
                        suf.ActiveTab = PreferencesDialog.PreferenceTabs.MyAccount;
                        suf.Focus();
                    }
                }
            }
            else
            {
                Logger.Log.Info("About to show SignUpForm dialog");

                PreferencesDialog signupForm = PreferencesDialog.Instance;

                var thread = new Thread(() =>
                {
                    try
                    {
                        signupForm.SetAccountsParameters(isOauth, email, server);
                        signupForm.ActiveTab = PreferencesDialog.PreferenceTabs.MyAccount;
                        Application.Run(signupForm);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to show sign up form", ex);
                    }
                });

                // The apartment state has to be set before Start; WinForms forms need an STA
                // thread.
                thread.TrySetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        /// <summary>
        /// Does nothing when no user in any verification state is registered for the current email
        /// server. Otherwise the dialog is shown modally on its own STA thread, so this method
        /// returns immediately.
        /// </summary>
        public static void ShowAlreadyAuthenticatedIfNeeded()
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                if (dal.Registrations.GetRegisteredUsersCount(DAL.Verification.Any, Sessions.Instance.EmailServer) == 0)
                {
                    return;
                }
            }

            AlreadyAuthenticatedDialog alreadyAuthenticatedForm = new AlreadyAuthenticatedDialog();

            var thread = new Thread(() =>
                {
                    try
                    {
                        alreadyAuthenticatedForm.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to show Already authenticated dialog", ex);
                    }
                });

            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Resumes the launcher only if it is paused, clears the signed-out flag, restores the
        /// active user's sync folder and re-enables sync-server events. If any step throws, the
        /// later steps are skipped and false is returned after logging.
        /// </summary>
        public static bool SyncUserSignOffRollback()
        {
            try
            {
                if (Sessions.Instance.DownloadLauncher != null)
                {
                    if (Sessions.Instance.DownloadLauncher.IsPaused())
                    {
                        Sessions.Instance.DownloadLauncher.ResumeSync();
                    }
                }

                if (Sessions.Instance.DownloadManager != null)
                {
                    Sessions.Instance.DownloadManager.IsSignedOut = false;
                }

                SyncUtils.Instance.RestoreSyncFolder(SyncUtils.Instance.GetActiveSyncUserEmail());

                if (Sessions.Instance.TheSyncServer != null)
                {
                    Sessions.Instance.TheSyncServer.EnableRaisingEvents = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Logoff sync rollback failed", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the sync folder was archived. Before archiving, sync is paused
        /// unless it already was, the download manager is flagged signed out and sync-server events
        /// are switched off.
        /// </summary>
        public static bool SyncUserSignOffPreperations(UserOutputForm userOutputForm, bool switchUser=false)
        {
            try
            {
                Logger.Log.Debug("Preparing to log off the sync user");

                // Records the prior pause state, so a failed archive resumes sync only if this
                // method paused it.
                bool syncWasPaused = false;

                if (Sessions.Instance.DownloadLauncher != null)
                {
                    syncWasPaused = Sessions.Instance.DownloadLauncher.IsPaused();

                    if (!syncWasPaused)
                    {
                        Sessions.Instance.DownloadLauncher.PauseSync();
                    }
                }

                if (Sessions.Instance.DownloadManager != null)
                {
                    Sessions.Instance.DownloadManager.IsSignedOut = true;
                }

                if (Sessions.Instance.TheSyncServer != null)
                {
                    Sessions.Instance.TheSyncServer.EnableRaisingEvents = false;
                }

                // When archiving fails, each change above is reverted and the user sees the switch
                // failure or the close-documents message, depending on switchUser.
                if (!SyncUtils.Instance.ArchiveSyncFolder())
                {
                    if (!syncWasPaused && Sessions.Instance.DownloadLauncher != null)
                    {
                        Sessions.Instance.DownloadLauncher.ResumeSync();
                    }

                    if (Sessions.Instance.DownloadManager != null)
                    {
                        Sessions.Instance.DownloadManager.IsSignedOut = false;
                    }

                    if (switchUser)
                    {
                        userOutputForm.ShowSwitchFailureMessage();
                    }
                    else
                    {
                        userOutputForm.ShowCloseDocumentsMessage();
                    }

                    if (Sessions.Instance.TheSyncServer != null)
                    {
                        Sessions.Instance.TheSyncServer.EnableRaisingEvents = true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception, the user sees the switch failure or the log-off failure message
                // and false is returned.
                Logger.Log.ErrorException("Logoff sync preparations failed", ex);

                if (switchUser)
                {
                    userOutputForm.ShowSwitchFailureMessage();
                }
                else
                {
                    userOutputForm.ShowLogOffFailMessage();
                }
                return false;
            }

            Logger.Log.Debug("Prepared to log off the sync user");

            return true;
        }

    }
}
