using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using EVRILIX.Common;
using EVRILIX.Data.Styles;
using EVRILIX.Logging;
using Xunit;

namespace EVRILIX.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Target for the base class's Insert, Update and Delete. Each method appends what it
        /// received to Calls, so the test can check the values and their order. Update returns 0,
        /// and the test expects the base class's Update to report that as false.
        /// </summary>
        public class Person
        {
            public List<object> Calls = new List<object>();
            public int Insert(string name, int age) { Calls.Add(name + " " + age); return 1; }
            public long Update(string name, int age) { Calls.Add("update " + name); return 0; }
            public bool Delete(int itemID) { Calls.Add(itemID); return true; }
        }

        /// <summary>
        /// Subclass used to observe DBBase. ListUpdates(long) records the ID the base class picked,
        /// then delegates to the overload that takes a stored-procedure name. Sql sends a boxed
        /// value to the matching Convert overload.
        /// </summary>
        class PersonUpdater : DBBase
        {
            /// <summary>
            /// long.MinValue marks "never called" and is distinct from every ID the tests set.
            /// </summary>
            public long Asked = long.MinValue;
            public PersonUpdater(string connectionString) : base(connectionString) { }
            public override DataSet ListUpdates(long lastUpdateID)
            {
                Asked = lastUpdateID;
                return ListUpdates(lastUpdateID, "sp_ListPersonUpdates");
            }
            /// <summary>
            /// Pattern matching picks the Convert overload by runtime type. A decimal is passed on
            /// as decimal?, and any other value falls to default and is unboxed as int.
            /// </summary>
            public string Sql(object value)
            {
                switch (value)
                {
                    case DateTime d: return Convert(d);
                    case string s: return Convert(s);
                    case bool b: return Convert(b);
                    case double d: return Convert(d);
                    case decimal m: return Convert((decimal?)m);
                    case byte[] buffer: return Convert(buffer);
                    default: return Convert((int)value);
                }
            }
            /// <summary>
            /// Joins the null forms of four nullable overloads. Each is expected to give null, so
            /// the whole result is expected to be nullnullnullnull.
            /// </summary>
            public string NullSql() => Convert((DateTime?)null) + Convert((string)null) + Convert((int?)null) + Convert((bool?)null);
        }

        /// <summary>
        /// Builds a one-row table with ItemID, Created and Owner in front, so Name sits at index 3
        /// and Age at index 4.
        /// </summary>
        static DataRow PersonRow(object name, object age)
        {
            var table = new DataTable();
            table.Columns.Add("ItemID", typeof(int));
            table.Columns.Add("Created", typeof(DateTime));
            table.Columns.Add("Owner", typeof(string));
            table.Columns.Add("Name", typeof(string));
            // The default of 18 is the value Insert is expected to pass on when Age holds DBNull.
            table.Columns.Add("Age", typeof(int)).DefaultValue = 18;
            return table.Rows.Add(7, DateTime.Today, "x", name, age);
        }

        [Fact]
        public void InsertUpdateAndDeleteCallTheRealObjectWithTheRowFromColumnThree()
        {
            // An empty connection string is enough here, because these calls act on the Person
            // object passed in.
            var updater = new PersonUpdater("");
            var person = new Person();
            DataRow row = PersonRow("علي", 30);

            Assert.True(updater.Insert(person, row));
            Assert.False(updater.Update(person, row));
            Assert.True(updater.Delete(person, row));
            // Insert got name and age, Update got only the name, and Delete got ItemID 7 from
            // column zero.
            Assert.Equal(new object[] { "علي 30", "update علي", 7 }, person.Calls);
            // A plain object has no matching Insert method, and the call is expected to return
            // false rather than throw.
            Assert.False(updater.Insert(new object(), row));
            // ObjectName is expected to be the subclass's type name.
            Assert.Equal("PersonUpdater", updater.ObjectName);

            // A null column hands on the column's default and leaves the row as it was.
            DataRow noAge = PersonRow("رضا", DBNull.Value);
            // AcceptChanges puts the row into the Unchanged state, so the later RowState check
            // shows that Insert wrote nothing back.
            noAge.AcceptChanges();
            Assert.True(updater.Insert(person, noAge));
            Assert.Equal("رضا 18", person.Calls.Last());
            Assert.Equal(DBNull.Value, noAge["Age"]);
            Assert.Equal(DataRowState.Unchanged, noAge.RowState);
        }

        [Fact]
        public void ListUpdatesPrefersAPositiveErrorID()
        {
            // LastUpdateID 9 is the fallback, and ErrorID wins only when it is positive. So with
            // ErrorID 5 the ID asked for is 5, and with ErrorID 0 it is 9 again.
            var updater = new PersonUpdater("") { LastUpdateID = 9 };
            updater.ListUpdates();
            Assert.Equal(9, updater.Asked);

            updater.ErrorID = 5;
            updater.ListUpdates();
            Assert.Equal(5, updater.Asked);

            updater.ErrorID = 0;
            updater.ListUpdates();
            Assert.Equal(9, updater.Asked);
        }

        [Fact]
        public void ListUpdatesGivesNullAndKeepsTheSqlExceptionWhenTheServerIsAway()
        {
            // The connection attempt is expected to fail within the short Connect Timeout and
            // raise a SqlException.
            var updater = new PersonUpdater("Data Source=localhost,1;Initial Catalog=People;Integrated Security=false;User ID=a;Password=b;Connect Timeout=3");

            // The failure comes back as a null DataSet. The exception is kept in UpdateException,
            // and LastException holds the same instance.
            Assert.Null(updater.ListUpdates());

            Assert.IsType<SqlException>(updater.UpdateException);
            Assert.Same(updater.LastException, updater.UpdateException);
        }

        [Fact]
        public void ConvertGivesSqlLiterals()
        {
            var updater = new PersonUpdater("");

            // Dates are quoted in year/month/day order, and the time parts are not padded, so 9, 5
            // and 3 become 9:5:3.
            Assert.Equal("'2026/12/03 9:5:3'", updater.Sql(new DateTime(2026, 12, 3, 9, 5, 3)));
            // Single quotes are doubled for SQL, while double quotes pass through unchanged.
            Assert.Equal("'O''Brien'", updater.Sql("O'Brien"));
            Assert.Equal("'say \"hi\"'", updater.Sql("say \"hi\""));
            Assert.Equal("1", updater.Sql(true));
            Assert.Equal("0", updater.Sql(false));
            // de-DE uses a comma as its decimal separator, so switching to it shows that numbers
            // are always written with a period. The finally block restores the culture so later
            // tests are not affected.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("1.5", updater.Sql(1.5));
                Assert.Equal("-1234.25", updater.Sql(-1234.25m));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal("42", updater.Sql(42));
            // A byte array is expected to convert to the literal null.
            Assert.Equal("null", updater.Sql(new byte[] { 1 }));
            Assert.Equal("nullnullnullnull", updater.NullSql());
        }

        [Fact]
        public void StyleRaisesOnlyRealChangesNamingThePart()
        {
            // Assignments that repeat the current value raise nothing. For example, the second
            // assignment of the same font adds no second Caption, and GridReadOnly raises no event
            // at all. Each remaining real change adds the part it touched to the list.
            var style = new Style();
            var items = new List<GridStyleChangeItem>();
            style.GridStyleChanged += (s, e) => items.Add(e);

            style.GridCaptionText = "";
            style.GridCaptionText = "عنوان";
            style.GridCaptionVisible = true;
            style.GridCaptionAlignment = ContentAlignment.MiddleLeft;
            style.RowHeaderWidth = 40;
            style.RowHeaderVisible = true;
            style.PreferedRowHeight = 20;
            style.PreferedColumnWidth = 100;
            style.PreferedColumnWidth = 90;
            style.ColumnHeaderVisible = false;
            style.GridReadOnly = true;
            var font = new Font("DejaVu Sans", 8);
            style.GridCaptionFont = font;
            style.GridCaptionFont = font;

            Assert.Equal(new[] { GridStyleChangeItem.Caption, GridStyleChangeItem.Caption, GridStyleChangeItem.RowHeader,
                GridStyleChangeItem.PreferedRowHeight, GridStyleChangeItem.PreferedColumnWidth,
                GridStyleChangeItem.ColumnHeaderVisible, GridStyleChangeItem.Caption }.Select(i => i.ToString()), items.Select(i => i.ToString()));
            // GridReadOnly still takes its new value even though no event named it.
            Assert.True(style.GridReadOnly);
        }

        [Fact]
        public void ThemeRaisesOnlyRealChangesNamingThePart()
        {
            // Ten assignments are expected to give seven events. Repeats raise nothing, such as
            // the second identical GridCaptionForeColor, and each real change names the part it
            // touched.
            var theme = new Theme();
            var items = new List<ThemeChangeItem>();
            theme.ThemeChanged += (s, e) => items.Add(e);

            theme.HeaderBackColor = SystemColors.Control;
            theme.HeaderBackColor = Color.Navy;
            theme.HeaderFont = new Font("DejaVu Sans", 8);
            theme.ForeColor = Color.Red;
            theme.AlternatingBackColor = Color.Gray;
            theme.GridSelectionForeColor = Color.Yellow;
            theme.GridBackgroundColor = Color.Green;
            theme.GridCaptionForeColor = Color.Blue;
            theme.GridCaptionForeColor = Color.Blue;
            theme.ThemeName = "new";

            Assert.Equal(new[] { ThemeChangeItem.Header, ThemeChangeItem.Header, ThemeChangeItem.CellsColor, ThemeChangeItem.AlternateBackColor,
                ThemeChangeItem.SelectionColor, ThemeChangeItem.Background, ThemeChangeItem.Caption }.Select(i => i.ToString()), items.Select(i => i.ToString()));
            // Checks the header and background colors of the static DarkBlueTheme and DefaultTheme
            // presets.
            Assert.Equal(Color.MidnightBlue, Theme.DarkBlueTheme.HeaderBackColor);
            Assert.Equal(SystemColors.AppWorkspace, Theme.DarkBlueTheme.GridBackgroundColor);
            Assert.Equal(SystemColors.Control, Theme.DefaultTheme.HeaderBackColor);
        }

        [Fact]
        public void ColumnStyleRaisesOnlyRealChanges()
        {
            // Eight assignments are expected to give five change events, because assignments that
            // leave the value as it was raise nothing.
            var column = new ColumnStyle("Name", "نام");
            int changes = 0;
            column.ColumnStyleChanged += (s, e) => changes++;

            column.HeaderText = "نام";
            column.HeaderText = "نام كامل";
            column.SecondHeaderText = "";
            column.Width = -1;
            column.Width = 80;
            column.NullText = "(تهي)";
            column.Format = "N0";
            column.GridColumnReadOnly = true;

            Assert.Equal(5, changes);
            // Equality compares only the mapped name. A different header text still counts as
            // equal, and a different name does not.
            Assert.Equal(new ColumnStyle("Name", "other"), column);
            Assert.NotEqual(new ColumnStyle("Age", "نام كامل"), column);
        }

        [Fact]
        public void ColumnStyleCollectionKeepsOrderInStepWithPosition()
        {
            // Add sets each style's Order to its index and sets its ColumnStyleCollection to the
            // collection.
            var styles = new ColumnStyleCollection();
            var a = new ColumnStyle("A", "a");
            var b = new ColumnStyle("B", "b");
            var c = new ColumnStyle("C", "c");
            styles.Add(a);
            styles.Add(b);
            styles.Add(c);
            Assert.Equal(new[] { 0, 1, 2 }, new[] { a.Order, b.Order, c.Order });
            Assert.Same(styles, b.ColumnStyleCollection);

            // Remove is not driven by Equals here. A copy that compares equal leaves the count at
            // 3, and only the added instance is removed.
            styles.Remove(new ColumnStyle("B", "copy"));
            Assert.Equal(3, styles.Count);
            styles.Remove(b);

            Assert.Equal(2, styles.Count);
            Assert.Same(c, styles[1]);
            // After a removal, each later style's Order shifts down to its new index. The removed
            // style gets Order -1 and a null collection.
            Assert.Equal(1, c.Order);
            Assert.Equal(-1, b.Order);
            Assert.Null(b.ColumnStyleCollection);
            // Reading past the end through the indexer gives null instead of throwing.
            Assert.Null(styles[2]);
        }

        [Fact]
        public void TheEventLogWritesListsAndClearsEvents()
        {
            // A unique file name keeps each run's log apart. A log with nothing written still
            // lists an empty Log table.
            var log = new TextFileLogBuilder("test-" + Guid.NewGuid().ToString("N") + ".log");
            Assert.Equal(0, log.GetEventLists().Tables["Log"].Rows.Count);

            // The first description contains markup characters and the second is null. The first
            // is expected to read back unchanged.
            log.Build(new DateTime(2026, 12, 13, 10, 30, 5), EventType.ErrorLog, "علي", "PC1", "خطا", "<b>a & b</b>");
            log.Build(new DateTime(2026, 12, 14), EventType.ErrorLog, "رضا", "PC2", "دوم", null);
            DataTable events = log.GetEventLists().Tables["Log"];

            Assert.Equal(2, events.Rows.Count);
            Assert.Equal(typeof(DateTime), events.Columns["EventDate"].DataType);
            Assert.Equal(typeof(int), events.Columns["EventType"].DataType);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 5), events.Rows[0]["EventDate"]);
            // EventType is stored as an int, and ErrorLog reads back as 0.
            Assert.Equal(0, events.Rows[0]["EventType"]);
            Assert.Equal("<b>a & b</b>", events.Rows[0]["EventDescription"]);
            Assert.Equal("رضا", events.Rows[1]["UserName"]);

            // After ClearEventList, the Log table that GetEventLists returns is empty.
            log.ClearEventList();
            Assert.Equal(0, log.GetEventLists().Tables["Log"].Rows.Count);
        }
    }
}
