/*
 * Callback signature for a progress message about a tar entry.
 */
using ICSharpCode.SharpZipLib.Tar;
namespace EVRILIX.Zip.Tar
{
    public delegate void ProgressMessageHandler(TarArchive archive, TarEntry entry, string message);
}
