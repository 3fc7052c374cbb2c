/*
 * Defines a text column whose cells show their text and a hand cursor only when the cell's value
 * is non-null, and restore the arrow cursor on mouse leave.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeDex.UI.Sync
{
    class DataGridViewTextBoxButtonColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTextBoxButtonColumn()
        {
            // Each cell the grid creates for this column is cloned from this template.
            this.CellTemplate = new DataGridViewTextBoxButtonCell();
        }
    }

    class DataGridViewTextBoxButtonCell : DataGridViewTextBoxCell
    {
        protected override void OnMouseEnter(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);

            if (this.DataGridView[ColumnIndex, rowIndex].Value != null)
            {
                this.DataGridView.Cursor = Cursors.Hand;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Cells with a null value format as null and so render empty.
            if (this.DataGridView[ColumnIndex, rowIndex].Value != null)
            {
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            return null;
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            this.DataGridView.Cursor = Cursors.Arrow;
        }
    }
}
