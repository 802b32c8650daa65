using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// انتخاب "فلان" و "اندازه" و "زیر خط" و ... و "رنگ" قلم
	/// </summary>
	public class FontDialog : System.ComponentModel.Component
	{
		/// <summary>
		/// One form backs this component for its whole life, so Font and Color set before
		/// ShowDialog fill the form and stay between calls.
		/// </summary>
		private FontDialogForm frmFontDialog = new FontDialogForm();

		/// <summary>
		/// قلم انتخاب شده
		/// </summary>
		public Font Font
		{
			get
			{
				return frmFontDialog.font;
			}
			set
			{
				frmFontDialog.font = value;
			}
		}

		/// <summary>
		/// رنگ قلم انتخاب شده
		/// </summary>
		public Color Color
		{
			get
			{
				return frmFontDialog.color;
			}
			set
			{
				frmFontDialog.color = value;
			}
		}

		/// <summary>
		/// نمایش پنجره انتخاب قلم<br></br>
		/// گزینه انتخاب شده توسط کاربر را بر می گرداند؛ مثلا اگر تایید را زده باشد مقدار برگشتی دیالوگ، برابر دیالوگ
		/// ریزالت او-کی است تا برنامه مشخص کند که قلم جدید فعال شود و اگر اصرار بر رد کردن را داشته باشد مقدار برگشت،
		/// دیالوگ ریزالت کنسل به اختصار می شود تا نمایش داده شود که قل با همان مشخصات قبلی باشد
		/// </summary>
		/// <returns>گزینه انتخاب شده توسط کاربر را بر می گرداند</returns>
		public DialogResult ShowDialog()
		{
			// The caller reads Font and Color after this returns and uses the result to decide
			// whether to apply them.
			return frmFontDialog.ShowDialog();
		}

		public FontDialog()
			: base()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				frmFontDialog.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
