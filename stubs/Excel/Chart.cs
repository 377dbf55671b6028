// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), written for the two
// licence-log counters so they run where Excel cannot: plain classes over an in-memory workbook,
// saved in a plain XML form of its own (see WorkbookFile.cs). The .xlsx files it writes are this
// stand-in's XML, not real Excel files.
//
// This file: ChartObjects, ChartObject, Chart, Axis, SeriesCollection and Series. A chart is
// recorded (kind, titles, series with their cell ranges), not drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The charts embedded in one worksheet.</summary>
    public class ChartObjects
    {
        private readonly Worksheet sheet;

        internal ChartObjects(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>A new empty chart at the given place and size (points).</summary>
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            var chartObject = new ChartObject(Left, Top, Width, Height);
            sheet.Charts.Add(chartObject);
            return chartObject;
        }
    }

    /// <summary>The frame of an embedded chart: its place and size, and the chart itself.</summary>
    public class ChartObject
    {
        internal readonly double Left, Top, Width, Height;

        internal ChartObject(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
            Chart = new Chart();
        }

        public Chart Chart { get; }
    }

    /// <summary>A chart: its kind, titles, legend, data labels, value axis and series.</summary>
    public class Chart
    {
        internal readonly List<Series> SeriesList = new List<Series>();
        internal readonly Dictionary<(XlAxisType, XlAxisGroup), Axis> AxisList = new Dictionary<(XlAxisType, XlAxisGroup), Axis>();
        internal string Title, CategoryTitle, ValueTitle, ExtraTitle;
        internal bool? HasLegend;
        internal string DataLabels;
        internal readonly Dictionary<string, bool> DataLabelOptions = new Dictionary<string, bool>();
        private Range source;

        internal Chart()
        {
        }

        /// <summary>The kind of chart; a new chart is clustered columns.</summary>
        public XlChartType ChartType { get; set; } = XlChartType.xlColumnClustered;

        /// <summary>
        /// Builds the chart from Source: one series per column (PlotBy xlColumns) or per row
        /// (xlRows); without PlotBy, per column when the range is at least as tall as it is wide.
        /// The first CategoryLabels columns (rows for xlRows) hold the category labels, which become
        /// every series' XValues; the first SeriesLabels rows (columns for xlRows) hold the series
        /// names. Both counts default to 0; unnamed series are "Series1", "Series2", ... Gallery,
        /// when an XlChartType, sets ChartType; Format is ignored; the titles and HasLegend are
        /// recorded. An omitted Source reuses the previous one.
        /// </summary>
        public void ChartWizard(object Source = null, object Gallery = null, object Format = null, object PlotBy = null,
            object CategoryLabels = null, object SeriesLabels = null, object HasLegend = null, object Title = null,
            object CategoryTitle = null, object ValueTitle = null, object ExtraTitle = null)
        {
            if (!Arg.IsMissing(Source))
            {
                source = (Range)Source;
            }
            if (Gallery is XlChartType gallery)
            {
                ChartType = gallery;
            }
            bool byColumns = Arg.IsMissing(PlotBy)
                ? source.RowCount >= source.ColumnCount
                : (XlRowCol)Convert.ToInt32(PlotBy, CultureInfo.InvariantCulture) == XlRowCol.xlColumns;
            int categoryLabels = Arg.IsMissing(CategoryLabels) ? 0 : Convert.ToInt32(CategoryLabels, CultureInfo.InvariantCulture);
            int seriesLabels = Arg.IsMissing(SeriesLabels) ? 0 : Convert.ToInt32(SeriesLabels, CultureInfo.InvariantCulture);
            BuildSeries(byColumns, categoryLabels, seriesLabels);

            if (!Arg.IsMissing(HasLegend))
            {
                this.HasLegend = HasLegend is bool legend ? legend : Convert.ToInt32(HasLegend, CultureInfo.InvariantCulture) != 0;
            }
            this.Title = Arg.IsMissing(Title) ? this.Title : Title.ToString();
            this.CategoryTitle = Arg.IsMissing(CategoryTitle) ? this.CategoryTitle : CategoryTitle.ToString();
            this.ValueTitle = Arg.IsMissing(ValueTitle) ? this.ValueTitle : ValueTitle.ToString();
            this.ExtraTitle = Arg.IsMissing(ExtraTitle) ? this.ExtraTitle : ExtraTitle.ToString();
        }

        private void BuildSeries(bool byColumns, int categoryLabels, int seriesLabels)
        {
            // Work in "series x points" terms: for xlColumns a series is a column and a point a row.
            int seriesSpan = byColumns ? source.ColumnCount : source.RowCount;
            int pointSpan = byColumns ? source.RowCount : source.ColumnCount;
            Range Block(int seriesFirst, int seriesCount, int pointFirst, int pointCount) => byColumns
                ? new Range(source.Sheet, source.Row + pointFirst, source.Column + seriesFirst, pointCount, seriesCount)
                : new Range(source.Sheet, source.Row + seriesFirst, source.Column + pointFirst, seriesCount, pointCount);

            int points = pointSpan - seriesLabels;
            Range categories = categoryLabels > 0 ? Block(0, categoryLabels, seriesLabels, points) : null;
            SeriesList.Clear();
            for (int s = categoryLabels; s < seriesSpan; s++)
            {
                var series = new Series
                {
                    Values = Block(s, 1, seriesLabels, points),
                    XValues = categories,
                    Name = "Series" + (SeriesList.Count + 1),
                };
                if (seriesLabels > 0)
                {
                    series.Name = string.Join(" ", Block(s, 1, 0, seriesLabels).CellsInOrder()
                        .Where(v => v != null).Select(CellValue.Text));
                }
                SeriesList.Add(series);
            }
        }

        /// <summary>The axis of that kind and group (an Axis, returned as object).</summary>
        public object Axes(object Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            var key = ((XlAxisType)Convert.ToInt32(Type, CultureInfo.InvariantCulture), AxisGroup);
            if (!AxisList.TryGetValue(key, out Axis axis))
            {
                axis = new Axis();
                AxisList[key] = axis;
            }
            return axis;
        }

        /// <summary>The series collection (as object), or with Index the 1-based Series.</summary>
        public object SeriesCollection(object Index = null)
        {
            var all = new SeriesCollection(this);
            return Arg.IsMissing(Index) ? (object)all : all.Item(Convert.ToInt32(Index, CultureInfo.InvariantCulture));
        }

        /// <summary>Shows data labels of the given kind; the Show* flags that are passed are recorded.</summary>
        public void ApplyDataLabels(object Type = null, object LegendKey = null, object AutoText = null,
            object HasLeaderLines = null, object ShowSeriesName = null, object ShowCategoryName = null,
            object ShowValue = null, object ShowPercentage = null, object ShowBubbleSize = null, object Separator = null)
        {
            DataLabels = Arg.IsMissing(Type) ? "default" : Type.ToString();
            DataLabelOptions.Clear();
            var flags = new[]
            {
                ("showSeriesName", ShowSeriesName), ("showCategoryName", ShowCategoryName), ("showValue", ShowValue),
                ("showPercentage", ShowPercentage), ("showBubbleSize", ShowBubbleSize),
            };
            foreach (var (flag, given) in flags)
            {
                if (!Arg.IsMissing(given))
                {
                    DataLabelOptions[flag] = Convert.ToBoolean(given, CultureInfo.InvariantCulture);
                }
            }
        }
    }

    /// <summary>A chart axis; only its major unit is kept.</summary>
    public class Axis
    {
        internal bool MajorUnitSet;
        private double majorUnit;

        internal Axis()
        {
        }

        /// <summary>The step between major gridlines.</summary>
        public double MajorUnit
        {
            get => majorUnit;
            set
            {
                majorUnit = value;
                MajorUnitSet = true;
            }
        }
    }

    /// <summary>A chart's series, numbered from 1.</summary>
    public class SeriesCollection
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>The Index-th series (1-based).</summary>
        public Series Item(int Index)
        {
            return chart.SeriesList[Index - 1];
        }
    }

    /// <summary>One series: its name, values and category labels (XValues).</summary>
    public class Series
    {
        internal Series()
        {
        }

        /// <summary>The series name (shown in the legend).</summary>
        public string Name { get; set; }

        /// <summary>The category labels: a Range of cells, or an array of values.</summary>
        public object XValues { get; set; }

        /// <summary>The values: a Range of cells, or (after loading an orphaned series) an array.</summary>
        internal object Values;
    }
}
