/*
 * Tests the readers of exported meter files: a Fluke CSV, a Benning PV CSV and an HT Italia .zst.
 * GetDataFromFile turns each into protocols with a prot_struct tree and m_values rows.
 * CsvHelper.GetMeterType recognises the CSV exports from their content. Files are written through
 * TempFolder. Zst builds an XLS workbook with NPOI, fills its results sheet through a callback,
 * adds one group and zips it. Row writes a row of string cells. The culture tests change
 * CurrentCulture inside try and restore it in finally, so a failed assertion doesn't leave the
 * culture changed for later tests.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using NPOI.HSSF.UserModel;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Fluke;
using SollaVex.Meters.Helpers;
using SollaVex.Meters.Meters.Benning;
using SollaVex.Meters.Meters.Htitalia;
using Xunit;

namespace SollaVex.Tests.Meters
{
    [Collection("Business statics")]
    public class FileImportTests
    {
        /// <summary>
        /// A 24-column header: the date, three levels with their descriptions, function,
        /// configuration, primary reading, six sub readings, remarks, notes, asset, work order,
        /// user, model, tool name and serial.
        /// </summary>
        private const string FlukeHeader = "Captured Date,Level A,Description level A,Level B,Description level B,Level C,Description level C,Test Function,Configuration,Primary Reading,Sub Reading 1,Sub Reading 2,Sub Reading 3,Sub Reading 4,Sub Reading 5,Sub Reading 6,Remarks,Notes,Asset,Work Order,User ID,Model Number,Tool Name,Serial Number";

        [Fact]
        public async Task FlukeConnectCsvGivesLevelsKindsAndReadings()
        {
            var settings = new AppSettings(string.Empty);
            using (var folder = new TempFolder())
            {
                var file = folder.File("fluke.csv", FlukeHeader,
                    "2024-01-02 10:00,1,A,1,B,1,C,Insulation Test,L-PE,1.5 MOhm,500 V,,,,,,,,Unassigned,,,1664FC,T,123",
                    "2024-01-02 10:01,1,A,1,B,2,C,RCD Tripping Time Test,,25.3 ms,30 mA,,,,,,,,Hala A,,,1664FC,T,123",
                    "2024-01-02 10:02,1,A,1,B,2,C,High-Current Loop Test,L-N,0.5 Ohm,,,,,,,,,Hala B,,,1664FC,T,123",
                    "2024-01-02 10:03,2,A,1,B,1,C,Continuity Test,,>2000 Ohm,,,,,,,,,,,,1664FC,T,123");
                // The model column's 1664FC identifies the file as a Fluke_1664FC.
                Assert.Equal(MeterType.Fluke_1664FC, SollaVex.Meters.Meters.Helpers.CsvHelper.GetMeterType(file));

                var prots = await new MeterFluke(settings).GetDataFromFile(settings, file);

                var prot = Assert.Single(prots);
                // The customer firm is the file path.
                Assert.Equal(file, prot.customer_firm);
                // The object description is the Asset of the RCD row, not the first row's
                // "Unassigned".
                Assert.Equal("Hala A", prot.object_description);
                var root = prot.prot_struct.Single();
                Assert.Equal(Resources.string_prots_results, root.description);
                var level = $"{settings.Settings.MetersSettings.MetersFlukeSettings.Level1Description} ";
                // Levels A, B and C become nested nodes, each named Level1Description plus its
                // number.
                var b1 = root.Child(level + "1").Child(level + "1");

                var riso = b1.Child(level + "1").Child((int)ProtKind.ProtKindTNS).m_values.Single();
                Assert.Equal(1.5, riso.value1);
                // The symbol joins the three level numbers: 1/1/1.
                Assert.Equal("1/1/1", riso.symbol);
                // The circuit text is the function, the reading, a double space and the
                // configuration in brackets.
                Assert.Equal("Insulation Test 1.5 MOhm  (L-PE)", riso.circuit);

                // The L-N loop test is left out; the RCD row keeps its time and current.
                var c2 = b1.Child(level + "2");
                var rcd = c2.Child((int)ProtKind.ProtKindRCD).m_values.Single();
                Assert.Equal(25.3, rcd.value3);
                Assert.Equal(30, rcd.value4);
                Assert.Single(c2.prot_struct_childs);

                // Above the range: the marker value.
                var rlo = root.Child(level + "2").Child(level + "1").Child(level + "1").Child((int)ProtKind.ProtKindRLO).m_values.Single();
                Assert.Equal(-0.004, rlo.value1);
            }
        }

        [Fact]
        public void CsvOfNoKnownMeterHasNoType()
        {
            using (var folder = new TempFolder())
            {
                // A CSV whose header matches no known export gives MeterType.None.
                var file = folder.File("other.csv", "Date,Value", "2024-01-02,1");
                Assert.Equal(MeterType.None, SollaVex.Meters.Meters.Helpers.CsvHelper.GetMeterType(file));
            }
        }

        [Fact]
        public async Task BenningCsvGivesOneProtWithAContinuousMeasurementTable()
        {
            var settings = new AppSettings(string.Empty);
            using (var folder = new TempFolder())
            {
                // The Benning file opens with a serial line and then a semicolon header. Row 3 has
                // too few cells and yields no row.
                var file = folder.File("pv.csv", "Serial no;12345",
                    "Index;TestType;Rpe (Ohm);Voc (VDC);Isc (ADC);Riso (MOhm);Viso (V);Iclamp (Amp);ac/dc;Irr (W/m2);Ta (C);Tpv (C);HH:MM:SS;DD/MM/YYYY;FF;Vmpp (V);Impp(A);IVCurve",
                    "1;PV;1;600;9;40;1000;;dc;800;21;45;10:00:00;02/01/2024;;;;;",
                    "2;PV;x;610;;;;;dc;;;;10:01:00;02/01/2024;;;;;",
                    "3;short;1");
                Assert.Equal(MeterType.Benning_PV3, SollaVex.Meters.Meters.Helpers.CsvHelper.GetMeterType(file));

                var prots = await new MeterBenning(settings).GetDataFromFile(settings, file);

                var prot = Assert.Single(prots);
                // The object description is the file path.
                Assert.Equal(file, prot.object_description);
                var rows = prot.prot_struct.Single().Child((int)ProtKind.ProtKindPV).m_values;
                Assert.Equal(new[] { "1", "2" }, rows.Select(e => e.symbol));
                var first = rows[0];
                // The columns map as follows: Rpe 1 to value1, Irr 800 to value2, Voc 600 to
                // value3, Isc 9 to value4, Riso 40 to value5, Ta 21 to value6 and Tpv 45 to
                // value7.
                Assert.Equal(new double?[] { 1, 800, 600, 9, 40, 21, 45 },
                    new[] { first.value1, first.value2, first.value3, first.value4, first.value5, first.value6, first.value7 });
                // The unreadable "x" leaves value1 empty, while the row's Voc of 610 is still
                // read.
                Assert.Null(rows[1].value1);
                Assert.Equal(610, rows[1].value3);
            }
        }

        /// <summary>A reading with a decimal comma and one with a decimal point give the same value, whatever the machine's culture.</summary>
        [Theory]
        [InlineData("en-US")]
        [InlineData("pl-PL")]
        public async Task BenningCsvReadsADecimalCommaOrPointInAnyCulture(string culture)
        {
            var settings = new AppSettings(string.Empty);
            var current = CultureInfo.CurrentCulture;
            using (var folder = new TempFolder())
            {
                var file = folder.File("pv.csv", "Serial no;12345",
                    "Index;TestType;Rpe (Ohm);Voc (VDC);Isc (ADC);Riso (MOhm);Viso (V);Iclamp (Amp);ac/dc;Irr (W/m2);Ta (C);Tpv (C);HH:MM:SS;DD/MM/YYYY;FF;Vmpp (V);Impp(A);IVCurve",
                    "1;PV;0,35;;;;;;dc;;;;10:00:00;02/01/2024;;;;;",
                    "2;PV;0.35;;;;;;dc;;;;10:01:00;02/01/2024;;;;;");
                try
                {
                    CultureInfo.CurrentCulture = new CultureInfo(culture);

                    var prots = await new MeterBenning(settings).GetDataFromFile(settings, file);

                    var rows = Assert.Single(prots).prot_struct.Single().Child((int)ProtKind.ProtKindPV).m_values;
                    Assert.Equal(new double?[] { 0.35, 0.35 }, rows.Select(e => e.value1));
                }
                finally
                {
                    CultureInfo.CurrentCulture = current;
                }
            }
        }

        [Fact]
        public async Task HtZstGivesOneTablePerTestKind()
        {
            var settings = new AppSettings(string.Empty);
            using (var folder = new TempFolder())
            {
                // Result columns are name, three level ids, a number and a type code. The type
                // selects the table: 0 gives the phase table, 83 continuity, and 999 adds no
                // table, which leaves the root two children.
                var file = Zst(folder, results =>
                {
                    Row(results, 1, "Gniazdo 1", "1", "0", "0", "1", "0");
                    // Readings are read whether the cell holds text, like "230", or a number, like
                    // 2.
                    results.GetRow(1).CreateCell(19).SetCellValue("230");
                    results.GetRow(1).CreateCell(20).SetCellValue("V");
                    Row(results, 2, "Obwód 2", "1", "0", "0", "2", "83");
                    results.GetRow(2).CreateCell(19).SetCellValue(2);
                    results.GetRow(2).CreateCell(20).SetCellValue("Ω");
                    // Type 83 gives two rows: L/N from cell 19 and L/PE from cell 25.
                    results.GetRow(2).CreateCell(25).SetCellValue(3);
                    results.GetRow(2).CreateCell(26).SetCellValue("Ω");
                    Row(results, 3, "Inne", "1", "0", "0", "3", "999");
                });

                var prots = await new MeterHtitalia(settings).GetDataFromFile(settings, file);

                var root = Assert.Single(prots).prot_struct.Single();
                Assert.Equal((int)ProtKind.StructTypeRoot, root.type);
                Assert.Equal(2, root.prot_struct_childs.Count);
                var phase = root.Child((int)ProtKind.ProtKindPOCHR).m_values.Single();
                Assert.Equal(230, phase.value4);
                Assert.Equal("Gniazdo 1", phase.circuit);
                var cont = root.Child((int)ProtKind.ProtKindKABLE).m_values;
                Assert.Equal(new[] { "Obwód 2 L/N", "Obwód 2 L/PE" }, cont.Select(e => e.circuit));
                Assert.Equal(new double?[] { 2, 3 }, cont.Select(e => e.value3));
            }
        }

        /// <summary>
        /// A decimal point in any culture, all four readings of a type 45 insulation row, and a VE
        /// row's 999 and unreadable cells, which stay empty.
        /// </summary>
        [Theory]
        [InlineData("en-US")]
        [InlineData("pl-PL")]
        public async Task HtZstKeepsEveryReadingInItsColumn(string culture)
        {
            var settings = new AppSettings(string.Empty);
            var current = CultureInfo.CurrentCulture;
            using (var folder = new TempFolder())
            {
                var file = Zst(folder, results =>
                {
                    Row(results, 1, "Gniazdo 1", "1", "0", "0", "1", "0");
                    results.GetRow(1).CreateCell(19).SetCellValue("229.5");
                    Row(results, 2, "Silnik", "1", "0", "0", "2", "45");
                    // For type 45, the cells 19, 25, 31 and 67 hold 550, 600, 650 and 700. They
                    // land in value3, value1, value4 and value2.
                    foreach (var (cell, text) in new[] { (19, "550"), (25, "600"), (31, "650"), (67, "700") })
                        results.GetRow(2).CreateCell(cell).SetCellValue(text);
                    Row(results, 3, "Panele", "1", "0", "0", "3", "201");
                    // For type 201, "12.34" in cell 43 is kept as 12.3 in value3. The 999 and the
                    // unreadable "brak" leave value2 and value6 empty.
                    foreach (var (cell, text) in new[] { (19, "999"), (25, "brak"), (43, "12.34") })
                        results.GetRow(3).CreateCell(cell).SetCellValue(text);
                });
                try
                {
                    CultureInfo.CurrentCulture = new CultureInfo(culture);

                    var root = Assert.Single(await new MeterHtitalia(settings).GetDataFromFile(settings, file)).prot_struct.Single();

                    Assert.Equal(229.5, root.Child((int)ProtKind.ProtKindPOCHR).m_values.Single().value4);
                    var insulation = root.Child((int)ProtKind.ProtKindRIURZ).m_values.Single();
                    Assert.Equal(new double?[] { 600, 700, 550, 650 }, new[] { insulation.value1, insulation.value2, insulation.value3, insulation.value4 });
                    var ve = root.Child((int)ProtKind.ProtKindPV).m_values.Single();
                    Assert.Equal(new double?[] { null, 12.3, null }, new[] { ve.value2, ve.value3, ve.value6 });
                }
                finally
                {
                    CultureInfo.CurrentCulture = current;
                }
            }
        }

        /// <summary>An HT export: its workbook, with the results the test writes and one group, zipped as a .zst.</summary>
        private static string Zst(TempFolder folder, System.Action<NPOI.SS.UserModel.ISheet> writeResults)
        {
            var workbook = new HSSFWorkbook();
            var results = workbook.CreateSheet("Report Misure");
            // The results sheet has a header row, so the callback writes from row 1 on.
            Row(results, 0, "Name", "M1", "M2", "M3", "Num", "Type");
            writeResults(results);
            var groups = workbook.CreateSheet("Anagrafica Impianto");
            // One group, Budynek, at level 0 with id 1.
            Row(groups, 0, "Name", "Level", "", "Id");
            Row(groups, 1, "Budynek", "0", "", "1");
            // The workbook is written as a file named Data in a zst subfolder. CreateFromDirectory
            // zips that folder's contents, without the folder itself, into test.zst.
            var content = Directory.CreateDirectory(Path.Combine(folder.Path, "zst")).FullName;
            using (var stream = File.Create(Path.Combine(content, "Data")))
            {
                workbook.Write(stream);
            }
            var file = Path.Combine(folder.Path, "test.zst");
            ZipFile.CreateFromDirectory(content, file);
            return file;
        }

        private static void Row(NPOI.SS.UserModel.ISheet sheet, int index, params string[] cells)
        {
            // Writes each given text into consecutive cells from column 0. Callers add further
            // cells afterwards through GetRow.
            var row = sheet.CreateRow(index);
            for (int i = 0; i < cells.Length; i++)
            {
                row.CreateCell(i).SetCellValue(cells[i]);
            }
        }
    }
}
