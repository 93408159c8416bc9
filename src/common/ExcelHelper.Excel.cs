namespace nornelio.common
{
    public partial class ExcelHelper<T, U>
    {
        /// <summary>
        /// Start Excel with a new workbook and take its first sheet
        /// </summary>
        private void CreateExcelRef()
        {
            _excelApp = new Microsoft.Office.Interop.Excel.Application();
            _books = _excelApp.Workbooks;
            _book = _books.Add(_optionalValue);
            _sheets = _book.Worksheets;
            _sheet = (Microsoft.Office.Interop.Excel._Worksheet)_sheets.get_Item(1);
        }

        /// <summary>
        /// Write values into the block that starts at startCell; the block stays in _range
        /// </summary>
        /// <param name="startCell">Top left cell of the block, e.g. "A2"</param>
        /// <param name="rows">Rows of the block</param>
        /// <param name="cols">Columns of the block</param>
        /// <param name="values">One row as object[], or rows by cols as object[,]</param>
        private void AddExcelRows(string startCell, int rows, int cols, object values)
        {
            _range = _sheet.get_Range(startCell, _optionalValue);
            _range = _range.get_Resize(rows, cols);
            _range.Value2 = values;
        }

        /// <summary>
        /// Fit the width of the columns of the block that starts at startCell
        /// </summary>
        /// <param name="startCell">Top left cell of the block</param>
        /// <param name="rows">Rows of the block</param>
        /// <param name="cols">Columns of the block</param>
        private void AutoFitColumns(string startCell, int rows, int cols)
        {
            _range = _sheet.get_Range(startCell, _optionalValue);
            _range = _range.get_Resize(rows, cols);
            _range.Columns.AutoFit();
        }
    }
}
