/*
 * A MaskedTextBox serves as the in-cell editor of a DataGridView by implementing
 * IDataGridViewEditingControl. The grid gives it the owning grid and row index and applies the
 * cell's font and colours. The text is reported as the formatted value. Every text change sets the
 * changed flag and marks the grid's current cell dirty, so the grid knows it must commit the edit.
 * Navigation keys in the listed set stay in the box, and all other keys are left to the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Drawing;


namespace EVRILIX.Windows.DataGrid.Cells
{
    class MaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        /// <summary>
        /// Set on every text change; the grid reads it and can reset it through
        /// EditingControlValueChanged.
        /// </summary>
        private bool valueChanged = false;
        /// <summary>
        /// Stored for the grid; the control never uses it itself.
        /// </summary>
        int rowIndex;

        public MaskedTextBoxEditingControl()
        {
        
        }


        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue 
        // property.
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // Values that are not strings are ignored, and the current text is kept.
                String newValue = value as String;
                if (newValue != null)
                {
                    this.Text = newValue;
                }
            }
        }

        // Implements the 
        // IDataGridViewEditingControl.GetEditingControlFormattedValue method.
        public object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            // The context is ignored, so display, parsing and commit all receive the same text.
            return EditingControlFormattedValue;
          
        }

        // Implements the 
        // IDataGridViewEditingControl.ApplyCellStyleToEditingControl method.
        public void ApplyCellStyleToEditingControl(
            DataGridViewCellStyle dataGridViewCellStyle)
        {

            // Only the font and the two colours are copied; alignment and padding from the style
            // are not applied.
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        // Implements the IDataGridViewEditingControl.EditingControlRowIndex 
        // property.
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlWantsInputKey 
        // method.
        public bool EditingControlWantsInputKey(
            Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the masked text box handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                case Keys.Return:
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return false;
            }
        }

        // Implements the 
        // IDataGridViewEditingControl.PrepareEditingControlForEdit method.
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        // Implements the IDataGridViewEditingControl
        // .RepositionEditingControlOnValueChange property.
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The grid does not move or resize the editor when its value changes.
                return false;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .EditingControlDataGridView property.
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .EditingControlValueChanged property.
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .EditingPanelCursor property.
        public Cursor EditingPanelCursor
        {
            get
            {
                // Reports the control's own cursor for the grid's editing panel.
                return base.Cursor;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Notify the DataGridView that the contents of the cell
            // have changed.
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            // Any assignment that changes Text reaches this method, including one made through
            // EditingControlFormattedValue. The base call comes last, so TextChanged handlers run
            // after the grid has already marked the cell dirty.
            base.OnTextChanged(e);
        }
    }
}
