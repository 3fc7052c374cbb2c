/*
 * Common surface of the splash screen parts. Invoke accepts a callback to run on the component.
 * UpdateSize and BindWindowToOutlook tie the window to Outlook's geometry and native handle, and
 * UnBindWindowToOutlook removes that link.
 */
using System;
using System.Windows.Interop;
using GarbeVik.Models;

namespace GarbeVik.Forms
{
	namespace Splashscreen
	{
	    public interface ISplashscreenComponent
	    {
	        void Invoke(Action callback);
	        void UpdateSize(IOutlookWindow outlookWindow);
	        void BindWindowToOutlook(IntPtr handle);
	        void UnBindWindowToOutlook();
	        void Focus();
	        void Show();
	        void Close();
	    }
    }
}
