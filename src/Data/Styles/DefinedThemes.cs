/*
 * Named colour themes: the default one and a dark blue one.
 */
namespace EVRILIX.Data.Styles
{
    public enum DefinedThemes
    {
        Default = 0,
        DarkBlue = 1
    }
}
