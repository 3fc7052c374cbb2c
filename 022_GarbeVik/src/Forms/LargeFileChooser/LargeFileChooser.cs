/*
 * Wraps a multi-select file-open dialog, titled from resources, and exposes the paths the user
 * picked.
 */
using System.Windows.Forms;

namespace GarbeVik.Forms.LargeFileChooser
{
    public class LargeFileChooser : ILargeFileChooser
    {
        private OpenFileDialog dialog;

        public LargeFileChooser()
        {
            this.dialog = new OpenFileDialog();

            this.dialog.Multiselect = true;
            this.dialog.Title = Properties.Resources.SelectAttachment;
        }

        public string[] FileNames
        {
            get
            {
                // These paths come from the last dialog shown, so read them after ShowDialog
                // returns.
                return this.dialog.FileNames;
            }
        }

        public DialogResult ShowDialog()
        {
            return this.dialog.ShowDialog();
        }
    }
}
