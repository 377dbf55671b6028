// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), written for the two
// licence-log counters so they run where Excel cannot: plain classes over an in-memory workbook,
// saved in a plain XML form of its own (see WorkbookFile.cs). The .xlsx files it writes are this
// stand-in's XML, not real Excel files.
//
// This file: Range, a rectangle of cells on one worksheet.
using System;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A rectangle of cells: top-left row and column (1-based) and its size.</summary>
    public class Range
    {
        private const long MaxCellsTouched = 10000000;

        internal readonly Worksheet Sheet;
        internal readonly int Row;
        internal readonly int Column;
        internal readonly int RowCount;
        internal readonly int ColumnCount;

        internal Range(Worksheet sheet, int row, int column, int rowCount, int columnCount)
        {
            if (row < 1 || column < 1 || rowCount < 1 || columnCount < 1
                || row + rowCount - 1 > Worksheet.MaxRows || column + columnCount - 1 > Worksheet.MaxColumns)
            {
                throw new ArgumentOutOfRangeException(nameof(row), "The range lies outside the sheet.");
            }
            Sheet = sheet;
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        private bool IsEntireRows => Column == 1 && ColumnCount == Worksheet.MaxColumns;
        private bool IsEntireColumns => Row == 1 && RowCount == Worksheet.MaxRows;

        /// <summary>The same top-left cell with another size (an omitted size is kept).</summary>
        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            int rows = Arg.IsMissing(RowSize) ? RowCount : Convert.ToInt32(RowSize);
            int columns = Arg.IsMissing(ColumnSize) ? ColumnCount : Convert.ToInt32(ColumnSize);
            return new Range(Sheet, Row, Column, rows, columns);
        }

        /// <summary>
        /// Set: a 2-D array goes in with its first element at the top-left cell, and only the part
        /// that falls inside the range is written (a 1-D array is one row; anything else fills
        /// every cell). Get: the same as Value2.
        /// </summary>
        public object Value
        {
            get => Value2;
            set => Write(value);
        }

        /// <summary>The same as setting Value; RangeValueDataType is ignored.</summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            Write(value);
        }

        /// <summary>
        /// One cell: null when empty, else the stored string, double or bool. Several cells: an
        /// object[,] with 1-based bounds, as Excel returns.
        /// </summary>
        public object Value2
        {
            get
            {
                if (RowCount == 1 && ColumnCount == 1)
                {
                    return Sheet.GetCell(Row, Column);
                }
                CheckSize((long)RowCount * ColumnCount);
                var values = (object[,])Array.CreateInstance(typeof(object), new[] { RowCount, ColumnCount }, new[] { 1, 1 });
                for (int r = 0; r < RowCount; r++)
                {
                    for (int c = 0; c < ColumnCount; c++)
                    {
                        values[r + 1, c + 1] = Sheet.GetCell(Row + r, Column + c);
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// The cell at RowIndex, ColumnIndex counted from this range's top-left cell (1-based).
        /// Get returns that cell as a Range (typed object); set stores a value in it.
        /// </summary>
        public object this[int RowIndex, int ColumnIndex]
        {
            get => new Range(Sheet, Row + RowIndex - 1, Column + ColumnIndex - 1, 1, 1);
            set
            {
                var cell = new Range(Sheet, Row + RowIndex - 1, Column + ColumnIndex - 1, 1, 1);
                Sheet.SetCell(cell.Row, cell.Column, value);
            }
        }

        /// <summary>
        /// Copies the values: into Destination (anchored at its top-left cell) when given, otherwise
        /// onto the Application's clipboard for a later PasteSpecial.
        /// </summary>
        public void Copy(object Destination = null)
        {
            object[,] values = Snapshot();
            if (Arg.IsMissing(Destination))
            {
                Sheet.Workbook.Application.Clipboard = values;
                return;
            }
            ((Range)Destination).get_Resize(RowCount, ColumnCount).Write(values);
        }

        /// <summary>
        /// Pastes the clipboard over this range (a single cell takes the clipboard's size; a larger
        /// range repeats it). With xlPasteSpecialOperationMultiply each target cell becomes its
        /// value times the copied value: numbers and numeric text give a number, an empty cell
        /// counts as 0, and text that is not a number stays as it is.
        /// </summary>
        public void PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation,
            object SkipBlanks = null, object Transpose = null)
        {
            object[,] clip = Sheet.Workbook.Application.Clipboard;
            int clipRows = clip.GetLength(0), clipColumns = clip.GetLength(1);
            Range target = RowCount == 1 && ColumnCount == 1 ? get_Resize(clipRows, clipColumns) : this;
            CheckSize((long)target.RowCount * target.ColumnCount);
            for (int r = 0; r < target.RowCount; r++)
            {
                for (int c = 0; c < target.ColumnCount; c++)
                {
                    object copied = clip[r % clipRows, c % clipColumns];
                    object current = Sheet.GetCell(target.Row + r, target.Column + c);
                    Sheet.SetCell(target.Row + r, target.Column + c, Multiply(current, copied));
                }
            }
        }

        private static object Multiply(object current, object by)
        {
            if (!CellValue.TryNumber(by, out double factor))
            {
                return current;
            }
            if (current == null)
            {
                return 0.0;
            }
            return CellValue.TryNumber(current, out double number) ? (object)(number * factor) : current;
        }

        /// <summary>Selecting changes nothing in the stand-in.</summary>
        public void Select()
        {
        }

        /// <summary>
        /// Sets each column of the range that holds something to the width of its longest text
        /// (within the range's rows); an empty column goes back to the standard width.
        /// </summary>
        public void AutoFit()
        {
            var widest = Sheet.CellValues
                .Where(kv => kv.Key.Row >= Row && kv.Key.Row < Row + RowCount
                    && kv.Key.Column >= Column && kv.Key.Column < Column + ColumnCount)
                .GroupBy(kv => kv.Key.Column)
                .ToDictionary(g => g.Key, g => g.Max(kv => TextWidth(CellValue.Text(kv.Value))));
            foreach (int column in Sheet.ColumnWidths.Keys.Where(k => k >= Column && k < Column + ColumnCount).ToList())
            {
                Sheet.ColumnWidths.Remove(column);
            }
            foreach (var column in widest)
            {
                Sheet.ColumnWidths[column.Key] = column.Value;
            }
        }

        /// <summary>Points: about 5.25 a character (twice that for wide ones) plus a margin.</summary>
        private static double TextWidth(string text)
        {
            return 5.25 + text.Sum(ch => ch < 0x1100 ? 5.25 : 10.5);
        }

        /// <summary>The range's width in points (a double, returned as object).</summary>
        public object Width
        {
            get
            {
                double extra = Sheet.ColumnWidths
                    .Where(kv => kv.Key >= Column && kv.Key < Column + ColumnCount)
                    .Sum(kv => kv.Value - Worksheet.DefaultColumnWidth);
                return ColumnCount * Worksheet.DefaultColumnWidth + extra;
            }
        }

        /// <summary>The range's height in points (a double, returned as object).</summary>
        public object Height => RowCount * Worksheet.RowHeight;

        /// <summary>The whole rows this range covers.</summary>
        public Range EntireRow => new Range(Sheet, Row, 1, RowCount, Worksheet.MaxColumns);

        /// <summary>The whole columns this range covers.</summary>
        public Range EntireColumn => new Range(Sheet, 1, Column, Worksheet.MaxRows, ColumnCount);

        /// <summary>
        /// Deletes the cells: whole rows move the rows below up, whole columns move the columns to
        /// the right left, any other block moves the cells below it up. Shift is ignored, and
        /// charts stay where they are.
        /// </summary>
        public void Delete(object Shift = null)
        {
            if (IsEntireRows)
            {
                Sheet.DeleteRows(Row, RowCount);
            }
            else if (IsEntireColumns)
            {
                Sheet.DeleteColumns(Column, ColumnCount);
            }
            else
            {
                Sheet.DeleteBlockShiftUp(Row, Column, RowCount, ColumnCount);
            }
        }

        /// <summary>"B2:B25", or "A1" for one cell (used in the saved file).</summary>
        internal string Address => RowCount == 1 && ColumnCount == 1
            ? CellAddress.Of(Row, Column)
            : CellAddress.Of(Row, Column) + ":" + CellAddress.Of(Row + RowCount - 1, Column + ColumnCount - 1);

        /// <summary>The cell values row by row (used for chart series in the saved file).</summary>
        internal object[] CellsInOrder()
        {
            CheckSize((long)RowCount * ColumnCount);
            var values = new object[RowCount * ColumnCount];
            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    values[r * ColumnCount + c] = Sheet.GetCell(Row + r, Column + c);
                }
            }
            return values;
        }

        private object[,] Snapshot()
        {
            CheckSize((long)RowCount * ColumnCount);
            var values = new object[RowCount, ColumnCount];
            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    values[r, c] = Sheet.GetCell(Row + r, Column + c);
                }
            }
            return values;
        }

        private void Write(object value)
        {
            if (value is Array array && array.Rank == 2)
            {
                int rows = Math.Min(RowCount, array.GetLength(0));
                int columns = Math.Min(ColumnCount, array.GetLength(1));
                int rowBase = array.GetLowerBound(0), columnBase = array.GetLowerBound(1);
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        Sheet.SetCell(Row + r, Column + c, array.GetValue(rowBase + r, columnBase + c));
                    }
                }
            }
            else if (value is Array line && line.Rank == 1)
            {
                int columns = Math.Min(ColumnCount, line.Length);
                for (int r = 0; r < RowCount; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        Sheet.SetCell(Row + r, Column + c, line.GetValue(line.GetLowerBound(0) + c));
                    }
                }
            }
            else
            {
                CheckSize((long)RowCount * ColumnCount);
                for (int r = 0; r < RowCount; r++)
                {
                    for (int c = 0; c < ColumnCount; c++)
                    {
                        Sheet.SetCell(Row + r, Column + c, value);
                    }
                }
            }
        }

        private static void CheckSize(long cells)
        {
            if (cells > MaxCellsTouched)
            {
                throw new NotSupportedException("The Excel stand-in handles at most " + MaxCellsTouched + " cells at once.");
            }
        }
    }
}
