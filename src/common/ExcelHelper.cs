using System;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Input;

namespace nornelio.common
{
    public partial class ExcelHelper<T, U>
        where T:class
        where U:List<T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExcelHelper() { }

        /// <summary>
        /// List to be printed
        /// </summary>
        public List<T> dataToPrint;

        private Microsoft.Office.Interop.Excel.Application _excelApp;
        private Microsoft.Office.Interop.Excel.Workbooks _books;
        private Microsoft.Office.Interop.Excel._Workbook _book;
        private Microsoft.Office.Interop.Excel.Sheets _sheets;
        private Microsoft.Office.Interop.Excel._Worksheet _sheet;
        private Microsoft.Office.Interop.Excel.Range _range;
        private Microsoft.Office.Interop.Excel.Font _font;
        private object _optionalValue = Missing.Value;

        /// <summary>
        /// Generate excel 
        /// </summary>
        public void GenerateReport()
        {
            // The caller's culture is saved here and restored in finally, even if the export
            // throws.
            CultureInfo _ci = Thread.CurrentThread.CurrentCulture;
            try
            {
                if (dataToPrint != null && dataToPrint.Count != 0)
                {
                    // The culture is switched to en-US for the duration of the Excel calls and
                    // reset in finally.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    Mouse.SetCursor(Cursors.Wait);

                    //Create excel reference
                    CreateExcelRef();

                    //Fill sheet
                    FillSheet();
                    
                    //Open excel with data
                    OpenReport();

                    // This is skipped when an exception is thrown, so the cursor may stay as Wait.
                    Mouse.SetCursor(Cursors.Arrow);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // Rethrowing with "throw ex" resets the stack trace; the logged entry above keeps
                // the original one.
                throw ex;
            }
            finally
            {
                //Resource release
                ReleaseObject(_sheet);
                // Each COM wrapper is released separately; _range and _font are not part of this
                // list.
                ReleaseObject(_sheets);
                ReleaseObject(_book);
                ReleaseObject(_books);
                ReleaseObject(_excelApp);

                Thread.CurrentThread.CurrentCulture = _ci;
            }
        }

        /// <summary>
        /// Open the report
        /// </summary>
        private void OpenReport() { _excelApp.Visible = true; }

        /// <summary>
        /// Fill the worksheet with data
        /// </summary>
        private void FillSheet()
        {
            //Create and fill the sheet header
            object[] header = CreateHeader();

            //Write data
            WriteData(header);
        }

        /// <summary>
        /// Write data to the spreadsheet
        /// </summary>
        /// <param name="header">Sheet header</param>
        private void WriteData(object[] header)
        {
            // Every cell is written as a string, so Excel receives numbers and dates as text
            // formatted under the temporary en-US culture.
            object[,] values = new object[dataToPrint.Count, header.Length];
            for (int rows = 0; rows < dataToPrint.Count; rows++)
            {
                T t = dataToPrint[rows];
                for (int cols = 0; cols < header.Length; cols++)
                {
                    // Header holds property names, not display names, so each value is read by
                    // reflection under that name. For example, 3 records with 4 tagged properties
                    // give a 3 by 4 block placed at A2.
                    object val = typeof(T).InvokeMember(header[cols].ToString(), System.Reflection.BindingFlags.GetProperty, null, t, null);
                    values[rows, cols] = val == null ? "" : val.ToString();
                }
            }

            AddExcelRows("A2", dataToPrint.Count, header.Length, values);

            // The row count includes the header row, so 3 records cover rows 1 to 4.
            AutoFitColumns("A1", dataToPrint.Count + 1, header.Length);
        }

        /// <summary>
        /// Create and fill the header name
        /// </summary>
        /// <returns>Array of header name</returns>
        private object[] CreateHeader()
        {
            PropertyInfo[] pi = typeof(T).GetProperties();
            List<object> arrProp = new List<object>();
            List<object> arrDisp = new List<object>();
            for (int i = 0; i < pi.Length; i++)
            {
                object[] outArr = pi[i].GetCustomAttributes(typeof(ExcelAttribute), false);
                // Only properties marked with ExcelAttribute become columns, in the order returned
                // by GetProperties, which is not guaranteed to follow declaration order.
                if (outArr != null && outArr.Length >= 1)
                {
                    ExcelAttribute att = outArr[0] as ExcelAttribute;
                    arrProp.Add(pi[i].Name);
                    arrDisp.Add(att.Name);
                }
            }
            object[] propertyNames = arrProp.ToArray();
            object[] value = arrDisp.ToArray();
            // The translated names go into row 1; the untranslated property names are returned so
            // WriteData can look values up.
            AddExcelRows("A1", 1, value.Length, value);

            //Style the header
            SetHeaderStyle();
            return propertyNames;
        }

        /// <summary>
        /// Styles the header
        /// </summary>
        private void SetHeaderStyle()
        {
            _font = _range.Font;
            _font.Bold = true;
        }

        /// <summary>
        /// Release unmanage resource
        /// </summary>
        /// <param name="obj"></param>
        private void ReleaseObject(object obj)
        {
            try
            {
                // A field that the export never reached (an empty list, or an early failure) is
                // still null and has nothing to release.
                if (obj != null)
                    Marshal.ReleaseComObject(obj);
                // Setting the parameter to null only clears the local copy; the caller's field
                // still holds the released reference.
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                Logger.LogError(ex);
            }
            finally
            {
                // A full collection runs after every release, five times per export.
                GC.Collect();
            }
        }
    }
}
