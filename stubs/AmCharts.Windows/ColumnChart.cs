// Stand-in for the AmCharts.Windows chart renderer (not served by any registry).
// It keeps the series and graphs it is given and draws each graph's values as plain bars.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmCharts.Windows.Column;
using AmCharts.Windows.Core;

namespace AmCharts.Windows.Core
{
    /// <summary>
    /// One category of the horizontal axis.
    /// </summary>
    public class SeriesItem
    {
        public string ID { get; set; }
        public string Text { get; set; }
    }
}

namespace AmCharts.Windows.Column
{
    /// <summary>
    /// One value of a graph, placed on the series with the same ID.
    /// </summary>
    public class ColumnDataPoint
    {
        public string SeriesID { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// One coloured set of columns.
    /// </summary>
    public class ColumnChartGraph
    {
        public ColumnChartGraph()
        {
            DataItems = new Collection<ColumnDataPoint>();
        }

        public string Title { get; set; }
        public Brush Brush { get; set; }
        public Collection<ColumnDataPoint> DataItems { get; private set; }
    }
}

namespace AmCharts.Windows
{
    /// <summary>
    /// A column chart: one group of columns per series, one column per graph.
    /// </summary>
    public class ColumnChart : Control
    {
        public ColumnChart()
        {
            Series = new ObservableCollection<SeriesItem>();
            Graphs = new ObservableCollection<ColumnChartGraph>();
            Series.CollectionChanged += (s, e) => InvalidateVisual();
            Graphs.CollectionChanged += (s, e) => InvalidateVisual();
        }

        public ObservableCollection<SeriesItem> Series { get; private set; }
        public ObservableCollection<ColumnChartGraph> Graphs { get; private set; }

        protected override void OnRender(DrawingContext dc)
        {
            double max = Graphs.SelectMany(g => g.DataItems).Select(d => d.Value).DefaultIfEmpty(0).Max();
            if (Series.Count == 0 || Graphs.Count == 0 || max <= 0)
                return;
            double groupWidth = ActualWidth / Series.Count;
            double columnWidth = groupWidth / (Graphs.Count + 1);
            for (int s = 0; s < Series.Count; s++)
            {
                for (int g = 0; g < Graphs.Count; g++)
                {
                    ColumnDataPoint point = Graphs[g].DataItems.FirstOrDefault(d => d.SeriesID == Series[s].ID);
                    if (point == null)
                        continue;
                    double height = ActualHeight * point.Value / max;
                    dc.DrawRectangle(Graphs[g].Brush, null, new Rect(s * groupWidth + g * columnWidth, ActualHeight - height, columnWidth, height));
                }
            }
        }
    }
}
