/*
 * Makes an image cell behave like a button. The pointer turns into a hand over cells that hold a
 * value and back to an arrow on leaving. Cells without a value are formatted as null, so no image
 * is shown for them.
 */
using System.Windows.Forms;

namespace DalmeDex.UI.Sync
{
    class DataGridViewImageButtonCell:DataGridViewImageCell
    {        
        protected override void OnMouseEnter(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);            
            // Cells without a value keep the current cursor, so only filled cells look clickable.
            if (DataGridView[ColumnIndex, rowIndex].Value != null)
            {
                DataGridView.Cursor = Cursors.Hand;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (DataGridView[ColumnIndex, rowIndex].Value != null)
            {
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            return null;
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            DataGridView.Cursor = Cursors.Arrow;
        }
    }
}
