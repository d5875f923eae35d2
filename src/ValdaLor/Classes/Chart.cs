using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdaLor.Classes
{
    public class Chart
    {
        public enum ChartModel
        {
            Pie,
            Pie3D
        }

        /// <summary>
        /// Sums the amounts by period (1 day, 2 month, 3 season, 4 year) within the range, one
        /// point a period in date order, dated by its first row.
        /// </summary>
        public static List<ChartData> GetChartData(int period, List<ChartData> data, DateTime? from, DateTime? to)
        {
            return data
                .Where(d => (!from.HasValue || d.date >= from.Value.Date) && (!to.HasValue || d.date < to.Value.Date.AddDays(1)))
                .OrderBy(d => d.date)
                .GroupBy(d => period == 1 ? d.date.Date.Ticks : period == 2 ? d.year * 100L + d.month : period == 3 ? d.year * 100L + d.season : d.year)
                .Select(g => new ChartData { date = g.First().date.Date, month = g.First().month, season = g.First().season, year = g.First().year, amount = g.Sum(d => d.amount) })
                .ToList();
        }
    }
}
