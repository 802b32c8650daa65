using System;
using System.Windows.Forms;

namespace EVRILIX.Windows.Controls
{
  /// <summary>
  /// The picker a DateTimePickerCell edits with. Its formatted value is the picked DateTime
  /// itself, which DateTimePickerCell.ParseFormattedValue stores as it is.
  /// </summary>
  public class DateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
  {
    DataGridView dataGridView;
    private bool valueChanged = false;
    int rowIndex;

    public DateTimePickerEditingControl()
    {
    }

    /// <summary>
    /// A DateTime, or text that parses as one, sets the picker; other values are ignored.
    /// </summary>
    public object EditingControlFormattedValue
    {
      get
      {
        return this.Value;
      }
      set
      {
        if (value is DateTime)
          this.Value = (DateTime)value;
        else if (value is string && !string.IsNullOrEmpty((string)value))
        {
          DateTime date;
          if (DateTime.TryParse((string)value, out date))
            this.Value = date;
        }
      }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
      this.Font = dataGridViewCellStyle.Font;
      this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
      this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
    }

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

    /// <summary>
    /// The picker keeps the keys that move through its date parts.
    /// </summary>
    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
      switch (key & Keys.KeyCode)
      {
        case Keys.Left:
        case Keys.Up:
        case Keys.Down:
        case Keys.Right:
        case Keys.Home:
        case Keys.End:
        case Keys.PageDown:
        case Keys.PageUp:
          return true;
        default:
          return !dataGridViewWantsInputKey;
      }
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    public bool RepositionEditingControlOnValueChange
    {
      get
      {
        return false;
      }
    }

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

    public Cursor EditingPanelCursor
    {
      get
      {
        return base.Cursor;
      }
    }

    /// <summary>
    /// Tells the grid that the cell has changed; a change made before the grid is set, while the
    /// cell starts the picker, tells nobody.
    /// </summary>
    protected override void OnValueChanged(EventArgs eventargs)
    {
      valueChanged = true;
      if (dataGridView != null)
        dataGridView.NotifyCurrentCellDirty(true);
      base.OnValueChanged(eventargs);
    }
  }
}
