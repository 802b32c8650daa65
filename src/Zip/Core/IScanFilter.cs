/*
 * Contract deciding whether a name passes a scan filter.
 */
namespace EVRILIX.Zip.Core
{
    public interface IScanFilter
    {
        bool IsMatch(string name);
    }
}
