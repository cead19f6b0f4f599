// Stand-in for Telerik Document Processing's spreadsheet model (Telerik is not served here): a workbook
// read into memory, its sheets, their rows and the raw text of each cell, as the meter imports read them.
using System.Collections.Generic;

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    public class Workbook
    {
        public List<Sheet> Sheets { get; } = new List<Sheet>();
    }

    public class Sheet
    {
    }

    public class Worksheet : Sheet
    {
        internal readonly List<string[]> Data = new List<string[]>();

        public Worksheet()
        {
            Rows = new RowCollection(this);
            Cells = new CellCollection(this);
        }

        public RowCollection Rows { get; }
        public CellCollection Cells { get; }
    }

    public class RowCollection
    {
        private readonly Worksheet _sheet;
        internal RowCollection(Worksheet sheet) => _sheet = sheet;

        /// <summary>Rows up to the last one holding a cell.</summary>
        public int Count => _sheet.Data.Count;
    }

    public class CellCollection
    {
        private readonly Worksheet _sheet;
        internal CellCollection(Worksheet sheet) => _sheet = sheet;

        public CellSelection this[int rowIndex, int columnIndex] => new CellSelection(_sheet, rowIndex, columnIndex);
    }

    public class CellSelection
    {
        private readonly string _raw;

        internal CellSelection(Worksheet sheet, int row, int column)
        {
            var cells = row < sheet.Data.Count ? sheet.Data[row] : null;
            _raw = cells != null && column < cells.Length ? cells[column] ?? string.Empty : string.Empty;
        }

        public RangePropertyValue<ICellValue> GetValue() => new RangePropertyValue<ICellValue>(new CellValue(_raw));
    }

    public class RangePropertyValue<T>
    {
        public RangePropertyValue(T value) => Value = value;
        public T Value { get; }
    }

    public interface ICellValue
    {
        /// <summary>The cell's content as text; empty for an empty cell.</summary>
        string RawValue { get; }
    }

    internal class CellValue : ICellValue
    {
        public CellValue(string raw) => RawValue = raw;
        public string RawValue { get; }
    }
}
