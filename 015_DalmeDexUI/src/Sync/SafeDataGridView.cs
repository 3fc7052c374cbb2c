using System;
using System.Windows.Forms;

namespace DalmeDex.UI.Sync
{
    // Safe control adds trap for unavailable column accessed by .net surrogated 
    // commands (DeviceManager)
    //
    class SafeDataGridView : DataGridView
    {
        /// <summary>
        /// ArgumentOutOfRangeException from the base scroll handling is swallowed so a scroll that
        /// touches a missing column does not crash the grid.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            try
            {
                base.OnScroll(e);
            }
            catch (ArgumentOutOfRangeException)
            {
            
            }
        }
    }
}
