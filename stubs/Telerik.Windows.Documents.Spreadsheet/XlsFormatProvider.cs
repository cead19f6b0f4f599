// Stand-in for Telerik Document Processing's XLS import (Telerik is not served here): it hands the
// stream on to the served NPOI reader and copies every sheet's cell texts into the stand-in's model.
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders
{
    public interface IWorkbookFormatProvider
    {
        Workbook Import(Stream input);
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.Xls
{
    public class XlsFormatProvider : IWorkbookFormatProvider
    {
        public Workbook Import(Stream input)
        {
            var source = new HSSFWorkbook(input);
            var workbook = new Workbook();
            for (int s = 0; s < source.NumberOfSheets; s++)
            {
                ISheet sheet = source.GetSheetAt(s);
                var worksheet = new Worksheet();
                int rows = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
                for (int r = 0; r < rows; r++)
                {
                    IRow row = sheet.GetRow(r);
                    var cells = new string[row == null || row.LastCellNum < 0 ? 0 : row.LastCellNum];
                    for (int c = 0; c < cells.Length; c++)
                    {
                        cells[c] = Text(row.GetCell(c));
                    }
                    worksheet.Data.Add(cells);
                }
                workbook.Sheets.Add(worksheet);
            }
            return workbook;
        }

        private static string Text(ICell cell)
        {
            if (cell == null)
            {
                return string.Empty;
            }
            // Formula cells give their cached result here, unlike Telerik, whose RawValue for a
            // formula cell is the formula text.
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";
                default:
                    return string.Empty;
            }
        }
    }
}
