namespace EVRILIX.Zip.Zip
{
	/// <summary>
	/// Defines internal values for various compression methods.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// The file is stored (no compression)
		/// </summary>
		Stored   = 0,
		/// <summary>
		/// The file is Deflated.
		/// </summary>
		Deflated = 8,
		/// <summary>
		/// Deflate64 has its own value, distinct from Deflated (8). Renumbering any member changes
		/// the values callers see.
		/// </summary>
		Deflate64 = 9,
		/// <summary>
		/// The file is BZip2 compressed.
		/// </summary>
		BZip2    = 11,
		/// <summary>
		/// An AES encrypted entry.
		/// </summary>
		WinZipAES = 99,
	}
}
