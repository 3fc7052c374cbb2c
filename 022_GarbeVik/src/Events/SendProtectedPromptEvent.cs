/*
 * Decides whether an outgoing mail is sent protected, either straight from the mail filter's
 * setting or by showing a prompt with protect, unprotect and manage-permissions controls. Prompt
 * returns an observable that yields the same mail event with ShouldProtect set. The prompt is
 * shown and its click streams are wired on the main-thread scheduler. The first protect or
 * unprotect click closes the prompt and decides the result.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Unity;
using GarbeVik.Forms.SendProtectedPrompt;
using GarbeVik.Models;
using GarbeVik.Policies;
using GarbeVik.Actions;
using Microsoft.Office.Interop.Outlook;

namespace GarbeVik.Events
{
    public class SendProtectedPromptEvent : ISendProtectedPromptEvent
    {
        [Dependency]
        public IMailFilter MailFilter { get; set; }

        [Dependency]
        public _Application OutlookApp { get; set; }

        [Dependency]
        public ISendProtectedPrompt SendProtectedPrompt { get; set; }

        [Dependency]
        public IShowEmailSecurityDialog ShowEmailSecurityDialog { get; set; }

        [Dependency("MainThreadScheduler")]
        public IScheduler MainThreadScheduler { get; set; }

        public IObservable<UIMailEvent> Prompt(UIMailEvent mailEvent)
        {
            // Unless the filter asks to always prompt, the mail is marked for protection and
            // returned at once with no UI.
            if(MailFilter.IsAlwaysPromptSendProtected() != true)
            {
                Logger.Log.Info("Send protected prompt not required, MailFilter.IsAlwaysPromptSendProtected() was false");
                mailEvent.ShouldProtect = true;
                return Observable.Return(mailEvent);
            }

            Logger.Log.Info("Asking user whether to send protected");

            // Start runs the block on the main-thread scheduler and yields the inner click stream.
            // Merge(1) flattens it, and Take(1) keeps only the first click, which also disposes
            // the click handlers.
            return Observable
                .Start(() => //prompt shows
                {
                    var app = OutlookApp.ActiveWindow() as AddinExpress.MSO.IOLEWindow;
                    var window = new OutlookWindow(app);
                    SendProtectedPrompt.Show(window);

                    // Any value from the merged clicks closes the prompt. The manage-permissions
                    // stream emits none, so only the protect and unprotect buttons close it.
                    return Observable
                        .Merge<bool>(
                            this.ObserveManagePermissionsLinkClick(),
                            this.ObserveUnprotectButtonClick(),
                            this.ObserveProtectButtonClick())
                        .Do(_ => SendProtectedPrompt.Close());
                }, MainThreadScheduler).Merge(1)
                .Take(1)
                .Delay(new TimeSpan(1), MainThreadScheduler)
                .Do(v => Logger.Log.Debug("Send protected prompt result: {0}", v))
                .Select(shouldProtect =>
                {
                    // ShouldProtect is written onto the caller's own event after a one-tick delay
                    // on the main-thread scheduler, and that same instance is returned.
                    mailEvent.ShouldProtect = shouldProtect;
                    return mailEvent;
                });
        }

        /// <summary>
        /// Each unprotect click maps to false, meaning send without protection.
        /// </summary>
        private IObservable<bool> ObserveUnprotectButtonClick()
        {
            return Observable.FromEvent<EventHandler, bool>(
                    streamNext => (sender, args) => streamNext(false),
                    handler => SendProtectedPrompt.UnprotectButton.Click += handler,
                    handler => SendProtectedPrompt.UnprotectButton.Click -= handler
                )
                .Do(_ => Logger.Log.Info("Send unprotected clicked"));
        }

        /// <summary>
        /// Each protect click maps to true.
        /// </summary>
        private IObservable<bool> ObserveProtectButtonClick()
        {
            return Observable.FromEvent<EventHandler, bool>( 
                    streamNext => (sender, args) => streamNext(true),
                    handler => SendProtectedPrompt.ProtectButton.Click += handler,
                    handler => SendProtectedPrompt.ProtectButton.Click -= handler
                )
                .Do(_ => Logger.Log.Info("Send protected clicked"));
        }

        /// <summary>
        /// Each link click opens the email security dialog. IgnoreElements drops the true emitted
        /// here, so this stream never decides the prompt's result.
        /// </summary>
        private IObservable<bool> ObserveManagePermissionsLinkClick()
        {
            return Observable
                .FromEvent<EventHandler, bool>(
                    streamNext => (sender, args) => {
                        Logger.Log.Info("Manage permissions link clicked");
                        ShowEmailSecurityDialog.Show();
                        streamNext(true);
                    },
                    handler => SendProtectedPrompt.ManagePermissionsLink.Click += handler,
                    handler => SendProtectedPrompt.ManagePermissionsLink.Click -= handler
                )
                .IgnoreElements();
        }
    }
}
