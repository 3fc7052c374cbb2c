using System.Reactive.Linq;
using System.Windows.Forms;
using GarbeVik.Models;

namespace GarbeVik.Forms.SendProtectedPrompt
{
    /// <summary>
    /// This form is put over inspector/explorer to make them unclickable while the prompt is opened
    /// Makes the prompt more consistent.
    /// Form should have 0% opacity but want the chance to see it while debugging on different platforms.
    /// </summary>
    public partial class SendProtectedPromptOverlay : Form, ISendProtectedPromptOverlay
    {
        public SendProtectedPromptOverlay()
        {
            InitializeComponent();
        }

        public void Show(IWin32Window window)
        {
            base.Show(window);
        }

        public void Close() {
            base.Close();
        }

        /// <summary>
        /// The overlay starts one pixel above and left of the window and is one pixel larger. Its
        /// right and bottom edges therefore line up with the window's. For example, Left 100 and
        /// Width 800 give 99 to 900.
        /// </summary>
        public void UpdateSize(IOutlookWindow outlookWindow) {
            Top = (int)outlookWindow.Top() - 1;
            Left = (int)outlookWindow.Left() - 1;
            Width = (int)outlookWindow.Width() + 1;
            Height = (int)outlookWindow.Height() + 1;
        }
    }
}
