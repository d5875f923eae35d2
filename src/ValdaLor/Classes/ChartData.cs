using System;

namespace ValdaLor.Classes
{
    /// <summary>
    /// One point of a chart: an amount on a date, with the date's Persian month, season and
    /// year, and the label the chart shows for it.
    /// </summary>
    public class ChartData
    {
        public DateTime date;
        public double amount;
        public int month;
        public int season;
        public int year;
        public string text;
    }
}
