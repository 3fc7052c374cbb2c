/*
 * Runs the first-run splashscreen as a pair of windows: a shadowing overlay and the view above it,
 * both sized against and owned by one Outlook window. Showing it sizes, binds and then shows both
 * windows. Clicking the view's close button clears the owner binding and closes both windows.
 * Keyboard focus that lands on the overlay is passed on to the view.
 */
using System;
using GarbeVik.Models;

namespace GarbeVik.Forms.Splashscreen
{
    /// <summary>
    /// Aggregate class for splashscreen shown to user.
    /// Pairs SplashscreenOverlay (shadowing) + SplashscreenView
    /// Encapsulates window work such as (set bindings, update size)
    /// </summary>
    public class SplashscreenWindow : ISplashscreenWindow
    {
        private readonly IOutlookWindow outlookWindow;
        private readonly ISplashscreenOverlay splashscreenOverlay;
        private readonly ISplashscreenView splashscreenView;

        public SplashscreenWindow(ISplashscreenOverlay splashscreenOverlay, ISplashscreenView splashscreenView, IOutlookWindow outlookWindow)
        {
            this.outlookWindow = outlookWindow;
            this.splashscreenOverlay = splashscreenOverlay;
            this.splashscreenView = splashscreenView;
            // The subscriptions are made once here, so the close and focus handlers last for the
            // life of this object.
            RegisterEvents();
        }

        public void ShowSplashscreen()
        {
            // Sizing comes before binding and showing so that both windows appear already in place
            // over Outlook.
            UpdateWindowSize();
            BindWindowToOutlook();
            Show();
        }

        private void UpdateWindowSize()
        {
            splashscreenOverlay.UpdateSize(outlookWindow);
            splashscreenView.UpdateSize(outlookWindow);
        }

        private void BindWindowToOutlook()
        {
            splashscreenOverlay.BindWindowToOutlook(outlookWindow.Handle);
            splashscreenView.BindWindowToOutlook(outlookWindow.Handle);
        }

        private void UnBindWindowToOutlook()
        {
            splashscreenOverlay.UnBindWindowToOutlook();
            splashscreenView.UnBindWindowToOutlook();
        }

        private void Show()
        {
            splashscreenOverlay.Show();
            splashscreenView.Show();
        }

        private void Close()
        {
            splashscreenOverlay.Close();
            splashscreenView.Close();
        }

        private void RegisterEvents()
        {
            splashscreenView.ObserveCloseButtonClick().Subscribe(evt =>
                                                                    {
                                                                        // The owner is cleared before closing, which
                                                                        // detaches both windows from the Outlook window.
                                                                        UnBindWindowToOutlook();
                                                                        Close();
                                                                    });

            splashscreenOverlay.ObserveOverlayGotFocus().Subscribe(evt => splashscreenView.Focus());
        }
    }
}
