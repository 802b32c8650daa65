/*
 * A right-to-left print settings dialog that collects header and footer text, page number and date
 * placement, fonts and margins, then previews or prints through one PrintDocument. Page number and
 * date each sit in one of six slots, numbered as the PageNoAlign and DateAlign items: header
 * right, center, left, then footer right, center, left. The header text and the footer text each
 * take one slot, chosen with radio buttons. The radio, check box and combo handlers keep these
 * slots apart by reverting or moving a clashing choice. Before a preview or print, SetParametr
 * rebuilds the HeaderPrint and FooterPrint note lists and writes the margins into the document.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// Built by the caller, which reads the public controls and fields and HeaderPrint and
	/// FooterPrint after the dialog closes.
	/// </summary>
	internal class PrintDialogForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// All four hold slot numbers 0 to 5. headerAlign only takes 0 to 2 and footerAlign only 3
        /// to 5. pagenoAlign and dateAlign hold the last combo index the handlers accepted, and a
        /// clashing pick falls back to it.
        /// </summary>
        private int pagenoAlign;
        private int dateAlign;
        private int headerAlign;
        private int footerAlign;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txtHeader;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// The font buttons replace these fonts and colors. AddNote and SetParametr read them when
		/// they build the notes.
		/// </summary>
		public System.Drawing.Font HFont = new System.Drawing.Font("tahoma",8);
        public System.Drawing.Color HColor = System.Drawing.Color.Black;
        public System.Drawing.Font FFont = new System.Drawing.Font("tahoma",8);
        public System.Drawing.Color FColor = System.Drawing.Color.Black;
        /// <summary>
        /// Only decides how the right and left slots map to Near and Far. Changing it leaves the
        /// radio buttons as they are; the alignment getters and AddNote apply the new mapping on
        /// their next call.
        /// </summary>
        public System.Windows.Forms.RightToLeft rtl = System.Windows.Forms.RightToLeft.Yes;
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Button btnFont2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.GroupBox groupBox4;
		private EVRILIX.Windows.Dialogs.FontDialog fontDialog;
        private System.Windows.Forms.Label label5;
		/// <summary>
		/// printDialog1 and printPreviewDialog1 both point at this document, so printer choices and
		/// the margins set by SetParametr reach both preview and print.
		/// </summary>
		public System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.NumericUpDown numRight;
		public System.Windows.Forms.NumericUpDown numLeft;
		public System.Windows.Forms.NumericUpDown numTop;
		public System.Windows.Forms.NumericUpDown numBottom;
        // خزینه چاپ
        private EVRILIX.Windows.Dialogs.PageNotes headerPrint = new PageNotes();
        /// <summary>
        /// Both lists are cleared and refilled by every SetParametr call. Replacing one through
        /// HeaderPrint or FooterPrint makes later runs fill the new object.
        /// </summary>
        private EVRILIX.Windows.Dialogs.PageNotes footerPrint = new PageNotes();
		private System.Windows.Forms.RadioButton radioHRight;
		private System.Windows.Forms.RadioButton radioHCenter;
		private System.Windows.Forms.RadioButton radioHLeft;
		private System.Windows.Forms.RadioButton radioFLeft;
		private System.Windows.Forms.RadioButton radioFCenter;
		private System.Windows.Forms.RadioButton radioFRight;
		public System.Windows.Forms.ComboBox PageNoAlign;
		public System.Windows.Forms.ComboBox DateAlign;
		public System.Windows.Forms.TextBox txtFooter;
		public System.Windows.Forms.Button btnPreview;
		public System.Windows.Forms.ComboBox pagestyle;
		public System.Windows.Forms.ComboBox datestyle;
		public System.Windows.Forms.Button btnPrinterSetting;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintDialogForm()
		{
			// Must run first, because it creates the controls and printDocument that the next
			// lines read.
			InitializeComponent();
			// The up-downs show a quarter of each document margin, using integer division, so a
			// margin of 100 shows as 25. SetParametr multiplies by 4 to reverse this.
			numTop.Value = printDocument.DefaultPageSettings.Margins.Top / 4;
			numBottom.Value = printDocument.DefaultPageSettings.Margins.Bottom / 4;
			numRight.Value = printDocument.DefaultPageSettings.Margins.Right / 4;
			numLeft.Value = printDocument.DefaultPageSettings.Margins.Left / 4;
			headerAlign = 0;
			footerAlign = 3;
			// headerAlign and footerAlign are set first because this assignment runs
			// PageNoAlign_SelectedIndexChanged. With header at 0, footer at 3 and the date off,
			// slot 4 passes and is kept.
			PageNoAlign.SelectedIndex = pagenoAlign = 4;
			// The handler also accepts slot 2, since the page number sits at 4.
			DateAlign.SelectedIndex = dateAlign = 2;
            // The item order matters: SetParametr turns index 0, 1 or 2 into the date marker
            // number 1, 2 or 3.
            datestyle.Items.Add(Globalization.PersianDate.Now(Globalization.DateType.ShortDate));
			datestyle.Items.Add(Globalization.PersianDate.Now(Globalization.DateType.LongDate));
			datestyle.Items.Add(Globalization.PersianDate.Now(Globalization.DateType.LongDate2));
			datestyle.SelectedIndex = 0;
			pagestyle.SelectedIndex = 2;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintDialogForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioHLeft = new System.Windows.Forms.RadioButton();
			this.radioHCenter = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.radioHRight = new System.Windows.Forms.RadioButton();
			this.btnFont = new System.Windows.Forms.Button();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fontDialog = new EVRILIX.Windows.Dialogs.FontDialog();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioFLeft = new System.Windows.Forms.RadioButton();
			this.radioFCenter = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.radioFRight = new System.Windows.Forms.RadioButton();
			this.btnFont2 = new System.Windows.Forms.Button();
			this.txtFooter = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.datestyle = new System.Windows.Forms.ComboBox();
			this.pagestyle = new System.Windows.Forms.ComboBox();
			this.DateAlign = new System.Windows.Forms.ComboBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.PageNoAlign = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.numBottom = new System.Windows.Forms.NumericUpDown();
			this.numTop = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.numLeft = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.numRight = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnPrinterSetting = new System.Windows.Forms.Button();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioHLeft);
			this.groupBox1.Controls.Add(this.radioHCenter);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.radioHRight);
			this.groupBox1.Controls.Add(this.btnFont);
			this.groupBox1.Controls.Add(this.txtHeader);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(448, 88);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "سربرگ";
			// 
			// radioHLeft
			// 
			this.radioHLeft.Location = new System.Drawing.Point(168, 60);
			this.radioHLeft.Name = "radioHLeft";
			this.radioHLeft.Size = new System.Drawing.Size(56, 16);
			this.radioHLeft.TabIndex = 3;
			this.radioHLeft.Text = "چپ";
			this.radioHLeft.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// radioHCenter
			// 
			this.radioHCenter.Location = new System.Drawing.Point(232, 60);
			this.radioHCenter.Name = "radioHCenter";
			this.radioHCenter.Size = new System.Drawing.Size(56, 16);
			this.radioHCenter.TabIndex = 2;
			this.radioHCenter.Text = "وسط";
			this.radioHCenter.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(376, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "جهت تراز";
			// 
			// radioHRight
			// 
			this.radioHRight.Checked = true;
			this.radioHRight.Location = new System.Drawing.Point(304, 60);
			this.radioHRight.Name = "radioHRight";
			this.radioHRight.Size = new System.Drawing.Size(56, 16);
			this.radioHRight.TabIndex = 1;
			this.radioHRight.TabStop = true;
			this.radioHRight.Text = "راست ";
			this.radioHRight.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// btnFont
			// 
			this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFont.Location = new System.Drawing.Point(16, 56);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(88, 24);
			this.btnFont.TabIndex = 4;
			this.btnFont.Text = "قلم";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// txtHeader
			// 
			this.txtHeader.Location = new System.Drawing.Point(16, 24);
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.Size = new System.Drawing.Size(376, 21);
			this.txtHeader.TabIndex = 0;
			this.txtHeader.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(400, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "عنوان";
			// 
			// fontDialog
			// 
			this.fontDialog.Color = System.Drawing.Color.Empty;
			this.fontDialog.Font = null;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioFLeft);
			this.groupBox2.Controls.Add(this.radioFCenter);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.radioFRight);
			this.groupBox2.Controls.Add(this.btnFont2);
			this.groupBox2.Controls.Add(this.txtFooter);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(16, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(448, 88);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "پاورقي";
			// 
			// radioFLeft
			// 
			this.radioFLeft.Location = new System.Drawing.Point(168, 60);
			this.radioFLeft.Name = "radioFLeft";
			this.radioFLeft.Size = new System.Drawing.Size(56, 16);
			this.radioFLeft.TabIndex = 8;
			this.radioFLeft.Text = "چپ";
			this.radioFLeft.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// radioFCenter
			// 
			this.radioFCenter.Location = new System.Drawing.Point(232, 60);
			this.radioFCenter.Name = "radioFCenter";
			this.radioFCenter.Size = new System.Drawing.Size(56, 16);
			this.radioFCenter.TabIndex = 7;
			this.radioFCenter.Text = "وسط";
			this.radioFCenter.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(376, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "جهت تراز";
			// 
			// radioFRight
			// 
			this.radioFRight.Checked = true;
			this.radioFRight.Location = new System.Drawing.Point(304, 60);
			this.radioFRight.Name = "radioFRight";
			this.radioFRight.Size = new System.Drawing.Size(56, 16);
			this.radioFRight.TabIndex = 6;
			this.radioFRight.TabStop = true;
			this.radioFRight.Text = "راست ";
			this.radioFRight.CheckedChanged += new System.EventHandler(this.radioHRight_CheckedChanged);
			// 
			// btnFont2
			// 
			this.btnFont2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFont2.Location = new System.Drawing.Point(16, 56);
			this.btnFont2.Name = "btnFont2";
			this.btnFont2.Size = new System.Drawing.Size(88, 24);
			this.btnFont2.TabIndex = 9;
			this.btnFont2.Text = "قلم";
			this.btnFont2.Click += new System.EventHandler(this.btnFont2_Click);
			// 
			// txtFooter
			// 
			this.txtFooter.Location = new System.Drawing.Point(16, 24);
			this.txtFooter.Name = "txtFooter";
			this.txtFooter.Size = new System.Drawing.Size(376, 21);
			this.txtFooter.TabIndex = 5;
			this.txtFooter.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(400, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "عنوان";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.datestyle);
			this.groupBox3.Controls.Add(this.pagestyle);
			this.groupBox3.Controls.Add(this.DateAlign);
			this.groupBox3.Controls.Add(this.checkBox2);
			this.groupBox3.Controls.Add(this.PageNoAlign);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Location = new System.Drawing.Point(16, 200);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(448, 88);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			// 
			// datestyle
			// 
			this.datestyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datestyle.Enabled = false;
			this.datestyle.Location = new System.Drawing.Point(144, 56);
			this.datestyle.Name = "datestyle";
			this.datestyle.Size = new System.Drawing.Size(184, 21);
			this.datestyle.TabIndex = 15;
			// 
			// pagestyle
			// 
			this.pagestyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pagestyle.Items.AddRange(new object[] {
															"#",
															"صفحه #",
															"صفحه # از #"});
			this.pagestyle.Location = new System.Drawing.Point(144, 24);
			this.pagestyle.Name = "pagestyle";
			this.pagestyle.Size = new System.Drawing.Size(144, 21);
			this.pagestyle.TabIndex = 14;
			// 
			// DateAlign
			// 
			this.DateAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DateAlign.Enabled = false;
			this.DateAlign.Items.AddRange(new object[] {
														   "سربرگ - راست",
														   "سربرگ - وسط",
														   "سربرگ - چپ",
														   "پاورقي - راست",
														   "پاورقي - وسط",
														   "پاورقي - چپ"});
			this.DateAlign.Location = new System.Drawing.Point(16, 56);
			this.DateAlign.Name = "DateAlign";
			this.DateAlign.Size = new System.Drawing.Size(104, 21);
			this.DateAlign.TabIndex = 13;
			this.DateAlign.SelectedIndexChanged += new System.EventHandler(this.DateAlign_SelectedIndexChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(80, 56);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(352, 16);
			this.checkBox2.TabIndex = 12;
			this.checkBox2.Text = "چاپ تاريخ بصورت                                                           در";
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// PageNoAlign
			// 
			this.PageNoAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PageNoAlign.Items.AddRange(new object[] {
															 "سربرگ - راست",
															 "سربرگ - وسط",
															 "سربرگ - چپ",
															 "پاورقي - راست",
															 "پاورقي - وسط",
															 "پاورقي - چپ"});
			this.PageNoAlign.Location = new System.Drawing.Point(16, 24);
			this.PageNoAlign.Name = "PageNoAlign";
			this.PageNoAlign.Size = new System.Drawing.Size(104, 21);
			this.PageNoAlign.TabIndex = 11;
			this.PageNoAlign.SelectedIndexChanged += new System.EventHandler(this.PageNoAlign_SelectedIndexChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(104, 24);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(328, 16);
			this.checkBox1.TabIndex = 10;
			this.checkBox1.Text = "چاپ شماره صفحه بصورت                                               در";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(16, 400);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 20;
			this.btnCancel.Text = "انصراف";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrint.Location = new System.Drawing.Point(104, 400);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 24);
			this.btnPrint.TabIndex = 19;
			this.btnPrint.Text = "چاپ";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.numBottom);
			this.groupBox4.Controls.Add(this.numTop);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.numLeft);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.numRight);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Location = new System.Drawing.Point(16, 296);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(448, 88);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "حاشيه ها";
			// 
			// numBottom
			// 
			this.numBottom.Location = new System.Drawing.Point(72, 56);
			this.numBottom.Name = "numBottom";
			this.numBottom.Size = new System.Drawing.Size(88, 21);
			this.numBottom.TabIndex = 17;
			this.numBottom.Tag = "";
			// 
			// numTop
			// 
			this.numTop.Location = new System.Drawing.Point(304, 56);
			this.numTop.Name = "numTop";
			this.numTop.Size = new System.Drawing.Size(88, 21);
			this.numTop.TabIndex = 16;
			this.numTop.Tag = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 7;
			this.label7.Text = "پائين                                ميلي متر";
			// 
			// numLeft
			// 
			this.numLeft.Location = new System.Drawing.Point(72, 24);
			this.numLeft.Name = "numLeft";
			this.numLeft.Size = new System.Drawing.Size(88, 21);
			this.numLeft.TabIndex = 15;
			this.numLeft.Tag = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "چپ                                 ميلي متر";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(232, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 16);
			this.label6.TabIndex = 3;
			this.label6.Text = "بالا                                    ميلي متر";
			// 
			// numRight
			// 
			this.numRight.Location = new System.Drawing.Point(304, 24);
			this.numRight.Name = "numRight";
			this.numRight.Size = new System.Drawing.Size(88, 21);
			this.numRight.TabIndex = 14;
			this.numRight.Tag = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(232, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "راست                                ميلي متر";
			// 
			// btnPreview
			// 
			this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.btnPreview.Location = new System.Drawing.Point(296, 400);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.btnPreview.Size = new System.Drawing.Size(80, 24);
			this.btnPreview.TabIndex = 18;
			this.btnPreview.Text = "پيش نمايش";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnPrinterSetting
			// 
			this.btnPrinterSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrinterSetting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.btnPrinterSetting.Location = new System.Drawing.Point(384, 400);
			this.btnPrinterSetting.Name = "btnPrinterSetting";
			this.btnPrinterSetting.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.btnPrinterSetting.Size = new System.Drawing.Size(80, 24);
			this.btnPrinterSetting.TabIndex = 21;
			this.btnPrinterSetting.Text = "تنظيمات چاپگر";
			this.btnPrinterSetting.Click += new System.EventHandler(this.btnPrinterSetting_Click);
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument;
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(132, 174);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// PrintDialogForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 440);
			this.Controls.Add(this.btnPrinterSetting);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintDialogForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "تنظيمات چاپ";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Used by SetParametr to align the header text. The setter moves the radio buttons rather
        /// than the field.
        /// </summary>
        public StringAlignment HeaderAlignment
        {
            get
            {
                // Read from headerAlign, which follows the user's radio buttons. Right maps to Near
                // only while rtl is Yes; otherwise it maps to Far.
                if (headerAlign == 1) return StringAlignment.Center;
                return (headerAlign == 0) == (rtl == RightToLeft.Yes) ? StringAlignment.Near : StringAlignment.Far;
            }
            set
            {
                // Checking a radio button runs the shared handler, which updates headerAlign and
                // re-runs the clash check. Near selects the right-hand button while rtl is Yes and
                // the left-hand one otherwise, as the getter maps them back.
                switch (value)
                {
                    case StringAlignment.Near:
                        (rtl == RightToLeft.Yes ? radioHRight : radioHLeft).Checked = true;
                        break;
                    case StringAlignment.Center:
                        radioHCenter.Checked = true;
                        break;
                    case StringAlignment.Far:
                        (rtl == RightToLeft.Yes ? radioHLeft : radioHRight).Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Same scheme as HeaderAlignment with footerAlign 3, 4 and 5 for right, center and left.
        /// For example, with rtl Yes and footerAlign 5, (false)==(true) is false, so the result is
        /// Far.
        /// </summary>
        public StringAlignment FooterAlignment
        {
            get
            {
                if (footerAlign == 4) return StringAlignment.Center;
                return (footerAlign == 3) == (rtl == RightToLeft.Yes) ? StringAlignment.Near : StringAlignment.Far;
            }
            set
            {
                switch (value)
                {
                    case StringAlignment.Near:
                        (rtl == RightToLeft.Yes ? radioFRight : radioFLeft).Checked = true;
                        break;
                    case StringAlignment.Center:
                        radioFCenter.Checked = true;
                        break;
                    case StringAlignment.Far:
                        (rtl == RightToLeft.Yes ? radioFLeft : radioFRight).Checked = true;
                        break;
                }
            }
        }

        #region Public Properies
            
        public PageNotes HeaderPrint 
        {
            get 
            {
                return headerPrint;
            }
            set
            {
                headerPrint = value;
            }
        }

        public PageNotes FooterPrint 
        {
            get 
            {
                return footerPrint;
            }
            set
            {
                footerPrint = value;
            }
        }

        #endregion

        private void btnPreview_Click(object sender, System.EventArgs e)
        {
			printPreviewDialog1.WindowState = FormWindowState.Maximized;
			printPreviewDialog1.Text = "پيش نمايش";
			printPreviewDialog1.RightToLeft = RightToLeft.Yes;		
			// Without an installed printer, only a warning is shown and the notes are left as they
			// were.
			if (PrinterSettings.InstalledPrinters.Count == 0)
				MessageBoxFarsi.Show("هيچ چاپگري برروي سيستم نصب نشده است!\nامكان پيش نمايش وجود ندارد.", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else{
				// Rebuilds the notes and margins so the preview shows the current form state.
				SetParametr();
				// Mono's preview leaves its own controller on the document, so a later Print() would reach no printer.
				PrintController controller = printDocument.PrintController;
				printPreviewDialog1.ShowDialog();
				printDocument.PrintController = controller;
			}
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {			
			if (PrinterSettings.InstalledPrinters.Count == 0)
				MessageBoxFarsi.Show("هيچ چاپگري برروي سيستم نصب نشده است!\nامكان چاپ وجود ندارد.", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else{
				SetParametr();
				try{
					// Any exception from Print is caught and reported with a message.
					printDocument.Print();
				}
				catch{
					MessageBoxFarsi.Show("مشكل در چاپ");
				}
				finally{
					// Runs whether Print succeeded or threw, so the caller gets OK in both cases
					// and the modal form closes.
					DialogResult = DialogResult.OK;
				}
			}
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
			DialogResult = DialogResult.Cancel;
        }

        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
			DateAlign.Enabled = checkBox2.Checked;
			datestyle.Enabled = checkBox2.Checked;
			// Enabling the date can bring its slot into a clash, so the slots are rechecked.
			AlignValidate();
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
			PageNoAlign.Enabled = checkBox1.Checked;
			AlignValidate();
        }

        private void PageNoAlign_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// The header and footer text slots count as taken even when their text is blank. The
			// date slot only counts while the date is on.
			bool free = true;
			if (PageNoAlign.SelectedIndex == headerAlign) free = false;
			if (PageNoAlign.SelectedIndex == footerAlign) free = false;
			if (checkBox2.Checked && PageNoAlign.SelectedIndex == DateAlign.SelectedIndex) free = false;
			// Assigning SelectedIndex raises this handler again. The nested run sees the earlier,
			// accepted slot and stores it, so pagenoAlign never takes a clashing value. If the
			// index is unchanged, no event fires.
			if (!free) PageNoAlign.SelectedIndex = pagenoAlign;
			pagenoAlign = PageNoAlign.SelectedIndex;
        }

        private void DateAlign_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			bool free = true;
			// Mirror of PageNoAlign_SelectedIndexChanged, with the page number slot counted only
			// while checkBox1 is checked.
			if (DateAlign.SelectedIndex == headerAlign) free = false;
			if (DateAlign.SelectedIndex == footerAlign) free = false;
			if (checkBox1.Checked && PageNoAlign.SelectedIndex == DateAlign.SelectedIndex) free = false;
			if (!free) DateAlign.SelectedIndex = dateAlign;
			dateAlign = DateAlign.SelectedIndex;
        }

        /// <summary>
        /// All six radio buttons share this handler, and it recomputes both fields. During a switch
        /// the unchecked button fires first, while the field still holds its old value.
        /// </summary>
        private void radioHRight_CheckedChanged(object sender, System.EventArgs e)
        {
			if (radioHRight.Checked) headerAlign = 0;
			if (radioHCenter.Checked) headerAlign = 1;
			if (radioHLeft.Checked) headerAlign = 2;
			if (radioFRight.Checked) footerAlign = 3;
			if (radioFCenter.Checked) footerAlign = 4;
			if (radioFLeft.Checked) footerAlign = 5;
			AlignValidate();
        }

        private void btnFont_Click(object sender, System.EventArgs e)
        {
			// One font dialog serves header and footer. The current pair is loaded before showing
			// it, so Cancel leaves HFont and HColor unchanged.
			fontDialog.Font = HFont;
			fontDialog.Color = HColor;
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				HFont = fontDialog.Font;
				HColor = fontDialog.Color;
			}
        }

        private void btnFont2_Click(object sender, System.EventArgs e)
        {
			// Footer counterpart of btnFont_Click, for FFont and FColor.
			fontDialog.Font = FFont;
			fontDialog.Color = FColor;
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				FFont = fontDialog.Font;
				FColor = fontDialog.Color;
			}
        }

        /// <summary>
        /// Moves the page number, then the date, off any slot that clashes. Each SelectedIndex
        /// assignment also runs the combo's handler, which may put back the last accepted slot, and
        /// the loop then keeps stepping.
        /// </summary>
        private void AlignValidate()
        {
			int index;
			if (checkBox1.Checked) 
			{
				// The search starts at the next slot and wraps from 5 to 0. Example: footer
				// switched to center (4) while the page number is at 4 sets index 5, the second
				// loop moves it to 5, and slot 5 is free.
				index = PageNoAlign.SelectedIndex + 1;
				if (index == 6) index = 0;
				while (PageNoAlign.SelectedIndex == headerAlign) 
				{
					PageNoAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
				}
				while (PageNoAlign.SelectedIndex == footerAlign) 
				{
					PageNoAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
                }
                // Compares against DateAlign whether or not the date is enabled.
                while (PageNoAlign.SelectedIndex == DateAlign.SelectedIndex) 
				{
					PageNoAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
                }
            }
			if (checkBox2.Checked) 
			{
				index = DateAlign.SelectedIndex + 1;
				if (index == 6) index = 0;
				while (DateAlign.SelectedIndex == headerAlign) 
				{
					DateAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
				}
				// Unlike the header loop, the footer and page number loops restart their scan at
				// slot 0, so the date lands on the lowest slot that clears them.
				index = 0;
				while (DateAlign.SelectedIndex == footerAlign) 
				{
					DateAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
				}
				index = 0;
				while (DateAlign.SelectedIndex == PageNoAlign.SelectedIndex) 
				{
					DateAlign.SelectedIndex = index;
					index++;
					if (index == 6) index = 0;
				}
			}
        }

        private void btnPrinterSetting_Click(object sender, System.EventArgs e)
        {
			// The returned result is not read. With Document set to printDocument, choices
			// confirmed in the dialog are written into that document's printer settings.
			printDialog1.ShowDialog();
        }

        /// <summary>
        /// Adds a note to the header or footer by slot, 0 to 5, as PageNoAlign and DateAlign number
        /// them.
        /// </summary>
        private void AddNote(string text, int slot)
        {
			switch (slot)
			{
				case 0:
					// Slot 0 is the right-hand header position: Near under right-to-left and Far
					// otherwise, matching HeaderAlignment. A slot outside 0 to 5 matches no case
					// and adds nothing.
					if (rtl == RightToLeft.Yes)
                        headerPrint.Add(text, StringAlignment.Near, HFont, HColor);
					else
                        headerPrint.Add(text, StringAlignment.Far, HFont, HColor);
					break;
				case 1:
                    headerPrint.Add(text, StringAlignment.Center, HFont, HColor);
					break;
				case 2:
					if (rtl == RightToLeft.Yes)
                        headerPrint.Add(text, StringAlignment.Far, HFont, HColor);
					else
                        headerPrint.Add(text, StringAlignment.Near, HFont, HColor);
					break;
				// Footer slots use FFont and FColor, and header slots use HFont and HColor.
				case 3:
					if (rtl == RightToLeft.Yes)
                        footerPrint.Add(text, StringAlignment.Near, FFont, FColor);
					else
                        footerPrint.Add(text, StringAlignment.Far, FFont, FColor);
					break;
				case 4:
                    footerPrint.Add(text, StringAlignment.Center, FFont, FColor);
					break;
				case 5:
					if (rtl == RightToLeft.Yes)
                        footerPrint.Add(text, StringAlignment.Far, FFont, FColor);
					else
                        footerPrint.Add(text, StringAlignment.Near, FFont, FColor);
					break;
			}
        }

        private void SetParametr()
        {
            // Clearing first keeps repeated previews from stacking copies of the same notes.
            headerPrint.Clear();
            footerPrint.Clear();

			//***** Headers ***** 
			if (txtHeader.Text.Trim().Length > 0) 
			{
				// Whitespace-only text adds nothing.
                headerPrint.Add(txtHeader.Text, HeaderAlignment, HFont, HColor);
			}
			if (txtFooter.Text.Trim().Length > 0) 
			{
                // Text notes are added before the page number and date, so they come first in each
                // list.
                footerPrint.Add(txtFooter.Text, FooterAlignment, FFont, FColor);
			}

			//***** Page No ***** 
			if (checkBox1.Checked) 
			{
				string Text= "";
				// The text holds bracketed markers rather than numbers, and this form does not
				// replace them. With no selection the text stays empty, and an empty note is still
				// added.
				switch (pagestyle.SelectedIndex)
				{
					case 0:
						Text = "[#]";
						break;
					case 1:
						Text = "صفحه [#]";
						break;
					case 2:
						Text = "صفحه [#] از [##]";
						break;
				}
				AddNote(Text, pagenoAlign);
			}

			//***** Date ***** 
			if (checkBox2.Checked) 
			{
				// Index 0 becomes "[@1]", so the marker number is one more than the datestyle item
				// index.
				int sel = datestyle.SelectedIndex + 1;
				string Text = "[@" + sel.ToString() + "]";
				AddNote(Text, dateAlign);
			}

			// Reverses the constructor's division: 25 becomes a margin of 100. The (int) cast
			// drops any fraction in the up-down value.
			printDocument.DefaultPageSettings.Margins.Top   = (int)numTop.Value * 4;
			printDocument.DefaultPageSettings.Margins.Bottom= (int)numBottom.Value * 4;
			printDocument.DefaultPageSettings.Margins.Left  = (int)numLeft.Value * 4;
			printDocument.DefaultPageSettings.Margins.Right = (int)numRight.Value * 4;
			// Reading the margins back makes the up-downs show what the document now holds, for
			// example 100 / 4 = 25.
			numTop.Value = printDocument.DefaultPageSettings.Margins.Top / 4;
			numBottom.Value = printDocument.DefaultPageSettings.Margins.Bottom / 4;
			numRight.Value = printDocument.DefaultPageSettings.Margins.Right / 4;
			numLeft.Value = printDocument.DefaultPageSettings.Margins.Left / 4;
        }

    }
}
