/*
 * Switch dialog contract: a prompt returning a WinForms DialogResult, closing, and success or
 * failure messages.
 */
using System.Windows.Forms;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface ISwitchForm
    {
        DialogResult DisplayWSSelectionPrompt();
        void CloseSwitchForm();
        void ShowSwitchSuccessMessage();
        void ShowSwitchFailureMessage();
    }
}
