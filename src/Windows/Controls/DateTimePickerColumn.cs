using System;
using System.Windows.Forms;

namespace EVRILIX.Windows.Controls
{
  /// <summary>
  /// Grid column whose cells are DateTimePickerCell, so its dates are edited with a picker.
  /// </summary>
  public class DateTimePickerColumn : DataGridViewColumn
  {
    public DateTimePickerColumn()
      : base(new DateTimePickerCell())
    {
    }
  }
}
