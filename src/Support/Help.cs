/*
 * Opens a compiled help file whose path is held in static state, either at a given topic or at its
 * index. Both methods first check that the file exists, showing a message if it does not, and pass
 * any exception to ExceptionManager.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVRILIX.ExceptionManagement;
using EVRILIX.Windows.Dialogs;


namespace EVRILIX.Support
{
	public class Help
	{
		/// <summary>
		/// Shared by all callers and set through HelpPath. If it is never set, File.Exists gets
		/// null, returns false, and the missing-file message is shown.
		/// </summary>
		static string helpPath;

		public Help()
		{			
		}

		public static string HelpPath
		{
			set{helpPath = value;}
			get{return helpPath;}			
		}

		public static void ShowHelp(Control parent, string fileName)
		{
			try
			{
				if (!File.Exists(HelpPath)){				
					MessageBoxFarsi.Show("فايل راهنما وجود ندارد");
					return;			
				}

				System.Windows.Forms.Help.ShowHelp(parent, HelpPath, fileName);
			}
			catch(Exception ce)
			{
				ExceptionManager.Show(ce);
			}
		}

		public static void ShowHelpIndex(Control parent)
		{
			try
			{
				if (!File.Exists(HelpPath)){
					MessageBoxFarsi.Show("فايل راهنما وجود ندارد");
					return;			
				}

				System.Windows.Forms.Help.ShowHelpIndex(parent, HelpPath);
			}
			catch(Exception ce)
			{
				ExceptionManager.Show(ce);
			}
		}
	}
}
