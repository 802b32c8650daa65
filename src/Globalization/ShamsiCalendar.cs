/*
 * Implements a solar calendar on top of HijriCalendar by overriding the date-to-parts and
 * parts-to-date members with its own arithmetic. PersianDateDetail splits a DateTime into year,
 * month, day and weekday, and most getters call it and keep one part. FromPersianDate goes the
 * other way, and ValidatePersianDate clamps the results of month or year arithmetic before
 * conversion back. Leap years follow a 33-year cycle; months 1-6 have 31 days, 7-11 have 30, and
 * 12 has 29 or 30.
 */
namespace EVRILIX.Globalization {
    using System.Globalization;
    using System;

    public class ShamsiCalendar : HijriCalendar {
        int twodigityearmax;

        public ShamsiCalendar() : base() {
            // Starts at 1400 and can be changed through TwoDigitYearMax without any range check.
            this.twodigityearmax = 1400;
        }

        public override int[] Eras {
            get {
                int[] eras = { 1 };
                return eras;
            }
        }

        public override int TwoDigitYearMax {
            get => twodigityearmax;
            set => twodigityearmax = value;
        }

        public override DateTime AddMonths(DateTime time, int Months) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            // Overflow carries into the year and the day is clamped, so 1402/6/31 plus one month
            // gives 1402/7/31, clamped to 1402/7/30. The time of day is lost, because
            // FromPersianDate returns midnight.
            M += Months;
            ValidatePersianDate(ref Y, ref M, ref D);
            return FromPersianDate(Y, M, D);
        }

