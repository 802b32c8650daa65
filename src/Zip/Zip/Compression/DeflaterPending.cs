/*
 * A PendingBuffer whose size is fixed at DeflaterConstants.PENDING_BUF_SIZE, adding nothing else.
 */
using ICSharpCode.SharpZipLib.Zip.Compression;
namespace EVRILIX.Zip.Zip.Compression {
	public class DeflaterPending : PendingBuffer {
		/// <summary>
		/// Callers cannot pick a size here.
		/// </summary>
		public DeflaterPending() : base(DeflaterConstants.PENDING_BUF_SIZE) {
		}
	}
}
