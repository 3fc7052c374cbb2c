/*
 * Splash screen overlay that adds an observable of its focus events, carried as
 * EventPattern<RoutedEventArgs>.
 */
using System;
using System.Reactive;
using System.Windows;

namespace GarbeVik.Forms
{
    namespace Splashscreen
    {
        public interface ISplashscreenOverlay : ISplashscreenComponent
        {
            IObservable<EventPattern<RoutedEventArgs>> ObserveOverlayGotFocus();
        }
    }
}
