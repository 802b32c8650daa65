/*
 * Callback signature for reporting a file that failed during a scan.
 */
namespace EVRILIX.Zip.Core
{
    public delegate void FileFailureDelegate(
        object sender,
        ScanFailureEventArgs e);
}
