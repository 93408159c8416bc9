/*
 * Builds a column chart of visit counts per category and month. Visits whose start date falls in
 * the date range are counted per month number and category. Each distinct month becomes a chart
 * series keyed by its month name. Each distinct category becomes one graph whose data points refer
 * to those series by the same name, coloured by GetSeqBrush from its position in the category
 * list. Months from different years share one series, since only the month number is grouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using AmCharts.Windows;
using AmCharts.Windows.Column;
using System.Globalization;
using AmCharts.Windows.Core;
using System.Linq.Expressions;

namespace nornelio.common
{
    public class ChartHelper
    {
        /// <summary>
        /// Sets the per Category wise report graph
        /// </summary>
        /// <param name="fromdate">From date</param>
        /// <param name="todate">To date</param>
        /// <param name="chart">Column Chart control</param>
        public static void SetCategoryWiseDataGraph(DateTime fromdate, DateTime todate, ref ColumnChart chart)
        {
            Dictionary<string, Dictionary<string, long>> outerData = new Dictionary<string, Dictionary<string, long>>();

            // The range is inclusive at both ends, and visits with no start date fail both
            // comparisons and are left out.
            var data = Helper.DBContext.visits.Where(t => t.startdate >= fromdate && t.startdate <= todate);

            // Grouping and ordering run in the query, so rows come back ordered by category, then
            // month. For example, category A with three January visits and two March visits and
            // category B with one February visit gives (1, A, 3), (3, A, 2), (2, B, 1).
            var result = data.GroupBy(t => new { Month = t.startdate.Value.Month, category = t.category }).OrderBy(grp => grp.Key.category).ThenBy(grp => grp.Key.Month).Select(grp => new { grp.Key.Month, grp.Key.category, Count = grp.Count() }).ToList();

            List<dynamic> lstResult = result.ToList<dynamic>();

            if (lstResult != null)
            {
                // Distinct keeps first-appearance order, so series follow row order rather than
                // calendar order: the example yields January, March, February.
                var months = lstResult.Select(m => m.Month).Distinct();

                foreach (var month in months)
                {
                    // A new DateTimeFormatInfo is culture-independent, so IDs and captions are
                    // invariant English month names whatever the current culture. The data points
                    // below build the same string to land in the matching series.
                    chart.Series.Add(new SeriesItem { ID = (new System.Globalization.DateTimeFormatInfo()).GetMonthName(month).ToString(), Text = (new System.Globalization.DateTimeFormatInfo()).GetMonthName(month).ToString() });
                }

                var categories = lstResult.Select(c => c.category).Distinct();

                if (categories != null)
                {
                    // The loop index picks the colour: the first category gets index 0 and the
                    // Tomato default, the second index 1, and so on. In the example A is Tomato
                    // and B is Brown.
                    for (int i = 0; i < categories.Count(); i++)
                    {
                        var cat = categories.ElementAt(i);

                        var data_points = lstResult.Where(dp => dp.category == cat);

                        ColumnChartGraph graph = new ColumnChartGraph
                        {
                            Title = cat,
                            Brush = GetSeqBrush(i)
                        };

                        foreach (var v in data_points)
                        {
                            // A category has points only for months it had visits in, so in the
                            // example B gets no January or March point.
                            graph.DataItems.Add(new ColumnDataPoint { SeriesID = (new System.Globalization.DateTimeFormatInfo()).GetMonthName(v.Month).ToString(), Value = v.Count });
                        }
                        chart.Graphs.Add(graph);
                    }
                }
            }
        }
        /// <summary>
        /// Maps a position to a fixed brush, and any value outside 1 to 20, including 0 and
        /// negatives, keeps the Tomato default.
        /// </summary>
        private static Brush GetSeqBrush(int id)
        {
            Brush brs = Brushes.Tomato;

            switch (id)
            {
                case 1:
                    brs = Brushes.Brown;
                    break;
                case 2:
                    brs = Brushes.Aquamarine;
                    break;
                case 3:
                    brs = Brushes.Azure;
                    break;
                case 4:
                    brs = Brushes.Orange;
                    break;
                case 5:
                    brs = Brushes.BlanchedAlmond;
                    break;
                case 6:
                    brs = Brushes.Brown;
                    break;
                case 7:
                    brs = Brushes.CadetBlue;
                    break;
                case 8:
                    brs = Brushes.CornflowerBlue;
                    break;
                case 9:
                    brs = Brushes.DarkGoldenrod;
                    break;
                case 10:
                    brs = Brushes.DarkOliveGreen;
                    break;
                case 11:
                    brs = Brushes.Purple;
                    break;
                case 12:
                    brs = Brushes.Pink;
                    break;
                case 13:
                    brs = Brushes.SaddleBrown;
                    break;
                case 14:
                    brs = Brushes.SeaShell;
                    break;
                case 15:
                    brs = Brushes.SlateBlue;
                    break;
                case 16:
                    brs = Brushes.Tan;
                    break;
                case 17:
                    brs = Brushes.Wheat;
                    break;
                case 18:
                    brs = Brushes.Sienna;
                    break;
                case 19:
                    brs = Brushes.Purple;
                    break;
                case 20:
                    brs = Brushes.Orchid;
                    break;
            }

            return brs;
        }
    }
}
