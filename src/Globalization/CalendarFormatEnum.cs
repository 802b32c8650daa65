/*
 * Calendar systems for formatting dates: Shamsi, Ghamari or Miladi.
 */
namespace EVRILIX.Globalization
{
    public enum CalendarFormatEnum
    {
        Shamsi = 0,
        Ghamari = 1,
        Miladi = 2
    }
}
