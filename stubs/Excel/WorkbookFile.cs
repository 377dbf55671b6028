// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), written for the two
// licence-log counters so they run where Excel cannot: plain classes over an in-memory workbook,
// saved in a plain XML form of its own. The .xlsx files it writes are this stand-in's XML, not
// real Excel files.
//
// This file: the saved form, written by Workbook.SaveAs and read by Workbooks.Open.
//
//   <workbook format="excel-standin" version="1" activeSheet="2">     activeSheet: 1-based
//     <sheet name="Sheet1">                                           in workbook order
//       <col c="1" width="63"/>                                       widths set by AutoFit (points)
//       <c r="A1" t="s">text</c>   <c r="H2" t="n">3</c>   <c r="B5" t="b">true</c>
//       <chart left=".." top=".." width=".." height=".." type="xlLine" title=".." categoryTitle=".."
//              valueTitle=".." extraTitle=".." hasLegend="true" dataLabels="xlDataLabelsShowPercent"
//              showPercentage="true">                                 optional attributes omitted when unset
//         <axis type="xlValue" group="xlPrimary" majorUnit="1"/>
//         <series name="Standard">
//           <values sheet="Sheet1" ref="B2:B25"><v t="n">3</v><v/>...</values>
//           <xValues sheet="Sheet1" ref="A2:A25"><v t="s">0:00</v>...</xValues>
//         </series>
//       </chart>
//     </sheet>
//   </workbook>
//
// Cell types: s = string, n = number (invariant culture, round-trip), b = bool; empty cells are
// not written. Series values and x-values are cell references (sheet + ref) with the cell values
// at save time as <v> children; values not taken from cells have no sheet/ref.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Writes a Workbook as XML and builds one back from it. Save walks each sheet's column widths,
    /// its stored cells in row-then-column order and its charts with their axes and series. Load
    /// reads the same elements back, and adds the charts only after every sheet exists so that a
    /// series reference to any sheet resolves. Unlike Excel, which saves and opens real .xlsx
    /// workbooks, the files here hold this class's own XML.
    /// </summary>
    internal static class WorkbookFile
    {
        private const string Format = "excel-standin";

        internal static void Save(Workbook book, string path)
        {
            var root = new XElement("workbook",
                new XAttribute("format", Format),
                new XAttribute("version", 1),
                new XAttribute("activeSheet", book.SheetList.IndexOf(book.Active) + 1));
            foreach (Worksheet sheet in book.SheetList)
            {
                root.Add(SaveSheet(sheet));
            }
            var document = new XDocument(
                new XComment(" Saved by the Excel stand-in (stubs/Excel): its own XML form, not an Excel file. "),
                root);
            // The file gets this XML whatever extension its name has, unlike Excel's SaveAs, which
            // writes a real workbook file.
            document.Save(path);
        }

        private static XElement SaveSheet(Worksheet sheet)
        {
            var element = new XElement("sheet", new XAttribute("name", sheet.Name));
            foreach (var width in sheet.ColumnWidths.OrderBy(kv => kv.Key))
            {
                element.Add(new XElement("col", new XAttribute("c", width.Key), new XAttribute("width", Number(width.Value))));
            }
            foreach (var cell in sheet.CellValues.OrderBy(kv => kv.Key.Row).ThenBy(kv => kv.Key.Column))
            {
                element.Add(Value("c", cell.Value, new XAttribute("r", CellAddress.Of(cell.Key.Row, cell.Key.Column))));
            }
            foreach (ChartObject chartObject in sheet.Charts)
            {
                element.Add(SaveChart(chartObject));
            }
            return element;
        }

        private static XElement SaveChart(ChartObject chartObject)
        {
            Chart chart = chartObject.Chart;
            var element = new XElement("chart",
                new XAttribute("left", Number(chartObject.Left)),
                new XAttribute("top", Number(chartObject.Top)),
                new XAttribute("width", Number(chartObject.Width)),
                new XAttribute("height", Number(chartObject.Height)),
                new XAttribute("type", chart.ChartType.ToString()));
            AddIfSet(element, "title", chart.Title);
            AddIfSet(element, "categoryTitle", chart.CategoryTitle);
            AddIfSet(element, "valueTitle", chart.ValueTitle);
            AddIfSet(element, "extraTitle", chart.ExtraTitle);
            if (chart.HasLegend.HasValue)
            {
                element.Add(new XAttribute("hasLegend", chart.HasLegend.Value ? "true" : "false"));
            }
            AddIfSet(element, "dataLabels", chart.DataLabels);
            foreach (var option in chart.DataLabelOptions)
            {
                element.Add(new XAttribute(option.Key, option.Value ? "true" : "false"));
            }
            foreach (var axis in chart.AxisList)
            {
                var axisElement = new XElement("axis",
                    new XAttribute("type", axis.Key.Item1.ToString()),
                    new XAttribute("group", axis.Key.Item2.ToString()));
                if (axis.Value.MajorUnitSet)
                {
                    axisElement.Add(new XAttribute("majorUnit", Number(axis.Value.MajorUnit)));
                }
                element.Add(axisElement);
            }
            foreach (Series series in chart.SeriesList)
            {
                var seriesElement = new XElement("series");
                AddIfSet(seriesElement, "name", series.Name);
                seriesElement.Add(SaveData("values", series.Values));
                if (series.XValues != null)
                {
                    seriesElement.Add(SaveData("xValues", series.XValues));
                }
                element.Add(seriesElement);
            }
            return element;
        }

        private static XElement SaveData(string name, object data)
        {
            var element = new XElement(name);
            IEnumerable<object> values;
            if (data is Range range)
            {
                if (range.Sheet.Workbook != null)
                {
                    element.Add(new XAttribute("sheet", range.Sheet.Name), new XAttribute("ref", range.Address));
                }
                values = range.CellsInOrder();
            }
            else if (data is Array array)
            {
                values = array.Cast<object>().Select(CellValue.Normalize);
            }
            else
            {
                values = new[] { CellValue.Normalize(data) };
            }
            foreach (object value in values)
            {
                element.Add(Value("v", value));
            }
            return element;
        }

        internal static Workbook Load(Application application, string path)
        {
            XElement root = XDocument.Load(path, LoadOptions.PreserveWhitespace).Root;
            // A real .xlsx saved by Excel is a zip package, so it fails either in XDocument.Load
            // or at this check, whereas Excel's Workbooks.Open would read it.
            if (root == null || root.Name != "workbook" || (string)root.Attribute("format") != Format)
            {
                throw new InvalidDataException(path + " was not saved by the Excel stand-in.");
            }
            var book = new Workbook(application);
            var chartElements = new List<(Worksheet Sheet, XElement Element)>();
            foreach (XElement sheetElement in root.Elements("sheet"))
            {
                var sheet = new Worksheet(book, (string)sheetElement.Attribute("name"));
                book.SheetList.Add(sheet);
                foreach (XElement col in sheetElement.Elements("col"))
                {
                    sheet.ColumnWidths[(int)col.Attribute("c")] = ParseNumber((string)col.Attribute("width"));
                }
                foreach (XElement cell in sheetElement.Elements("c"))
                {
                    CellAddress.Parse((string)cell.Attribute("r"), out int row, out int column);
                    sheet.SetCell(row, column, ReadValue(cell));
                }
                chartElements.AddRange(sheetElement.Elements("chart").Select(e => (sheet, e)));
            }
            if (book.SheetList.Count == 0)
            {
                throw new InvalidDataException(path + " holds no sheet.");
            }
            // Charts last, so that references to any sheet resolve.
            foreach (var (sheet, element) in chartElements)
            {
                sheet.Charts.Add(LoadChart(book, element));
            }
            int active = (int?)root.Attribute("activeSheet") ?? 1;
            book.Active = book.SheetList[Math.Max(1, Math.Min(active, book.SheetList.Count)) - 1];
            return book;
        }

        private static ChartObject LoadChart(Workbook book, XElement element)
        {
            var chartObject = new ChartObject(
                ParseNumber((string)element.Attribute("left")), ParseNumber((string)element.Attribute("top")),
                ParseNumber((string)element.Attribute("width")), ParseNumber((string)element.Attribute("height")));
            Chart chart = chartObject.Chart;
            chart.ChartType = (XlChartType)Enum.Parse(typeof(XlChartType), (string)element.Attribute("type"));
            chart.Title = (string)element.Attribute("title");
            chart.CategoryTitle = (string)element.Attribute("categoryTitle");
            chart.ValueTitle = (string)element.Attribute("valueTitle");
            chart.ExtraTitle = (string)element.Attribute("extraTitle");
            chart.HasLegend = (bool?)element.Attribute("hasLegend");
            chart.DataLabels = (string)element.Attribute("dataLabels");
            foreach (string flag in new[] { "showSeriesName", "showCategoryName", "showValue", "showPercentage", "showBubbleSize" })
            {
                bool? given = (bool?)element.Attribute(flag);
                if (given.HasValue)
                {
                    chart.DataLabelOptions[flag] = given.Value;
                }
            }
            foreach (XElement axisElement in element.Elements("axis"))
            {
                var axis = (Axis)chart.Axes(Enum.Parse(typeof(XlAxisType), (string)axisElement.Attribute("type")),
                    (XlAxisGroup)Enum.Parse(typeof(XlAxisGroup), (string)axisElement.Attribute("group")));
                string majorUnit = (string)axisElement.Attribute("majorUnit");
                if (majorUnit != null)
                {
                    axis.MajorUnit = ParseNumber(majorUnit);
                }
            }
            foreach (XElement seriesElement in element.Elements("series"))
            {
                XElement xValues = seriesElement.Element("xValues");
                chart.SeriesList.Add(new Series
                {
                    Name = (string)seriesElement.Attribute("name"),
                    Values = LoadData(book, seriesElement.Element("values")),
                    XValues = xValues == null ? null : LoadData(book, xValues),
                });
            }
            return chartObject;
        }

        /// <summary>A Range when the referenced sheet exists, else the saved values as object[].</summary>
        private static object LoadData(Workbook book, XElement element)
        {
            if (element == null)
            {
                return null;
            }
            string sheetName = (string)element.Attribute("sheet");
            string reference = (string)element.Attribute("ref");
            Worksheet sheet = book.SheetList.FirstOrDefault(s => s.Name == sheetName);
            if (sheet != null && reference != null)
            {
                return sheet.get_Range(reference);
            }
            return element.Elements("v").Select(ReadValue).ToArray();
        }

        private static XElement Value(string name, object value, params object[] content)
        {
            var element = new XElement(name, content);
            switch (value)
            {
                case null:
                    break;
                case double d:
                    element.Add(new XAttribute("t", "n"), Number(d));
                    break;
                case bool b:
                    element.Add(new XAttribute("t", "b"), b ? "true" : "false");
                    break;
                default:
                    element.Add(new XAttribute("t", "s"), value.ToString());
                    break;
            }
            return element;
        }

        private static object ReadValue(XElement element)
        {
            switch ((string)element.Attribute("t"))
            {
                case null:
                    return null;
                case "n":
                    return ParseNumber(element.Value);
                case "b":
                    return (bool)element;
                default:
                    return element.Value;
            }
        }

        private static void AddIfSet(XElement element, string name, string value)
        {
            if (value != null)
            {
                element.Add(new XAttribute(name, value));
            }
        }

        private static string Number(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        private static double ParseNumber(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