        public override DateTime AddYears(DateTime time, int Years) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            // A leap-year 12/30 moved to a non-leap year is clamped to 12/29; for example,
            // 1403/12/30 plus one year gives 1404/12/29.
            Y += Years;
            ValidatePersianDate(ref Y, ref M, ref D);
            return FromPersianDate(Y, M, D);
        }

        public override int GetDayOfMonth(DateTime time) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            return (int)D;
        }

        public override DayOfWeek GetDayOfWeek(DateTime time) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            return (DayOfWeek)(int)wd;
        }

        public override int GetDayOfYear(DateTime time) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            // Counts every earlier month as 31 days, then takes back one day for each 30-day month
            // from month 7 on. For month 8, day 1: 31*7+1-1 = 217, which is 186 + 30 + 1.
            long doy = 31 * (M - 1) + D;
            if(M > 7) {
                doy -= M - 7;
            }

            return (int)doy;
        }

        public override int GetDaysInMonth(int year, int month) {
            if(year > 0 && year < 10000) {
                if(month > 0 && month < 13) {
                    if(month < 7) {
                        return (31);
                    }

                    if(month < 12) {
                        return (30);
                    }

                    if(IsLeapYear(year)) {
                        return (30);
                    }

                    return (29);
                }

                throw new ArgumentOutOfRangeException("month", "Invalid month no");
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override int GetDaysInMonth(int year, int month, int era) => GetDaysInMonth(year, month);

        public override int GetDaysInYear(int year, int era) {
            if(year > 0 && year < 10000) {
                if(IsLeapYear(year)) {
                    return (366);
                }

                return (365);
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override int GetEra(DateTime time) => 1;

        public override int GetMonth(DateTime time) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            return (int)M;
        }

        public override int GetMonthsInYear(int year) {
            if(year > 0 && year < 10000) {
                return (12);
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override int GetMonthsInYear(int year, int era) => GetMonthsInYear(year);

        public override int GetYear(DateTime time) {
            long Y, M, D, wd;
            PersianDateDetail(time, out Y, out M, out D, out wd);
            return (int)Y;
        }

        public override bool IsLeapDay(int year, int month, int day) {
            if(year > 0 && year < 10000) {
                if(IsLeapYear(year) && month == 12 && day == 30) {
                    return true;
                }

                return false;
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override bool IsLeapDay(int year, int month, int day, int era) => IsLeapDay(year, month, day);

        public override bool IsLeapMonth(int year, int month) {
            if(year > 0 && year < 10000) {
                if(IsLeapYear(year) && month == 12) {
                    return true;
                }

                return false;
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override bool IsLeapMonth(int year, int month, int era) => IsLeapMonth(year, month);

        public override bool IsLeapYear(int year) {
            if(year > 0 && year < 10000) {
                // For example, 1403 gives (1403-1276) % 33 = 28, which is divisible by 4, so it is
                // leap; 1308 gives 32 and is not. Below 1276 the C# remainder is negative.
                long cycleYear = (year - 1276) % 33;
                return ((cycleYear % 4 == 0) && (cycleYear != 32));
            }

            throw new ArgumentOutOfRangeException("year", "Invalid Shamsi year");
        }

        public override bool IsLeapYear(int year, int era) => IsLeapYear(year);

        public override DateTime ToDateTime(int year, int month, int day, int hour, int minute, int second, int millisecond) {
            // Throws ArgumentOutOfRangeException for an invalid date. The time parts are then
            // added one by one, so out-of-range values roll over; 90 minutes adds an hour and a
            // half.
            DateTime time = FromPersianDate(year, month, day);
            time = time.AddHours(hour);
            time = time.AddMinutes(minute);
            time = time.AddSeconds(second);
            time = time.AddMilliseconds(millisecond);
            return time;
        }

        public override DateTime ToDateTime(int year, int month, int day, int hour, int minute, int second, int millisecond, int era) {
            DateTime time = FromPersianDate(year, month, day);
            time = time.AddHours(hour);
            time = time.AddMinutes(minute);
            time = time.AddSeconds(second);
            time = time.AddMilliseconds(millisecond);
            return time;
        }

        /// <summary>
        /// Splits a DateTime into solar year, month, day and a weekday in DayOfWeek numbering
        /// (Sunday 0 ... Saturday 6). The time of day is
        /// dropped by flooring the OA date. If the shifted day number is not positive, all outputs
        /// stay 0.
        /// </summary>
        public void PersianDateDetail(DateTime TD, out long Y, out long M, out long D, out long DOW) {
            // Days per year, per 4-year block with one leap day (1461), and per 33-year cycle with
            // eight leap days (12053).
            int Dpy = 365;
            int Dcy = (Dpy * 4) + 1;
            int Dc = (Dpy * 33) + 8;
            Y = 0;
            M = 0;
            D = 0;
            DOW = 0;
            long entry;
            long q;
            // Example: 1899-12-30 has OA date 0, so entry is 422504 and the weekday is (422504+1)
            // % 7 = 6, Saturday. Dividing by 12053 gives 35 cycles and 649 days, so Y = 122 +
            // 35*33 = 1277. The 649 days give one whole year, so Y = 1278 with 284 days left.
            // Taking 186 from that leaves 98, which is three 30-day months and 8 days: 1278/10/9.
            entry = ((long)Math.Floor(TD.ToOADate())) + 422504;
            if(entry > 0) {
                DOW = (entry + 1) % 7;
                Y = 122;
                q = entry / Dc;
                D = entry % Dc;
                Y += q * 33;
                if(D > ((7 * Dcy) + Dpy)) {
                    Y += 1;
                    D -= Dpy;
                }

                q = D / Dcy;
                D = D % Dcy;
                Y += q * 4;
                q = D / Dpy;
                D = D % Dpy;
                // The last day of a 4-year block divides into 4 whole years; it is folded back as
                // the zero-based day 365 of the block's fourth year.
                if(q == 4) {
                    q -= 1;
                    D += Dpy;
                }

                Y += q;
                // The first 186 days are six 31-day months, and the rest are 30-day months
                // starting at month 7. D stays zero-based until the final increment.
                if(D < 186) {
                    M = D / 31;
                    D = D % 31;
                    M++;
                    D++;
                }
                else {
                    D -= 186;
                    M = D / 30;
                    D = D % 30;
                    M += 7;
                    D++;
                }
            }
        }

        /// <summary>
        /// Clamps in a fixed order: year first (negative to 1200, 0-99 plus 1300, then into
        /// 1200-1500), then months wrap into the year, then the day is cut to the month's length.
        /// Because the year clamp comes first, 1500 with month 13 becomes 1501/1.
        /// </summary>
        public void ValidatePersianDate(ref long Y, ref long M, ref long D) {
            if(Y < 0) {
                Y = 1200;
            }

            if(Y < 100) {
                Y += 1300;
            }

            if(Y < 1200) {
                Y = 1200;
            }

            if(Y > 1500) {
                Y = 1500;
            }

            while(M < 1) {
                M += 12;
                Y--;
            }

            while(M > 12) {
                M -= 12;
                Y++;
            }

            if(D < 1) {
                D = 1;
            }

            if(M < 7 && D > 31) {
                D = 31;
            }

            if(M > 6 && D > 30) {
                D = 30;
            }

            if(!IsLeapYear((int)Y)) {
                if(M == 12 && D > 29) {
                    D = 29;
                }
            }
        }

        public DateTime FromPersianDate(long Y, long M, long D) {
            if(Y < 100) {
                Y += 1300;
            }

            if(IsValidPersianDate(Y, M, D)) {
                // Example, 1278/10/9: cycleNo 0 and cycleYear 1, so no leap days are counted. q =
                // (1278-1279)*365 + 80 = -285; adding 9*31 + 9 gives 3, and subtracting 10-7 gives
                // 0, the OA date PersianDateDetail maps back to 1278/10/9.
                long cycleNo = (Y - 1277) / 33;
                long cycleYear = (Y - 1277) % 33;
                long q = cycleYear / 4;
                // Cycle year 32 would give 8; it is capped to 7, so that year adds no leap day
                // beyond those counted for years 28 to 31.
                if(q == 8) {
                    q -= 1;
                }

                q += cycleNo * 8;
                q = q + ((Y - 1279) * 365) + 80;
                q = q + ((M - 1) * 31) + D;
                if(M > 7) {
                    q -= M - 7;
                }

                return DateTime.FromOADate(q);
            }

            throw new ArgumentOutOfRangeException("DateTime", "Invalid Shamsi Date");
        }

        /// <summary>
        /// Checks only month and day ranges. Once those pass, a year outside 1 to 9999 makes
        /// IsLeapYear throw rather than this method returning false.
        /// </summary>
        public bool IsValidPersianDate(long Y, long M, long D) {
            if(M < 1) {
                return false;
            }

            if(M > 12) {
                return false;
            }

            if(D < 1) {
                return false;
            }

            if(M < 7 && D > 31) {
                return false;
            }

            if(M > 6 && D > 30) {
                return false;
            }

            if(!IsLeapYear((int)Y)) {
                if(M == 12 && D > 29) {
                    return false;
                }
            }

            return true;
        }
    }
}
