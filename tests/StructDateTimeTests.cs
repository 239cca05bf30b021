/*
 * Tests the Date and Time structs: their parts, dd/MM/yyyy text, a default of 1 January 1900, day
 * arithmetic with + and -, parsing by cast from a string, and a default Time that takes the
 * clock's time of day.
 */
using System;
using Sparkle.Lib;
using Xunit;

namespace Sparkle.Tests
{
    public class StructDateTimeTests
    {
        [Fact]
        public void Date_GivesItsPartsAndReadsAsDayMonthYear()
        {
            Date date = new Date(2026, 3, 5);

            Assert.Equal(5, date.Day);
            Assert.Equal(3, date.Month);
            Assert.Equal(2026, date.Year);
            // Day and month are zero-padded, so 5 March 2026 reads "05/03/2026".
            Assert.Equal("05/03/2026", date.ToString());
        }

        [Fact]
        public void Date_Unset_Reads1900()
        {
            Date date = new Date();

            Assert.Equal(new DateTime(1900, 1, 1), date.Value);
            Assert.Equal("01/01/1900", date.ToString());
            // The default date plus one day gives 2 January 1900.
            Assert.Equal("02/01/1900", (new Date() + 1).ToString());
        }

        [Fact]
        public void Date_AddAndSubtractDays_CrossMonthAndYearEnds()
        {
            Assert.Equal("01/01/2026", (new Date(2025, 12, 31) + 1).ToString());
            Assert.Equal("28/02/2026", (new Date(2026, 3, 1) - 1).ToString());
            Assert.Equal("31/12/2025", (new Date(2026, 1, 1) - 1).ToString());
            // 2026 is not a leap year, so 27 February plus two days lands on 1 March.
            Assert.Equal("01/03/2026", (new Date(2026, 2, 27) + 2).ToString());
        }

        [Fact]
        public void Date_CastFromText()
        {
            Date date = (Date)"2026-03-05";

            Assert.Equal(new DateTime(2026, 3, 5), date.Value);
            Assert.Throws<FormatException>(() => (Date)"not a date");
        }

        [Fact]
        public void Time_GivesItsParts()
        {
            Time time = new Time(13, 45, 30);

            Assert.Equal(13, time.Hour);
            Assert.Equal(45, time.Minute);
            Assert.Equal(30, time.Second);
        }

        [Fact]
        public void Time_Unset_ReadsTheTimeOfDayWhenFirstRead()
        {
            DateTime before = DateTime.Now;
            Time time = new Time();
            DateTime value = time.Value;
            DateTime after = DateTime.Now;

            Assert.Equal(new DateTime(1900, 1, 1), value.Date);
            // The lower bound keeps only the whole seconds of before, so a value without its
            // fraction of a second still passes.
            Assert.InRange(value.TimeOfDay, new TimeSpan(before.Hour, before.Minute, before.Second), after.TimeOfDay);
            // A second read returns the same value, so the time is fixed on the first read.
            Assert.Equal(value, time.Value);
        }
    }
}
