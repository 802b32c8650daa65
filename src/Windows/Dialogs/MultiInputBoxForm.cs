/*
 * Builds its rows at run time, one label and one text box per caption, and on OK checks the
 * required boxes before copying every box's text back. The caller sets Captions, Values and
 * RequiredField, with Values and RequiredField at least as long as Captions, and then calls Fill
 * before showing the form. The textBoxes array links Fill to btnOK_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// The form behind MultiInputBox.Show: one label and one text box per caption. OK writes each
	/// box back into the Values array the caller passed; a required field left empty keeps the form
	/// open.
	/// </summary>
	internal class MultiInputBoxForm : System.Windows.Forms.Form
	{
		private const int RowHeight = 28;
		private string[] captions;
		private object[] values;
		private bool[] requiredField;
		/// <summary>
		/// Stays empty until Fill runs, so OK pressed before Fill checks and writes nothing.
		/// </summary>
		private System.Windows.Forms.TextBox[] textBoxes = new TextBox[0];
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public MultiInputBoxForm()
		{
			InitializeComponent();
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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(184, 16);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 100;
			this.btnOK.Text = "تاييد";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(96, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 101;
			this.btnCancel.Text = "انصراف";
			// 
			// MultiInputBoxForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(368, 56);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiInputBoxForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		public string Caption
		{
			get{return this.Text;}
			set{this.Text = value;}
		}

		public string[] Captions
		{
			get{return captions;}
			set{captions = value;}
		}

		/// <summary>
		/// The caller's own array: OK writes the boxes back into it.
		/// </summary>
		public object[] Values
		{
			get{return values;}
			set{values = value;}
		}

		public bool[] RequiredField
		{
			get{return requiredField;}
			set{requiredField = value;}
		}

		/// <summary>
		/// Makes one row per caption, the label on the right and the box on its left, each box
		/// holding its value's text (empty for null), and moves the buttons below the rows.
		/// </summary>
		public void Fill()
		{
			textBoxes = new TextBox[captions.Length];
			this.SuspendLayout();
			for (int i = 0; i < captions.Length; i++)
			{
				Label label = new Label();
				label.Name = "lblCaption" + i;
				// Rows start 16 pixels down and step by RowHeight: the row with i = 2 sits at y
				// 72.
				label.Location = new Point(240, 16 + i * RowHeight);
				label.Size = new Size(112, 21);
				label.Text = captions[i];
				label.TextAlign = ContentAlignment.MiddleRight;

				TextBox textBox = new TextBox();
				textBox.Name = "txtValue" + i;
				textBox.Location = new Point(16, 16 + i * RowHeight);
				textBox.Size = new Size(216, 21);
				// TabIndex i keeps the boxes in caption order, ahead of OK (100) and Cancel (101).
				textBox.TabIndex = i;
				textBox.Text = values[i] == null ? "" : values[i].ToString();
				textBoxes[i] = textBox;

				this.Controls.Add(label);
				this.Controls.Add(textBox);
			}
			// The buttons move one row below the last box. With three captions Top is 100, and the
			// client height becomes 100 + 24 + 16 = 140.
			btnOK.Top = btnCancel.Top = 16 + captions.Length * RowHeight;
			this.ClientSize = new Size(368, btnOK.Bottom + 16);
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < textBoxes.Length; i++)
			{
				// Text that is only whitespace counts as empty. The first failing box gets focus
				// and the method returns before anything is written, so Values stays as it was.
				if (requiredField[i] && textBoxes[i].Text.Trim().Length == 0)
				{
					MessageBoxFarsi.Show("مقدار «" + captions[i] + "» را وارد كنيد", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					textBoxes[i].Focus();
					return;
				}
			}
			for (int i = 0; i < textBoxes.Length; i++)
			{
				// Every value comes back as a string, whatever type it held before.
				values[i] = textBoxes[i].Text;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
