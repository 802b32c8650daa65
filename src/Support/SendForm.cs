using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;
using System.Net;
using System.IO;
using System.Text;

namespace EVRILIX.Support
{
	/// <summary>
	/// فرم ارسال اطلاعات به وب سايت
	/// </summary>
	internal class SendForm : System.Windows.Forms.Form
	{
		public string sendUrl = "";

		public string proxyIP = "";
		public int proxyPort = -1;

		public string applicationID = "";
		public string softwareID = "";
		public string regInfo = "";

		public string itemID = "";
		public string itemBody = "";

		private System.Threading.Thread thread;
		/// <summary>
		/// 0 asks the worker to send, 1 means sent, -1 means failed and waiting for retry, -2 means
		/// stopped by the user.
		/// </summary>
		private int sendState;
		private System.Windows.Forms.Button btnRetry;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Label lblMessage;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SendForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.btnRetry = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnRetry
			// 
			this.btnRetry.Enabled = false;
			this.btnRetry.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRetry.Location = new System.Drawing.Point(104, 64);
			this.btnRetry.Name = "btnRetry";
			this.btnRetry.Size = new System.Drawing.Size(80, 24);
			this.btnRetry.TabIndex = 9;
			this.btnRetry.Text = "سعي مجدد";
			this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
			// 
			// btnStop
			// 
			this.btnStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStop.Location = new System.Drawing.Point(16, 64);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.TabIndex = 7;
			this.btnStop.Text = "توقف";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.lblMessage.BackColor = System.Drawing.SystemColors.Control;
			this.lblMessage.Location = new System.Drawing.Point(24, 24);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(352, 32);
			this.lblMessage.TabIndex = 6;
			this.lblMessage.Text = "در حال ارسال اطلاعات لطفا صبر كنيد ...";
			// 
			// SendForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnStop;
			this.ClientSize = new System.Drawing.Size(392, 102);
			this.Controls.Add(this.btnRetry);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.lblMessage);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ارسال به وب سايت";
			this.ResumeLayout(false);

		}
		#endregion

		#region شروع ارسال StartSend
		/// <summary>
		/// ارسال اطلاعات را در يك رشته جداگانه آغاز مي كند و فرم را نمايش مي دهد
		/// </summary>
		public bool StartSend()
		{
			thread = new Thread(new ThreadStart(SendThread));
			thread.ApartmentState = ApartmentState.STA;
			sendState = 0;
			// The worker reports through Invoke, which needs the window handle before the dialog
			// shows.
			CreateHandle();
			thread.Start();
			this.ShowDialog();
			// A dialog closed by its title bar's close box ends the worker as the stop button does.
			btnStop_Click(this, EventArgs.Empty);
			// True only when the last recorded state is a successful send; the dialog blocks until
			// it closes.
			return (sendState == 1);
		}
		#endregion
		#region مربوط به دکمه "توقف"
		/// <summary>
		/// با کلیک بر روی دکمه «توقف» فرآیند ارسال متوقف می شود
		/// </summary>
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// Set before aborting so the worker's catch skips updating a form that is closing; a
			// send that has succeeded keeps its state.
			if (sendState != 1) sendState = -2;
			while (thread.IsAlive)
			{
				thread.Abort();
				// Lets a pending Invoke from the worker finish so the abort is not stuck behind a
				// blocked UI thread.
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}
		#endregion
		private void btnRetry_Click(object sender, System.EventArgs e)
		{
			// Wakes the waiting worker for another attempt.
			sendState = 0;
		}
		private void SendThread()
		{
			// Each failure leaves state -1, so the worker idles here until Retry resets it to 0;
			// it exits only after a success.
			while (sendState != 1)
			{
				while (sendState != 0)
				{
					Thread.Sleep(50);
				}
				Send();
			}
		}
		private void Send()
		{
			ShowMessage SendingMessage = new ShowMessage(ShowSending);
			ShowMessage ErrorMessage = new ShowMessage(ShowError);
			ShowMessage SuccessMessage = new ShowMessage(ShowSuccess);
			try
			{
				this.Invoke(SendingMessage);

				string url = sendUrl + "?ItemID=" + itemID;
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
				// A port of -1 keeps the default proxy settings.
				if (proxyPort > -1)
					req.Proxy = new WebProxy(this.proxyIP, proxyPort);
				req.CookieContainer = new CookieContainer();
				// Each cookie is scoped to this request's host and path, so it goes only with this
				// request.
				req.CookieContainer.Add(new Cookie("ComputerName", Environment.MachineName, 
					req.RequestUri.AbsolutePath, req.RequestUri.Host));
				req.CookieContainer.Add(new Cookie("UserName", Environment.UserName, 
					req.RequestUri.AbsolutePath, req.RequestUri.Host));
				req.CookieContainer.Add(new Cookie("ApplicationID", this.applicationID, 
					req.RequestUri.AbsolutePath, req.RequestUri.Host));
				req.CookieContainer.Add(new Cookie("SoftwareID", this.softwareID, 
					req.RequestUri.AbsolutePath, req.RequestUri.Host));
				req.CookieContainer.Add(new Cookie("RegInfo", this.regInfo, 
					req.RequestUri.AbsolutePath, req.RequestUri.Host));
				req.Method="POST";
				Encoding enc = Encoding.GetEncoding(1256);
				byte[] itemBodyBytes = enc.GetBytes(this.itemBody);
				req.ContentType = "application/x-www-form-urlencoded";
				// Uses the encoded byte count, which can differ from the string length.
				req.ContentLength = itemBodyBytes.Length;
				Stream dataStream = req.GetRequestStream();
				dataStream.Write(itemBodyBytes, 0, itemBodyBytes.Length);
				dataStream.Close();

				HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
				Stream strm = rsp.GetResponseStream(); // get back binary data
				// Only an HTML answer is kept; it overwrites the same file in the startup folder
				// and opens with the default shell handler. The mark of the web opens it in the
				// Internet zone, not the local machine zone.
				if (rsp.ContentType.StartsWith("text/html"))
				{
					string fileName = Application.StartupPath + "\\SendTemp.htm" ;
					Stream strmToFile = File.Create(fileName);
					byte[] mark = Encoding.ASCII.GetBytes("<!-- saved from url=(0014)about:internet -->\r\n");
					strmToFile.Write(mark, 0, mark.Length);

					byte[] buffer = new byte[1024];
					int read = -1;
					do
					{
						read = strm.Read(buffer, 0, buffer.Length);
						// The last pass reads 0 bytes and writes nothing.
						strmToFile.Write(buffer, 0, read);
					}while (read > 0);
					strmToFile.Close();

					System.Diagnostics.Process process = new System.Diagnostics.Process();
					process.StartInfo.UseShellExecute = true;
					process.StartInfo.FileName = fileName;
					process.Start();
				}
				strm.Close();
				sendState = 1;
				this.Invoke(SuccessMessage);
			}
			catch 
			{
				if (sendState != -2)
					this.Invoke(ErrorMessage);
				sendState = -1;
			}
		}
		private void ShowSending()
		{
			this.btnRetry.Enabled = false;
			this.btnStop.Text = "توقف";
			this.lblMessage.Text = "در حال ارسال اطلاعات لطفا صبر كنيد ...";
		}
		private void ShowError()
		{
			this.lblMessage.Text = "بعلت عدم دسترسي به اينترنت ارسال اطلاعات ميسر نشد!";
			this.btnRetry.Enabled = true;
			btnRetry.Select();
			this.btnStop.Text = "انصراف";
		}
		private void ShowSuccess()
		{
			this.lblMessage.Text = "اطلاعات با موفقيت ارسال شد.";
			this.btnStop.Text = "بازگشت";
		}
		public delegate void ShowMessage();
	}
}
