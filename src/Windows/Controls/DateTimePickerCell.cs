using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace EVRILIX.Windows.Controls
{
  /// <summary>
  /// Hosting control for the DateTimePickers, to enable it in the DataGridView
  /// </summary>
  public class DateTimePickerCell : DataGridViewTextBoxCell
  {
    public DateTimePickerCell()
      : base()
    {
    }

    /// <summary>
    /// Here you can see that DateTime column is actually represented in DataGridView with the text box cell 
    /// </summary>
    /// <param name="rowIndex">Index of the cell's row</param>
    /// <param name="initialFormattedValue">Cel's formatted value</param>
    /// <param name="dataGridViewCellStyle">Cells style</param>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
      // No base call: Mono's DataGridViewTextBoxCell puts its own text box in the picker's place,
      // so the picker is joined to the grid here.
      DateTimePickerEditingControl ctl = DataGridView.EditingControl as DateTimePickerEditingControl;
      ctl.EditingControlDataGridView = DataGridView;
      DataGridViewColumn col = DataGridView.Columns[ColumnIndex];
      // Only cells in a DateTimePickerColumn get a date; other columns keep the base
      // initialization.
      if (col is DateTimePickerColumn)
      {
        // Null, DBNull or any non-DateTime value opens the picker at today's date.
        if (Value is DateTime)
          ctl.Value = (DateTime)Value;
        else
          ctl.Value = DateTime.Today;
      }
    }

    public override Type EditType
    {
      get
      {
        // Tells the grid which control to create when this cell enters edit mode.
        return typeof(DateTimePickerEditingControl);
      }
    }
    /// <summary>
    /// Need to redefine the parsing, since the DataGrid has no idea how to convert the editing control value
    /// It will be called when the EndEdit to set the cell's value
    /// </summary>
    /// <param name="formattedValue">Cell's formatted value</param>
    /// <param name="cellStyle">Cell's style</param>
    /// <param name="formattedValueTypeConverter">Type converter for Formatted value</param>
    /// <param name="valueTypeConverter">Type conveter for value type</param>
    /// <returns></returns>
    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
    {
      // No conversion: the cell stores exactly the object the editing control hands back.
      return formattedValue;
    }
    /// <summary>
    /// Need to redefine the inherited method from the DataGridViewTextBoxCell,
    /// because base method converts the value to formatted value, using ToString, 
    /// therefore DateTime column cell's value won't be formatted.
    /// Therefore here need to implement a simple formatting in case of date
    /// </summary>
    /// <param name="value">Cell's value</param>
    /// <param name="rowIndex">Cell's row index</param>
    /// <param name="cellStyle">Cell's style</param>
    /// <param name="valueTypeConverter">Cell's value type converter</param>
    /// <param name="formattedValueTypeConverter">Cell's formatted value type converter</param>
    /// <param name="context">Context</param>
    /// <returns>Formatted value that can be set to the textbox cell</returns>
    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
    {
      // Reads the stored value for the row, not the value argument.
      object val = base.GetValue(rowIndex);
      if (val is DateTime)
        if (string.IsNullOrEmpty(cellStyle.Format))
        {
          DateTime date = (DateTime)val;
          // Default format has no zero padding on month or day, and '/' becomes the current
          // culture's date separator.
          return date.ToString("yyyy/M/d");
        }
        else
          return ((DateTime)val).ToString(cellStyle.Format);
      else
        return cellStyle.NullValue;
    }
  }
}
