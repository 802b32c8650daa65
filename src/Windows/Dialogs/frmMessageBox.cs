/*
 * Only lays out the message box; the form itself holds no logic. Its controls are public so the
 * caller can set the text, icon, button captions and results directly. No button here has a
 * DialogResult or Click handler, and the form has no Accept or Cancel button, so how it closes
 * depends entirely on what the caller sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// The form behind MessageBoxFarsi.Show: an icon, the text and up to three buttons in one row,
	/// btn3 on the right, btn2 in the middle and btn1 on the left. MessageBoxFarsi sets the
	/// captions and results and hides the buttons it does not need.
	/// </summary>
	internal class frmMessageBox : System.Windows.Forms.Form
	{
		public System.Windows.Forms.PictureBox picIcon;
		/// <summary>
		/// 0 error (hand), 1 information (asterisk), 2 question, 3 exclamation, as
		/// MessageBoxFarsi.GetImageIndex numbers them.
		/// </summary>
		public System.Windows.Forms.ImageList imgIcons;
		public System.Windows.Forms.Label lblText;
		public System.Windows.Forms.Button btn1;
		public System.Windows.Forms.Button btn2;
		public System.Windows.Forms.Button btn3;
		/// <summary>
		/// InitializeComponent creates this container and makes it the owner of imgIcons, so
		/// Dispose frees the image list with the form.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMessageBox()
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
			this.components = new System.ComponentModel.Container();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.imgIcons = new System.Windows.Forms.ImageList(this.components);
			this.lblText = new System.Windows.Forms.Label();
			this.btn1 = new System.Windows.Forms.Button();
			this.btn2 = new System.Windows.Forms.Button();
			this.btn3 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(320, 16);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// imgIcons
			// 
			this.imgIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.imgIcons.Images.Add(System.Drawing.SystemIcons.Error);
			this.imgIcons.Images.Add(System.Drawing.SystemIcons.Information);
			this.imgIcons.Images.Add(System.Drawing.SystemIcons.Question);
			this.imgIcons.Images.Add(System.Drawing.SystemIcons.Exclamation);
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(296, 56);
			this.lblText.TabIndex = 1;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btn3
			// 
			this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn3.Location = new System.Drawing.Point(256, 88);
			this.btn3.Name = "btn3";
			this.btn3.Size = new System.Drawing.Size(80, 24);
			this.btn3.TabIndex = 2;
			// 
			// btn2
			// 
			this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn2.Location = new System.Drawing.Point(144, 88);
			this.btn2.Name = "btn2";
			this.btn2.Size = new System.Drawing.Size(80, 24);
			this.btn2.TabIndex = 3;
			// 
			// btn1
			// 
			this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn1.Location = new System.Drawing.Point(32, 88);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(80, 24);
			this.btn1.TabIndex = 4;
			// 
			// frmMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(368, 128);
			this.Controls.Add(this.btn1);
			this.Controls.Add(this.btn2);
			this.Controls.Add(this.btn3);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picIcon);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMessageBox";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
