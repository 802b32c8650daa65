/*
 * Callback signature invoked when a file is processed during a scan.
 */
namespace EVRILIX.Zip.Core
{
    public delegate void ProcessFileDelegate(
        object sender,
        ScanEventArgs e);
}
