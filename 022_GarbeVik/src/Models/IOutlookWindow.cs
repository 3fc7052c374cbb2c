/*
 * Outlook window geometry as doubles, plus the native handle inherited from IWin32Window.
 */
namespace GarbeVik.Models
{
    public interface IOutlookWindow : System.Windows.Interop.IWin32Window
    {
        double Width();
        double Height();
        double Top();
        double Left();
    }
}
