using System;
using ICSharpCode.SharpZipLib;

namespace EVRILIX.Zip.Tar
{
	/// <summary>
	/// Exception thrown while handling tar archives.
	/// </summary>
	public class TarException : SharpZipBaseException
	{
		public TarException()
		{
		}

		/// <summary>
		/// Carries a description of the tar handling failure.
		/// </summary>
		public TarException(string message)
			: base(message)
		{
		}
	}
}
