/*
 * Drives a PersianMonthCalendar hosted in a visible form the way a user would. Clicks go to the
 * inner panel found by name, key presses go to the inner control named "Box", the arrow buttons
 * are clicked, and the painted cells are read back from the screen. The constructor builds a fresh
 * form and calendar for each test, and Dispose closes it afterwards. The DateChanged and
 * DateSelected handlers record each event's start date as Persian text, so tests can check which
 * events fired and in what order. The ArrowButton test reads that button's non-public state by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using EVRILIX.Globalization;
using EVRILIX.Windows.Controls;
using Xunit;
using ArrowDirection = EVRILIX.Windows.Controls.ArrowDirection;

namespace EVRILIX.Tests
{
    public class CalendarTests : IDisposable
    {
        static readonly string[] DayNames = { "شنبه", "يكشنبه", "دوشنبه", "سه\u200cشنبه", "چهارشنبه", "پنجشنبه", "جمعه" };
        static readonly string[] MonthNames = { "فروردين", "ارديبهشت", "خرداد", "تير", "مرداد", "شهريور", "مهر", "آبان", "آذر", "دي", "بهمن", "اسفند" };

        readonly Form host = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty };
        readonly PersianMonthCalendar calendar = new PersianMonthCalendar();
        readonly List<string> changed = new List<string>();
        readonly List<string> selected = new List<string>();

        public CalendarTests()
        {
            host.Controls.Add(calendar);
            // The form is shown so the calendar paints on the screen, where Ink reads its pixels.
            host.Show();
            // The handlers are attached after Show, so events raised while the form first appears
            // are not recorded.
            calendar.DateChanged += (s, e) => changed.Add(PersianDate.PersianDateToString(e.Start));
            calendar.DateSelected += (s, e) => selected.Add(PersianDate.PersianDateToString(e.Start));
        }

        public void Dispose()
        {
            host.Close();
            host.Dispose();
        }

        Control Panel => calendar.Controls.Find("pnlCal", true)[0];
        string Title => calendar.Controls.Find("lblMonth", true)[0].Text;

        /// <summary>
        /// Cell n of the grid (1 = top right, 42 = bottom left), as the user's mouse finds it.
        /// </summary>
        Point CellCentre(int cell)
        {
            // The panel is split into 7 columns and 6 rows using integer division.
            int cw = Panel.Width / 7, ch = Panel.Height / 6;
            // Cells count from the right. For cell 9, (9 - 1) % 7 = 1 gives column 6 - 1 = 5 from
            // the left, and (9 - 1) / 7 = 1 gives the second row.
            return new Point((6 - (cell - 1) % 7) * cw + cw / 2, (cell - 1) / 7 * ch + ch / 2);
        }

        void ClickCell(int cell)
        {
            Point p = CellCentre(cell);
            UI.Raise(Panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            UI.Raise(Panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        void Press(Keys key)
        {
            // Keys are raised on the inner control named "Box", not on the calendar itself.
            UI.Raise(calendar.Controls.Find("Box", true)[0], "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Dark pixels painted in a cell on the screen: bold digits have more of them.
        /// </summary>
        int Ink(int cell)
        {
            UI.Pump(200);
            int cw = Panel.Width / 7, ch = Panel.Height / 6;
            Point p = CellCentre(cell);
            using (var bmp = new Bitmap(cw, ch))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(Panel.PointToScreen(new Point(p.X - cw / 2, p.Y - ch / 2)), Point.Empty, bmp.Size);
                int n = 0;
                for (int x = 0; x < cw; x++)
                    for (int y = 0; y < ch; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // A pixel counts as ink when R + G + B is below 300: black (0) counts and
                        // white (765) does not.
                        if (c.R + c.G + c.B < 300) n++;
                    }
                return n;
            }
        }

        [Fact]
        public void OpensOnTodaysMonthWithWeekdayHeadersAndTitle()
        {
            long y, m, d, w;
            new ShamsiCalendar().PersianDateDetail(DateTime.Today, out y, out m, out d, out w);
            // Keeps only the labels whose text is a day name, in control order, so the assertion
            // checks both that every header is present and their order.
            var headers = calendar.Controls.OfType<Label>().Select(l => l.Text).Where(DayNames.Contains).ToArray();

            Assert.Equal(DayNames, headers);
            // m is 1-based, hence MonthNames[m - 1].
            Assert.Equal(MonthNames[m - 1] + " " + y, Title);
            Assert.Equal(string.Format("امروز : {0:0000}/{1:00}/{2:00}", y, m, d), calendar.Controls.Find("lblToday", true)[0].Text);
            Assert.Equal(DateTime.Today, calendar.SelectionStart);
        }

        [Fact]
        public void TheFortyTwoCellsRunFromThePreviousMonthIntoTheNext()
        {
            calendar.SetDate("1405/09/22");
            Assert.Equal("آذر 1405", Title);

            // This month has 30 days and fills cells 2 to 31, so cell 9 is day 8, cell 42 is day
            // 11 of the next month, and cell 1 is the last day of the previous month.
            ClickCell(9);
            Assert.Equal("1405/09/08", calendar.GetSelectionStart());
            Assert.Equal("آذر 1405", Title);
            ClickCell(42);
            Assert.Equal(new DateTime(2027, 1, 1), calendar.SelectionStart);
            Assert.Equal("1405/10/11", calendar.GetSelectionEnd());
            // A day of another month, picked on its own, turns the grid to that month.
            Assert.Equal("دي 1405", Title);

            calendar.SetDate("1405/09/22");
            ClickCell(1);
            Assert.Equal(new DateTime(2026, 11, 21), calendar.SelectionStart);
            Assert.Equal("آبان 1405", Title);
            // Each click raises one DateChanged and one DateSelected, so the two lists match.
            Assert.Equal(new[] { "1405/09/08", "1405/10/11", "1405/08/30" }, changed);
            Assert.Equal(changed, selected);
        }

        [Fact]
        public void ArrowButtonsMoveTheSelectionByAMonthKeepingItsLength()
        {
            // With the default count the end could not move past the start (see
            // MaxSelectionCountTrimsTheSelection), so 7 lets the three-day selection exist.
            calendar.MaxSelectionCount = 7;
            calendar.SetDate("1405/09/22");
            calendar.SelectionEnd = calendar.SelectionStart.AddDays(2);

            ((Button)calendar.Controls.Find("Previous", true)[0]).PerformClick();
            Assert.Equal("1405/10/22", calendar.GetSelectionStart());
            Assert.Equal(calendar.SelectionStart.AddDays(2), calendar.SelectionEnd);
            Assert.Equal("دي 1405", Title);

            ((Button)calendar.Controls.Find("Next", true)[0]).PerformClick();
            ((Button)calendar.Controls.Find("Next", true)[0]).PerformClick();
            Assert.Equal("1405/08/22", calendar.GetSelectionStart());
            Assert.Equal("آبان 1405", Title);
            Assert.Equal(new[] { "1405/10/22", "1405/09/22", "1405/08/22" }, changed);
        }

        [Theory]
        [InlineData(Keys.Left, "1405/09/23")]
        [InlineData(Keys.Right, "1405/09/21")]
        [InlineData(Keys.Up, "1405/09/15")]
        [InlineData(Keys.Down, "1405/09/29")]
        [InlineData(Keys.PageUp, "1405/10/22")]
        [InlineData(Keys.PageDown, "1405/08/22")]
        [InlineData(Keys.Home, "1405/09/01")]
        [InlineData(Keys.End, "1405/09/30")]
        public void KeysMoveTheSelection(Keys key, string expected)
        {
            // Left adds a day and Right subtracts one because the grid runs right to left. Up and
            // Down move a week, PageUp moves a month forward, and Home and End go to day 1 and day
            // 30 of this month. Keys raise only DateChanged.
            calendar.SetDate("1405/09/22");

            Press(key);

            Assert.Equal(expected, calendar.GetSelectionStart());
            Assert.Equal(expected, calendar.GetSelectionEnd());
            Assert.Equal(new[] { expected }, changed);
            Assert.Empty(selected);
        }

        [Fact]
        public void TheTodayCircleTurnsOffAndOnWhileAFarMonthIsShown()
        {
            // 180 days back lies months away from today's month, so toggling the circle must not
            // move the grid or the selection back to today.
            DateTime far = DateTime.Today.AddDays(-180);
            calendar.SelectionStart = far;

            calendar.ShowTodayCircle = false;
            calendar.ShowTodayCircle = true;

            Assert.Equal(far, calendar.SelectionStart);
        }

        [Fact]
        public void EnterSelectsTheDate()
        {
            calendar.SetDate("1405/09/22");

            // Enter raises only DateSelected and leaves the date unchanged.
            Press(Keys.Return);

            Assert.Equal(new[] { "1405/09/22" }, selected);
            Assert.Empty(changed);
        }

        [Fact]
        public void MaxSelectionCountTrimsTheSelection()
        {
            calendar.SetDate("1405/09/10");
            DateTime start = calendar.SelectionStart;

            calendar.SelectionEnd = start.AddDays(5);
            // With the default count the end cannot pass the start, so the selection stays one day
            // long.
            Assert.Equal(start, calendar.SelectionEnd);

            calendar.MaxSelectionCount = 7;
            Assert.Equal(7, calendar.MaxSelectionCount);
            calendar.SelectionEnd = start.AddDays(10);
            // An end ten days after the 10th is trimmed to seven days, the 10th through the 16th.
            Assert.Equal("1405/09/16", calendar.GetSelectionEnd());

            calendar.SelectionEnd = start.AddDays(-1);
            // An end before the start is ignored, and the end stays on the 16th.
            Assert.Equal("1405/09/16", calendar.GetSelectionEnd());

            calendar.SelectionStart = start.AddDays(20);
            // The start lands on day 30 and the end moves with it to keep seven days: day 30 plus
            // six days is day 6 of the next month.
            Assert.Equal("1405/09/30", calendar.GetSelectionStart());
            Assert.Equal("1405/10/06", calendar.GetSelectionEnd());

            calendar.MaxSelectionCount = 3;
            // Lowering the count to 3 trims the end to start + 2.
            Assert.Equal("1405/10/02", calendar.GetSelectionEnd());

            calendar.SelectionStart = start;
            // Moving the start back to the 10th keeps the three-day length, so the end is the
            // 12th.
            Assert.Equal("1405/09/12", calendar.GetSelectionEnd());
        }

        [Fact]
        public void BoldedDatesAreDrawnBold()
        {
            calendar.SetDate("1405/09/22");
            // Day d of Azar 1405 sits in cell d + 1.
            int[] days = { 10, 15, 5, 12, 7 };
            int[] plain = days.Select(d => Ink(d + 1)).ToArray();

            calendar.AddBoldedDates(1405, 9, 10);
            calendar.AddMonthlyBoldedDates(15);
            calendar.AddAnnuallyBoldedDate(9, 5);
            // A single date matches only its own year, so day 12 in this year's month stays plain.
            calendar.AddBoldedDates("1404/09/12");
            // An annual date in month 8 does not touch day 7 of month 9.
            calendar.AddAnnuallyBoldedDate(8, 7);
            calendar.UpdateBoldedDates();
            int[] drawn = days.Select(d => Ink(d + 1)).ToArray();

            Assert.True(drawn[0] > plain[0], "single date");
            Assert.True(drawn[1] > plain[1], "monthly date");
            Assert.True(drawn[2] > plain[2], "annual date");
            Assert.Equal(plain[3], drawn[3]);
            Assert.Equal(plain[4], drawn[4]);

            calendar.RemoveAllBoldedDates();
            calendar.RemoveAllMonthlyBoldedDates();
            calendar.RemoveAllAnnuallyBoldedDates();
            calendar.UpdateBoldedDates();
            // After every kind of bolded date is removed, each cell's ink returns to exactly its
            // plain count.
            Assert.Equal(plain, days.Select(d => Ink(d + 1)).ToArray());
        }

        [Fact]
        public void WeekNumbersCountFromTheWeekOfFarvardinFirst()
        {
            int narrow = calendar.Width;
            calendar.ShowWeekNumbers = true;
            calendar.SetDate("1405/01/10");

            // Week-number labels are the ones placed to the right of the panel, read top to
            // bottom.
            var numbers = calendar.Controls.OfType<Label>().Where(l => l.Left >= Panel.Right).OrderBy(l => l.Top).Select(l => l.Text);

            // The first row begins in the last week of the previous year, numbered 53; weeks 1 to
            // 5 follow.
            Assert.Equal(new[] { "53", "1", "2", "3", "4", "5" }, numbers);
            // Showing week numbers widens the calendar by one cell width.
            Assert.Equal(narrow + Panel.Width / 7, calendar.Width);
        }

        static ScrollBarArrowButtonState State(ArrowButton button)
        {
            return (ScrollBarArrowButtonState)typeof(ArrowButton).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
        }

        [Fact]
        public void ArrowButtonStateFollowsDirectionHoverPressAndEnabled()
        {
            var button = new ArrowButton();
            Assert.Equal(ScrollBarArrowButtonState.DownNormal, State(button));

            button.ArrowDirection = ArrowDirection.Left;
            Assert.Equal("3", button.Text);
            Assert.Equal(ScrollBarArrowButtonState.LeftNormal, State(button));

            UI.Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(ScrollBarArrowButtonState.LeftHot, State(button));
            UI.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.Equal(ScrollBarArrowButtonState.LeftPressed, State(button));
            UI.Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // After the mouse is released and leaves, the state falls back to Normal, not Hot.
            UI.Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(ScrollBarArrowButtonState.LeftNormal, State(button));

            button.ArrowDirection = ArrowDirection.Up;
            button.Enabled = false;
            Assert.Equal("5", button.Text);
            Assert.Equal(ScrollBarArrowButtonState.UpDisabled, State(button));

            // Changing the direction keeps the disabled state: Right while disabled gives
            // RightDisabled.
            button.ArrowDirection = ArrowDirection.Right;
            Assert.Equal("4", button.Text);
            Assert.Equal(ScrollBarArrowButtonState.RightDisabled, State(button));
        }
    }
}
