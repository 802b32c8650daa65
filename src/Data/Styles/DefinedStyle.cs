/*
 * Named style presets; only a Default entry exists.
 */
namespace EVRILIX.Data.Styles
{
    public enum DefinedStyle
    {
        Default = 0
    }
}
