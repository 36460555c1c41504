using System;
using System.Globalization;

namespace BLL.Workflow.Helper
{
    public static class DateUtilities
    {
        private static readonly UmAlQuraCalendar HijriCalendar = new UmAlQuraCalendar();

        /// <summary>
        /// The Um Al-Qura date as "yyyy/MM/dd", after adding dayAdjustment days to the date.
        /// </summary>
        public static string ConvertDateToHijri(DateTime date, int dayAdjustment = 0)
        {
            DateTime adjusted = date.AddDays(dayAdjustment);
            int year = HijriCalendar.GetYear(adjusted);
            int month = HijriCalendar.GetMonth(adjusted);
            int day = HijriCalendar.GetDayOfMonth(adjusted);
            return year.ToString("0000") + "/" + month.ToString("00") + "/" + day.ToString("00");
        }

        /// <summary>
        /// Day number in the Saturday = 1 ... Friday = 7 numbering of the attendance tables.
        /// </summary>
        public static int GetDayOfWeek(DayOfWeek dayOfWeek)
        {
            return ((int)dayOfWeek + 1) % 7 + 1;
        }

        /// <summary>
        /// Year and month of the Hijri date text ("yyyy/MM/dd") when isHijri, otherwise of date.
        /// </summary>
        public static void GetYearMonthFromDate(bool isHijri, DateTime date, string hijriDate, out int year, out int month)
        {
            if (isHijri)
            {
                year = Convert.ToInt32(hijriDate.Substring(0, 4));
                month = Convert.ToInt32(hijriDate.Substring(5, hijriDate.LastIndexOf("/", StringComparison.Ordinal) - 5));
            }
            else
            {
                year = date.Year;
                month = date.Month;
            }
        }

        /// <summary>
        /// The payroll month that holds the date when months start on day startPeriod: its first
        /// day, and in toDate its last. With startPeriod 21, 5 Mar gives 21 Feb to 20 Mar; with 1,
        /// the calendar month.
        /// </summary>
        public static DateTime GetFromToDateByPeriod(DateTime date, int startPeriod, out DateTime toDate)
        {
            var start = new DateTime(date.Year, date.Month, 1).AddDays(Math.Max(startPeriod, 1) - 1);
            if (date.Date < start)
                start = start.AddMonths(-1);
            toDate = start.AddMonths(1).AddDays(-1);
            return start;
        }
    }
}
