/*
 * Drives the print dialog and the data grid printer through their own forms and checks what came
 * out. Each test gives a lambda for the dialog's form that sets controls, swaps the print
 * controller through reflection and clicks a button. It then opens the dialog with ShowDialog or
 * PrintDialog. Jobs that reach the printer are read back with Printed, as a page count or as words
 * with page numbers. Layout is checked in two ways: on preview page bitmaps, by matching runs of
 * ink against the width of the same text drawn alone, or by snapshotting the grid printer's
 * private cell collections after each page through PageWatcher.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRILIX.Data;
using EVRILIX.Globalization;
using Xunit;
using DataGridCell = EVRILIX.Data.DataGridCell;

namespace EVRILIX.Tests
{
    /// <summary>
    /// Jobs go to the CUPS PDF queue. Mono's PostScript output draws a unit (1/100 inch) as a
    /// point and clips text laid out in a rectangle wrongly, so the layout is read from pages drawn
    /// by a PreviewPrintController, which Mono draws as the page is meant to look.
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Printed.Clear
        /// waits for earlier jobs to leave the queue and then empties the output folder, so each
        /// test counts only its own job.
        /// </summary>
        public PrintTests()
        {
            Printed.Clear();
        }

        /// <summary>
        /// Formats today's Shamsi date with zero padding, for example year 1405, month 1, day 5 as
        /// "1405/01/05". The tests expect the printed date stamp to be exactly this string. The
        /// weekday out value is ignored.
        /// </summary>
        static string Today()
        {
            long y, m, d, w;
            new ShamsiCalendar().PersianDateDetail(DateTime.Now, out y, out m, out d, out w);
            return string.Format("{0:0000}/{1:00}/{2:00}", y, m, d);
        }

        /// <summary>
        /// The run of ink is as wide as the text drawn alone, give or take a pixel.
        /// </summary>
        static void InkOf(string text, Font font, int[] run)
        {
            int width = Printed.InkWidth(text, font);
            // run holds the first and last inked pixel columns. InkWidth measures the text's ink
            // in the same way on a blank bitmap. For example, a width of 40 accepts any run whose
            // ends differ by 39 to 41.
            Assert.InRange(run[1] - run[0], width - 1, width + 1);
        }

        static PrintDocument Document(Form form)
        {
            // Reads the form's printDocument field by reflection, so a test can replace its
            // PrintController before it clicks btnPrint.
            return (PrintDocument)form.GetType().GetField("printDocument").GetValue(form);
        }

        /// <summary>
        /// Keeps what each page held once it is drawn, while the job still goes to the printer.
        /// </summary>
        class PageWatcher : StandardPrintController
        {
            /// <summary>
            /// Must be set before printing starts, since every page end invokes it. PrintGrid uses
            /// it to copy the cells the page has just drawn.
            /// </summary>
            public Action EndPage;
            /// <summary>
            /// Counts the pages of the whole job, for the cap applied below.
            /// </summary>
            int pages;

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                EndPage();
                // A job whose pages never end stops here, so that its test fails instead of hanging.
                e.HasMorePages &= ++pages < 50;
                // By the time the base class ends the page, the cap has already been applied. On
                // the 50th call ++pages gives 50, and 50 < 50 is false, so a job stops after at
                // most 50 pages whatever the handler asked for.
                base.OnEndPage(document, e);
            }
        }

        [Fact]
        public void PrintSendsTheCallersPagesToThePrinter()
        {
            // PrintDate asks for the date stamp that is checked on both pages below.
            var dialog = new EVRILIX.Windows.Dialogs.PrintDialog { PrintDate = true };
            int pages = 0;
            dialog.PrintPage += (s, e) =>
            {
                // pages is incremented before drawing, so the first page draws BODY1. HasMorePages
                // is true only while fewer than 2 pages are done, which gives exactly two pages.
                e.Graphics.DrawString("BODY" + ++pages, new Font("DejaVu Sans", 10), Brushes.Black, e.MarginBounds.Location);
                e.HasMorePages = pages < 2;
            };
            UI.OnDialog("PrintDialogForm", form => UI.Click(form, "btnPrint"));

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            // Waits for the job's PDF and reads its words, each tagged with the page it sits on.
            List<PrintedWord> words = Printed.Words();

            Assert.Equal(2, Printed.PageCount());
            Assert.Equal(new[] { "BODY1", "BODY2" }, words.Where(w => w.Text.StartsWith("BODY")).Select(w => w.Text));
            // The date appears once on each page, so its page numbers come out as 1 then 2.
            Assert.Equal(new[] { 1, 2 }, words.Where(w => w.Text == Today()).Select(w => w.Page));
        }

        [Fact]
        public void HeaderFooterPageNumberAndDateStandWhereTheDialogPlacesThem()
        {
            // The assertions show the placeholders: [#] becomes the page number and [##] becomes
            // TotalPageNo, so page 1 shows HEAD1 and F1/12.
            var dialog = new EVRILIX.Windows.Dialogs.PrintDialog { HeaderText = "HEAD[#]", FooterText = "F[#]/[##]", PrintDate = true, MarginLeft = 15, TotalPageNo = 12 };
            var areas = new List<Rectangle>();
            dialog.PrintPage += (s, e) =>
            {
                // Records each page's margin area, so the header and footer bands can be measured
                // around it.
                areas.Add(e.MarginBounds);
                e.HasMorePages = areas.Count < 2;
            };
            var controller = new PreviewPrintController();
            UI.OnDialog("PrintDialogForm", form =>
            {
                // The controller is swapped before btnPrint is clicked, so the pages are drawn
                // into images rather than sent to the printer.
                Document(form).PrintController = controller;
                UI.Get<ComboBox>(form, "pagestyle").SelectedIndex = 0;
                UI.Click(form, "btnPrint");
            });
            // NeedPageCounting is false before the dialog is shown and true after this run with
            // these settings. The test checks only that change.
            Assert.False(dialog.NeedPageCounting());

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            Assert.True(dialog.NeedPageCounting());
            PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
            Assert.Equal(2, pages.Length);
            Font font = dialog.HeaderFont;
            // These are the edges expected in page units. The right, top and bottom edges are 100
            // in from a page 827 wide and 1169 high. The left edge of 60 is what the test expects
            // for MarginLeft = 15.
            int left = 60, right = 827 - 100, top = 100, bottom = 1169 - 100;
            for (int page = 1; page <= 2; page++)
            {
                var image = (Bitmap)pages[page - 1].Image;
                Rectangle area = areas[page - 1];
                // The margin area must span exactly from left to right. Only its top and height
                // depend on the header and footer.
                Assert.Equal(new Rectangle(left, area.Top, right - left, area.Height), area);
                // The header band and the footer band must each be 12 to 30 units tall.
                Assert.InRange(area.Top - top, 12, 30);
                Assert.InRange(bottom - area.Bottom, 12, 30);

                // Header: the text at the right, the date at the left.
                List<int[]> header = Printed.InkRuns(image, top, area.Top);
                Assert.Equal(2, header.Count);
                Assert.InRange(header[0][0], left, left + 3);
                InkOf(Today(), font, header[0]);
                Assert.InRange(header[1][1], right - 4, right);
                InkOf("HEAD" + page, font, header[1]);

                // Footer: the page number in the middle, the text at the right.
                List<int[]> footer = Printed.InkRuns(image, area.Bottom, bottom);
                Assert.Equal(2, footer.Count);
                // The page number must be centred: (60 + 727) / 2 = 393 in integer division, so
                // the run's midpoint must fall in 389..397.
                Assert.InRange((footer[0][0] + footer[0][1]) / 2, (left + right) / 2 - 4, (left + right) / 2 + 4);
                InkOf(page.ToString(), font, footer[0]);
                Assert.InRange(footer[1][1], right - 4, right);
                InkOf("F" + page + "/12", font, footer[1]);
            }
        }

        [Fact]
        public void PreviewPrintsNothingAndAPrintAfterItReachesThePrinter()
        {
            var dialog = new EVRILIX.Windows.Dialogs.PrintDialog();
            int pages = 0;
            string previewTitle = null;
            int filesAfterPreview = -1;
            // Odd calls ask for another page and even calls end the job, so each pass is two
            // pages. The preview pass plus the print pass gives the 4 calls checked below.
            dialog.PrintPage += (s, e) => e.HasMorePages = ++pages % 2 == 1;
            UI.OnDialog("PrintDialogForm", form =>
            {
                // Closing the preview brings PrintDialogForm up again, so a second lambda is given
                // for it. That lambda counts the printer's files before it clicks btnPrint.
                UI.OnDialog("printPreviewDialog1", preview =>
                {
                    previewTitle = preview.Text;
                    UI.Pump(1500);
                    preview.Close();
                    UI.OnDialog("PrintDialogForm", again =>
                    {
                        UI.Pump(2000);
                        filesAfterPreview = Printed.Files().Length;
                        UI.Click(again, "btnPrint");
                    });
                });
                UI.Click(form, "btnPreview");
            });

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            Assert.Equal("پيش نمايش", previewTitle);
            // No file before the real print shows that the preview sent nothing to the printer.
            // The final page count of 2 comes from the print pass alone.
            Assert.Equal(0, filesAfterPreview);
            Assert.Equal(4, pages);
            Assert.Equal(2, Printed.PageCount());
        }

        [Fact]
        public void CancelPrintsNothing()
        {
            var dialog = new EVRILIX.Windows.Dialogs.PrintDialog();
            int pages = 0;
            dialog.PrintPage += (s, e) => pages++;
            decimal shownTop = 0;
            UI.OnDialog("PrintDialogForm", form =>
            {
                // Reads the top margin the form shows before cancelling. The default checked below
                // is 25.
                shownTop = UI.Get<NumericUpDown>(form, "numTop").Value;
                UI.Click(form, "btnCancel");
            });

            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            // The PrintPage handler never ran, so no page was drawn for a cancelled dialog.
            Assert.Equal(0, pages);
            Assert.Equal(25m, shownTop);
        }

        static DataGridPrint GridPrint(int rows, RightToLeft rtl)
        {
            var table = new DataTable();
            table.Columns.Add("Code", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Price", typeof(decimal));
            for (int i = 1; i <= rows; i++)
                table.Rows.Add(i, i % 10 == 0 ? (object)DBNull.Value : "N" + i, 1000m + i + 0.5m);
            var style = new DataGridTableStyle { MappingName = table.TableName, HeaderBackColor = Color.Yellow };
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Code", HeaderText = "CODE", Width = 60 });
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Name", HeaderText = "NAME", Width = 150, NullText = "EMPTY" });
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Price", HeaderText = "PRICE", Width = 90, Format = "N2", FormatInfo = CultureInfo.InvariantCulture, Alignment = HorizontalAlignment.Right });
            return new DataGridPrint { TableStyles = style, DataView = table.DefaultView, RTL = rtl, Font = new Font("DejaVu Sans", 8) };
        }

        static EVRILIX.Windows.Dialogs.PrintDialog Printer(DataGridPrint print)
        {
            // Reads the private printDialog field so tests can check the TotalPageNo the grid
            // printer set on it.
            return (EVRILIX.Windows.Dialogs.PrintDialog)typeof(DataGridPrint).GetField("printDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(print);
        }

        static List<DataGridCell> Cells(DataGridPrint print, string field)
        {
            var cells = (DataGridCellCollection)typeof(DataGridPrint).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(print);
            // Copies the collection's current entries into a new list, so each page keeps its own
            // snapshot.
            return Enumerable.Range(0, cells.Count).Select(i => cells[i]).ToList();
        }

        /// <summary>
        /// Prints the grid with a footer and no page number, keeping each page's header cells and
        /// row cells.
        /// </summary>
        static List<List<DataGridCell>[]> PrintGrid(DataGridPrint print, string footer)
        {
            var pages = new List<List<DataGridCell>[]>();
            UI.OnDialog("PrintDialogForm", form =>
            {
                // After each page the watcher stores two lists: index 0 holds the header cells and
                // index 1 holds the row cells, in the order they were laid out.
                Document(form).PrintController = new PageWatcher { EndPage = () => pages.Add(new[] { Cells(print, "headerCell"), Cells(print, "dcc") }) };
                UI.Get<TextBox>(form, "txtFooter").Text = footer;
                UI.Get<CheckBox>(form, "checkBox1").Checked = false;
                UI.Click(form, "btnPrint");
            });
            // PrintDialog returns true because the form's print button was clicked.
            Assert.True(print.PrintDialog());
            return pages;
        }

        [Fact]
        public void DataGridPrintSplitsTheRowsOverPagesUnderTheHeaderCells()
        {
            DataGridPrint print = GridPrint(150, RightToLeft.Yes);

            List<List<DataGridCell>[]> pages = PrintGrid(print, "[##]");

            Assert.InRange(pages.Count, 2, 6);
            // With [##] in the footer, TotalPageNo is set to the real page count and equals the
            // pages seen.
            Assert.Equal(pages.Count, Printer(print).TotalPageNo);
            Assert.Equal(pages.Count, Printed.PageCount());
            var rows = new List<string[]>();
            // Rows start at the bottom of the first header cell. Each page's first row must start
            // at this same height, so the header is repeated on every page.
            float rowsTop = pages[0][0][0].Y2;
            foreach (List<DataGridCell>[] page in pages)
            {
                // Right to left: the first column, CODE, is laid out last, at the right.
                Assert.Equal(new[] { "PRICE", "NAME", "CODE" }, page[0].Select(c => c.Text));
                Assert.True(page[0][0].X2 <= page[0][1].X1 && page[0][1].X2 <= page[0][2].X1);
                Assert.Equal(Color.Yellow, page[0][0].BackColor);
                Assert.Equal(rowsTop, page[1][0].Y1);
                // Rows must end above 1169 - 100 - 12 = 1057, which leaves space for the footer.
                Assert.True(page[1].Max(c => c.Y2) < 1169 - 100 - 12);
                for (int i = 0; i < page[1].Count; i += 3)
                    rows.Add(new[] { page[1][i + 2].Text, page[1][i + 1].Text, page[1][i].Text });
            }
            // All 150 codes appear once and in order, so no row is lost or repeated across the
            // page breaks.
            Assert.Equal(Enumerable.Range(1, 150).Select(i => i.ToString()), rows.Select(r => r[0]));
            Assert.Equal(new[] { "17", "N17", "1,017.50" }, rows[16]);
            Assert.Equal(new[] { "20", "EMPTY", "1,020.50" }, rows[19]);
            // In right-to-left mode the PRICE cell, whose column is set to Right, carries Near and
            // the NAME cell carries Far. The left-to-right test below sees PRICE as Far.
            Assert.Equal(StringAlignment.Near, pages[0][1][0].StringFormat.Alignment);
            Assert.Equal(StringAlignment.Far, pages[0][1][1].StringFormat.Alignment);
        }

        [Fact]
        public void DataGridPrintLaysColumnsLeftToRightWhenRtlIsNo()
        {
            DataGridPrint print = GridPrint(3, RightToLeft.No);

            List<List<DataGridCell>[]> pages = PrintGrid(print, "");

            Assert.Single(pages);
            Assert.Equal(new[] { "CODE", "NAME", "PRICE" }, pages[0][0].Select(c => c.Text));
            // In left-to-right mode the first column, CODE, starts at X = 100.
            Assert.Equal(100f, pages[0][0][0].X1);
            Assert.Equal(new[] { "1", "N1", "1,001.50", "2", "N2", "1,002.50", "3", "N3", "1,003.50" }, pages[0][1].Select(c => c.Text));
            Assert.Equal(StringAlignment.Far, pages[0][1][2].StringFormat.Alignment);
            // An empty footer has no [##], so TotalPageNo stays 0.
            Assert.Equal(0, Printer(print).TotalPageNo);
        }

        [Fact]
        public void ARowTallerThanThePageTakesAPageOfItsOwn()
        {
            DataGridPrint print = GridPrint(3, RightToLeft.Yes);
            // 3000 words make row 2 taller than one page.
            print.DataView.Table.Rows[1]["Name"] = string.Join(" ", Enumerable.Repeat("word", 3000));

            Assert.Equal(3, PrintGrid(print, "").Count);
            // The second print uses [##], so the page count is also stored in TotalPageNo.
            List<List<DataGridCell>[]> counted = PrintGrid(print, "[##]");

            Assert.Equal(3, counted.Count);
            Assert.Equal(3, Printer(print).TotalPageNo);
            // In right-to-left mode the CODE of a page's first row is its third row cell, so each
            // of the three pages begins with a different row.
            Assert.Equal(new[] { "1", "2", "3" }, counted.Select(page => page[1][2].Text));
        }

        [Fact]
        public void DataGridPrintCancelReturnsFalse()
        {
            DataGridPrint print = GridPrint(3, RightToLeft.Yes);
            UI.OnDialog("PrintDialogForm", form => UI.Click(form, "btnCancel"));

            // Cancelling the grid printer's dialog makes PrintDialog return false.
            Assert.False(print.PrintDialog());
        }
    }
}
