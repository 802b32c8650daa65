/*
 * Lets the user pick a font's family, size, style and colour while a sample label previews the
 * choice. ShowDialog loads the public font and color fields into the controls. Every control
 * change then runs Selection_Changed, which rebuilds the sample from ChosenFont and the colour
 * panel. A colour picked in the colour dialog is held in chosenColor, and only btnOK_Click copies
 * it and ChosenFont back into the fields, so Cancel leaves them untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// The form behind FontDialog: family, size, style and colour of a font. It opens showing font
	/// and color (the form's own font and colour where they are unset); OK sets both from the
	/// choice, Cancel leaves them as they were.
	/// </summary>
	internal class FontDialogForm : System.Windows.Forms.Form
	{
		public System.Drawing.Font font;
		public System.Drawing.Color color;
		/// <summary>
		/// The colour picked so far; it becomes color only on OK.
		/// </summary>
		private System.Drawing.Color chosenColor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbFamily;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numSize;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkStrikeout;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.ComponentModel.Container components = null;

		public FontDialogForm()
		{
			InitializeComponent();
			// Families are added by name and the combo sorts them; ShowDialog later finds the
			// shown family by an exact name match.
			foreach (FontFamily family in FontFamily.Families)
			{
				cmbFamily.Items.Add(family.Name);
			}
		}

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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbFamily = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numSize = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.chkStrikeout = new System.Windows.Forms.CheckBox();
			this.btnColor = new System.Windows.Forms.Button();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.lblSample = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSize)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(312, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.Text = "قلم";
			// 
			// cmbFamily
			// 
			this.cmbFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFamily.Location = new System.Drawing.Point(112, 16);
			this.cmbFamily.Name = "cmbFamily";
			this.cmbFamily.Size = new System.Drawing.Size(192, 21);
			this.cmbFamily.Sorted = true;
			this.cmbFamily.TabIndex = 0;
			this.cmbFamily.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(312, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.Text = "اندازه";
			// 
			// numSize
			// 
			this.numSize.DecimalPlaces = 2;
			this.numSize.Location = new System.Drawing.Point(232, 48);
			this.numSize.Maximum = new decimal(new int[] {72, 0, 0, 0});
			this.numSize.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numSize.Name = "numSize";
			this.numSize.Size = new System.Drawing.Size(72, 21);
			this.numSize.TabIndex = 1;
			this.numSize.Value = new decimal(new int[] {825, 0, 0, 131072});
			this.numSize.ValueChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkBold);
			this.groupBox1.Controls.Add(this.chkItalic);
			this.groupBox1.Controls.Add(this.chkUnderline);
			this.groupBox1.Controls.Add(this.chkStrikeout);
			this.groupBox1.Location = new System.Drawing.Point(16, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 48);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "سبك";
			// 
			// chkBold
			// 
			this.chkBold.Location = new System.Drawing.Point(264, 16);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(80, 24);
			this.chkBold.TabIndex = 0;
			this.chkBold.Text = "پررنگ";
			this.chkBold.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// chkItalic
			// 
			this.chkItalic.Location = new System.Drawing.Point(180, 16);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(80, 24);
			this.chkItalic.TabIndex = 1;
			this.chkItalic.Text = "كج";
			this.chkItalic.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// chkUnderline
			// 
			this.chkUnderline.Location = new System.Drawing.Point(96, 16);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new System.Drawing.Size(80, 24);
			this.chkUnderline.TabIndex = 2;
			this.chkUnderline.Text = "زير خط";
			this.chkUnderline.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// chkStrikeout
			// 
			this.chkStrikeout.Location = new System.Drawing.Point(8, 16);
			this.chkStrikeout.Name = "chkStrikeout";
			this.chkStrikeout.Size = new System.Drawing.Size(84, 24);
			this.chkStrikeout.TabIndex = 3;
			this.chkStrikeout.Text = "خط خورده";
			this.chkStrikeout.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// btnColor
			// 
			this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnColor.Location = new System.Drawing.Point(288, 136);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(80, 24);
			this.btnColor.TabIndex = 3;
			this.btnColor.Text = "رنگ ...";
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// pnlColor
			// 
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Location = new System.Drawing.Point(248, 136);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(32, 24);
			// 
			// lblSample
			// 
			this.lblSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSample.Location = new System.Drawing.Point(16, 168);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(352, 48);
			this.lblSample.Text = "نمونه متن AaBb";
			this.lblSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(200, 232);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "تاييد";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(104, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "انصراف";
			// 
			// FontDialogForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 272);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblSample);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.numSize);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbFamily);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FontDialogForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "انتخاب قلم";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows font and color in the controls before the form opens, so every call starts from
		/// the values the caller last set.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			Font shown = font != null ? font : this.Font;
			// FindStringExact returns -1 for a family that is not listed, which leaves no
			// selection; ChosenFont then falls back to the form's own family.
			cmbFamily.SelectedIndex = cmbFamily.FindStringExact(shown.FontFamily.Name);
			// Setting Value outside Minimum and Maximum throws, so the size is clamped to 1..72: a
			// 96-point font shows as 72 and a 0.5-point font shows as 1.
			numSize.Value = Math.Max(numSize.Minimum, Math.Min(numSize.Maximum, (decimal)shown.Size));
			chkBold.Checked = shown.Bold;
			chkItalic.Checked = shown.Italic;
			chkUnderline.Checked = shown.Underline;
			chkStrikeout.Checked = shown.Strikeout;
			chosenColor = color;
			// An empty color previews as the form's ForeColor, but chosenColor stays empty, so OK
			// writes back an empty color unless one is picked.
			pnlColor.BackColor = chosenColor.IsEmpty ? this.ForeColor : chosenColor;
			// The settings above fire Selection_Changed only for values that actually change, so
			// this call makes the sample match even when nothing changed.
			Selection_Changed(this, EventArgs.Empty);
			return base.ShowDialog();
		}

		private FontStyle ChosenStyle()
		{
			FontStyle style = FontStyle.Regular;
			if (chkBold.Checked) style |= FontStyle.Bold;
			if (chkItalic.Checked) style |= FontStyle.Italic;
			if (chkUnderline.Checked) style |= FontStyle.Underline;
			if (chkStrikeout.Checked) style |= FontStyle.Strikeout;
			return style;
		}

		private Font ChosenFont()
		{
			string family = cmbFamily.SelectedIndex >= 0 ? cmbFamily.Text : this.Font.FontFamily.Name;
			// numSize keeps two decimal places, so the size passed to Font can be fractional, for
			// example 8.25 points.
			return new Font(family, (float)numSize.Value, ChosenStyle());
		}

		private void Selection_Changed(object sender, System.EventArgs e)
		{
			lblSample.Font = ChosenFont();
			// The preview colour is read from the panel rather than from chosenColor, so an unset
			// colour previews as ForeColor.
			lblSample.ForeColor = pnlColor.BackColor;
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// The colour dialog opens on the colour currently shown; cancelling it changes
			// nothing.
			colorDialog.Color = pnlColor.BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				chosenColor = colorDialog.Color;
				pnlColor.BackColor = chosenColor;
				Selection_Changed(this, EventArgs.Empty);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			font = ChosenFont();
			color = chosenColor;
			// btnOK has no DialogResult of its own, so setting it here is what closes the form and
			// makes ShowDialog return OK.
			DialogResult = DialogResult.OK;
		}
	}
}
