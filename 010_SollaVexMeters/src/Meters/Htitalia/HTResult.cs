/*
 * Holds one record of text values in a class made only of public string properties with get and
 * set accessors, so it carries data and has no behaviour of its own. No property parses, checks or
 * converts its value. Each property starts as null and keeps whatever string is assigned to it, so
 * any number or time held here stays text until a reader converts it.
 */
using CsvHelper;
using CsvHelper.Configuration;
using SollaVex.Language;
using SollaVex.Meters.Elsalix;
using System;
using System.IO.Compression;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.Xls;

namespace SollaVex.Meters.Meters.Htitalia {
    /// <summary>
    /// There is no constructor, so the implicit parameterless one creates an instance with every
    /// property null, ready to be filled through setters or an object initializer.
    /// </summary>
    public class HTResult {
        public string Name { get; set; }
        public string M1 { get; set; }
        public string M2 { get; set; }
        public string M3 { get; set; }
        public string Num { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Held as text like the rest, so comparing or adding it needs a conversion first; an empty
        /// or null value passes through unchanged.
        /// </summary>
        public string Lenght { get; set; }
        /// <summary>
        /// Inside this class the simple name DateTime resolves to this string property rather than
        /// to the System type, so new code here that needs the type must write System.DateTime.
        /// </summary>
        public string DateTime { get; set; }
        public string text { get; set; }
        public string userText { get; set; }
        public string outC { get; set; }
        public string AHI { get; set; }
        public string Valtxt { get; set; }
        public string ValVal { get; set; }
        public string ValMU { get; set; }
        public string ValAD { get; set; }
        public string ValLv { get; set; }
        public string SB { get; set; }
        /// <summary>
        /// From here on the names are Col followed by letters, and the sequence skips letters, so
        /// not every letter has a property.
        /// </summary>
        public string ColS { get; set; }
        public string ColT { get; set; }
        public string ColU { get; set; }
        public string ColV { get; set; }
        public string ColW { get; set; }
        public string ColX { get; set; }
        public string ColY { get; set; }
        public string ColZ { get; set; }
        public string ColAA { get; set; }
        public string ColAB { get; set; }
        public string ColAC { get; set; }
        public string ColAD { get; set; }
        public string ColAE { get; set; }
        public string ColAF { get; set; }
        public string ColAG { get; set; }
        public string ColAH { get; set; }
        public string ColAI { get; set; }
        public string ColAJ { get; set; }
        public string ColAK { get; set; }
        public string ColAL { get; set; }
        public string ColAM { get; set; }
        public string ColAN { get; set; }
        public string ColAO { get; set; }
        public string ColAP { get; set; }
        public string ColAR { get; set; }
        public string ColAS { get; set; }
        public string ColAT { get; set; }
        /// <summary>
        /// ColAQ is declared after ColAT, so the declaration order is not alphabetical; check the
        /// whole list before adding or looking for a member.
        /// </summary>
        public string ColAQ { get; set; }
        public string ColAU { get; set; }
        public string ColAV { get; set; }
        public string ColAW { get; set; }
        public string ColAX { get; set; }
        public string ColAY { get; set; }
        public string ColAZ { get; set; }
        public string ColBC { get; set; }
        public string ColBD { get; set; }
        public string ColBE { get; set; }
        public string ColBI { get; set; }
        public string ColBJ { get; set; }
        public string ColBK { get; set; }
        public string ColBP { get; set; }
        public string ColBQ { get; set; }
        public string ColCB { get; set; }
        public string ColCN { get; set; }
        public string ColCO { get; set; }
        public string ColCT { get; set; }
        public string ColCU { get; set; }
        public string ColCZ { get; set; }
        public string ColDA { get; set; }
        public string ColDF { get; set; }
        public string ColDG { get; set; }
        public string ColDX { get; set; }
        public string ColDY { get; set; }
        public string ColFB { get; set; }
        /// <summary>
        /// A new value needs one more string property like this; nothing else in the class has to
        /// change.
        /// </summary>
        public string ColFC { get; set; }
    }
}
