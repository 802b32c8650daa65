/*
 * Prints the rows of a DataView as a table, using a DataGridTableStyle for the columns and a print
 * dialog whose page events drive the layout. PrintDialog() creates the dialog, hooks BeginPrint,
 * PrintPage and EndPrint, and shows it. BeginPrint clears the Initialize flag. The first PrintPage
 * of each job then scales the column widths to the margin width, builds the header cells once and
 * may count pages. Every page redraws those header cells and fills the space below them with rows,
 * and the row field carries the next row index from page to page. DataGridCell draws one rectangle
 * of text, and DataGridCellCollection is an ArrayList-backed list of cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVRILIX.Drawing;
using EVRILIX.Windows.Dialogs;
using EVRILIX.Windows.Forms;
using EVRILIX.Data;
using EVRILIX.Windows.DataGrid;
using System.Windows.Forms.Design;
using System.ComponentModel;


namespace EVRILIX.Data
{
    public class DataGridPrint
    {
        #region Variables 

        /// <summary>
        /// Rows to print, read in the view's own order; its Count decides when printing stops.
        /// </summary>
        DataView dataView;
        /// <summary>
        /// Supplies the column widths, header text and colours, alignment, mapping names and null
        /// text; it must be set before printing, because the page handler dereferences it directly.
        /// </summary>
        DataGridTableStyle tableStyle;
        /// <summary>
        /// Header cells placed along the top margin; they are built once per job and redrawn on
        /// every page.
        /// </summary>
        DataGridCellCollection headerCell;
        /// <summary>
        /// Height of the tallest header text; the body of each page starts this far below the top
        /// margin.
        /// </summary>
        float headerHeight;
        /// <summary>
        /// Cells for the rows of the page being printed; it is rebuilt for each page that has rows
        /// left.
        /// </summary>
        DataGridCellCollection dcc;
        /// <summary>
        /// Index of the first row not yet printed, carried from one PrintPage call to the next.
        /// </summary>
        int row = 0;

        /// <summary>
        /// Printed width of each column in page units, indexed like GridColumnStyles and filled by
        /// SetColumnWidth.
        /// </summary>
        float[] ColumnWidth;
        /// <summary>
        /// Stays false until the first page of the current job has done its one-time layout.
        /// </summary>
        bool Initialize = false; 
        private EVRILIX.Windows.Dialogs.PrintDialog printDialog;
        
        /// <summary>
        /// With Yes, columns are placed from the last to the first, starting at the left margin,
        /// and text runs right to left.
        /// </summary>
        System.Windows.Forms.RightToLeft rtl = System.Windows.Forms.RightToLeft.Yes;
        /// <summary>
        /// Cell font shared by every data cell; header cells get bold copies of it.
        /// </summary>
        Font font = new Font("tahoma", 8f);
        #endregion

        #region Print Options
        public DataGridPrint()
        {
        }

        public DataGridTableStyle TableStyles
        {
            get
            {
                return tableStyle;
            }
            set
            {
                tableStyle = value;
            }
        }

        public DataView DataView
        {
            get
            {
                return dataView;
            }
            set
            {
                dataView = value;
            }
        }

        public RightToLeft RTL
        {
            get
            {
                return rtl;
            }
            set
            {
                rtl = value;
            }
        }
        public Font Font
        {

            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        #endregion
        
        #region Print Methode

        /// <summary>
        /// Creates a new dialog on every call, so handlers are never added twice to one instance.
        /// It returns false only when the dialog reports Cancel; any other result returns true.
        /// </summary>
        public bool PrintDialog()
        {
            printDialog = new EVRILIX.Windows.Dialogs.PrintDialog();
            printDialog.HeaderFont = font; 
            printDialog.FooterFont = font;
            
            printDialog.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDialog_BeginPrint);
            printDialog.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDialog_PrintPage);
            printDialog.EndPrint += new System.Drawing.Printing.PrintEventHandler(printDialog_EndPrint);

            headerCell = new DataGridCellCollection();
            if (printDialog.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Print Events
        void printDialog_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Forces the next PrintPage to redo the layout, so a second print from the same dialog
            // starts again at row 0 with fresh header cells.
            Initialize = false; 
        }

        void printDialog_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (!Initialize)
            {
                headerCell = new DataGridCellCollection();
                dcc = new DataGridCellCollection();
                // Widths must exist before the header cells and the page count are built, because
                // both measure text against ColumnWidth.
                SetColumnWidth(e.MarginBounds.Width);

                headerHeight = CreateHeaderCells(e.Graphics, e.MarginBounds.X, e.MarginBounds.Y);
                row = 0;

                // Counting walks and measures every row, so it runs only when the dialog asks for
                // a total.
                if (printDialog.NeedPageCounting())
                {
                    printDialog.TotalPageNo = PageCount(e.Graphics, e.MarginBounds.X, e.MarginBounds.Y + headerHeight, e.MarginBounds.Height - headerHeight);
                }
                Initialize = true;
            }

            DrawCells(e.Graphics, headerCell);
            // Lays out rows from the stored index in the space left under the header and returns
            // the next unprinted index.
            row = CreateDataGridCell(e.Graphics, e.MarginBounds.X, e.MarginBounds.Y + headerHeight, e.MarginBounds.Height - headerHeight, row);
            DrawCells(e.Graphics, dcc);

            // For example, with 45 rows where 20 fit per page, the returned indexes are 20, 40 and
            // 45, so the third page ends the job.
            e.HasMorePages = row < dataView.Count;

        
        }

        void printDialog_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The header cells' bold fonts were made for this job alone.
            for (int i = 0; i < headerCell.Count; i++)
            {
                headerCell[i].Font.Dispose();
            }
        }

       
     
        protected void BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        protected void PagePrint(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        protected void EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        

        private bool PrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            return false;
        }
        #endregion

        #region Private Methode
        private float[] ColumnRelativeWidth()
        {
            float[] width = new float[1];

            return width;
        }

        private bool DrawTableHeader(System.Drawing.Graphics g)
        {
            return true;
        }

        private bool DrawTableRow(System.Drawing.Graphics g, int RowNo)
        {
            return true;
        }

        private void DrawLines(System.Drawing.Graphics g, float Y1, float Y2)
        {

        }

        /// <summary>
        /// Shares the page width among the columns in proportion to their grid widths; a column
        /// with a width of 0 or less counts as PreferredColumnWidth. For example, widths 100, 0
        /// (preferred 75) and 25 total 200, so a 600-unit page gives 300, 225 and 75, which add up
        /// to the page width.
        /// </summary>
        private void SetColumnWidth(float pageWidth)
        {
            int TabelstyleCols = tableStyle.GridColumnStyles.Count;
            int totalColumnWidth = 0;
            int i = 0;

            for (i = 0; i < TabelstyleCols; i++)
            {
                if (tableStyle.GridColumnStyles[i].Width > 0)
                { totalColumnWidth += tableStyle.GridColumnStyles[i].Width; }
                else
                {
                    totalColumnWidth += tableStyle.PreferredColumnWidth;
                }
            }

            ColumnWidth = new float[TabelstyleCols];

            for (i = 0; i < TabelstyleCols; i++)
            {
                if (tableStyle.GridColumnStyles[i].Width > 0)
                { ColumnWidth[i] = (tableStyle.GridColumnStyles[i].Width * pageWidth) / totalColumnWidth;}
                else
                {
                    ColumnWidth[i] = (tableStyle.PreferredColumnWidth * pageWidth) / totalColumnWidth;
                }
            }
        }

        /// <summary>
        /// First measures every header text against its column width to find the tallest one, then
        /// builds one cell per column, all of that height. Null header texts are skipped while
        /// measuring, so if every header is null the height is 0.
        /// </summary>
        private float CreateHeaderCells(Graphics g, float x, float y)
        {
              

            int TabelstyleCols = tableStyle.GridColumnStyles.Count;
            float maxHeaderHeight = 0;
            StringFormat sf = GetStringFormat();
            Font headerFont = GetHeaderFont();

            //find larger column HeaderHeigth
            for (int i = 0; i < TabelstyleCols; i++)
            {
                if (tableStyle.GridColumnStyles[i].HeaderText != null)
                {
                    float h = GetTextHeight(g, headerFont, tableStyle.GridColumnStyles[i].HeaderText, sf, ColumnWidth[i]);
                    if (h > maxHeaderHeight)
                    {
                        maxHeaderHeight = h;
                    }
                }
            }
            // The bold font here is used only for measuring; CreateHeader gives each cell its own
            // font.
            headerFont.Dispose();
            sf.Dispose();

            //create printable Header cell for each column
            if (rtl == RightToLeft.Yes)
            {
                // Walking the columns from last to first while x grows to the right puts the last
                // column at the left margin and the first column at the right edge.
                for (int i = TabelstyleCols - 1; i > -1; i--)
                {
                    CreateHeader(y, ref x, maxHeaderHeight, i);
                }
            }
            else
            {
                for (int i = 0; i < TabelstyleCols; i++)
                {
                    CreateHeader(y, ref x, maxHeaderHeight, i);
                }
            }

            return maxHeaderHeight;
        }

        /// <summary>
        /// Places column i at x and moves x past it, so the next call puts its cell right beside
        /// this one. Each cell owns a new bold Font, which EndPrint disposes, and its own
        /// StringFormat.
        /// </summary>
        private void CreateHeader(float y, ref float x, float maxHeaderHeight, int i)
        {
            DataGridCell c = new DataGridCell(GetHeaderFont(), tableStyle.GridColumnStyles[i].HeaderText, new RectangleF(x, y, ColumnWidth[i], maxHeaderHeight), tableStyle.HeaderBackColor, tableStyle.HeaderForeColor, GetStringFormat(i));
            headerCell.Add(c);
            x = x + ColumnWidth[i];
        }

        /// <summary>
        /// Fills one page, starting at startRow, with rows stacked from y. Every cell in a row gets
        /// that row's tallest measured height. If startRow is already past the end, it returns the
        /// row count without rebuilding dcc. On an empty view the first page therefore draws only
        /// the header, from the empty collection made during initialization.
        /// </summary>
        private int CreateDataGridCell(Graphics g, float x, float y, float h, int startRow)
        {
            int dataViewRowCount = dataView.Count;

            if (startRow >= dataViewRowCount)
            {
                return dataViewRowCount;
            }

            float height = 0;
            int columnCount = tableStyle.GridColumnStyles.Count;
            int currentRow = startRow;
            float maxCellHeight = GetMaxCellHeight(g, currentRow);

           

            dcc = new DataGridCellCollection();

            // The strict less-than means a row exactly as tall as the space left goes to the next
            // page. A row taller than the whole area still takes a page of its own, so every page
            // moves on.
            while (height + maxCellHeight < h || height == 0)
            {
                // Each row starts again at the left margin.
                float xPos = x;
            
                if(rtl==RightToLeft.Yes)
                {
                    for (int i = columnCount-1; i>=0 ; i--)
                    {
                        // Data cells always print black text on white and hold a reference to the
                        // shared cell font.
                        DataGridCell c2 = new DataGridCell(GetCellFont(), GetDisplayText(currentRow, i), new RectangleF(xPos, y + height, ColumnWidth[i], maxCellHeight), Color.White, Color.Black, GetStringFormat(i));
                        xPos += ColumnWidth[i];
                        dcc.Add(c2);
                    }
                }
                else
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        DataGridCell c2 = new DataGridCell(GetCellFont(), GetDisplayText(currentRow, i), new RectangleF(xPos, y + height, ColumnWidth[i], maxCellHeight), Color.White, Color.Black, GetStringFormat(i));
                        xPos += ColumnWidth[i];
                        dcc.Add(c2);
                    }
                }

                height += maxCellHeight;
                currentRow++;
                // Returning here avoids measuring a row index that does not exist. For example,
                // with h = 100 and rows 30 high, rows land at 0, 30 and 60, then 90 + 30 is not
                // under 100, so the page stops.
                if (currentRow == dataViewRowCount)
                {
                    return dataViewRowCount;
                }
                maxCellHeight = GetMaxCellHeight(g, currentRow);
            }
            return currentRow;
        }

        /// <summary>
        /// Repeats the fitting rule of CreateDataGridCell without building cells, so the count
        /// matches the pages that are actually printed.
        /// </summary>
        private int PageCount(Graphics g, float x, float y, float h)
        {

            // Starts at 1, so an empty view still counts the one header-only page that gets
            // printed.
            int pageCount = 1;
            int dataViewRowCount = dataView.Count;
            int columnCount = tableStyle.GridColumnStyles.Count;
            int currentRow = 0;

            while (currentRow < dataViewRowCount)
            {
                float height = 0;
                float maxCellHeight = GetMaxCellHeight(g, currentRow);

                while (height + maxCellHeight < h || height == 0)
                {
                    height += maxCellHeight;
                    currentRow++;
                    if (currentRow == dataViewRowCount)
                    {
                        return pageCount;
                    }
                    maxCellHeight = GetMaxCellHeight(g, currentRow);
                }
                // The inner loop stopped on a row that does not fit, so that row opens the next
                // page; its height is measured again at the top of the outer loop.
                pageCount++;
            }
            return pageCount;
        }

        /// <summary>
        /// Height of the text wrapped to a box of this width. The width is cut to a whole number,
        /// so 120.8 measures as 120.
        /// </summary>
        private float GetTextHeight(Graphics g, Font font, string text, StringFormat sf, float width)
        {
            return g.MeasureString(text, font, (int)width, sf).Height;
        }

        /// <summary>
        /// Format used only for measuring: overflow ends in an ellipsis and only whole lines are
        /// laid out. Callers dispose it.
        /// </summary>
        private StringFormat GetStringFormat() 
        {
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;

            if (rtl == RightToLeft.Yes)
            {
                sf.FormatFlags = sf.FormatFlags | StringFormatFlags.DirectionRightToLeft;
            }
            return sf;
        }

        /// <summary>
        /// Like the plain format, but also aligns the text as the column specifies. Right-to-left
        /// layout takes the alignment from DrawUtility's right-to-left mapping. The returned object
        /// is kept by the cell that uses it.
        /// </summary>
        private StringFormat GetStringFormat(int index) 
        {
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            if (rtl == RightToLeft.Yes)
            {
                sf.FormatFlags = sf.FormatFlags | StringFormatFlags.DirectionRightToLeft;
                sf.Alignment = DrawUtility.GetRTLHorizontalAlignment(tableStyle.GridColumnStyles[index].Alignment);
            }
            else
            {
                sf.Alignment = DrawUtility.GetHorizontalAlignment(tableStyle.GridColumnStyles[index].Alignment);
            }
            return sf;
        }

        /// <summary>
        /// Row height is the tallest of the row's cell texts, each measured in its own column
        /// width. The row parameter hides the field of the same name.
        /// </summary>
        private float GetMaxCellHeight(Graphics g, int row)
        {
            float maxCellHeight = 0;
            int i;
            int totalColumns = tableStyle.GridColumnStyles.Count;
            StringFormat sf = GetStringFormat();

            for (i = 0; i < totalColumns; i++)
            {
                float h = GetTextHeight(g, GetCellFont(), GetDisplayText(row, i), sf, ColumnWidth[i]);
                if (h > maxCellHeight)
                {
                    maxCellHeight = h;
                }
            }
            sf.Dispose();
            return maxCellHeight;
        }

        /// <summary>
        /// Returns the column's NullText when the mapping name is not a table column or the value
        /// is DBNull. Text box columns format the value with their Format and FormatInfo through
        /// DataUtility.GetString; other column styles use ToString. The row index refers to the
        /// view's order, not to the table's.
        /// </summary>
        private string GetDisplayText(int row, int col)
        {
            
                string tx = tableStyle.GridColumnStyles[col].NullText;
                if (dataView.Table.Columns.Contains(tableStyle.GridColumnStyles[col].MappingName))
                {
                    if (dataView[row][tableStyle.GridColumnStyles[col].MappingName] != DBNull.Value)
                    {
                        if (tableStyle.GridColumnStyles[col] is DataGridTextBoxColumn)
                        {
                            
                                tx = DataUtility.GetString(dataView[row][tableStyle.GridColumnStyles[col].MappingName], ((DataGridTextBoxColumn)tableStyle.GridColumnStyles[col]).Format, ((DataGridTextBoxColumn)tableStyle.GridColumnStyles[col]).FormatInfo);
                            
                        }
                        else
                        {
                            
                                tx = dataView[row][tableStyle.GridColumnStyles[col].MappingName].ToString();
                        }
                    }
                    
                }

                return tx;
        }
        
        private Font GetHeaderFont() 
        {
            // A new bold Font is created on every call; the caller disposes of it.
            return new Font(font.FontFamily, font.Size,FontStyle.Bold);
        }

        /// <summary>
        /// Hands out the shared font itself rather than a copy, and EndPrint leaves it undisposed.
        /// </summary>
        private Font GetCellFont() 
        {
            return font;
        }

        private void DrawCells(Graphics g, DataGridCellCollection dcc)
        {
            {
                int i;
                int total = dcc.Count;
                for (i = 0; i < total; i++)
                {
                    DrawCell(g, dcc[i]);
                }
            }
        }

        private void DrawCell(Graphics g, DataGridCell cell)
        {
            cell.DrawCell(g);
        }

        #endregion
    }

    /// <summary>
    /// One printable rectangle: a background fill, four border lines and text wrapped inside it.
    /// The static defaults are single shared objects that every instance built by the shorter
    /// constructors uses.
    /// </summary>
    public class DataGridCell
    {
        public static Font DefaultFont = new Font("tahoma", 8f);
        /// <summary>
        /// The default format lays text out right to left.
        /// </summary>
        public static StringFormat DefaultStringFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);

        public Font Font;
        public Color BackColor = Color.Transparent;
        public Color ForeColor = Color.Black;
        public Color BorderColor = Color.Transparent;
        public string Text;
        public RectangleF rect;
        public StringFormat StringFormat;

        /// <summary>
        /// Gives an empty 100 by 100 cell at the origin.
        /// </summary>
        public DataGridCell()
            : this(DefaultFont, "", new RectangleF(0, 0, 100, 100), Color.Transparent, Color.Black, Color.Transparent, DefaultStringFormat)
        { }

        public DataGridCell(string text, RectangleF rect)
            : this(DefaultFont, text, rect, Color.Transparent, Color.Black, Color.Transparent, DefaultStringFormat)
        { }

        public DataGridCell(string text, RectangleF rect, StringFormat sf)
            : this(DefaultFont, text, rect, Color.Transparent, Color.Black, Color.Transparent, sf)
        { }

        public DataGridCell(Font font, string text, RectangleF rect, StringFormat sf)
            : this(font, text, rect, Color.Transparent, Color.Black, Color.Transparent, sf)
        { }

        public DataGridCell(Font font, string text, RectangleF rect, Color backColor, Color foreColor, StringFormat sf)
            : this(font, text, rect, backColor, foreColor, Color.Transparent, sf)
        { }

        public DataGridCell(string text, RectangleF rect, Color backColor, Color borderColor)
            : this(DefaultFont, text, rect, backColor, Color.Black, borderColor, DefaultStringFormat)
        { }

        public DataGridCell(string text, RectangleF rect, Color backColor, Color borderColor, StringFormat sf)
            : this(DefaultFont, text, rect, backColor, Color.Black, borderColor, sf)
        { }

        /// <summary>
        /// Every other constructor chains to this one; the border is Transparent unless one is
        /// passed in.
        /// </summary>
        public DataGridCell(Font font, string text, RectangleF rect, Color backColor, Color foreColor, Color borderColor, StringFormat sf)
        {
            Font = font;
            Text = text;
            this.rect = rect;
            BackColor = backColor;
            ForeColor = foreColor;
            BorderColor = borderColor;
            StringFormat = sf;
        }

        /// <summary>
        /// Draws the fill first, then the borders, then the text, so the text stays on top. Brushes
        /// and the pen are made and disposed on each call. DataGridPrint builds its cells with the
        /// six-argument constructor, so their border pen is transparent and leaves no mark.
        /// </summary>
        public void DrawCell(Graphics g)
        {
            Brush backBrush = new SolidBrush(BackColor);
            Brush foreBrush = new SolidBrush(ForeColor);
            Pen borderPen = new Pen(BorderColor);
            g.FillRectangle(backBrush, rect);
            g.DrawLine(borderPen, X1, Y1, X2, Y1);
            g.DrawLine(borderPen, X1, Y2, X2, Y2);
            g.DrawLine(borderPen, X1, Y1, X1, Y2);
            g.DrawLine(borderPen, X2, Y1, X2, Y2);
            g.DrawString(Text, Font, foreBrush, rect, StringFormat);
            backBrush.Dispose();
            foreBrush.Dispose();
            borderPen.Dispose();
        }
        /// <summary>
        /// Edges of the cell rectangle, used as end points for the border lines.
        /// </summary>
        public float X1 { get { return rect.X; } }
        public float X2 { get { return rect.X + rect.Width; } }
        public float Y1 { get { return rect.Y; } }
        public float Y2 { get { return rect.Y + rect.Height; } }
    }

    public class DataGridCellCollection
    {
        private ArrayList collection = new ArrayList();
        public event CollectionChangeEventHandler CollectionChanged;

        private void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }

        public DataGridCellCollection()
        {
        }

        /// <summary>
        /// Out-of-range indexes return null instead of throwing. A set outside the range does
        /// nothing, and a set raises Refresh only when it stores a different reference.
        /// </summary>
        public DataGridCell this[int index]
        {
            get
            {
                if (index < 0)
                    return null;
                if (index >= collection.Count)
                    return null;
                return (DataGridCell)collection[index];
            }
            set
            {
                if (index < 0)
                    return;
                if (index >= collection.Count)
                    return;
                if (collection[index] != value)
                {
                    collection[index] = value;
                    OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, value));
                }
            }
        }

        public int Count
        {
            get
            {
                return collection.Count;
            }
        }

        /// <summary>
        /// Returns the new item's index from the ArrayList and then raises Add.
        /// </summary>
        public int Add(DataGridCell cell)
        {
            int i = collection.Add(cell);
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, cell));
            return i;
        }

        /// <summary>
        /// Raises Remove even when the cell was not in the list.
        /// </summary>
        public void Remove(DataGridCell cell)
        {
            collection.Remove(cell);
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, cell));
        }

        /// <summary>
        /// An out-of-range index is ignored without raising the event; a removal raises Remove with
        /// a null element.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0)
                return;
            if (index >= collection.Count)
                return;
            collection.RemoveAt(index);
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, null));
        }

        public void Clear()
        {
            collection.Clear();
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        public bool Contains(DataGridCell columnStyle)
        {
            return collection.Contains(columnStyle);
        }

        public int IndexOf(object obj)
        {
            return collection.IndexOf(obj);
        }

        public int IndexOf(object obj, int startIndex)
        {
            return collection.IndexOf(obj, startIndex);
        }

        public int IndexOf(object obj, int startIndex, int count)
        {
            return collection.IndexOf(obj, startIndex, count);
        }

        /// <summary>
        /// Draws the cells in list order and matches DataGridPrint.DrawCells.
        /// </summary>
        public void DrawCells(Graphics g)
        {
            {
                int i;
                int total = this.Count;
                for (i = 0; i < total; i++)
                {
                    this[i].DrawCell(g);
                }
            }
        }
    }
}
