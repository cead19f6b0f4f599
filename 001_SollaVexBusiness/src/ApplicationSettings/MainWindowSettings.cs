/*
 * Holds the main window's position, size, maximized state and main colour. The colour is stored in
 * SelectedMainColor, which the editor shows but XmlSerializer ignores. MainColor exposes the same
 * value as a 32-bit ARGB integer for XML, so both properties always read and write one colour.
 */
using SollaVex.Language;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SollaVex.Business.ApplicationSettings
{
    public class MainWindowSettings
    {
        public MainWindowSettings()
        {
            Maximized = true;
            Top = 0;
            Left =0;
            Height = 800;
            Width = 600;
            // Setting the colour through the MainColor setter makes SelectedMainColor white.
            // Without this step it would stay Color.Empty, and MainColor would read 0.
            MainColor = System.Drawing.Color.White.ToArgb();
        }

        /// <summary>
        /// Maksimiziran prikaz glavnega okna?
        /// </summary>
        [Browsable(false)]
        public bool Maximized { get; set; }

        /// <summary>
        /// izhodiscna tocka glavnega okna
        /// </summary>
        [Browsable(false)]
        public double Top { get; set; }

        /// <summary>
        /// izhodiscna tocka glavnega okna
        /// </summary>
        [Browsable(false)]
        public double Left { get; set; }

        /// <summary>
        /// Višina glavnega okna
        /// </summary>
        [Browsable(false)]
        public double Height { get; set; }

        /// <summary>
        /// Širina glavnega okna
        /// </summary>
        [Browsable(false)]
        public double Width { get; set; }

        /// <summary>
        /// Glavna barva programa
        /// </summary>
        [Browsable(false)]
        public int MainColor
        {
            get
            {
                // White round-trips as ARGB 0xFFFFFFFF, which is -1 as an int, so negative stored
                // values are normal.
                return this.SelectedMainColor.ToArgb();
            }
            set
            {
                try
                {
                    this.SelectedMainColor = System.Drawing.Color.FromArgb(value);
                }
                catch
                {
                    this.SelectedMainColor = System.Drawing.Color.White;
                }
            }
        }

        [XmlIgnore]
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_mainwindow_maincolor")]
        public System.Drawing.Color SelectedMainColor { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
