/*
 * Access target for logging: server or local.
 */
namespace EVRILIX.Logging
{
    public enum AccessType
    {
        Server = 0,
        Local = 1
    }
}
