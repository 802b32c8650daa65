/*
 * Keeps an ordered list of PageNote objects. Each Add creates a note, appends it and returns it so
 * the caller can keep setting it. The indexer returns null for reads, and ignores writes, at any
 * index outside 0 to Count-1.
 */
using System.Drawing;
using System.Collections;

namespace EVRILIX.Windows.Dialogs
{
	public class PageNotes 
	{	
		private ArrayList m_pagenote;
		/// <summary>
		/// Kept equal to the list length by every Add and Clear. The indexer's range check and
		/// Count both read it.
		/// </summary>
		private int no;//تعداد آرايه قابل استفاده

		#region Ctors & Dtor
		public PageNotes()
		{		
			m_pagenote = new ArrayList();
			no=0;
		}
		#endregion

		public void Clear()
		{
			m_pagenote.Clear();
			no = 0;
		}

		public PageNote Add()
		{
			int i = m_pagenote.Add(new PageNote());
			no++;
			return (PageNote)m_pagenote[i];
		}

		public PageNote Add(string NoteText)
		{
			int i = m_pagenote.Add(new PageNote(NoteText));
			no++;
			return (PageNote)m_pagenote[i];
		}

		public PageNote Add(string NoteText, StringAlignment Align, Font textFont, Color textColor)
		{
			int i = m_pagenote.Add(new PageNote(NoteText, Align, textFont, textColor));
			no++;
			return (PageNote)m_pagenote[i];
		}

		#region Properties
		public PageNote this[int index]
		{
			get
			{
				if (index<0 || index>=no)
					return null;
				return (PageNote)m_pagenote[index];
			}
			set
			{
				if (index<0 || index>=no)
					return;
				m_pagenote[index] = value;
			}
		}


		public int Count 
		{
			get{return no;}
		}
		#endregion
	}
}
