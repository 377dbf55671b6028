// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), written for the two
// licence-log counters so they run where Excel cannot: plain classes over an in-memory workbook,
// saved in a plain XML form of its own (see WorkbookFile.cs). The .xlsx files it writes are this
// stand-in's XML, not real Excel files.
//
// This file: Application, ApplicationClass, Workbooks, Workbook, Sheets and Worksheet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The host program: owns the open workbooks and the clipboard used by Copy/PasteSpecial.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        /// <summary>Whether Excel would ask before overwriting or deleting; the stand-in never asks.</summary>
        public bool DisplayAlerts { get; set; } = true;

        public Workbooks Workbooks { get; }

        /// <summary>Closes every workbook without saving and empties the clipboard.</summary>
        public void Quit()
        {
            Workbooks.List.Clear();
            Clipboard = null;
        }

        /// <summary>Values taken by the last Range.Copy without a destination.</summary>
        internal object[,] Clipboard;
    }

    /// <summary>The creatable class of the application; the same as Application here.</summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>The open workbooks of one Application.</summary>
    public class Workbooks
    {
        internal readonly Application Application;
        internal readonly List<Workbook> List = new List<Workbook>();

        internal Workbooks(Application application)
        {
            Application = application;
        }

        /// <summary>A new workbook with three empty sheets, the first one active.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new Workbook(Application);
            for (int i = 0; i < 3; i++)
            {
                book.SheetList.Add(new Worksheet(book, book.NextSheetName()));
            }
            book.Active = book.SheetList[0];
            List.Add(book);
            return book;
        }

        /// <summary>
        /// Reads a workbook saved by Workbook.SaveAs: sheets in order with their names, cells,
        /// column widths and charts, and the sheet that was active at the save is active again.
        /// The other arguments are accepted and ignored.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            Workbook book = WorkbookFile.Load(Application, Filename);
            List.Add(book);
            return book;
        }
    }

    /// <summary>An in-memory workbook: an ordered list of sheets, one of them active.</summary>
    public class Workbook
    {
        internal readonly Application Application;
        internal readonly List<Worksheet> SheetList = new List<Worksheet>();
        internal Worksheet Active;

        internal Workbook(Application application)
        {
            Application = application;
        }

        /// <summary>The active sheet (a Worksheet, returned as object).</summary>
        public object ActiveSheet => Active;

        /// <summary>A live view of the sheets: Count and the indexer read the current list.</summary>
        public Sheets Sheets => new Sheets(this);

        /// <summary>The same live view as Sheets (every sheet here is a worksheet).</summary>
        public Sheets Worksheets => new Sheets(this);

        /// <summary>
        /// Writes the whole workbook to Filename in the stand-in's XML form, overwriting any file
        /// there. FileFormat, AccessMode and the other arguments are accepted and ignored.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null,
            object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null,
            XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            WorkbookFile.Save(this, Filename.ToString());
        }

        /// <summary>"SheetN" with N one above the highest N in use.</summary>
        internal string NextSheetName()
        {
            int max = 0;
            foreach (Worksheet sheet in SheetList)
            {
                if (sheet.Name.StartsWith("Sheet", StringComparison.Ordinal)
                    && int.TryParse(sheet.Name.Substring(5), NumberStyles.None, CultureInfo.InvariantCulture, out int n))
                {
                    max = Math.Max(max, n);
                }
            }
            return "Sheet" + (max + 1);
        }
    }

    /// <summary>A live view of a workbook's sheets.</summary>
    public class Sheets
    {
        private readonly Workbook book;

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        public int Count => book.SheetList.Count;

        /// <summary>
        /// Inserts Count new sheets (default 1) before Before or after After (or before the active
        /// sheet when neither is given). The last new sheet becomes active and is returned.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int position;
            if (!Arg.IsMissing(Before))
            {
                position = IndexOf(Before, nameof(Before));
            }
            else if (!Arg.IsMissing(After))
            {
                position = IndexOf(After, nameof(After)) + 1;
            }
            else
            {
                position = book.SheetList.IndexOf(book.Active);
            }
            int count = Arg.IsMissing(Count) ? 1 : Convert.ToInt32(Count, CultureInfo.InvariantCulture);
            Worksheet added = null;
            for (int i = 0; i < count; i++)
            {
                added = new Worksheet(book, book.NextSheetName());
                book.SheetList.Insert(position + i, added);
            }
            if (added != null)
            {
                book.Active = added;
            }
            return added;
        }

        /// <summary>A sheet by 1-based number (a Worksheet, returned as object).</summary>
        public object this[object Index]
        {
            get { return book.SheetList[Convert.ToInt32(Index, CultureInfo.InvariantCulture) - 1]; }
        }

        private int IndexOf(object sheet, string argument)
        {
            return book.SheetList.IndexOf((Worksheet)sheet);
        }
    }

    /// <summary>One worksheet: its cells (row, column) -> value, column widths and charts.</summary>
    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        internal const double DefaultColumnWidth = 48;   // points
        internal const double RowHeight = 15;            // points

        internal Workbook Workbook;
        internal readonly Dictionary<(int Row, int Column), object> CellValues = new Dictionary<(int, int), object>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<ChartObject> Charts = new List<ChartObject>();

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
        }

        /// <summary>The sheet's tab name.</summary>
        public string Name { get; set; }

        /// <summary>
        /// The rectangle spanned by Cell1 and Cell2 ("A1"-style addresses or Ranges); Cell1 alone
        /// may also be "A1:C3".
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            CellAddress.Corners(Cell1, out int r1, out int c1, out int r2, out int c2);
            if (!Arg.IsMissing(Cell2))
            {
                CellAddress.Corners(Cell2, out int r3, out int c3, out int r4, out int c4);
                r1 = Math.Min(r1, r3); c1 = Math.Min(c1, c3);
                r2 = Math.Max(r2, r4); c2 = Math.Max(c2, c4);
            }
            return new Range(this, r1, c1, r2 - r1 + 1, c2 - c1 + 1);
        }

        /// <summary>Every cell of the sheet, anchored at A1 (so Cells[r, c] is row r, column c).</summary>
        public Range Cells => new Range(this, 1, 1, MaxRows, MaxColumns);

        /// <summary>Every column of the sheet (used for AutoFit).</summary>
        public Range Columns => new Range(this, 1, 1, MaxRows, MaxColumns);

        /// <summary>The sheet's chart collection (as object).</summary>
        public object ChartObjects(object Index = null)
        {
            return new ChartObjects(this);
        }

        /// <summary>
        /// Removes the sheet from its workbook. If it was active, the sheet that takes its place
        /// (or the one before it, when it was last) becomes active.
        /// </summary>
        public void Delete()
        {
            Workbook book = Workbook;
            int index = book.SheetList.IndexOf(this);
            book.SheetList.RemoveAt(index);
            if (book.Active == this)
            {
                book.Active = book.SheetList[Math.Min(index, book.SheetList.Count - 1)];
            }
            Workbook = null;
        }

        /// <summary>Makes this the workbook's active sheet.</summary>
        public void Activate()
        {
            Workbook.Active = this;
        }

        // ---- cell store used by Range and WorkbookFile ----

        internal object GetCell(int row, int column)
        {
            return CellValues.TryGetValue((row, column), out object value) ? value : null;
        }

        internal void SetCell(int row, int column, object value)
        {
            value = CellValue.Normalize(value);
            if (value == null)
            {
                CellValues.Remove((row, column));
            }
            else
            {
                CellValues[(row, column)] = value;
            }
        }

        internal double ColumnWidth(int column)
        {
            return ColumnWidths.TryGetValue(column, out double width) ? width : DefaultColumnWidth;
        }

        /// <summary>Deletes rows first..first+count-1; the rows below move up.</summary>
        internal void DeleteRows(int first, int count)
        {
            var moved = CellValues.Where(kv => kv.Key.Row < first || kv.Key.Row >= first + count)
                .Select(kv => (Key: kv.Key.Row >= first + count ? (kv.Key.Row - count, kv.Key.Column) : kv.Key, kv.Value))
                .ToList();
            CellValues.Clear();
            foreach (var cell in moved)
            {
                CellValues[cell.Key] = cell.Value;
            }
        }

        /// <summary>Deletes columns first..first+count-1; the columns to the right move left.</summary>
        internal void DeleteColumns(int first, int count)
        {
            var moved = CellValues.Where(kv => kv.Key.Column < first || kv.Key.Column >= first + count)
                .Select(kv => (Key: kv.Key.Column >= first + count ? (kv.Key.Row, kv.Key.Column - count) : kv.Key, kv.Value))
                .ToList();
            CellValues.Clear();
            foreach (var cell in moved)
            {
                CellValues[cell.Key] = cell.Value;
            }
            var widths = ColumnWidths.Where(kv => kv.Key < first || kv.Key >= first + count)
                .Select(kv => (Column: kv.Key >= first + count ? kv.Key - count : kv.Key, Width: kv.Value))
                .ToList();
            ColumnWidths.Clear();
            foreach (var width in widths)
            {
                ColumnWidths[width.Column] = width.Width;
            }
        }

        /// <summary>Deletes a block of cells; the cells below it, in the same columns, move up.</summary>
        internal void DeleteBlockShiftUp(int row, int column, int rows, int columns)
        {
            var moved = CellValues.Where(kv => kv.Key.Column < column || kv.Key.Column >= column + columns
                    || kv.Key.Row < row || kv.Key.Row >= row + rows)
                .Select(kv => (Key: kv.Key.Column >= column && kv.Key.Column < column + columns && kv.Key.Row >= row + rows
                    ? (kv.Key.Row - rows, kv.Key.Column) : kv.Key, kv.Value))
                .ToList();
            CellValues.Clear();
            foreach (var cell in moved)
            {
                CellValues[cell.Key] = cell.Value;
            }
        }
    }

    /// <summary>Helpers for optional arguments (Type.Missing, Missing.Value or left out).</summary>
    internal static class Arg
    {
        internal static bool IsMissing(object value) => value == null || value is Missing;
    }

    /// <summary>What a cell holds: a string, a double (every number) or a bool; empty is null.</summary>
    internal static class CellValue
    {
        internal static object Normalize(object value)
        {
            switch (value)
            {
                case null:
                case Missing _:
                    return null;
                case string s:
                    return s.Length == 0 ? null : s;
                case bool b:
                    return b;
                case double d:
                    return d;
                case DateTime t:
                    return t.ToOADate();
            }
            if (value is IConvertible convertible)
            {
                TypeCode code = convertible.GetTypeCode();
                if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
            }
            return value.ToString();
        }

        /// <summary>A number, or text that reads as one.</summary>
        internal static bool TryNumber(object value, out double number)
        {
            switch (value)
            {
                case double d:
                    number = d;
                    return true;
                case string s:
                    return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                default:
                    number = 0;
                    return false;
            }
        }

        /// <summary>The text a cell shows (used for AutoFit and chart labels).</summary>
        internal static string Text(object value)
        {
            switch (value)
            {
                case null:
                    return "";
                case double d:
                    return d.ToString(CultureInfo.InvariantCulture);
                case bool b:
                    return b ? "TRUE" : "FALSE";
                default:
                    return value.ToString();
            }
        }
    }

    /// <summary>"A1"-style addresses: any column letters, a row number, optional '$', optional ":".</summary>
    internal static class CellAddress
    {
        internal static void Corners(object cell, out int row1, out int col1, out int row2, out int col2)
        {
            if (cell is Range range)
            {
                row1 = range.Row; col1 = range.Column;
                row2 = range.Row + range.RowCount - 1; col2 = range.Column + range.ColumnCount - 1;
                return;
            }
            if (!(cell is string text))
            {
                throw new ArgumentException("A cell address must be a string such as \"A1\" or a Range.");
            }
            string[] parts = text.Split(':');
            if (parts.Length > 2)
            {
                throw new ArgumentException("Bad cell address: " + text);
            }
            Parse(parts[0], out row1, out col1);
            row2 = row1; col2 = col1;
            if (parts.Length == 2)
            {
                Parse(parts[1], out int r, out int c);
                row2 = Math.Max(row1, r); col2 = Math.Max(col1, c);
                row1 = Math.Min(row1, r); col1 = Math.Min(col1, c);
            }
        }

        internal static void Parse(string text, out int row, out int column)
        {
            string s = text.Replace("$", "").Trim().ToUpperInvariant();
            int i = 0;
            column = 0;
            while (i < s.Length && s[i] >= 'A' && s[i] <= 'Z')
            {
                column = column * 26 + (s[i] - 'A' + 1);
                i++;
            }
            if (i == 0 || i == s.Length || column > Worksheet.MaxColumns
                || !int.TryParse(s.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row)
                || row < 1 || row > Worksheet.MaxRows)
            {
                throw new ArgumentException("Bad cell address: " + text);
            }
        }

        internal static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }

        internal static string Of(int row, int column) => ColumnName(column) + row.ToString(CultureInfo.InvariantCulture);
    }
}
