namespace EVRILIX.Windows.DataGrid.Cells {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Grid column whose cells are MaskedTextBoxCell, so edits in this column go through a masked
    /// text box.
    /// </summary>
    public class DataGridMaskedTextBoxColumn : DataGridViewColumn {
        public DataGridMaskedTextBoxColumn() : base(new MaskedTextBoxCell()) {}

        public override DataGridViewCell CellTemplate {
            get => base.CellTemplate;
            set {
                // Null is let through so the template can be cleared; any other value must be a
                // MaskedTextBoxCell or a subclass of it.
                if(value != null && !typeof(MaskedTextBoxCell).IsAssignableFrom(value.GetType())) {
                    throw new InvalidCastException("Must be a MaskedTextBoxCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
