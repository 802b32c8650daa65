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
        /// There is no base call: Mono's DataGridViewTextBoxCell would put its own text box in the
        /// masked box's place.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            MaskedTextBoxEditingControl ctl = DataGridView.EditingControl as MaskedTextBoxEditingControl;
            // Set first: the box tells this grid of every text change.
            ctl.EditingControlDataGridView = DataGridView;
            ctl.EditingControlRowIndex = rowIndex;
            ctl.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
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
