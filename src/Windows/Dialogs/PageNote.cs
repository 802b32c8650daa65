/*
 * Holds one line of header or footer text with its alignment, font and colour. The two shorter
 * constructors default to centred black 8-point Tahoma, while the full constructor takes all four
 * values as given.
 */
using System.Drawing;

namespace EVRILIX.Windows.Dialogs
{
	public class PageNote
	{
		private string m_Text;
		private StringAlignment m_Alignment;
		private Font m_Font;
		private Color m_Color;

		#region Ctors & Dtor
		public PageNote()
		{		
			m_Text = "";
			m_Alignment = StringAlignment.Center;
			m_Font = new Font("tahoma", 8);
			m_Color = Color.Black;
		}

		public PageNote(string NoteText)
		{		
			m_Text = NoteText;
			m_Alignment = StringAlignment.Center;
			m_Font = new Font("tahoma", 8);
			m_Color = Color.Black;
		}

		/// <summary>
		/// Stores the caller's Font reference itself, so the caller and this note share one Font
		/// object.
		/// </summary>
		public PageNote(string NoteText, StringAlignment Align, Font textFont, Color textColor)
		{		
			m_Text = NoteText;
			m_Alignment = Align;
			m_Font = textFont;
			m_Color = textColor;
		}
		#endregion

		public string Text
		{
			get{return m_Text;}
			set{m_Text = value;}
		}

		public StringAlignment Alignment
		{
			get{return m_Alignment;}
			set{m_Alignment = value;}
		}

		public Font TextFont
		{
			get{return m_Font;}
			set{m_Font = value;}
		}

		public Color TextColor
		{
			get{return m_Color;}
			set{m_Color = value;}
		}

	}
}
