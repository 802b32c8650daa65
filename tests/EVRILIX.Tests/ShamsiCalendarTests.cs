/*
 * Checks the Shamsi calendar in both directions: conversion of dates, leap years and month
 * lengths, month and year arithmetic, day of year, and the three text forms of PersianDate.Now.
 * Solar writes a converted date as year/month/day without zero padding, so expected dates read as
 * short strings.
 */
using System;
using System.Globalization;
using EVRILIX.Globalization;
using Xunit;

namespace EVRILIX.Tests
{
    public class ShamsiCalendarTests
    {
        readonly ShamsiCalendar calendar = new ShamsiCalendar();

        string Solar(DateTime date)
        {
            long y, m, d, w;
            calendar.PersianDateDetail(date, out y, out m, out d, out w);
            return y + "/" + m + "/" + d;
        }

        [Fact]
        public void ConvertsBothWays()
        {
            // The first day of Shamsi year 1300 falls on 21 March 1921.
            Assert.Equal("1300/1/1", Solar(new DateTime(1921, 3, 21)));
            Assert.Equal("1403/12/30", Solar(new DateTime(2025, 3, 20)));
            // A time of day does not move the Shamsi date.
            Assert.Equal("1405/1/1", Solar(new DateTime(2026, 3, 21, 18, 30, 0)));
            Assert.Equal(new DateTime(2026, 12, 13), calendar.FromPersianDate(1405, 9, 22));
            // A year below 100 is read as 1300 plus that year, so 5 stands for 1305.
            Assert.Equal(calendar.FromPersianDate(1305, 9, 22), calendar.FromPersianDate(5, 9, 22));

            // Converts every day from 1930 through 2069 and back, and checks that w numbers
            // weekdays like DayOfWeek, with Sunday as 0.
            for (DateTime day = new DateTime(1930, 1, 1); day < new DateTime(2070, 1, 1); day = day.AddDays(1))
            {
                long y, m, d, w;
                calendar.PersianDateDetail(day, out y, out m, out d, out w);
                Assert.Equal(day, calendar.FromPersianDate(y, m, d));
                Assert.Equal((int)day.DayOfWeek, w);
                Assert.Equal(day.DayOfWeek, calendar.GetDayOfWeek(day));
            }
            // 27 March 2026 is 1405/1/7. Weeks start on Saturday, and 1405/1/1 is a Saturday, so
            // it falls in week 1.
            Assert.Equal(1, calendar.GetWeekOfYear(new DateTime(2026, 3, 27), CalendarWeekRule.FirstDay, DayOfWeek.Saturday));
        }

        [Fact]
        public void LeapYearsFollowTheThirtyThreeYearCycle()
        {
            Assert.True(calendar.IsLeapYear(1403));
            Assert.False(calendar.IsLeapYear(1404));
            Assert.True(calendar.IsLeapYear(1408));
            Assert.False(calendar.IsLeapYear(1308));
            // Month 12 has 30 days in a leap year and 29 otherwise. Month 6 has 31 days and month
            // 7 has 30.
            Assert.Equal(30, calendar.GetDaysInMonth(1403, 12));
            Assert.Equal(29, calendar.GetDaysInMonth(1404, 12));
            Assert.Equal(31, calendar.GetDaysInMonth(1404, 6));
            Assert.Equal(30, calendar.GetDaysInMonth(1404, 7));
            Assert.Equal(366, calendar.GetDaysInYear(1403, 1));
            Assert.True(calendar.IsLeapDay(1403, 12, 30));
            Assert.False(calendar.IsValidPersianDate(1404, 12, 30));
            Assert.Throws<ArgumentOutOfRangeException>(() => calendar.FromPersianDate(1404, 12, 30));
            Assert.Throws<ArgumentOutOfRangeException>(() => calendar.GetDaysInMonth(1404, 13));
        }

        [Fact]
        public void AddMonthsAndAddYearsCarryAndClamp()
        {
            // Month 7 has only 30 days, so 6/31 plus one month is clamped to 7/30.
            Assert.Equal("1405/7/30", Solar(calendar.AddMonths(calendar.FromPersianDate(1405, 6, 31), 1)));
            // Month 11 + 3 = 14 carries into the next year as month 2.
            Assert.Equal("1406/2/15", Solar(calendar.AddMonths(calendar.FromPersianDate(1405, 11, 15), 3)));
            // Month 2 - 3 = -1 borrows a year and becomes month 11 of 1404.
            Assert.Equal("1404/11/10", Solar(calendar.AddMonths(calendar.FromPersianDate(1405, 2, 10), -3)));
            // 1404 is not a leap year, so the leap day 1403/12/30 plus one year is clamped to
            // 12/29.
            Assert.Equal("1404/12/29", Solar(calendar.AddYears(calendar.FromPersianDate(1403, 12, 30), 1)));
            Assert.Equal("1500/1/1", Solar(calendar.AddYears(calendar.FromPersianDate(1405, 1, 1), 200)));
            Assert.Equal(9, calendar.GetMonth(calendar.FromPersianDate(1405, 9, 22)));
            // 6 months of 31 days plus 2 of 30 plus 22 days gives 186 + 60 + 22 = 268.
            Assert.Equal(268, calendar.GetDayOfYear(calendar.FromPersianDate(1405, 9, 22)));
        }

        [Fact]
        public void NowGivesThreeDifferentForms()
        {
            string shortDate = PersianDate.Now(DateType.ShortDate);
            string longDate = PersianDate.Now(DateType.LongDate);
            string longDate2 = PersianDate.Now(DateType.LongDate2);
            long y, m, d, w;
            calendar.PersianDateDetail(DateTime.Now, out y, out m, out d, out w);

            Assert.Equal(string.Format("{0:0000}/{1:00}/{2:00}", y, m, d), shortDate);
            // WeekDayName counts from 1 for Saturday.
            Assert.Equal(PersianDate.WeekDayName(((int)DateTime.Now.DayOfWeek + 1) % 7 + 1) + " " + longDate2, longDate);
            // LongDate2 starts with the zero-padded day and ends with the month name and the year.
            Assert.StartsWith(string.Format("{0:00} ", d), longDate2);
            Assert.EndsWith(PersianDate.MonthName(m) + " " + y, longDate2);
        }
    }
}
