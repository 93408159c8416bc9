// Stand-in for the Excel program's automation interface (Microsoft.Office.Interop.Excel, not served by
// any registry). It keeps the workbook's cells in memory; making it Visible writes each open workbook's
// sheet as a CSV file in the temp folder and opens that file with the machine's program for .csv files.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The program.
    /// </summary>
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Showing the program opens each workbook's sheet as a CSV file.</summary>
        public bool Visible
        {
            set
            {
                if (!value) return;
                foreach (_Workbook book in Workbooks)
                {
                    string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                    File.WriteAllLines(path, book.Worksheets[0].CsvLines());
                    Process.Start(path);
                }
            }
        }
    }

    /// <summary>
    /// The open workbooks.
    /// </summary>
    public class Workbooks : List<_Workbook>
    {
        /// <summary>Opens a new workbook with one empty sheet.</summary>
        public _Workbook Add(object template)
        {
            _Workbook book = new _Workbook();
            base.Add(book);
            return book;
        }
    }

    /// <summary>
    /// A workbook.
    /// </summary>
    public class _Workbook
    {
        public Sheets Worksheets { get; } = new Sheets { new _Worksheet() };
    }

    /// <summary>
    /// The sheets of a workbook.
    /// </summary>
    public class Sheets : List<_Worksheet>
    {
        /// <summary>The sheet at a 1-based index.</summary>
        public object get_Item(object index) { return this[(int)index - 1]; }
    }

    /// <summary>
    /// A sheet; cells are kept by (row, column), both 1-based.
    /// </summary>
    public class _Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> cells = new Dictionary<Tuple<int, int>, object>();

        /// <summary>The one cell named like "B3".</summary>
        public Range get_Range(object cell1, object cell2)
        {
            string name = (string)cell1;
            int i = 0, column = 0;
            for (; char.IsLetter(name[i]); i++)
                column = column * 26 + char.ToUpperInvariant(name[i]) - 'A' + 1;
            return new Range(this, int.Parse(name.Substring(i)), column, 1, 1);
        }

        /// <summary>The cells row by row from A1 to the last row and column set, each value quoted.</summary>
        internal IEnumerable<string> CsvLines()
        {
            int rows = cells.Keys.Select(k => k.Item1).DefaultIfEmpty().Max();
            int columns = cells.Keys.Select(k => k.Item2).DefaultIfEmpty().Max();
            for (int r = 1; r <= rows; r++)
                yield return string.Join(",", Enumerable.Range(1, columns).Select(c =>
                {
                    object value;
                    cells.TryGetValue(Tuple.Create(r, c), out value);
                    return "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
                }));
        }
    }

    /// <summary>
    /// A block of cells.
    /// </summary>
    public class Range
    {
        private readonly _Worksheet _sheet;
        private readonly int _row, _column, _rows, _columns;

        public Range(_Worksheet sheet, int row, int column, int rows, int columns)
        {
            _sheet = sheet; _row = row; _column = column; _rows = rows; _columns = columns;
        }

        public Font Font { get; } = new Font();
        public Range Columns { get { return this; } }

        /// <summary>The block of the given size from this range's first cell.</summary>
        public Range get_Resize(object rows, object columns) { return new Range(_sheet, _row, _column, (int)rows, (int)columns); }

        /// <summary>
        /// Sets the cells from a 2-D array (rows, columns), a 1-D array (across the first row) or one value.
        /// </summary>
        public object Value2
        {
            set
            {
                Array values = value as Array;
                for (int r = 0; r < _rows; r++)
                    for (int c = 0; c < _columns; c++)
                        _sheet.cells[Tuple.Create(_row + r, _column + c)] = values == null ? value
                            : values.Rank == 2 ? values.GetValue(r, c) : r == 0 ? values.GetValue(c) : null;
            }
        }

        /// <summary>Column widths are not kept.</summary>
        public object AutoFit() { return true; }
    }

    public class Font
    {
        public object Bold { get; set; }
    }
}
