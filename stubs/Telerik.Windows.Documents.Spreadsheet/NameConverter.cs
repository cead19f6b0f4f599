// Stand-in for Telerik Document Processing's name converter (Telerik is not served here): column
// letters to a zero-based column index ("A" is 0, "Z" 25, "AA" 26).
namespace Telerik.Windows.Documents.Spreadsheet.Utilities
{
    public static class NameConverter
    {
        public static int ConvertColumnNameToIndex(string columnName)
        {
            int index = 0;
            foreach (char c in columnName.ToUpperInvariant())
            {
                index = index * 26 + (c - 'A' + 1);
            }
            return index - 1;
        }
    }
}

