/*
 * Dialog callbacks for two link clicks and for closing it.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IFinishRegDialog
    {
        void SyncEmailLinkWasClicked(string email);
        void AdditionalEmailLinkWasClicked();
        void CloseDialog();
    }
}
