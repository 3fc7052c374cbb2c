using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using GarbeVik.Models;

namespace GarbeVik.Forms.Splashscreen
{
    /// <summary>
    /// This class is put beneath the SplashscreenView to worry about:
    /// 1) observing focus of mouse so that the SplashscreenView receives focus if clicked upon.
    /// 2) shadows the entire splashscreen
    /// </summary>
    public partial class SplashscreenOverlay : SplashscreenComponent, ISplashscreenOverlay
    {
        public SplashscreenOverlay() {
            InitializeComponent();
        }

        /// <summary>
        /// The event is looked up by name. Renaming it breaks this at subscribe time, and each
        /// subscriber attaches its own handler.
        /// </summary>
        public IObservable<EventPattern<RoutedEventArgs>> ObserveOverlayGotFocus() {
            return Observable.FromEventPattern<RoutedEventArgs>(this, "GotKeyboardFocus");
        }

        /// <summary>
        /// Covers exactly the Outlook window, with no one-pixel margin like the WinForms overlay.
        /// </summary>
        public override void UpdateSize(IOutlookWindow outlookWindow)
        {
            Top = outlookWindow.Top();
            Left = outlookWindow.Left();
            Width = outlookWindow.Width();
            Height = outlookWindow.Height();
        }
    }
}
