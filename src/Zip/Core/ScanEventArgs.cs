using System;

namespace EVRILIX.Zip.Core
{
	/// <summary>
	/// Event arguments for scanning.
	/// </summary>
	public class ScanEventArgs : EventArgs
	{
		#region Instance Fields
		
		/// <summary>
		/// The file or directory name.
		/// </summary>
		private string name;
		
		/// <summary>
		/// A flag indicating if execution should continue.
		/// </summary>
		private bool continueRunning;
		
		#endregion
		
		/// <summary>
		/// Initialise a new instance of ScanEventArgs
		/// </summary>
		/// <param name="name">The file or directory name.</param>
		public ScanEventArgs(string name) 
		{
			this.name = name;
			// Starts true, so a scan goes on unless a handler sets ContinueRunning to false.
			ContinueRunning = true;
		}
		
		#region Public Properties
		
		/// <summary>
		/// The file or directory name for this event.
		/// </summary>
		public string Name {
			// Set only by the constructor; there is no setter.
			get {
				return name;
			}
		}
		
		/// <summary>
		/// A Boolean indicating if execution should continue or not.
		/// </summary>			
		public bool ContinueRunning {
			get {
				return continueRunning;
			}
			set {
				continueRunning = value;
			}
		}		
		#endregion
	}
	
	/// <summary>
	/// Arguments passed when a directory is processed during a scan.
	/// </summary>
	public class DirectoryEventArgs : ScanEventArgs 
	{
		#region Instance Fields
		
		/// <summary>
		/// A flag indicating if the directory has matching files.
		/// </summary>
		private bool hasMatchingFiles;
		#endregion
		/// <summary>
		/// Initialise an instance of DirectoryEventArgs
		/// </summary>
		/// <param name="name">The name for this directory.</param>
		/// <param name="hasMatchingFiles">Flag value indicating if any matches were found.</param>
		public DirectoryEventArgs(string name, bool hasMatchingFiles) : base(name)
		{
			// Fixed at construction; HasMatchingFiles is read-only.
			this.hasMatchingFiles = hasMatchingFiles;
		}		
		#region Public Properties
		/// <summary>
		/// A flag value indicating if any matching files were found.
		/// </summary>
		public bool HasMatchingFiles {
			get {
				return hasMatchingFiles;
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Arguments passed when scan failures are detected.
	/// </summary>	
	public class ScanFailureEventArgs 
	{
		/// <summary>
		/// The name of the file or directory where the failure occured.
		/// </summary>
		private string name;
		/// <summary>
		/// The exception that caused the failure.
		/// </summary>
		private System.Exception exception;
		/// <summary>
		/// A flag indicating if execution should continue.
		/// </summary>
		private bool continueRunning;
		/// <summary>
		/// Initialise a new instance of <see cref="ScanFailureEventArgs"/>
		/// </summary>
		/// <param name="name">The name to apply.</param>
		/// <param name="e">The exception to use.</param>
		public ScanFailureEventArgs(string name, System.Exception e)
		{
			// Unlike ScanEventArgs, this class does not derive from EventArgs, so it carries its
			// own Name and ContinueRunning.
			this.name = name;
			// The exception is stored as given; a null one is kept.
			this.exception = e;
			// Starts true, so by default the scan goes on after a failure unless a handler sets
			// ContinueRunning to false.
			this.continueRunning = true;
		}		
		#region Public Properties
		/// <summary>
		/// The applicable name.
		/// </summary>
		public string Name {
			get {
				return name;
			}
		}
		/// <summary>
		/// The applicable exception.
		/// </summary>
		public System.Exception Exception {
			get {
				return exception;
			}
		}
		/// <summary>
		/// A value indicating if execution should continue.
		/// </summary>
		public bool ContinueRunning {
			get {
				return continueRunning;
			}
			set {
				continueRunning = value;
			}
		}		
		#endregion
	}
}
