/*
 * Describes the send-protected prompt window. Its unprotect button, protect button and
 * manage-permissions link are exposed so that callers can attach handlers. Show receives an
 * IOutlookWindow, which supplies size, position and a native handle.
 */
using System.Windows.Forms;
using GarbeVik.Models;

namespace GarbeVik.Forms
{
	namespace SendProtectedPrompt
	{
	    public interface ISendProtectedPrompt
	    {
	        Button UnprotectButton { get; set; }
	        Button ProtectButton { get; set; }
	        LinkLabel ManagePermissionsLink { get; set; }
	        void Show(IOutlookWindow outlookWindow);
	        void Close();
	    }
    }
}
