/*
 * Callback signature invoked when a directory is processed during a scan.
 */
namespace EVRILIX.Zip.Core
{
    public delegate void ProcessDirectoryDelegate(
        object Sender,
        DirectoryEventArgs e);
}
