using ICSharpCode.SharpZipLib;
namespace EVRILIX.Zip.Zip
{
    /// <summary>
    /// Indicates that an error occured during a Zip operation.
    /// </summary>
public class ZipException : SharpZipBaseException {
     /// <summary>
     /// Sets no message of its own here; any text comes from SharpZipBaseException.
     /// </summary>
     public ZipException() {
     }

    /// <summary>
    /// The message goes straight to the base type, with no inner exception.
    /// </summary>
    public ZipException(string msg) : base(msg) {}

}
}
