/*
 * Fills a two-row table, binds it to a grid with a masked code column and a date-picker column,
 * and lays out a Persian month calendar, a task pane holding two Expandos and a number box on a
 * right-to-left form. A print helper gets a table style and the table's default view, and a row of
 * buttons opens the message box, the multi-input box, the font dialog and the print dialog.
 * Application.Run then shows the form and keeps it running until it closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVRILIX.Data;
using EVRILIX.Windows.Controls;
using EVRILIX.Windows.Controls.TaskBar;
using EVRILIX.Windows.DataGrid.Cells;
using EVRILIX.Windows.Dialogs;

namespace EVRILIX.Example
{
    /// <summary>
    /// One right-to-left form showing the library's controls, with buttons for its dialogs.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var table = new DataTable("Items");
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Date", typeof(DateTime));
            table.Rows.Add("12-34", new DateTime(2026, 12, 13));
            // The second row stores DBNull, so the grid gets one row with no date.
            table.Rows.Add("56-78", DBNull.Value);

            var form = new Form { Text = "EVRILIX", RightToLeft = RightToLeft.Yes, Size = new Size(900, 520), Font = new Font("Tahoma", 8.25f) };
            var calendar = new PersianMonthCalendar { Location = new Point(600, 10) };
            var pane = new TaskPane { Location = new Point(10, 10), Size = new Size(230, 300) };
            pane.Controls.Add(new Expando { Text = "كارها", Height = 90 });
            pane.Controls.Add(new Expando { Text = "جزئيات", Height = 90, Collapsed = true });
            var number = new NumEditBox { Location = new Point(260, 10), Width = 120, InputType = NumEditType.Decimal };

            var code = new DataGridMaskedTextBoxColumn { DataPropertyName = "Code", HeaderText = "كد" };
            ((MaskedTextBoxCell)code.CellTemplate).Mask = "00-00";
            // With AutoGenerateColumns off, binding adds no columns of its own, and only the two
            // columns added below appear.
            var grid = new DataGridView { Location = new Point(260, 40), Size = new Size(320, 270), AutoGenerateColumns = false };
            grid.Columns.Add(code);
            grid.Columns.Add(new DateTimePickerColumn { DataPropertyName = "Date", HeaderText = "تاريخ" });
            grid.DataSource = table;

            // The style is named by the table's name, "Items".
            var style = new DataGridTableStyle { MappingName = table.TableName };
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Code", HeaderText = "كد" });
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Date", HeaderText = "تاريخ", Format = "yyyy/M/d" });
            var print = new DataGridPrint { TableStyles = style, DataView = table.DefaultView };
            var fontDialog = new EVRILIX.Windows.Dialogs.FontDialog();

            var buttons = new FlowLayoutPanel { Location = new Point(10, 330), Size = new Size(860, 40) };
            AddButton(buttons, "پيام", () => MessageBoxFarsi.Show("سلام", "نمونه", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
            AddButton(buttons, "ورود مقادير", () =>
            {
                // Holds one entry for each of the two prompts and is passed by ref, so the box can
                // hand back new values in the same variable.
                object[] values = { "", "" };
                MultiInputBox.Show("ورود", new[] { "نام", "شهر" }, ref values, new[] { true, false });
            });
            AddButton(buttons, "قلم", () => fontDialog.ShowDialog());
            AddButton(buttons, "چاپ", () => print.PrintDialog());

            form.Controls.AddRange(new Control[] { calendar, pane, number, grid, buttons });
            Application.Run(form);
        }

        /// <summary>
        /// Each button runs its own action on Click; AutoSize sizes it to its text so the
        /// FlowLayoutPanel can place the buttons in a row.
        /// </summary>
        static void AddButton(Control parent, string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            parent.Controls.Add(button);
        }
    }
}
