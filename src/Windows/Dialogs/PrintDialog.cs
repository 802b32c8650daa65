/*
 * Wraps a PrintDialogForm as a component: its properties read and write the form's controls, and
 * its events relay the form's PrintDocument events. For each page, header and footer notes are
 * first measured without drawing. The margin rectangle is then shrunk by their heights, and the
 * caller's PrintPage handler draws the body into it. Last, the headers and footers are drawn.
 * Placeholders in note text become the page number, TotalPageNo or the current Persian date.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;


namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// Summary description for PrintDialog.
	/// </summary>
	public class PrintDialog : Component
	{
		/// <summary>
		/// Owns the UI. Most properties below pass straight through to its controls.
		/// </summary>
		PrintDialogForm frmPrintDialog;

		/// <summary>
		/// Reset to 1 at BeginPrint and incremented after each page, then written in place of [#].
		/// </summary>
		private int pageNo;
		private int totalPageNo;
		/// <summary>
		/// True while PagePrint measures, which makes DrawHeaders and DrawFooters skip drawing.
		/// </summary>
		private bool pageCounting;

		/// <summary>
		/// Multipliers on the tallest header or footer line; for example, a 20-unit line reserves
		/// 30 units.
		/// </summary>
		private float headerSpace=1.5F;
		private float footerSpace=1.5F;

		/// <summary>
		/// Subscribes once, so every print run of the form's document raises this component's
		/// events.
		/// </summary>
		public PrintDialog()
		{			
			frmPrintDialog=new PrintDialogForm();

			frmPrintDialog.printDocument.BeginPrint+=new PrintEventHandler(printDocument_BeginPrint);
			frmPrintDialog.printDocument.PrintPage+=new PrintPageEventHandler(printDocument_PrintPage);
			frmPrintDialog.printDocument.EndPrint+=new PrintEventHandler(printDocument_EndPrint);
		}


		public string HeaderText
		{
			get{return frmPrintDialog.txtHeader.Text;}
			set{frmPrintDialog.txtHeader.Text=value;}
		}

		[DefaultValue(StringAlignment.Near)]
		public StringAlignment HeaderAlignment
		{
			get{return frmPrintDialog.HeaderAlignment;}
			set{frmPrintDialog.HeaderAlignment=value;}
		}

		public Font HeaderFont
		{
			get{return (frmPrintDialog.HFont);}
			set{frmPrintDialog.HFont=value;}
		}
		
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public Color HeaderColor
		{
			get{return (frmPrintDialog.HColor);}
			set{frmPrintDialog.HColor=value;}
		}

		public string FooterText
		{
			get{return frmPrintDialog.txtFooter.Text;}
			set{frmPrintDialog.txtFooter.Text=value;}
		}

		[DefaultValue(StringAlignment.Near)]
		public StringAlignment FooterAlignment
		{
			get{return frmPrintDialog.FooterAlignment;}
			set{frmPrintDialog.FooterAlignment=value;}
		}

		public Font FooterFont
		{
			get{return frmPrintDialog.FFont;}
			set{frmPrintDialog.FFont=value;}
		}
		
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public Color FooterColor
		{
			get{return frmPrintDialog.FColor;}
			set{frmPrintDialog.FColor=value;}
		}


		[DefaultValue(true)]
		public bool ShowPrinterSetting
		{
			get{return(frmPrintDialog.btnPrinterSetting.Enabled);}
			set{frmPrintDialog.btnPrinterSetting.Enabled=value;}
		}		

		[DefaultValue(true)]
		public bool  ShowPreview
		{
			get{return(frmPrintDialog.btnPreview.Enabled);}
			set{frmPrintDialog.btnPreview.Enabled=value;}
		}		

		public decimal MarginRight
		{
			get	{return frmPrintDialog.numRight.Value;}
			set{frmPrintDialog.numRight.Value=value;}
		}

		public decimal MarginLeft
		{
			get{return frmPrintDialog.numLeft.Value;}
			set{frmPrintDialog.numLeft.Value=value;}
		}

		public decimal MarginTop
		{
			get{return frmPrintDialog.numTop.Value;}
			set{frmPrintDialog.numTop.Value=value;}
		}

		public decimal MarginBottom
		{
			get	{return frmPrintDialog.numBottom.Value;}
			set	{frmPrintDialog.numBottom.Value=value;}
		}


		[DefaultValue(false)]
		public bool PrintDate
		{
			get{return frmPrintDialog.checkBox2.Checked;}
			set{frmPrintDialog.checkBox2.Checked=value;}
		}

		public EVRILIX.Globalization.DateType PrintDateType
		{
			// Casts the combo box index straight to DateType, so the list order must match the
			// enum values.
			get{return (EVRILIX.Globalization.DateType)frmPrintDialog.datestyle.SelectedIndex;}
			set{frmPrintDialog.datestyle.SelectedIndex=(int)value;}
		}

		[DefaultValue(true)]
		public bool PrintPageNo
		{
			get	{return frmPrintDialog.checkBox1.Checked;}
			set{frmPrintDialog.checkBox1.Checked=value;}
		}


		public RightToLeft RightToLeft
		{
			get{return frmPrintDialog.rtl;}
			set{frmPrintDialog.rtl=value;}
		}

		/// <summary>
		/// Only set by callers. ConvertPageNote writes it in place of [##].
		/// </summary>
		public int TotalPageNo{
			get{return totalPageNo;}
			set{totalPageNo=value;}
		}


		public event PrintEventHandler BeginPrint;

		public event PrintPageEventHandler PrintPage;


		public event PrintEventHandler EndPrint;
		

		/// <summary>
		/// Shows this form as a modal dialog..
		/// </summary>
		public DialogResult ShowDialog()
		{
			return frmPrintDialog.ShowDialog();
		}


		/// <summary>
		/// بررسي اينكه متن فوتر و هدري كه ميخواد چاپ كنه شماره پيج هم داره يا خير
		/// </summary>
		public bool NeedPageCounting()
		{
			// Returns true as soon as any header note, then any footer note, contains [##]. This
			// tells the caller whether a total page count is needed.
			int count = frmPrintDialog.HeaderPrint.Count;
			if( count > 0){
				for(int i=0; i < count ; i++){
					if (frmPrintDialog.HeaderPrint[i].Text.IndexOf("[##]") >= 0){
						return true;
					}
				}
			}


			count = frmPrintDialog.FooterPrint.Count;
			if( count > 0)
			{
				for(int i=0; i < count ; i++)
				{
					if (frmPrintDialog.FooterPrint[i].Text.IndexOf("[##]") >= 0)
					{
						return true;
					}
				}
			}


			return false;
		}



		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			// Restarts numbering so each print run begins at page 1, then forwards the event with
			// this component as sender.
			pageNo=1;
			if ( BeginPrint!=null ){
				BeginPrint(this, e);
			}
		}
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{            
			// The document uses this result to decide whether to raise another page. pageNo
			// advances after drawing, so the page just printed used the current number.
			e.HasMorePages = PagePrint(e);
			pageNo++;
		}
		private void printDocument_EndPrint(object sender, PrintEventArgs e)
		{
			if ( EndPrint!=null){
				EndPrint(this, e);
			}
		
		}

		private bool PagePrint(PrintPageEventArgs e)
		{
			bool result=false;

			// With no PrintPage subscriber, only headers and footers are drawn, and printing stops
			// after this page.
			if ( PrintPage!= null)
			{		
				// Measure-only pass: DrawHeaders and DrawFooters return the reserved heights but
				// draw nothing.
				pageCounting=true;
				//ابتدا هدر و فوتر محاسبه ميشه
				float offsetTop = DrawHeaders(e);
				float offsetBottom = DrawFooters(e);

				//مقدار صفحه پاي آن به روز ميشه
				PrintPageEventArgs e1 = new PrintPageEventArgs(
					e.Graphics,
					new Rectangle(e.MarginBounds.Left, e.MarginBounds.Top+(int)offsetTop, 
					e.MarginBounds.Width, e.MarginBounds.Height-(int)(offsetTop+offsetBottom)),				
					e.PageBounds,
					e.PageSettings);

				// Cleared before the final calls below so they really draw.
				pageCounting=false;

				//صفحه فرستاده ميشه
				PrintPage(this, e1);
				// The caller signals more pages through e1, and the result carries that back to
				// the document's args.
				result = e1.HasMorePages;
			}

			// ابتدا هدر و فوتر محاسبه ميشه
			// و بعد صفحه چاپ ميشه
			DrawHeaders(e);			
			// Drawn on the full margin bounds after the body, so headers sit at the top and
			// footers at the bottom.
			DrawFooters(e);
			return result;
		}

		private float DrawHeaders(PrintPageEventArgs e)
		{
			// Every header note is drawn in the same full margin rectangle and differs only by
			// alignment, so notes share the top line. Returns the tallest measured height times
			// headerSpace, or 0 with no notes.
			float textHeight, maxTextHeight = 0,rectX,rectY,rectWidth,rectHeight;
			RectangleF rect;
			StringFormat format;
			SolidBrush brush;

			rectX=e.MarginBounds.X;
			rectY=e.MarginBounds.Y;
			rectWidth=e.MarginBounds.Width;
			rectHeight=e.MarginBounds.Height;			

			format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.LineLimit;
			if (RightToLeft==RightToLeft.Yes) format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			rect = new RectangleF(rectX,rectY,rectWidth ,rectHeight );

			int noOfNotes = frmPrintDialog.HeaderPrint.Count;
			for(int i=0; i<noOfNotes; i++)
			{
				// Measured with placeholders already replaced, so the height matches the printed
				// text.
				textHeight =e.Graphics.MeasureString(ConvertPageNote(frmPrintDialog.HeaderPrint[i].Text), 
					frmPrintDialog.HeaderPrint[i].TextFont, (int)rect.Width, format).Height;
				if (textHeight > maxTextHeight)
					maxTextHeight = textHeight;

				brush = new SolidBrush(frmPrintDialog.HeaderPrint[i].TextColor);
				format.Alignment = frmPrintDialog.HeaderPrint[i].Alignment;
				if (!pageCounting)
				e.Graphics.DrawString (ConvertPageNote(frmPrintDialog.HeaderPrint[i].Text), frmPrintDialog.HeaderPrint[i].TextFont, brush, rect, format);
				brush.Dispose();
			}
			format.Dispose();
			return maxTextHeight * headerSpace;
		}

		private float DrawFooters(PrintPageEventArgs e)
		{
			float textHeight, maxTextHeight = 0,rectX,rectY,rectWidth,rectHeight;			
			RectangleF rect;
			StringFormat format;
			SolidBrush brush;

	
			rectX=e.MarginBounds.X;
			rectY=e.MarginBounds.Y;
			rectWidth=e.MarginBounds.Width;
			rectHeight=e.MarginBounds.Height;			

			format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.LineLimit;
			if (RightToLeft==RightToLeft.Yes) format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			rect = new RectangleF(rectX,rectY,rectWidth ,rectHeight );

			// Works in two passes: first find the tallest footer, then place one band of that
			// height at the bottom of the margin area. For example, margin Y 100, height 900 and a
			// tallest footer of 20 give rect.Y 980.
			int noOfNotes = frmPrintDialog.FooterPrint.Count;
			for(int i=0; i<noOfNotes; i++)
			{
				textHeight = e.Graphics.MeasureString(ConvertPageNote(frmPrintDialog.FooterPrint[i].Text), frmPrintDialog.FooterPrint[i].TextFont, (int)rect.Width, format).Height;
				if (textHeight > maxTextHeight)
					maxTextHeight = textHeight;
			}

			rect.Y = rectY + rectHeight - maxTextHeight;
			rect.Height = maxTextHeight;
			for(int i=0; i<noOfNotes; i++)
			{
				brush = new SolidBrush(frmPrintDialog.FooterPrint[i].TextColor);
				format.Alignment = frmPrintDialog.FooterPrint[i].Alignment;
				if (!pageCounting)
				
					e.Graphics.DrawString(ConvertPageNote(frmPrintDialog.FooterPrint[i].Text), frmPrintDialog.FooterPrint[i].TextFont, brush, rect, format);
				brush.Dispose();
			}
			format.Dispose();
			return maxTextHeight * footerSpace;
		}

		private string ConvertPageNote(string s)
		{
			// Each placeholder is matched as exact text, so [#] does not match inside [##], and
			// [@] does not match inside [@1]. [@] and [@1] both give the short date.
			s = s.Replace("[#]", this.pageNo.ToString());
			s = s.Replace("[##]", this.totalPageNo.ToString());
			s = s.Replace("[@]", EVRILIX.Globalization.PersianDate.Now(EVRILIX.Globalization.DateType.ShortDate));
			s = s.Replace("[@1]", EVRILIX.Globalization.PersianDate.Now(EVRILIX.Globalization.DateType.ShortDate));
			s = s.Replace("[@2]", EVRILIX.Globalization.PersianDate.Now(EVRILIX.Globalization.DateType.LongDate));
			s = s.Replace("[@3]", EVRILIX.Globalization.PersianDate.Now(EVRILIX.Globalization.DateType.LongDate2));
			return s;
		}
	}
}
