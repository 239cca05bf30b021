using System;

#if !SILVERLIGHT
namespace DraraLix
{
#else
namespace Sparkle.Lib
{
#endif

    /// <summary>
    /// structure of date type
    /// </summary>
    public struct Date
    {
        private DateTime _date;
        /// <summary>
        /// Constructor of Date structure
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        public Date(int year, int month, int day)
        {
            _date = new DateTime(year, month, day);
        }
        /// <summary>
        /// day of year
        /// </summary>
        public int Day
        {
            get { return this.Value.Day; }
        }
        /// <summary>
        /// month of year
        /// </summary>
        public int Month
        {
            get { return this.Value.Month; }
        }
        /// <summary>
        /// read year
        /// </summary>
        public int Year
        {
            get { return this.Value.Year; }
        }
        /// <summary>
        /// DateTime value
        /// </summary>
        public DateTime Value
        {
            get
            {
                if (_date.Year == 1 && _date.Month == 1 && _date.Day == 1)
                    _date = new DateTime(1900, 1, 1, 0, 0, 0);
                return _date;

            }
            set { _date = value; }
        }
        /// <summary>
        /// operator adding
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Date operator +(Date date, double value)
        {
            date.Value = date.Value.AddDays(value);
            return date;
        }
        /// <summary>
        /// operator subtract
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Date operator -(Date date, double value)
        {
            date.Value = date.Value.AddDays(-value);
            return date;
        }
        /// <summary>
        /// explicit conversion from string to date
        /// </summary>
        /// <param name="strval">a string value</param>
        /// <returns></returns>
        public static explicit operator Date(string strval)
        {
            Date result = new Date();
            result.Value = DateTime.Parse(strval);
            return result;
        }

        /// <summary>
        /// to string of Date
        /// </summary>
        /// <returns>Day + "/" + Month + "/" + Year</returns>
        public override string ToString()
        {
            return string.Format("{0:00}/{1:00}/{2:0000}", this.Day, this.Month, this.Year);
        }

    }
}

namespace Sparkle.Lib
{
    /// <summary>
    /// structure of time type
    /// </summary>
    public struct Time
    {
        private DateTime _time;
        /// <summary>
        /// Construct a object of time
        /// </summary>
        /// <param name="hour">hour range 0-23</param>
        /// <param name="minut">minutes range 0-59</param>
        /// <param name="second">seconds range 0-59</param>
        public Time(int hour, int minut, int second)
        {
            _time = new DateTime(1900, 1, 1, hour, minut, second);
        }

        /// <summary>
        /// hours property range 0-23
        /// </summary>
        public int Hour
        {
            get { return this.Value.Hour; }
        }
        /// <summary>
        /// minutes property range 0-59
        /// </summary>
        public int Minute
        {
            get { return this.Value.Minute; }
        }
        /// <summary>
        /// seconds property range 0-59
        /// </summary>
        public int Second
        {
            get { return this.Value.Second; }
        }
        /// <summary>
        /// datetime value of time object
        /// </summary>
        public DateTime Value
        {
            get
            {
                if (_time.Year == 1 && _time.Month == 1 && _time.Day == 1)
                    _time = new DateTime(1900, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                return _time;

            }
            set { _time = value; }
        }
    }
}
