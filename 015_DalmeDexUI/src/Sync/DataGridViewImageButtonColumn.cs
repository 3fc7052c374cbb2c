/*
 * An image column whose new cells are copied from the button-style image cell template.
 */
using System.Windows.Forms;

namespace DalmeDex.UI.Sync
{
    class DataGridViewImageButtonColumn : DataGridViewImageColumn
    {
        public DataGridViewImageButtonColumn()
        {
            CellTemplate = new DataGridViewImageButtonCell();
        }
    }
}
