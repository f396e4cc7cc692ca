using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using ClosedXML.Excel;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Reads .xlsx sheets through ClosedXML. The first used row holds the column names, as a
    /// spreadsheet opened with a header row gives them; a column without a name is called F1, F2...
    /// by its position.
    /// </summary>
    internal static class ExcelUtil
    {
        public static string[] GetExcelSheetNames(string path)
        {
            using (XLWorkbook wb = new XLWorkbook(path))
            {
                return wb.Worksheets.Select(ws => ws.Name).ToArray();
            }
        }

        public static void GetExcelSheetFields(string path, string sheet, out string[] names, out OleDbType[] types)
        {
            DataTable table = GetExcelSheetTable(path, sheet);
            DataColumn[] columns = table.Columns.Cast<DataColumn>().ToArray();
            names = columns.Select(c => c.ColumnName).ToArray();
            types = columns.Select(c => ToOleDbType(c.DataType)).ToArray();
        }

        /// <summary>
        /// One row for each used row below the header. A column whose filled cells are all numbers
        /// holds doubles, all dates DateTimes, all true/false booleans; any other column holds the
        /// cells' text as shown. Empty cells are DBNull.
        /// </summary>
        public static DataTable GetExcelSheetTable(string path, string sheet)
        {
            DataTable table = new DataTable(sheet);
            using (XLWorkbook wb = new XLWorkbook(path))
            {
                IXLRange range = wb.Worksheet(sheet).RangeUsed();
                if (range == null)
                    return table;

                int nRows = range.RowCount();
                int nCols = range.ColumnCount();
                for (int c = 1; c <= nCols; c++)
                {
                    string name = range.Cell(1, c).GetFormattedString().Trim();
                    if (name == "")
                        name = "F" + c;
                    table.Columns.Add(name, ColumnType(range, c, nRows));
                }

                for (int r = 2; r <= nRows; r++)
                {
                    DataRow row = table.NewRow();
                    for (int c = 1; c <= nCols; c++)
                    {
                        IXLCell cell = range.Cell(r, c);
                        if (cell.IsEmpty())
                            row[c - 1] = DBNull.Value;
                        else if (table.Columns[c - 1].DataType == typeof(string))
                            row[c - 1] = cell.GetFormattedString();
                        else
                            row[c - 1] = cell.Value;
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private static Type ColumnType(IXLRange range, int c, int nRows)
        {
            XLDataType[] kinds = Enumerable.Range(2, Math.Max(0, nRows - 1))
                .Select(r => range.Cell(r, c))
                .Where(cell => !cell.IsEmpty())
                .Select(cell => cell.DataType)
                .Distinct().ToArray();
            if (kinds.Length == 1 && kinds[0] == XLDataType.Number)
                return typeof(double);
            if (kinds.Length == 1 && kinds[0] == XLDataType.DateTime)
                return typeof(DateTime);
            if (kinds.Length == 1 && kinds[0] == XLDataType.Boolean)
                return typeof(bool);
            return typeof(string);
        }

        private static OleDbType ToOleDbType(Type type)
        {
            if (type == typeof(double))
                return OleDbType.Double;
            if (type == typeof(DateTime))
                return OleDbType.Date;
            if (type == typeof(bool))
                return OleDbType.Boolean;
            return OleDbType.VarWChar;
        }
    }
}
