using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// The search box of the upload dialog: a single-line text box that keeps the height the
    /// designer gives it (MinimumSize) rather than the font's height.
    /// </summary>
    public class CustomTextBox : TextBox
    {
        public CustomTextBox()
        {
            AutoSize = false;
        }
    }
}
