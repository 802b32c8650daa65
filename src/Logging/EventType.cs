/*
 * Kinds of logged events; only error logs are defined.
 */
namespace EVRILIX.Logging
{
    public enum EventType
    {
        ErrorLog = 0
    }
}
