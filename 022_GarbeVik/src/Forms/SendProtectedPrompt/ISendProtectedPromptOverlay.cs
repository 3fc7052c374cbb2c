/*
 * Overlay that is shown over a native window handle. UpdateSize takes an IOutlookWindow, whose
 * Width, Height, Top and Left supply the geometry.
 */
using System.Windows.Forms;
using GarbeVik.Models;

namespace GarbeVik
{
	namespace Forms.SendProtectedPrompt
	{
	    public interface ISendProtectedPromptOverlay
	    {
	        void Show(IWin32Window window);
	        void Close();
	        void UpdateSize(IOutlookWindow outlookWindow);
	    }
    }
}
