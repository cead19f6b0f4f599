// Stand-in for Telerik UI's Office2016 theme palette (Telerik is not served here): the colours read
// by the application's styles.
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class Office2016Palette
    {
        public static Office2016Palette Palette { get; } = new Office2016Palette();

        /// <summary>Background of read-only cells: a light grey.</summary>
        public Color AlternativeColor { get; } = Color.FromRgb(0xF0, 0xF0, 0xF0);
    }
}
