/*
 * Callback signature for reporting a directory that failed during a scan.
 */
namespace EVRILIX.Zip.Core
{
    public delegate void DirectoryFailureDelegate(
        object sender,
        ScanFailureEventArgs e);
}
