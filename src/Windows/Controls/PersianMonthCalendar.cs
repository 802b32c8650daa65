/*
 * Shows one Persian (Solar Hijri) month as a right-to-left grid of 42 day cells and lets the user
 * pick a date or a range by mouse or keyboard. selectionstart and selectionend hold the selection.
 * SelectionChanged turns them into the shown month, its layout fields and the highlighted cell
 * range. DrawCell then paints each cell straight onto pnlCal, whether from a Paint event or
 * directly during a drag. Measure sizes everything from the font, and ArrangeControls places the
 * child controls in a grid ten cells high. A hidden TextBox holds keyboard focus, so every key
 * press goes through Box_KeyDown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVRILIX.Globalization;

namespace EVRILIX.Windows.Controls
{
	public class PersianMonthCalendar : System.Windows.Forms.UserControl
	{
		#region "EventHandlers"
		public event System.Windows.Forms.DateRangeEventHandler DateChanged;

		public event System.Windows.Forms.DateRangeEventHandler DateSelected;
		#endregion

		/// <summary>
		/// Day-name header labels. Index i is centred over column 6 - i, so index 0 sits over the
		/// rightmost column, where cell 1 is drawn.
		/// </summary>
		private System.Windows.Forms.Label[] WeekDay;

		/// <summary>
		/// One label per grid row, shown in an extra column left of the grid when ShowWeekNumbers
		/// is on. SelectionChanged fills each one with the week number of the first cell of its
		/// row.
		/// </summary>
		private System.Windows.Forms.Label[] WeekNumbers;

		private System.Windows.Forms.Panel pnlTitle;
		private ArrowButton Previous;
		private ArrowButton Next;
		private System.Windows.Forms.Panel pnlCal;
		private System.Windows.Forms.Label lblToday;
		private System.Windows.Forms.Label lblMonth;

		/// <summary>
		/// A text box that ArrangeControls moves just below the control's visible height. It takes
		/// focus on clicks so that arrow, page and Enter keys reach Box_KeyDown.
		/// </summary>
		private System.Windows.Forms.TextBox Box;
        private System.ComponentModel.Container components = null;

		private System.Drawing.Font BoldFont;

		/// <summary>
		/// The cell under the mouse while a left-button drag is in progress. -1 means no drag, and
		/// pnlCal_MouseUp and pnlCal_MouseMove check for that value.
		/// </summary>
		private int selectedcell = -1;

		/// <summary>
		/// Grid cells (1 to 42) of the selection's first and last day and of today, set by DayPos.
		/// A value outside 1 to 42 means the date is not on the shown grid.
		/// </summary>
		private int start;
		private int end;
		private int today;

		/// <summary>
		/// Cell where the current drag began. SelectChange keeps it as one end of the range while
		/// the other end follows the mouse.
		/// </summary>
		private int selectionstartcell;

		/// <summary>
		/// firstDayCell is the cell where day 1 of the shown month falls. previousMonthLength is the
		/// length of the previous month and monthLength the length of the shown month.
		/// SelectionChanged sets all three.
		/// </summary>
		private long firstDayCell;
		private long previousMonthLength;
		private long monthLength;
		private long CurrentYear;
		private long CurrentMonth;

		private int ControlWidth = 325;
		private int ControlHeight = 150;

		private int CellWidth;
		private int CellHeight;

		private System.Drawing.Color titleFColor = System.Drawing.SystemColors.ActiveCaptionText;
		private System.Drawing.Color titleBColor = System.Drawing.SystemColors.ActiveCaption;
		private System.Drawing.Color trailingFColor = System.Drawing.SystemColors.GrayText;

		/// <summary>
		/// Holds the allowed span in days, which is one less than the public MaxSelectionCount. At
		/// 0 only a single day can be selected.
		/// </summary>
		private int maxSelectionCount;

		private System.DateTime[] annuallyBoldedDates;
		private System.DateTime[] boldedDates;
		private System.DateTime[] monthlyBoldedDates;

		private System.DateTime selectionstart;
		private System.DateTime selectionend;

		private System.DateTime minDate = PersianDate.FromPersianDate("1300/01/01");
		private System.DateTime maxDate = PersianDate.FromPersianDate("1500/01/01");

		private int scrollchange = 1;

		private bool showToday = true;
		private bool showTodayCircle = true;
		private bool showWeekNumbers;

		public System.DateTime[] AnnuallyBoldedDates
		{
			get
			{
				return annuallyBoldedDates;
			}
			set
			{
				annuallyBoldedDates = value;
			}
		}

		public System.DateTime[] BoldedDates
		{
			get
			{
				return boldedDates;
			}
			set
			{
				boldedDates = value;
			}
		}

		public System.DateTime MaxDate
		{
			get
			{
				return maxDate;
			}
			set
			{
				maxDate = value;
			}
		}

		/// <summary>
		/// The setter ignores values below 1. It stores value - 1 and trims an existing selection
		/// that is longer. Example: setting 3 stores 2, so a selection of five days keeps only its
		/// first three.
		/// </summary>
		[DefaultValue(0)]
		public int MaxSelectionCount
		{
			get
			{
				return maxSelectionCount + 1;
			}
			set
			{
				if (value > 0)
				{
					maxSelectionCount = value - 1;
					if (selectionend.ToOADate() - selectionstart.ToOADate() > maxSelectionCount)
					{
						selectionend = selectionstart.AddDays(maxSelectionCount);
						SelectionChanged();
					}
				}
			}
		}

		public System.DateTime MinDate
		{
			get
			{
				return minDate;
			}
			set
			{
				minDate = value;
			}
		}

		public System.DateTime[] MonthlyBoldedDates
		{
			get
			{
				return monthlyBoldedDates;
			}
			set
			{
				monthlyBoldedDates = value;
			}
		}

		public int ScrollChange
		{
			get
			{
				return scrollchange;
			}
			set
			{
				scrollchange = value;
			}
		}

		public System.DateTime SelectionStart
		{
			get
			{
				return selectionstart;
			}
			set
			{
				double dif;
				// A new start after the current end moves the whole range and keeps its length.
				// Otherwise only the start moves, and the span is cut back to maxSelectionCount if
				// it grew too long.
				if (value > selectionend)
				{
					dif = selectionend.ToOADate() - selectionstart.ToOADate();
					selectionstart = value;
					selectionend = selectionstart.AddDays(dif);
				}
				else
				{
					selectionstart = value;
					dif = selectionend.ToOADate() - selectionstart.ToOADate();
					if (dif > maxSelectionCount)
					{
						selectionend = selectionstart.AddDays(maxSelectionCount);
					}
				}
				SelectionChanged();
			}
		}

		/// <summary>
		/// ShouldSerialize and Reset methods follow the Windows Forms designer naming convention.
		/// With them, a value equal to today is not written to designer code, and "Reset" sets the
		/// property back to today.
		/// </summary>
		public bool ShouldSerializeSelectionStart()
		{
			return selectionstart != System.DateTime.Today;
		}

		public void ResetSelectionStart()
		{
			SelectionStart = System.DateTime.Today;
		}

		public System.DateTime SelectionEnd
		{
			get
			{
				return selectionend;
			}
			set
			{
				// An end before the start is ignored. A later end is measured in days from the
				// start and capped at maxSelectionCount, so the stored end is always
				// selectionstart plus a whole capped offset.
				if (value >= selectionstart)
				{
					double dif = value.ToOADate() - selectionstart.ToOADate();
					if (dif > maxSelectionCount)
					{
						dif = maxSelectionCount;
					}
					selectionend = selectionstart.AddDays(dif);
					SelectionChanged();
				}
			}
		}

		public bool ShouldSerializeSelectionEnd()
		{
			return selectionend != System.DateTime.Today;
		}

		public void ResetSelectionEnd()
		{
			SelectionEnd = System.DateTime.Today;
		}

		[DefaultValue(true)]
		public bool ShowToday
		{
			get
			{
				return showToday;
			}
			set
			{
				showToday = value;
				Measure();
			}
		}

		[DefaultValue(true)]
		public bool ShowTodayCircle
		{
			get
			{
				return showTodayCircle;
			}
			set
			{
				showTodayCircle = value;
				Measure();
				// Repaints only today's cell so the mark appears or disappears at once. DayPos
				// returns -40 or 100 when today is not on the grid, and DrawCell then does
				// nothing.
				DrawCell(DayPos(System.DateTime.Today));
			}
		}

		[DefaultValue(false)]
		public bool ShowWeekNumbers
		{
			get
			{
				return showWeekNumbers;
			}
			set
			{
				showWeekNumbers = value;
				Measure();
			}
		}

		[DefaultValue(typeof(System.Drawing.Color), "ActiveCaption")]
		public System.Drawing.Color TitleBackColor
		{
			get
			{
				return titleBColor;
			}
			set
			{
				titleBColor = value;
				SetTitleBackColor();
			}
		}

		[DefaultValue(typeof(System.Drawing.Color), "ActiveCaptionText")]
		public System.Drawing.Color TitleForeColor
		{
			get
			{
				return titleFColor;
			}
			set
			{
				titleFColor = value;
				SetTitleForeColor();
			}
		}

		[DefaultValue(typeof(System.Drawing.Color), "GrayText")]
		public System.Drawing.Color TrailingForeColor
		{
			get
			{
				return trailingFColor;
			}
			set
			{
				trailingFColor = value;
			}
		}

		public PersianMonthCalendar()
		{
			InitializeComponent();

			//WeekDays
			WeekDay = new Label[7];
			int i;
			for (i = 0; i < 7; i++)
			{
				WeekDay[i] = new Label();
				WeekDay[i].Parent = this;
				WeekDay[i].AutoSize = true;
				WeekDay[i].Location = new System.Drawing.Point(0, 0);
				WeekDay[i].Size = new System.Drawing.Size(1, 1);
				WeekDay[i].Text = PersianDate.WeekDayName(i + 1);
			}

			//WeekNumbers
			WeekNumbers = new Label[6];
			for (i = 0; i < 6; i++)
			{
				WeekNumbers[i] = new Label();
				WeekNumbers[i].Parent = this;
				WeekNumbers[i].Location = new System.Drawing.Point(0, 0);
				WeekNumbers[i].Size = new System.Drawing.Size(1, 1);
				// A placeholder text until SelectionChanged writes the real week numbers.
				WeekNumbers[i].Text = i.ToString();
				WeekNumbers[i].RightToLeft = RightToLeft.Yes;
				WeekNumbers[i].TextAlign = ContentAlignment.TopCenter;
			}

			//Title Colors
			SetTitleBackColor();
			SetTitleForeColor();

			//Bottom Label
			lblToday.Text = "امروز : " + PersianDate.PersianDateToString(System.DateTime.Now);

			// Must run before SelectionChanged. It creates BoldFont and calls Measure, which sets
			// CellWidth and CellHeight. Without it, SelectionChanged would reach pnlCal_Paint with
			// CellWidth 0 and divide by zero.
			this.PersianMonthCalendar_FontChanged(this, new System.EventArgs());

			//Globals
			selectionstart = System.DateTime.Today;
			selectionend = System.DateTime.Today;
			// Computes firstDayCell, previousMonthLength and monthLength and draws the grid for
			// today.
			SelectionChanged();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.lblMonth = new System.Windows.Forms.Label();
			this.Next = new ArrowButton();
			this.Previous = new ArrowButton();
			this.pnlCal = new System.Windows.Forms.Panel();
			this.lblToday = new System.Windows.Forms.Label();
			this.Box = new System.Windows.Forms.TextBox();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			//
			//pnlTitle
			//
			this.pnlTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pnlTitle.Controls.Add(this.lblMonth);
			this.pnlTitle.Controls.Add(this.Next);
			this.pnlTitle.Controls.Add(this.Previous);
			this.pnlTitle.Location = new System.Drawing.Point(1, 1);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(462, 39);
			this.pnlTitle.TabIndex = 0;
			this.pnlTitle.Click += new System.EventHandler(this.lblMonth_Click);
			//
			//lblMonth
			//
			this.lblMonth.Location = new System.Drawing.Point(80, 8);
			this.lblMonth.Name = "lblMonth";
			this.lblMonth.Size = new System.Drawing.Size(312, 16);
			this.lblMonth.TabIndex = 2;
			this.lblMonth.Text = "ماه";
			this.lblMonth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblMonth.Click += new System.EventHandler(this.lblMonth_Click);
			//
			//Next
			//
			this.Next.ArrowDirection = ArrowDirection.Right;
			this.Next.BackColor = System.Drawing.SystemColors.Control;
			this.Next.Font = new System.Drawing.Font("Webdings", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)2);
			this.Next.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Next.Location = new System.Drawing.Point(408, 8);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(24, 24);
			this.Next.TabIndex = 1;
			this.Next.TabStop = false;
			this.Next.Text = "4";
			this.Next.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.Next.Click += new System.EventHandler(this.Next_Click);
			//
			//Previous
			//
			this.Previous.ArrowDirection = ArrowDirection.Left;
			this.Previous.BackColor = System.Drawing.SystemColors.Control;
			this.Previous.Font = new System.Drawing.Font("Webdings", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)2);
			this.Previous.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Previous.Location = new System.Drawing.Point(16, 8);
			this.Previous.Name = "Previous";
			this.Previous.Size = new System.Drawing.Size(24, 24);
			this.Previous.TabIndex = 0;
			this.Previous.TabStop = false;
			this.Previous.Text = "3";
			this.Previous.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.Previous.Click += new System.EventHandler(this.Previous_Click);
			//
			//pnlCal
			//
			this.pnlCal.Location = new System.Drawing.Point(0, 88);
			this.pnlCal.Name = "pnlCal";
			this.pnlCal.Size = new System.Drawing.Size(448, 72);
			this.pnlCal.TabIndex = 1;
			this.pnlCal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlCal_MouseUp);
			this.pnlCal.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCal_Paint);
			this.pnlCal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlCal_MouseMove);
			this.pnlCal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCal_MouseDown);
			//
			//lblToday
			//
			this.lblToday.AutoSize = true;
			this.lblToday.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblToday.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblToday.Location = new System.Drawing.Point(0, 168);
			this.lblToday.Name = "lblToday";
			this.lblToday.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblToday.Size = new System.Drawing.Size(26, 15);
			this.lblToday.TabIndex = 2;
			this.lblToday.Text = "امروز";
			this.lblToday.Click += new System.EventHandler(this.lblMonth_Click);
			//
			//Box
			//
			this.Box.Location = new System.Drawing.Point(160, 272);
			this.Box.Name = "Box";
			this.Box.Size = new System.Drawing.Size(112, 21);
			this.Box.TabIndex = 3;
			this.Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Box_KeyDown);
			//
			//PersianMonthCalendar
			//
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Controls.Add(this.Box);
			this.Controls.Add(this.lblToday);
			this.Controls.Add(this.pnlCal);
			this.Controls.Add(this.pnlTitle);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
			this.Name = "PersianMonthCalendar";
			this.Size = new System.Drawing.Size(464, 304);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PersianMonthCalendar_Paint);
			this.Enter += new System.EventHandler(this.PersianMonthCalendar_Enter);
			this.Click += new System.EventHandler(this.lblMonth_Click);
			this.FontChanged += new System.EventHandler(this.PersianMonthCalendar_FontChanged);
			this.SizeChanged += new System.EventHandler(this.PersianMonthCalendar_SizeChanged);
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region "Methods"
		/// <summary>
		/// Returns the selection bounds as Persian date strings produced by
		/// PersianDate.PersianDateToString.
		/// </summary>
		public string GetSelectionStart()
		{
			return PersianDate.PersianDateToString(selectionstart);
		}

		public string GetSelectionEnd()
		{
			return PersianDate.PersianDateToString(selectionend);
		}

		/// <summary>
		/// Each Add method copies the array into a new one that is one element longer and appends
		/// the date. A null array is treated as empty. Duplicates are kept. Nothing is redrawn
		/// until UpdateBoldedDates or the next selection change.
		/// </summary>
		public void AddAnnuallyBoldedDate(System.DateTime date)
		{
			int i;
			int length = 0;
			if (annuallyBoldedDates != null)
			{
				length = annuallyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = annuallyBoldedDates[i];
			}
			bdates[length] = date;
			annuallyBoldedDates = bdates;
		}

		public void AddAnnuallyBoldedDate(string persianDate)
		{
			System.DateTime date = PersianDate.FromPersianDate(persianDate);
			int i;
			int length = 0;
			if (annuallyBoldedDates != null)
			{
				length = annuallyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = annuallyBoldedDates[i];
			}
			bdates[length] = date;
			annuallyBoldedDates = bdates;
		}

		/// <summary>
		/// IsBoldedDay compares only the month and day of annual entries. The fixed year passed
		/// here only serves to build a valid date.
		/// </summary>
		public void AddAnnuallyBoldedDate(long Month, long Day)
		{
			System.DateTime date = PersianDate.FromPersianDate(1381, Month, Day);
			int i;
			int length = 0;
			if (annuallyBoldedDates != null)
			{
				length = annuallyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = annuallyBoldedDates[i];
			}
			bdates[length] = date;
			annuallyBoldedDates = bdates;
		}

		public void AddMonthlyBoldedDates(System.DateTime date)
		{
			int i;
			int length = 0;
			if (monthlyBoldedDates != null)
			{
				length = monthlyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = monthlyBoldedDates[i];
			}
			bdates[length] = date;
			monthlyBoldedDates = bdates;
		}

		public void AddMonthlyBoldedDates(string persianDate)
		{
			System.DateTime date = PersianDate.FromPersianDate(persianDate);
			int i;
			int length = 0;
			if (monthlyBoldedDates != null)
			{
				length = monthlyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = monthlyBoldedDates[i];
			}
			bdates[length] = date;
			monthlyBoldedDates = bdates;
		}

		/// <summary>
		/// Only the day of the month is compared for monthly entries. A fixed year and month 1 are
		/// used just to build the date.
		/// </summary>
		public void AddMonthlyBoldedDates(long Day)
		{
			System.DateTime date = PersianDate.FromPersianDate(1382, 1, Day);
			int i;
			int length = 0;
			if (monthlyBoldedDates != null)
			{
				length = monthlyBoldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = monthlyBoldedDates[i];
			}
			bdates[length] = date;
			monthlyBoldedDates = bdates;
		}

		public void AddBoldedDates(System.DateTime date)
		{
			int i;
			int length = 0;
			if (boldedDates != null)
			{
				length = boldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = boldedDates[i];
			}
			bdates[length] = date;
			boldedDates = bdates;
		}

		public void AddBoldedDates(string persianDate)
		{
			System.DateTime date = PersianDate.FromPersianDate(persianDate);
			int i;
			int length = 0;
			if (boldedDates != null)
			{
				length = boldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = boldedDates[i];
			}
			bdates[length] = date;
			boldedDates = bdates;
		}

		public void AddBoldedDates(long Year, long Month, long Day)
		{
			System.DateTime date = PersianDate.FromPersianDate(Year, Month, Day);
			int i;
			int length = 0;
			if (boldedDates != null)
			{
				length = boldedDates.Length;
			}
			System.DateTime[] bdates = new System.DateTime[length + 1];

			for (i = 0; i < length; i++)
			{
				bdates[i] = boldedDates[i];
			}
			bdates[length] = date;
			boldedDates = bdates;
		}

		public void RemoveAllAnnuallyBoldedDates()
		{
			annuallyBoldedDates = null;
		}

		public void RemoveAllMonthlyBoldedDates()
		{
			monthlyBoldedDates = null;
		}

		public void RemoveAllBoldedDates()
		{
			boldedDates = null;
		}

		/// <summary>
		/// Sets a single-day selection and redraws. Unlike the keyboard and arrow-button paths, it
		/// raises no DateChanged event.
		/// </summary>
		public void SetDate(string persianDate)
		{
			selectionstart = PersianDate.FromPersianDate(persianDate);
			selectionend = selectionstart;
			SelectionChanged();
		}

		public void UpdateBoldedDates()
		{
            // pnlCal_Paint reads only the clip rectangle passed to it. Each DrawCell call opens
            // its own Graphics, so a full-size rectangle simply redraws all 42 cells.
            using (Graphics g = pnlCal.CreateGraphics())
            {
                pnlCal_Paint(this, new PaintEventArgs(g, new Rectangle(0, 0, pnlCal.Width, pnlCal.Height)));
            }
		}

		private void ArrangeControls()
		{
			//Span Button
			Previous.Width = CellHeight * 3 / 2;
			Previous.Height = CellHeight * 6 / 5;
			Previous.Left = CellHeight / 2;
			Previous.Top = CellHeight * 2 / 5;

			Next.Width = CellHeight * 3 / 2;
			Next.Height = CellHeight * 6 / 5;
			Next.Left = pnlTitle.Width - Next.Width - CellHeight / 2;
			Next.Top = CellHeight * 2 / 5;

			pnlTitle.Height = 2 * CellHeight;

			lblMonth.Top = CellHeight / 2;
			lblMonth.Left = CellWidth * 3 / 2;
			lblMonth.Width = CellWidth * 4;
			lblMonth.Height = CellHeight;
			if (showWeekNumbers)
			{
				lblMonth.Width += CellWidth;
			}

			for (int i = 0; i < 7; i++)
			{
				// Centres label i in column 6 - i. Example: with CellWidth 40, label 0 has its
				// centre at 7*40 - 20 = 260, the middle of the rightmost column (240 to 280).
				WeekDay[i].Left = (7 - i) * CellWidth - CellWidth / 2 - WeekDay[i].Width / 2;
				WeekDay[i].Top = pnlTitle.Height;
			}

			for (int i = 0; i < 6; i++)
			{
				// The week-number column sits just right of the seven grid columns. Its rows line
				// up with pnlCal's rows, which start one header row below the title.
				WeekNumbers[i].Left = 7 * CellWidth + 2;
				WeekNumbers[i].Top = 1 + pnlTitle.Height + CellHeight * (i + 1);
				WeekNumbers[i].Width = CellWidth;
				WeekNumbers[i].Height = CellHeight - 2;
			}

			pnlCal.Width = 7 * CellWidth;
			pnlCal.Height = 6 * CellHeight;
			pnlCal.Top = 1 + pnlTitle.Height + CellHeight;
			pnlCal.Left = 0;

			// Ends the today label where column 6 begins, leaving that column for the mark drawn
			// by PersianMonthCalendar_Paint. The label shifts one column right with week numbers
			// shown, and one more column into the mark's place when the circle is off.
			lblToday.Left = 6 * CellWidth - lblToday.Width;
			lblToday.Top = 1 + pnlTitle.Height + 7 * CellHeight;

			if (showWeekNumbers)
			{
				lblToday.Left += CellWidth;
			}
			if (!showTodayCircle)
			{
				lblToday.Left += CellWidth;
			}
			lblToday.Visible = showToday;

			Box.Top = this.Height + 1;
		}

		private void Measure()
		{
			this.Invalidate();

			//Measure Cell width
			int i;
			int cw = 0;
			int c;
			Graphics g = this.CreateGraphics();
			for (i = 0; i < 7; i++)
			{
				System.Drawing.SizeF siz = g.MeasureString(WeekDay[i].Text, this.Font);
				c = (int)siz.Width;
				if (c > cw)
				{
					cw = c;
				}
			}
			// The cell width is 13/14 of the widest day name. Example: a widest name of 42 px
			// gives 13*42/14 = 39 px.
			CellWidth = 13 * cw / 14;
			// Row height is the measured height of a sample string in the current font, plus 3
			// pixels of spacing.
			CellHeight = (int)(g.MeasureString("آع", this.Font).Height) + 3;

			//Measure Control Sizes
			ControlWidth = CellWidth * 7;
			// Ten rows in total: two for the title, one for the day names, six for the grid and
			// one for the today line, plus 2 pixels.
			ControlHeight = CellHeight * 10 + 2;
			if (showWeekNumbers)
			{
				ControlWidth += CellWidth;
			}
			// Applies the computed size directly. The same handler runs on every SizeChanged, so
			// any other size the user or designer sets is snapped back to ControlWidth by
			// ControlHeight.
			this.PersianMonthCalendar_SizeChanged(this, new System.EventArgs());

			ArrangeControls();
		}

		private void SetMonthTitle()
		{
			lblMonth.Text = PersianDate.MonthName(CurrentMonth) + " " + CurrentYear;
		}

		private System.DateTime GetDate(int index)
		{
			long Year = CurrentYear;
			long Month = CurrentMonth;
			long Day;
			// Cells before firstDayCell show the end of the previous month. For example, with
			// firstDayCell=3 and previousMonthLength=31, cell 1 is day 30, cell 2 is day 31 and
			// cell 3 is day 1 of the shown month.
			if (index < firstDayCell)
			{
				Day = previousMonthLength + index - firstDayCell + 1;
				Month--;
				if (Month < 1)
				{
					Month = 12;
					Year--;
				}
			}
			else if (index < firstDayCell + monthLength)
			{
				Day = index - firstDayCell + 1;
			}
			else
			{
				// Cells from firstDayCell+monthLength onward show the start of the next month. With
				// firstDayCell=3 and monthLength=30, cell 33 is day 1 of the next month.
				Day = index - firstDayCell - monthLength + 1;
				Month++;
				if (Month > 12)
				{
					Month = 1;
					Year++;
				}
			}
			return PersianDate.FromPersianDate(Year, Month, Day);
		}

		private int DayPos(System.DateTime dt)
		{
			// Maps a date to its grid cell using the layout fields that SelectionChanged sets.
			// Dates in the previous or next month can give values below 1 or above 42 (for example
			// day 5 of the previous month when firstDayCell is 3). DrawCell ignores those, just as
			// it ignores -40 and 100.
			int ans = 0;
			long Year;
			long Month;
			long MonthDay;
			long WeekDay;

			PersianDate.PersianDateDetail(dt, out Year, out Month, out MonthDay, out WeekDay);
			if (Year == CurrentYear)
			{
				if (Month == CurrentMonth)
				{
					//Current Month
					ans = (int)(MonthDay + firstDayCell - 1);
				}
				else if (Month == CurrentMonth - 1)
				{
					//Previous Month
					ans = (int)(MonthDay - previousMonthLength + firstDayCell - 1);
				}
				else if (Month == CurrentMonth + 1)
				{
					//Next Month
					ans = (int)(monthLength + firstDayCell + MonthDay - 1);
				}
				else if (Month < CurrentMonth)
				{
					// -40 and 100 mark a date in an earlier or later month of the same year. They
					// work because they lie below and above every cell number.
					ans = -40;
				}
				else
				{
					ans = 100;
				}
			}
			else if (Year == CurrentYear - 1)
			{
				//Number of Previous Year
				if (Month == 12 && CurrentMonth == 1)
				{
					//Previous Month is in Previous Year
					ans = (int)(MonthDay - previousMonthLength + firstDayCell - 1);
				}
				else
				{
					ans = -40;
				}
			}
			else if (Year == CurrentYear + 1)
			{
				//Number of Next Year
				if (Month == 1 && CurrentMonth == 12)
				{
					//Next Month is in Next Year
					ans = (int)(monthLength + firstDayCell + MonthDay - 1);
				}
				else
				{
					ans = 100;
				}
			}
			else
			{
				// Further years lie wholly before or after the grid.
				ans = Year < CurrentYear ? -40 : 100;
			}
			return ans;
		}

		private void SetTitleBackColor()
		{
			for (int i = 0; i < 7; i++)
			{
				// The day-name and week-number labels use the title background colour as their
				// text colour.
				WeekDay[i].ForeColor = titleBColor;
			}

			for (int i = 0; i < 6; i++)
			{
				WeekNumbers[i].ForeColor = titleBColor;
			}

			pnlTitle.BackColor = titleBColor;
		}

		private void SetTitleForeColor()
		{
			lblMonth.ForeColor = titleFColor;
		}
		#endregion

		#region "PrivateMethods"
		private void SelectionChanged()
		{
			int i;

			long Y;
			long M;
			long D;
			long W;

			PersianDate.PersianDateDetail(selectionstart, out Y, out M, out D, out W);
			CurrentYear = Y;
			CurrentMonth = M;
			this.SetMonthTitle();

			firstDayCell = PersianDate.MonthFirstDay(CurrentYear, CurrentMonth);
			// When the month starts on the first weekday, firstDayCell is moved to 8. The top row
			// then shows the end of the previous month, and the grid always begins with some
			// trailing days.
			if (firstDayCell == 1)
			{
				firstDayCell = 8;
			}

			// For month 1, the previous month is month 12 of the year before.
			if (CurrentMonth > 1)
			{
				previousMonthLength = PersianDate.MonthLastDay(CurrentYear, CurrentMonth - 1);
			}
			else
			{
				previousMonthLength = PersianDate.MonthLastDay(CurrentYear - 1, 12);
			}

			monthLength = PersianDate.MonthLastDay(CurrentYear, CurrentMonth);

			// These must run after firstDayCell, previousMonthLength and monthLength are set,
			// because DayPos depends on them.
			start = DayPos(selectionstart);
			end = DayPos(selectionend);
			today = DayPos(System.DateTime.Today);

			for (i = 0; i < 6; i++)
			{
				// Cell 1 + 7i is the first cell of row i, so each label shows the week of that
				// row's rightmost day.
				WeekNumbers[i].Text = PersianDate.WeekNo(this.GetDate(1 + i * 7)).ToString();
			}

			UpdateBoldedDates();
		}

		private void startselection(int CellNo)
		{
			int i;
			int s = start;
			int E = end;
			start = end = CellNo;
			// start and end were reset above, so redrawing the old range clears its highlight.
			// Out-of-grid bounds such as -40 just make DrawCell return early.
			for (i = s; i <= E; i++)
			{
				DrawCell(i);
			}
			DrawCell(CellNo);
			selectedcell = CellNo;

			selectionstartcell = CellNo;

			// Draws the dashed focus box on the pressed cell, then turns the one-cell range back
			// into dates through GetDate.
			SelectCell(CellNo);
			selectionstart = GetDate(start);
			selectionend = GetDate(end);

			if (DateChanged != null)
			{
                DateChanged.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
			}
		}

		private void SelectChange(int newcell)
		{
			// The anchor stays fixed and the range is capped at maxSelectionCount cells. Example:
			// anchor 10, mouse at 20, cap 6 gives the range 10 to 16. Mouse at 2 with the same cap
			// gives 4 to 10.
			if (newcell >= selectionstartcell)
			{
				start = selectionstartcell;
				end = newcell;
				if (end - start > maxSelectionCount)
				{
					end = start + maxSelectionCount;
				}
			}
			else
			{
				end = selectionstartcell;
				start = newcell;
				if (end - start > maxSelectionCount)
				{
					start = end - maxSelectionCount;
				}
			}
			int i;
			// Redraws every cell between the previous and the new mouse cell so that cells
			// entering or leaving the range are repainted.
			if (newcell > selectedcell)
			{
				for (i = selectedcell; i <= newcell; i++)
				{
					DrawCell(i);
				}
			}
			else
			{
				for (i = newcell; i <= selectedcell; i++)
				{
					DrawCell(i);
				}
			}
			selectedcell = newcell;
			SelectCell(selectedcell);
			selectionstart = GetDate(start);
			selectionend = GetDate(end);

			if (DateChanged != null)
			{
                DateChanged.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
			}
		}

		private void DrawTodayMark(Graphics g, System.Drawing.RectangleF rect)
		{
			int i;
			int n = 10;
			float t;
			float r;

			// w and h are half the cell size, and (x, y) is the cell's centre.
			float w = rect.Width / 2;
			float h = rect.Height / 2;
			float x = rect.Left + w;
			float y = rect.Top + h;

			if (showTodayCircle)
			{
				Pen pen = new Pen(Color.Red, 2);
				PointF[] Points = new PointF[n];
				for (i = 0; i < n; i++)
				{
					// The angle runs from -π up to 1.25π over the ten points, and the vertical
					// radius grows from 0.6 to 1.05 of h. The curve is therefore an open loop that
					// overlaps itself at its start and end.
					t = ((float)i / n) * 2.5f * (float)Math.PI - (float)Math.PI;
					r = (float)(i + 12) / (float)(n + 10);
					Points[i] = new PointF(x + w * (float)Math.Sin(t), y + h * r * (float)Math.Cos(t));
				}
				// Pulls the last point to the left edge of the cell at the same height.
				Points[n - 1] = new PointF(x - w, Points[n - 1].Y);
				g.DrawCurve(pen, Points);
				pen.Dispose();
			}
		}

		private void DrawCell(int CellNO)
		{
			// Cells outside the grid, such as DayPos's -40 and 100, have nothing to draw.
			if (CellNO < 1 || CellNO > 42)
			{
				return;
			}
			Graphics g = pnlCal.CreateGraphics();
			int Row; // 0-5
			int Col; // 0-6 (shamba ta Jome)

			int cw = CellWidth;
			int ch = CellHeight - 4;
			int padding = 2;

			string s;
			float x;

			StringFormat sf = new StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);

			Brush br = new System.Drawing.SolidBrush(titleBColor);

			FontStyle Style = this.Font.Style;
			if (IsBoldedDay(CellNO))
			{
				Style |= FontStyle.Bold;
			}

			Font f = new Font(this.Font.FontFamily, this.Font.Size, Style);

			// Cells are numbered row by row from the right. Example: cell 9 gives Row 1 and Col 6
			// - 1 = 5, the second column from the right in the second row.
			Row = (CellNO - 1) / 7;
			Col = 6 - ((CellNO - 1) % 7);
			// Clips to this cell and clears it to the background, so a cell can be redrawn on its
			// own without leaving traces of the old highlight.
			g.SetClip(new Rectangle(Col * cw, Row * CellHeight, cw, CellHeight));
			g.Clear(this.BackColor);

			// The start and end cells get a rounded cap, and the cells between them a full band.
			// For a one-day range the single cell shows only the ellipse.
			if (CellNO >= start && CellNO <= end)
			{
				if (CellNO == start)
				{
					g.FillEllipse(br, Col * cw, Row * CellHeight + padding, cw, ch);
					if (start != end)
					{
						// Fills the left half of the start cell, because the next day lies to the
						// left in this right-to-left grid. The band then joins the next cell.
						g.FillRectangle(br, Col * cw, Row * CellHeight + padding, cw / 2, ch);
					}
				}
				else if (CellNO == end)
				{
					g.FillEllipse(br, Col * cw, Row * CellHeight + padding, cw, ch);
					if (start != end)
					{
						// Fills the right half of the end cell, toward the previous day.
						g.FillRectangle(br, Col * cw + cw / 2, Row * CellHeight + padding, cw / 2, ch);
					}
				}
				else
				{
					g.FillRectangle(br, Col * cw, Row * CellHeight + padding, cw, ch);
				}
			}

			if (today == CellNO)
			{
				this.DrawTodayMark(g, new System.Drawing.RectangleF(Col * CellWidth, Row * CellHeight, CellWidth, CellHeight));
			}

			br.Dispose();
			if (CellNO < firstDayCell)
			{
				//Previous Month Cells
				s = (previousMonthLength - firstDayCell + CellNO + 1).ToString();
				// Centres the number in the cell. With right-to-left direction, the text lies
				// against the rectangle's right edge. Example: CellWidth 40 and text width 10 give
				// x = 15, so the right edge is at Col*40 + 25 and the text spans +15 to +25.
				x = CellWidth / 2 - g.MeasureString(s, f).Width / 2;
				if (CellNO >= start && CellNO <= end)
				{
					// Selected cells use the title text colour on the title-coloured band.
					// Unselected days of other months use the trailing colour, and days of the
					// shown month use ForeColor.
					br = new System.Drawing.SolidBrush(titleFColor);
				}
				else
				{
					br = new System.Drawing.SolidBrush(trailingFColor);
				}
				g.DrawString(s, f, br, new RectangleF(Col * CellWidth - x, Row * CellHeight, CellWidth, CellHeight), sf);
			}
			else if (CellNO < firstDayCell + monthLength)
			{
				//Current Month Cells
				s = (CellNO - firstDayCell + 1).ToString();
				x = CellWidth / 2 - g.MeasureString(s, f).Width / 2;
				if (CellNO >= start && CellNO <= end)
				{
					br = new System.Drawing.SolidBrush(titleFColor);
				}
				else
				{
					br = new System.Drawing.SolidBrush(this.ForeColor);
				}
				g.DrawString(s, f, br, new RectangleF(Col * CellWidth - x, Row * CellHeight, CellWidth, CellHeight), sf);
			}
			else
			{
				//Next Month Cells
				s = (CellNO - firstDayCell - monthLength + 1).ToString();
				x = CellWidth / 2 - g.MeasureString(s, f).Width / 2;
				if (CellNO >= start && CellNO <= end)
				{
					br = new System.Drawing.SolidBrush(titleFColor);
				}
				else
				{
					br = new System.Drawing.SolidBrush(trailingFColor);
				}
				g.DrawString(s, f, br, new RectangleF(Col * CellWidth - x, Row * CellHeight, CellWidth, CellHeight), sf);
			}
			br.Dispose();
			f.Dispose();
			sf.Dispose();
			g.Dispose();
		}

		private void SelectCell(int CellNo)
		{
			int Row = (CellNo - 1) / 7;
			int Col = 6 - ((CellNo - 1) % 7);
			Graphics g = pnlCal.CreateGraphics();
			Pen p = new Pen(Color.Black, 1);

			p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			g.DrawRectangle(p, new Rectangle(Col * CellWidth + 1, Row * CellHeight + 1, CellWidth - 2, CellHeight - 2));
			p.Dispose();
			g.Dispose();
		}

		private void DateChange()
		{
			SelectionChanged();
			if (DateChanged != null)
			{
                DateChanged.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
			}
		}

		private bool IsBoldedDay(int index)
		{
			System.DateTime date = GetDate(index);
			long Y;
			long M;
			long D;
			long W;
			long Y1, M1, D1, W1;
			int i, length;
			bool bolded = false;

			PersianDate.PersianDateDetail(date, out Y, out M, out D, out W);
			if (boldedDates != null)
			{
				length = boldedDates.Length;
				for (i = 0; i < length; i++)
				{
					if (boldedDates[i] == date)
					{
						bolded = true;
					}
				}
			}

			if (!bolded && monthlyBoldedDates != null)
			{
				length = monthlyBoldedDates.Length;
				for (i = 0; i < length; i++)
				{
					PersianDate.PersianDateDetail(monthlyBoldedDates[i], out Y1, out M1, out D1, out W1);
					if (D == D1)
					{
						bolded = true;
					}
				}
			}

			if (!bolded && annuallyBoldedDates != null)
			{
				length = annuallyBoldedDates.Length;
				for (i = 0; i < length; i++)
				{
					PersianDate.PersianDateDetail(annuallyBoldedDates[i], out Y1, out M1, out D1, out W1);
					if (M == M1 && D == D1)
					{
						bolded = true;
					}
				}
			}

			return bolded;
		}

		#endregion

		#region "Events"
		private void PersianMonthCalendar_SizeChanged(System.Object sender, System.EventArgs e)
		{
			this.Width = ControlWidth;
			this.Height = ControlHeight;
		}

		private void PersianMonthCalendar_FontChanged(System.Object sender, System.EventArgs e)
		{
			// Rebuilds the bold font that the month title and the today label use. Measure then
			// resizes everything to the new font.
			BoldFont = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style | FontStyle.Bold);
			lblMonth.Font = BoldFont;
			lblToday.Font = BoldFont;
			Measure();
		}

		private void PersianMonthCalendar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Pen p = new System.Drawing.Pen(this.ForeColor, 1);
			int sl = 6;
			int st = pnlTitle.Height + CellHeight;
			int o = 4;

			// Draws a horizontal line under the day-name row and a vertical line between the grid
			// and the week-number column, each kept 4 pixels short at both ends.
			e.Graphics.DrawLine(p, o, st, CellWidth * 7 - o, st);
			e.Graphics.DrawLine(p, CellWidth * 7 + 1, st + o, CellWidth * 7 + 1, st + 6 * CellHeight - o);

			if (showWeekNumbers)
			{
				sl++;
			}

			// Draws the sample today mark in the column next to the today label, one column
			// further left when week numbers are shown.
			if (showToday && showTodayCircle)
			{
				this.DrawTodayMark(e.Graphics,
                    new RectangleF(sl * CellWidth, st + 1 + 6 * CellHeight, CellWidth, CellHeight));
			}
			p.Dispose();
		}

		private void pnlCal_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int r;
			int c;
			int n;
			int firstcol;
			int lastcol;
			int firstrow;
			int lastrow;

			// Converts the invalid area into column and row ranges capped at 6 and 5. Example:
			// with CellWidth 40, a clip from x 50 to 130 covers columns 1 to 3.
			firstcol = e.ClipRectangle.Left / CellWidth;
			lastcol = (e.ClipRectangle.Left + e.ClipRectangle.Width) / CellWidth;
			if (lastcol > 6)
			{
				lastcol = 6;
			}

			firstrow = e.ClipRectangle.Top / CellHeight;
			lastrow = (e.ClipRectangle.Top + e.ClipRectangle.Height) / CellHeight;
			if (lastrow > 5)
			{
				lastrow = 5;
			}

			for (r = firstrow; r <= lastrow; r++)
			{
				for (c = firstcol; c <= lastcol; c++)
				{
					// The inverse of DrawCell's mapping. Example: row 1, column 0 (leftmost) gives
					// 7 + 7 = 14, and DrawCell puts cell 14 back at Col 6 - 13 % 7 = 0.
					n = r * 7 + (7 - c);
					DrawCell(n);
				}
			}
		}

		private void Previous_Click(System.Object sender, System.EventArgs e)
		{
			// Keeps the length of the selection while PersianDate.AddMonths moves its start by +1
			// month. DateChange then rebuilds the grid and raises DateChanged, and focus goes back
			// to the hidden box.
			double dif = selectionend.ToOADate() - selectionstart.ToOADate();
			selectionstart = PersianDate.AddMonths(selectionstart, 1);
			selectionend = selectionstart.AddDays(dif);
			this.DateChange();
			Box.Focus();
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			double dif = selectionend.ToOADate() - selectionstart.ToOADate();
			selectionstart = PersianDate.AddMonths(selectionstart, -1);
			selectionend = selectionstart.AddDays(dif);
			this.DateChange();
			Box.Focus();
		}

		private void pnlCal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ((e.Button).Equals(MouseButtons.Left))
			{
				Box.Focus();

				// Clamps the press to the grid, then maps its column and row to a cell number the
				// same way pnlCal_Paint does.
				int c = e.X / CellWidth;
				if (c < 0)
				{
					c = 0;
				}
				if (c > 6)
				{
					c = 6;
				}
				int r = e.Y / CellHeight;
				if (r < 0)
				{
					r = 0;
				}
				if (r > 5)
				{
					r = 5;
				}
				startselection(r * 7 + (7 - c));
			}
		}

		private void pnlCal_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A press that started no selection, such as a right click, ends none.
			if (selectedcell == -1)
			{
				return;
			}
			long Y, M, D, W;
			long Y1, M1, D1, W1;
			PersianDate.PersianDateDetail(selectionstart, out Y, out M, out D, out W);
			PersianDate.PersianDateDetail(selectionend, out Y1, out M1, out D1, out W1);
			// If the whole selection lies in one month other than the shown one, for example after
			// clicking a trailing day, the grid switches to that month.
			if (M == M1 && M != CurrentMonth)
			{
				SelectionChanged();
			}
			DrawCell(selectedcell);
			selectedcell = -1;
			if (DateSelected != null)
			{
                DateSelected.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
			}
		}

		private void pnlCal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int c;
			int r;
			if (selectedcell > -1)
			{
				// A move with the left button no longer held ends the drag the same way MouseUp
				// does, but without switching months.
				if ((e.Button).Equals(MouseButtons.Left))
				{
					c = e.X / CellWidth;
					if (c < 0)
					{
						c = 0;
					}
					if (c > 6)
					{
						c = 6;
					}
					r = e.Y / CellHeight;
					if (r < 0)
					{
						r = 0;
					}
					if (r > 5)
					{
						r = 5;
					}

					int newcell = r * 7 + (7 - c);
					if (newcell != selectedcell)
					{
						this.SelectChange(newcell);
					}
				}
				else
				{
					DrawCell(selectedcell);
					selectedcell = -1;
					if (DateSelected != null)
					{
                        DateSelected.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
					}
				}
			}
		}

		private void PersianMonthCalendar_Enter(object sender, System.EventArgs e)
		{
			// Any click or focus on the control goes to the hidden box so that the keyboard keeps
			// working.
			Box.Focus();
		}

		private void Box_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Modifiers == Keys.Shift)
			{
				switch (e.KeyCode)
				{
					case Keys.Up:
						break;
					case Keys.Down:
						break;
				}
			}
			else
			{
				switch (e.KeyCode)
				{
					case Keys.Up:
						//Scroll down
						selectionstart = selectionstart.AddDays(-7);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.Down:
						//Scroll up
						selectionstart = selectionstart.AddDays(7);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.Left:
						//Scroll Left
						selectionstart = selectionstart.AddDays(1);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.Right:
						//Scroll Right
						selectionstart = selectionstart.AddDays(-1);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.PageUp:
						//Scroll Previous Month
						selectionstart = PersianDate.AddMonths(selectionstart, 1);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.PageDown:
						//Scroll Next Month
						selectionstart = PersianDate.AddMonths(selectionstart, -1);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.Home:
						//First Day of Current Month
						selectionstart = PersianDate.GetMonthFirstDay(selectionstart);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.End:
						//Last Day of Current Month
						selectionstart = PersianDate.GetMonthLastDay(selectionstart);
						selectionend = selectionstart;
						this.DateChange();
						break;
					case Keys.Return:
						//Enter Key
						if (DateSelected != null)
						{
                            DateSelected.Invoke(this, new DateRangeEventArgs(selectionstart, selectionend));
						}
						break;
				}
			}
			// Clears anything typed into the hidden box, since it only serves as a key receiver.
			Box.Text = "";
		}

		private void lblMonth_Click(object sender, System.EventArgs e)
		{
			Box.Focus();
		}
		#endregion
	}
}
