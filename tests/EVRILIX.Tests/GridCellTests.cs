/*
 * Tests the custom grid column types and the numeric edit box. A form created for each test hosts
 * a DataGridView that is bound to a two-row table: the first row is filled and the second is all
 * DBNull. Bind adds one column, binds the table and shows the form, and Edit starts editing cell 0
 * of a row and returns the editing control. The masked and date-picker tests edit through that
 * control and check what reaches the table. The NumEditBox tests check the text each input type
 * accepts, key filtering, clean-up on leave and the mapping from CLR types.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EVRILIX.Windows.Controls;
using EVRILIX.Windows.DataGrid.Cells;
using Xunit;

namespace EVRILIX.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so each test gets its
    /// own form, grid and table.
    /// </summary>
    public class GridCellTests : IDisposable
    {
        readonly Form host = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = new Size(500, 300) };
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false };
        readonly DataTable table = new DataTable();

        public GridCellTests()
        {
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Date", typeof(DateTime));
            table.Rows.Add("1111", new DateTime(2026, 12, 13));
            // This second row tests how empty cells edit and display.
            table.Rows.Add(DBNull.Value, DBNull.Value);
            host.Controls.Add(grid);
        }

        public void Dispose()
        {
            host.Close();
            host.Dispose();
        }

        void Bind(DataGridViewColumn column, string property)
        {
            column.DataPropertyName = property;
            grid.Columns.Add(column);
            grid.DataSource = table;
            host.Show();
            UI.Pump(100);
        }

        Control Edit(int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            // BeginEdit returns false if the cell cannot enter edit mode. EditingControl is only
            // available once editing has begun.
            Assert.True(grid.BeginEdit(true));
            return grid.EditingControl;
        }

        [Fact]
        public void AMaskedColumnEditsThroughAMaskedBoxAndStoresTheText()
        {
            // The mask is set on the column's template, and row 0's cell is later expected to
            // report the same mask.
            var column = new DataGridMaskedTextBoxColumn();
            ((MaskedTextBoxCell)column.CellTemplate).Mask = "00-00";
            Bind(column, "Code");

            var box = Assert.IsAssignableFrom<MaskedTextBox>(Edit(1));
            Assert.Equal("00-00", box.Mask);
            // An empty value shows only the literal dash between blanks, and TrimEnd drops the
            // trailing blanks.
            Assert.Equal("  -", box.Text.TrimEnd());
            box.Text = "1234";
            Assert.True(grid.EndEdit());

            // The stored text includes the literal, so typing 1234 saves 12-34. Row 0's 1111 shows
            // as the masked digits.
            Assert.Equal("12-34", table.Rows[1]["Code"]);
            Assert.Equal("00-00", ((MaskedTextBoxCell)grid.Rows[0].Cells[0]).Mask);
            Assert.Equal("1111", Assert.IsAssignableFrom<MaskedTextBox>(Edit(0)).Text.Replace("-", ""));
        }

        [Fact]
        public void AMaskedColumnTakesOnlyMaskedCellTemplates()
        {
            var column = new DataGridMaskedTextBoxColumn();

            // The template setter accepts only a MaskedTextBoxCell. A wrong type throws and leaves
            // the old template in place, while null is accepted.
            Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewCheckBoxCell());
            Assert.IsType<MaskedTextBoxCell>(column.CellTemplate);
            column.CellTemplate = null;
            Assert.Null(column.CellTemplate);
        }

        [Fact]
        public void ADatePickerColumnEditsTheCellsDateAndStoresThePickedOne()
        {
            Bind(new DateTimePickerColumn(), "Date");

            // Without a column format, dates are shown as year/month/day without padding, so month
            // 3 and day 5 appear as 3/5.
            Assert.Equal("2026/12/13", grid.Rows[0].Cells[0].FormattedValue);
            var picker = Assert.IsType<DateTimePickerEditingControl>(Edit(0));
            Assert.Equal(new DateTime(2026, 12, 13), picker.Value);
            picker.Value = new DateTime(2027, 3, 5);
            Assert.True(grid.EndEdit());

            Assert.Equal(new DateTime(2027, 3, 5), table.Rows[0]["Date"]);
            Assert.Equal("2027/3/5", grid.Rows[0].Cells[0].FormattedValue);
        }

        [Fact]
        public void AnEmptyDateCellOpensThePickerOnTodayAndShowsTheColumnFormat()
        {
            var column = new DateTimePickerColumn();
            // A Format on the column's DefaultCellStyle replaces that default pattern.
            column.DefaultCellStyle.Format = "dd.MM.yyyy";
            Bind(column, "Date");

            Assert.Equal("13.12.2026", grid.Rows[0].Cells[0].FormattedValue);
            var picker = Assert.IsType<DateTimePickerEditingControl>(Edit(1));
            // A DBNull cell opens the picker on today's date, and ending the edit stores that
            // date.
            Assert.Equal(DateTime.Today, picker.Value.Date);
            Assert.True(grid.EndEdit());
            Assert.Equal(DateTime.Today, ((DateTime)table.Rows[1]["Date"]).Date);
        }

        /// <summary>
        /// Raises OnKeyPress directly and returns whether the box marked the key as handled, which
        /// means it refused the key.
        /// </summary>
        static bool Refused(NumEditBox box, char key)
        {
            var e = new KeyPressEventArgs(key);
            UI.Raise(box, "OnKeyPress", e);
            return e.Handled;
        }

        /// <summary>
        /// Each case gives a text the type parses and one it rejects. Setting the rejected text is
        /// expected to leave the valid text in place, and GetValue returns the matching CLR type.
        /// For example, Byte keeps 255 when 256 is set.
        /// </summary>
        [Theory]
        [InlineData(NumEditType.Currency, "12.50", "1e3", typeof(decimal))]
        [InlineData(NumEditType.Decimal, "-1.5", "5-", typeof(decimal))]
        [InlineData(NumEditType.Single, "2.5", "1.2.3", typeof(float))]
        [InlineData(NumEditType.Double, "-2.25", "abc", typeof(double))]
        [InlineData(NumEditType.Byte, "255", "256", typeof(byte))]
        [InlineData(NumEditType.SignedByte, "-128", "128", typeof(sbyte))]
        [InlineData(NumEditType.SmallInteger, "32767", "32768", typeof(short))]
        [InlineData(NumEditType.Integer, "2147483647", "1.5", typeof(int))]
        [InlineData(NumEditType.LargeInteger, "-9223372036854775808", "9223372036854775808", typeof(long))]
        public void TextTakesOnlyWhatTheInputTypeParses(NumEditType type, string valid, string invalid, Type valueType)
        {
            var box = new NumEditBox { InputType = type };

            box.Text = valid;
            box.Text = invalid;

            Assert.Equal(valid, box.Text);
            Assert.IsType(valueType, box.GetValue());
            // Invariant culture makes the decimal point compare the same under any current
            // culture.
            Assert.Equal(valid, Convert.ToString(box.GetValue(), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void TypingIsCheckedKeyByKey()
        {
            // A new box defaults to the Integer input type.
            var box = new NumEditBox();
            Assert.Equal(NumEditType.Integer, box.InputType);

            Assert.False(Refused(box, '7'));
            Assert.False(Refused(box, '-'));
            Assert.True(Refused(box, 'x'));
            Assert.True(Refused(box, ' '));
            Assert.False(Refused(box, '\b'));
            box.Text = "12";
            box.SelectionStart = 2;
            // With the caret after 12, a minus sign is refused, although the same key was accepted
            // on the empty box.
            Assert.True(Refused(box, '-'));
        }

        [Fact]
        public void LeavingClearsWhatIsInvalidAndTurnsZeroIntoZero()
        {
            var box = new NumEditBox { InputType = NumEditType.Decimal };

            // A lone minus sign is kept while typing but has no value, and leaving clears it.
            // Leaving turns -0.00 into 0 and keeps a valid 3.5 as it is, and null text reads back
            // as empty.
            box.Text = "-";
            Assert.Equal("-", box.Text);
            Assert.Null(box.GetValue());
            UI.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("", box.Text);
            Assert.Null(box.GetValue());

            box.Text = "-0.00";
            UI.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("0", box.Text);

            box.Text = "3.5";
            UI.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("3.5", box.Text);

            box.Text = null;
            Assert.Equal("", box.Text);
        }

        /// <summary>
        /// Fixes the expected mapping. Unsigned types map to the signed kind of the same size, and
        /// string maps to Byte. typeof(Enum) gives Integer, while DayOfWeek and DateTime give
        /// Double.
        /// </summary>
        [Theory]
        [InlineData(typeof(short), NumEditType.SmallInteger)]
        [InlineData(typeof(uint), NumEditType.Integer)]
        [InlineData(typeof(ulong), NumEditType.LargeInteger)]
        [InlineData(typeof(sbyte), NumEditType.SignedByte)]
        [InlineData(typeof(string), NumEditType.Byte)]
        [InlineData(typeof(decimal), NumEditType.Decimal)]
        [InlineData(typeof(float), NumEditType.Single)]
        [InlineData(typeof(Enum), NumEditType.Integer)]
        [InlineData(typeof(DayOfWeek), NumEditType.Double)]
        [InlineData(typeof(DateTime), NumEditType.Double)]
        public void GetNumEditTypeMapsTypes(Type type, NumEditType expected)
        {
            Assert.Equal(expected, NumEditBox.GetNumEditType(type));
        }
    }
}
