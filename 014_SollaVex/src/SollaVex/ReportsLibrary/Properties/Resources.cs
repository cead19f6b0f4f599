using System.Drawing;

namespace SollaVex.ReportsLibrary.Properties
{
    /// <summary>
    /// The library's resources: the demo mark printed behind every page of an unlicensed report.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap wersjademo => new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SollaVex.ReportsLibrary.Properties.wersjademo.bmp"));
    }
}
