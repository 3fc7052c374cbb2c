/*
 * Minimal form handle that lets callers focus it or close its last message box.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IBaseForm
    {
        void SetFocus();

        void CloseLastMessageBox();
    }
}
