namespace EVRILIX.Windows.DataGrid.Cells {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Text cell edited through a MaskedTextBoxEditingControl that carries the cell's Mask. Set the
    /// mask on the column's CellTemplate; the grid copies it to every cell through Clone.
    /// </summary>
    public class MaskedTextBoxCell : DataGridViewTextBoxCell {
        string mask = "";

        public MaskedTextBoxCell() : base() {}

        public string Mask {
            get => mask;
            set => mask = value == null ? "" : value;
        }

        public override Type EditType => typeof(MaskedTextBoxEditingControl);

        /// <summary>
        /// Starts the masked box with this cell's mask and value; an empty cell starts it empty.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            MaskedTextBoxEditingControl ctl = DataGridView.EditingControl as MaskedTextBoxEditingControl;
            ctl.Mask = mask;
            object value = GetValue(rowIndex);
            ctl.Text = value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public override object Clone() {
            MaskedTextBoxCell cell = (MaskedTextBoxCell)base.Clone();
            cell.Mask = mask;
            return cell;
        }
    }
}
