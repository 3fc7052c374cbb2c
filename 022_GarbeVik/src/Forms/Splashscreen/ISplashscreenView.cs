/*
 * Splash screen view that adds an observable of its close-button click events, carried as
 * EventPattern<RoutedEventArgs>.
 */
using System;
using System.Reactive;
using System.Windows;

namespace GarbeVik.Forms
{
    namespace Splashscreen
    {
        public interface ISplashscreenView : ISplashscreenComponent
        {
            IObservable<EventPattern<RoutedEventArgs>> ObserveCloseButtonClick();
        }
    }
}
