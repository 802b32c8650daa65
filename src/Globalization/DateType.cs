/*
 * Date display styles: one short and two long variants.
 */
namespace EVRILIX.Globalization
{
    public enum DateType
    {
        ShortDate = 0,
        LongDate = 1,
        LongDate2 = 2
    }
}
