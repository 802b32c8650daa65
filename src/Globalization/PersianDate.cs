namespace EVRILIX.Globalization {
    using System;

    /// <summary>
    /// Solar Hijri helpers for the month calendar and the print dialog. Every date is computed
    /// with ShamsiCalendar's own methods and every string is built here, never through a
    /// CultureInfo that carries ShamsiCalendar.
    /// </summary>
    public static class PersianDate {
        private static readonly ShamsiCalendar calendar = new ShamsiCalendar();

        /// <summary>
        /// Spelt as PersianCalendar.GetShamsi spells them, Saturday first.
        /// </summary>
        private static readonly string[] dayNames = { "شنبه", "يكشنبه", "دوشنبه", "سه‌شنبه", "چهارشنبه", "پنجشنبه", "جمعه" };
        private static readonly string[] monthNames = { "فروردين", "ارديبهشت", "خرداد", "تير", "مرداد", "شهريور",
            "مهر", "آبان", "آذر", "دي", "بهمن", "اسفند" };

        /// <summary>
        /// The weekday is in DayOfWeek numbering: 0 is Sunday and 6 is Saturday.
        /// </summary>
        public static void PersianDateDetail(DateTime date, out long year, out long month, out long day, out long weekDay) {
            calendar.PersianDateDetail(date, out year, out month, out day, out weekDay);
        }

        public static DateTime FromPersianDate(long year, long month, long day) => calendar.FromPersianDate(year, month, day);

        /// <summary>
        /// Reads year/month/day text such as "1300/01/01", the form PersianDateToString writes.
        /// </summary>
        public static DateTime FromPersianDate(string persianDate) {
            string[] parts = persianDate.Split('/');
            return FromPersianDate(long.Parse(parts[0]), long.Parse(parts[1]), long.Parse(parts[2]));
        }

        public static string PersianDateToString(DateTime date) {
            long Y, M, D, W;
            PersianDateDetail(date, out Y, out M, out D, out W);
            return string.Format("{0:0000}/{1:00}/{2:00}", Y, M, D);
        }

        /// <summary>
        /// LongDate follows the pattern "dddd dd MMMM yyyy"; LongDate2 is the same without the
        /// weekday.
        /// </summary>
        public static string Now(DateType dateType) {
            DateTime now = DateTime.Now;
            long Y, M, D, W;
            PersianDateDetail(now, out Y, out M, out D, out W);
            string longDate2 = string.Format("{0:00} {1} {2:0000}", D, MonthName(M), Y);
            switch(dateType) {
                case DateType.LongDate:
                return WeekDayName(SaturdayFirst(W)) + " " + longDate2;
                case DateType.LongDate2:
                return longDate2;
                default:
                return PersianDateToString(now);
            }
        }

        /// <summary>
        /// n runs from 1 (Saturday) to 7 (Friday).
        /// </summary>
        public static string WeekDayName(int n) => dayNames[n - 1];

        public static string MonthName(long month) => monthNames[month - 1];

        /// <summary>
        /// The weekday column of day 1, from 1 (Saturday) to 7 (Friday).
        /// </summary>
        public static int MonthFirstDay(long year, long month) {
            long Y, M, D, W;
            PersianDateDetail(FromPersianDate(year, month, 1), out Y, out M, out D, out W);
            return SaturdayFirst(W);
        }

        /// <summary>
        /// Turns a DayOfWeek number into 1 (Saturday) ... 7 (Friday).
        /// </summary>
        private static int SaturdayFirst(long dayOfWeek) => (int)(dayOfWeek + 1) % 7 + 1;

        /// <summary>
        /// The length of the month, which is also its last day.
        /// </summary>
        public static int MonthLastDay(long year, long month) => calendar.GetDaysInMonth((int)year, (int)month);

        /// <summary>
        /// Weeks start on Saturday, and the week holding 1 Farvardin is week 1.
        /// </summary>
        public static int WeekNo(DateTime date) {
            long Y, M, D, W;
            PersianDateDetail(date, out Y, out M, out D, out W);
            return (calendar.GetDayOfYear(date) - 1 + MonthFirstDay(Y, 1) - 1) / 7 + 1;
        }

        public static DateTime AddMonths(DateTime date, int months) => calendar.AddMonths(date, months);

        public static DateTime GetMonthFirstDay(DateTime date) {
            long Y, M, D, W;
            PersianDateDetail(date, out Y, out M, out D, out W);
            return FromPersianDate(Y, M, 1);
        }

        public static DateTime GetMonthLastDay(DateTime date) {
            long Y, M, D, W;
            PersianDateDetail(date, out Y, out M, out D, out W);
            return FromPersianDate(Y, M, MonthLastDay(Y, M));
        }
    }
}
