/*
 * Exposes Outlook Explorer windows as an observable stream, which subscribers obtain through
 * Listen.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Reactive;
using System.Reactive.Linq;
using Explorer = Microsoft.Office.Interop.Outlook.Explorer;


namespace GarbeVik.Events {
	public interface IExplorerEvent {
		IObservable<Explorer> Listen();
	}
}
