/*
 * Reads a zipped spreadsheet export into one prot whose measurements hang under a single root
 * prot_struct. GetDataFromFile extracts the archive into a fresh temporary folder, opens the
 * extracted file named Data as an XLS workbook, reads sheet 1 into HTGroup rows and sheet 0 into
 * HTResult rows, and hands the results to Map. Map sends each result through HtTypeToProtKind and
 * GetMeasStruct, which find or create one child struct per measurement kind, and then through
 * MapResult, which turns the row into one or more m_values. MapResult uses DecodeValue to strip
 * unit text and scale the numbers. The _last_struct_id counter is shared by all struct creation on
 * the instance, so ids keep falling across calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using CsvHelper.Configuration;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Helpers;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.Xls;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;

namespace SollaVex.Meters.Meters.Htitalia
{
    /// <summary>
    /// Meter for the HT_Macrotest_G3 type. Besides the settings passed to the constructor, the only
    /// mutable state it adds is _last_struct_id.
    /// </summary>
    public class MeterHtitalia : Meter
    {

        /// <summary>
        /// Next id for a new prot_struct. Each creation takes the current value and then decrements
        /// it, so the root of the first file gets -1, its first kind child -2, and so on. The
        /// counter is never reset, so a second file read by the same instance continues from where
        /// the first stopped.
        /// </summary>
        private int _last_struct_id = -1;
        /// <summary>
        /// Sets the meter type and keeps the settings; MapResult later reads
        /// MeasSettingsIso.IZORwValue from them for TNS rows.
        /// </summary>
        public MeterHtitalia(AppSettings appSettings) : base(appSettings)
        {
            _meterType = MeterType.HT_Macrotest_G3;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Returns a list holding the one prot built from the file, or an empty list when either
        /// sheet yields no rows. The fileName argument is the archive path and also becomes the
        /// prot's object_description.
        /// </summary>
        public async Task<List<prot>> GetDataFromFile(AppSettings appSettings, string fileName)
        {
            List<prot> protList = new List<prot>();
            bool closeCurrentMeas = false;
            // The returned path points at the file Data inside the extracted archive, not at a
            // folder; an extraction failure propagates as an exception.
            string directory =  UnizpFile(fileName);

            XlsFormatProvider xlsFormatProvider = new XlsFormatProvider();
            // FileMode.Open requires the extracted Data file to exist, so an archive without that
            // root entry throws FileNotFoundException here.
            using (Stream inputStream = new FileStream(directory, FileMode.Open))
            {
                // Sheets are taken by position below: index 0 must be the results sheet and index
                // 1 the groups sheet, so a workbook with a single sheet fails on the second
                // lookup.
                Workbook wb = xlsFormatProvider.Import(inputStream);
                // The prot is filled in place: Map attaches structs to it, and the root returned
                // by Map is then added to its prot_struct list.
                prot prot = new prot();
                prot.id = -1;
                prot.object_description = fileName;

                // get woksheet page -> test result (Report Misure) 
                Worksheet ws = (Worksheet)wb.Sheets[0];
                // get woksheet page -> Groups (Anagrafica Impianto)
                Worksheet wsGroups = (Worksheet)wb.Sheets[1];

                List<HTGroup> groups = GetGroups(wsGroups);
                List<HTResult> results = GetResults(ws);

                // Either empty list drops the prot, yet Map still runs below, so struct ids are
                // used up even for a file that returns nothing.
                if (groups?.Count <= 0 || results?.Count <= 0)
                {
                    closeCurrentMeas = true;
                }

                // The root gets one child per measurement kind found in the results; it is
                // attached even when closeCurrentMeas is set, though that prot is then not
                // returned.
                prot_struct pStruct = Map(prot, groups, results);
                prot.prot_struct.Add(pStruct);

                if (!closeCurrentMeas)
                {
                    protList.Add(prot);
                }
            }

            return protList;
        }

        /// <summary>
        /// Builds a root prot_struct for the prot and feeds every result row through GetStruct,
        /// GetMeasStruct and MapResult in sheet order. As a result, the m_values inside each kind
        /// child keep the row order of the results sheet. Rows whose type has no mapping produce no
        /// struct and no value.
        /// </summary>
        private prot_struct Map(prot prot, List<HTGroup> groups, List<HTResult> htResults)
        {
            prot_struct measStruct = null;
            prot_struct valuesStruct = null;

            // The root takes the next id first, so it always has a higher, less negative id than
            // the kind children created during this call.
            prot_struct rootStruct = new prot_struct
            {
                id = _last_struct_id--,
                prot = prot,
                type = (int)ProtKind.StructTypeRoot,
                description = Resources.string_prots_results
            };

            int M1, M2, M3;
            foreach (var r in htResults)
            {
                // int.TryParse already stores 0 on failure, so each of these yields the parsed
                // number or 0.
                M1 = int.TryParse(r.M1, out M1) ? M1 : 0;
                M2 = int.TryParse(r.M2, out M2) ? M2 : 0;
                M3 = int.TryParse(r.M3, out M3) ? M3 : 0;

                // Struct_id in prot_struct
                valuesStruct = GetStruct(prot, rootStruct, r);
                
                // GetStruct hands back the root itself, so every kind struct is a direct child of
                // the root. A null here, returned for an unmapped type, makes MapResult return
                // without adding anything.
                measStruct = GetMeasStruct(prot, valuesStruct, r); 
                MapResult(measStruct, r);
               
            }

            return rootStruct;
        }

        /// <summary>
        /// Reads the results sheet from row index 1, treating row 0 as a header. It stops at the
        /// first row whose column F (index 5, the Type column) is empty, so rows after that gap are
        /// not read even if they are filled. Each field is the raw cell value as text, taken by
        /// column letter, so the letters here fix the sheet layout the rest of the class expects.
        /// </summary>
        private List<HTResult> GetResults(Worksheet sheet)
        {
            List<HTResult> results = new List<HTResult>();

            for (int row = 1; row < sheet.Rows.Count; row++)
            {
                // The end test looks only at the Type cell; sheet.Rows.Count is just the upper
                // bound of the scan.
                if (String.IsNullOrEmpty(sheet.Cells[row, 5].GetValue().Value.RawValue.ToString()))
                    break;

                // Values stay as strings. MapResult later joins pairs such as T and U into one
                // text before DecodeValue parses it, so a number in one column and its unit in the
                // next are read together.
                results.Add(new HTResult
                {
                    Name = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("A")].GetValue().Value.RawValue.ToString(),
                    M1 = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("B")].GetValue().Value.RawValue.ToString(),
                    M2 = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("C")].GetValue().Value.RawValue.ToString(),
                    M3 = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("D")].GetValue().Value.RawValue.ToString(),
                    Num = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("E")].GetValue().Value.RawValue.ToString(),
                    Type = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("F")].GetValue().Value.RawValue.ToString(),
                    Lenght = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("G")].GetValue().Value.RawValue.ToString(),
                    DateTime = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("H")].GetValue().Value.RawValue.ToString(),
                    text = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("I")].GetValue().Value.RawValue.ToString(),
                    userText = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("J")].GetValue().Value.RawValue.ToString(),
                    outC = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("K")].GetValue().Value.RawValue.ToString(),
                    AHI = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("L")].GetValue().Value.RawValue.ToString(),
                    Valtxt = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("M")].GetValue().Value.RawValue.ToString(),
                    ValVal = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("N")].GetValue().Value.RawValue.ToString(),
                    ValMU = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("O")].GetValue().Value.RawValue.ToString(),
                    ValAD = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("P")].GetValue().Value.RawValue.ToString(),
                    ValLv = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("Q")].GetValue().Value.RawValue.ToString(),
                    SB = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("R")].GetValue().Value.RawValue.ToString(),
                    ColS = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("S")].GetValue().Value.RawValue.ToString(),
                    ColT = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("T")].GetValue().Value.RawValue.ToString(),
                    ColU = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("U")].GetValue().Value.RawValue.ToString(),
                    ColV = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("V")].GetValue().Value.RawValue.ToString(),
                    ColW = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("W")].GetValue().Value.RawValue.ToString(),
                    ColX = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("X")].GetValue().Value.RawValue.ToString(),
                    ColY = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("Y")].GetValue().Value.RawValue.ToString(),
                    ColZ = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("Z")].GetValue().Value.RawValue.ToString(),
                    ColAA = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AA")].GetValue().Value.RawValue.ToString(),
                    ColAB = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AB")].GetValue().Value.RawValue.ToString(),
                    ColAE = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AE")].GetValue().Value.RawValue.ToString(),
                    ColAF = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AF")].GetValue().Value.RawValue.ToString(),
                    ColAG = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AG")].GetValue().Value.RawValue.ToString(),
                    ColAR = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AR")].GetValue().Value.RawValue.ToString(),
                    ColAK = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AK")].GetValue().Value.RawValue.ToString(),
                    ColAL = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AL")].GetValue().Value.RawValue.ToString(),
                    ColAM = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AM")].GetValue().Value.RawValue.ToString(),
                    ColAS = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AS")].GetValue().Value.RawValue.ToString(),
                    ColAQ = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AQ")].GetValue().Value.RawValue.ToString(),
                    ColAW = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AW")].GetValue().Value.RawValue.ToString(),
                    ColAX = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AX")].GetValue().Value.RawValue.ToString(),
                    ColAY = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("AY")].GetValue().Value.RawValue.ToString(),
                    ColBC = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BC")].GetValue().Value.RawValue.ToString(),
                    ColBD = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BD")].GetValue().Value.RawValue.ToString(),
                    ColBE = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BE")].GetValue().Value.RawValue.ToString(),
                    ColBI = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BI")].GetValue().Value.RawValue.ToString(),
                    ColBJ = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BJ")].GetValue().Value.RawValue.ToString(),
                    ColBK = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BK")].GetValue().Value.RawValue.ToString(),
                    ColBP = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BP")].GetValue().Value.RawValue.ToString(),
                    ColBQ = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("BQ")].GetValue().Value.RawValue.ToString(),
                    ColCB = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CB")].GetValue().Value.RawValue.ToString(),
                    ColCN = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CN")].GetValue().Value.RawValue.ToString(),
                    ColCO = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CO")].GetValue().Value.RawValue.ToString(),
                    ColCT = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CT")].GetValue().Value.RawValue.ToString(),
                    ColCU = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CU")].GetValue().Value.RawValue.ToString(),
                    ColCZ = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("CZ")].GetValue().Value.RawValue.ToString(),
                    ColDA = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("DA")].GetValue().Value.RawValue.ToString(),
                    ColDF = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("DF")].GetValue().Value.RawValue.ToString(),
                    ColDG = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("DG")].GetValue().Value.RawValue.ToString(),
                    ColDX = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("DX")].GetValue().Value.RawValue.ToString(),
                    ColDY = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("DY")].GetValue().Value.RawValue.ToString(),
                    ColFB = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("FB")].GetValue().Value.RawValue.ToString(),
                    ColFC = sheet.Cells[row, NameConverter.ConvertColumnNameToIndex("FC")].GetValue().Value.RawValue.ToString(),
                });

            }

            return results;
        }

        /// <summary>
        /// Extracts the archive into a new random folder under the system temp path and returns the
        /// path of the file named Data inside it. The path is returned even if the archive has no
        /// such entry; the failure then surfaces when the caller opens it.
        /// </summary>
        private string UnizpFile(string fileName)
        {
            string result = null;
            try
            {
                string sDirectory = GetTemporaryDirectory();
                string directory = (Path.Combine(sDirectory, "Data"));
                // Extraction targets sDirectory itself, so an entry named Data at the archive root
                // lands exactly at the returned path, while entries in subfolders keep their
                // folders.
                ZipFile.ExtractToDirectory(fileName, sDirectory);
                result = directory;
            }
            catch (Exception exception)
            {
                result = null;
                throw exception;
            }
            return result;
        }
        
        /// <summary>
        /// Path.GetRandomFileName gives each call a separate folder, so ExtractToDirectory never
        /// meets files left by an earlier import.
        /// </summary>
        private string GetTemporaryDirectory()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// Reads the groups sheet from row index 1 into HTGroup entries, using column A as the
        /// name, column B as the level and column D as the id. It stops at the first row that fails
        /// the checks below.
        /// </summary>
        private List<HTGroup> GetGroups(Worksheet sheet)
        {
            string name;
            int level, id;

            List<HTGroup> groups = new List<HTGroup>();
            for (int row = 1; row < sheet.Rows.Count; row++)
            {
                name = (sheet.Cells[row, 0].GetValue().Value.RawValue.ToString());
                // int.TryParse writes 0 to its out argument when parsing fails, replacing the -1.
                // A blank or non-numeric level therefore becomes 0 and passes the level check;
                // only a parsed negative number stops the loop there.
                level = -1; int.TryParse(sheet.Cells[row, 1].GetValue().Value.RawValue.ToString(), out level);
                // For the id the same rule means an unparsable cell becomes 0, which the id <= 0
                // test treats as the end of the list, as it does any zero or negative id.
                id = -1; int.TryParse(sheet.Cells[row, 3].GetValue().Value.RawValue.ToString(), out id);

                // The loop stops rather than skipping, so one bad row hides every row below it.
                if (String.IsNullOrEmpty(name) || level < 0 || id <= 0)
                    break;

                groups.Add(new HTGroup
                {
                    Id = id,
                    Level = level,
                    Name = name
                });
            }

            return groups;
        }
        /// <summary>
        /// Returns the root unchanged for every row, so the struct tree is two levels deep: the
        /// root, then one child per kind.
        /// </summary>
        private prot_struct GetStruct(prot prot, prot_struct root, HTResult r)
        {
            return root;
        }
        /// <summary>
        /// Finds or creates the child of sStruct for the kind of r.Type; a type HtTypeToProtKind
        /// does not know gives -1 and a null result. An existing child of the same kind is reused.
        /// For example, rows of types 40, 45 and 46 all land in one RIURZ child, which is created
        /// when the first of them is met.
        /// </summary>
        private prot_struct GetMeasStruct(prot prot, prot_struct sStruct, HTResult r)
        {
            prot_struct mStruct = null;
            int type = HtTypeToProtKind(r.Type);
            if(type < 0)
            { 
                return null;
            }

           // This method adds a child only when no match exists, so each kind appears once under a
           // root built by Map, and FirstOrDefault finds that single child.
           mStruct = sStruct.prot_struct_childs.Where(e => e.type == type).FirstOrDefault();
           if(mStruct == null)
            {
                // The description comes from the kind number alone, not from the row, so all rows
                // of a kind share it.
                mStruct = new prot_struct
                {
                    id = _last_struct_id--,
                    prot = prot,
                    type = type,
                    description = ProtKindLang.GetDescription(type)
                };

                sStruct.prot_struct_childs.Add(mStruct);
            }
            return mStruct;
        }
        /// <summary>
        /// Turns one result row into m_values under mStruct, choosing fields first by the kind of
        /// mStruct and then by the raw r.Type text. Values come from DecodeValue applied to pairs
        /// of adjacent columns, and Calculate runs on each m_value before it is added. The kind
        /// cases are split over two switch statements, but mStruct.type has one value, so at most
        /// one case runs for a row.
        /// </summary>
        private void MapResult(prot_struct mStruct, HTResult r)
        {
            if (mStruct == null)
            {
                return;
            }

            // Base m_value for most branches: symbol comes from column J and circuit from column
            // I, and several branches then overwrite the circuit with r.Name. The RIURZ 46 and 47
            // branch builds new objects instead and never adds this one.
            m_values m_value = new m_values
            {
                type_id = mStruct.type,
                prot_struct = mStruct,
                symbol = r.userText,
                circuit = r.text
            };

            switch (mStruct.type)
            {
                // TNS rows (types 21, 27, 29 and 30) keep DecodeValue results as they are, so the
                // -0.003 and -0.004 markers reach value1, value4 and value10 unfiltered, unlike in
                // the POCHR and PV cases.
                case (int)ProtKind.ProtKindTNS: // RCD
                    if (r.Type == "21" || r.Type == "27" || r.Type == "29")
                    {
                        m_value.value1 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindTNS.ToString());
                    }
                    else if (r.Type == "30")
                    {
                        // Type 30 fills two fields, taking the Z+AA pair into value4 and the AL+AM
                        // pair into value10, and leaves value1 unset.
                        m_value.value4 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindTNS.ToString());
                        m_value.value10 = DecodeValue(r.ColAL + r.ColAM, ProtKind.ProtKindTNS.ToString());
                    }

                    // value11 does not come from the sheet but from MeasSettingsIso in the
                    // application settings, so it is the same for every TNS row.
                    m_value.value11 = _appSettings.Settings.MeasSettings.MeasSettingsIso.IZORwValue;
                    m_value.circuit = string.Format("{0}", r.Name);
                    m_value.Calculate();

                    mStruct.m_values.Add(m_value);
                    break;

                // POCHR rows (types 0 and 1) turn a negative DecodeValue result into null, so both
                // markers and any genuinely negative reading are stored as no value.
                case (int)ProtKind.ProtKindPOCHR: // POCHR
                    double? value = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindPOCHR.ToString());
                    m_value.value4 = (value < 0) ? null : value;

                    // string3 takes the first entry of the comma-separated resource list; if the
                    // resource is null, the ?. chain leaves string3 null.
                    m_value.string3 = Resources.string_prots_pochr_type_items?.Split(',')?.ToList()?.FirstOrDefault();

                    m_value.circuit = string.Format("{0}", r.Name);
                    m_value.Calculate();

                    mStruct.m_values.Add(m_value);
                    break;
            } // !switch
            switch (mStruct.type)
            {
                // RIURZ covers types 40 to 47 except 43, and which columns feed which fields
                // depends on the exact type text.
                case (int)ProtKind.ProtKindRIURZ: // INS
                    // Types 40, 41, 42 and 44 each give one m_value whose circuit shows the name
                    // followed by Faza: and column CB.
                    if (r.Type == "40" || r.Type == "41" || r.Type == "42" || r.Type == "44")
                    {
                        m_value.value3 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = DecodeValue(r.ColBJ + r.ColBK, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value4 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindRIURZ.ToString());
                        m_value.circuit = string.Format("{0} Faza:{1}", r.Name, r.ColCB);
                        m_value.Calculate();

                        mStruct.m_values.Add(m_value);
                        break;
                    }
                    else if (r.Type == "45")
                    {
                        // Type 45 differs from 40 to 44 by taking value2 from BP+BQ instead of
                        // BJ+BK and by also filling value1 and value4 from Z+AA and AF+AG.
                        m_value.value3 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = DecodeValue(r.ColBP + r.ColBQ, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value1 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value4 = DecodeValue(r.ColAF + r.ColAG, ProtKind.ProtKindRIURZ.ToString());
                        m_value.circuit = string.Format("{0} Faza:{1}", r.Name, r.ColCB);
                        m_value.Calculate();

                        mStruct.m_values.Add(m_value);
                    }
                    else if (r.Type == "46" || r.Type == "47")
                    {
                        // Types 46 and 47 produce a group: one header m_value with isgroup 1 and
                        // no values, then six children for 46 or eight for 47. Ulv and voltRef are
                        // read once and copied into every child as value1 and value4.
                        double? Ulv = null;
                        double? voltRef = null;

                        if (r.Type == "46")
                        {
                            // Type 46 reads Ulv and voltRef from CN+CO and CZ+DA; type 47 reads
                            // them from CT+CU and DF+DG.
                            Ulv = DecodeValue(r.ColCN + r.ColCO, ProtKind.ProtKindRIURZ.ToString());
                            voltRef = DecodeValue(r.ColCZ + r.ColDA, ProtKind.ProtKindRIURZ.ToString());
                        }
                        else if (r.Type == "47")
                        {
                            Ulv = DecodeValue(r.ColCT + r.ColCU, ProtKind.ProtKindRIURZ.ToString());
                            voltRef = DecodeValue(r.ColDF + r.ColDG, ProtKind.ProtKindRIURZ.ToString());
                        }

                        // main struct
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.Name,
                            isgroup = 1
                        };
                        // The header is added before its children, so in m_values it precedes the
                        // rows built below.
                        mStruct.m_values.Add(m_value);

                        //first value
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        // Each child's circuit is the name plus a label column (S, Y, AE, AK, AQ,
                        // AW, and for 47 also BC and BI), and its number comes from the column
                        // pair right after that label.
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColS);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindRIURZ.ToString());
                        // value2 is derived from Ulv: half of it for the first two children, equal
                        // to it for the third and fourth, and five times it for the fifth and
                        // sixth. With Ulv 250 that gives 125, 250 and 1250, while a -0.003 marker
                        // gives -0.0015 and -0.015.
                        m_value.value2 = m_value.value1 / 2;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        //second value
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColY);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = m_value.value1 / 2;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        //third value
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColAE);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColAF + r.ColAG, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = m_value.value1;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        //4
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColAK);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColAL + r.ColAM, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = m_value.value1;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        //5
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColAQ);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColAR + r.ColAS, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = m_value.value1 * 5;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        //6
                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text,
                        };
                        m_value.circuit = string.Format("{0} {1}", r.Name, r.ColAW);
                        m_value.value1 = Ulv;
                        m_value.value4 = voltRef;
                        m_value.value3 = DecodeValue(r.ColAX + r.ColAY, ProtKind.ProtKindRIURZ.ToString());
                        m_value.value2 = m_value.value1 * 5;
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);

                        // Only type 47 adds the seventh and eighth children. They have no value3
                        // and take value2 straight from BD+BE and BJ+BK instead of deriving it
                        // from Ulv.
                        if (r.Type == "47")
                        {
                            //7
                            m_value = new m_values
                            {
                                type_id = mStruct.type,
                                prot_struct = mStruct,
                                symbol = r.userText,
                                circuit = r.text,
                            };
                            m_value.circuit = string.Format("{0} {1}", r.Name, r.ColBC);
                            m_value.value1 = Ulv;
                            m_value.value4 = voltRef;
                            m_value.value3 = null;
                            m_value.value2 = DecodeValue(r.ColBD + r.ColBE, ProtKind.ProtKindRIURZ.ToString());
                            m_value.Calculate();
                            mStruct.m_values.Add(m_value);

                            //8
                            m_value = new m_values
                            {
                                type_id = mStruct.type,
                                prot_struct = mStruct,
                                symbol = r.userText,
                                circuit = r.text,
                            };
                            m_value.circuit = string.Format("{0} {1}", r.Name, r.ColBI);
                            m_value.value1 = Ulv;
                            m_value.value4 = voltRef;
                            m_value.value3 = null;
                            m_value.value2 = DecodeValue(r.ColBJ + r.ColBK, ProtKind.ProtKindRIURZ.ToString());
                            m_value.Calculate();
                            mStruct.m_values.Add(m_value);
                        }
                        break;
                    }
                    // Type 45 leaves its branch without a break of its own and ends the case here.
                    break;

                // KABLE covers 13 type codes. Each gives one m_value from T+U with the name as
                // circuit, and type 83 adds a second one.
                case (int)ProtKind.ProtKindKABLE: // CON
                    m_value.value3 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindKABLE.ToString());
                    m_value.circuit = string.Format("{0}", r.Name);
                    m_value.Calculate();

                    mStruct.m_values.Add(m_value);
                    if (r.Type == "83")
                    {
                        // The first m_value is already in the list and this edits the same object,
                        // so the stored entry's circuit becomes the name plus L/N even though
                        // Calculate ran before the suffix was added.
                        m_value.circuit += " L/N";

                        m_value = new m_values
                        {
                            type_id = mStruct.type,
                            prot_struct = mStruct,
                            symbol = r.userText,
                            circuit = r.text
                        };
                        // The second entry for type 83 reads Z+AA and is labelled L/PE, so one row
                        // yields two list entries.
                        m_value.value3 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindKABLE.ToString());

                        m_value.circuit = string.Format("{0} L/PE", r.Name);
                        m_value.Calculate();
                        mStruct.m_values.Add(m_value);
                    }
                    break;
                // UZIOM covers types 101 and 102 and stores only value1, decoded from T+U.
                case (int)ProtKind.ProtKindUZIOM: // RES
                    m_value.value1 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindUZIOM.ToString());
                    m_value.circuit = string.Format("{0}", r.Name);
                    m_value.Calculate();

                    mStruct.m_values.Add(m_value);
                    break;
                // RCD splits by type. Types 33, 34, 262 and 263 store no number and put column U
                // into the circuit text. Types 35 and 36 decode T+U into value1, keep column U's
                // raw text in string1, and leave the circuit from column I.
                case (int)ProtKind.ProtKindRCD: // RT-RCD
                    if (r.Type == "33" || r.Type == "262" || r.Type == "34" || r.Type == "263")
                    {
                        m_value.circuit = string.Format("{0}: {1}", r.Name, r.ColU);
                        m_value.Calculate();

                        mStruct.m_values.Add(m_value);
                    }
                    else if (r.Type == "35" || r.Type == "36")
                    {
                        m_value.value1 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindRCD.ToString());
                        m_value.string1 = r.ColU;
                        m_value.Calculate();

                        mStruct.m_values.Add(m_value);
                    }
                    break;
                // PV (type 201) reads six column pairs, rounds each to one decimal and stores null
                // for negative results. Math.Round uses round-half-to-even by default, so 0.25
                // becomes 0.2 while 0.75 becomes 0.8. The field order differs from the column
                // order: T+U goes to value2, Z+AA to value6, AR+AS to value3, AX+AY to value4,
                // DX+DY to value5 and FB+FC to value1.
                case (int)ProtKind.ProtKindPV:
                    m_value.circuit = string.Format("{0}", r.Name);
                    // get first value
                    double? val1 = DecodeValue(r.ColT + r.ColU, ProtKind.ProtKindPV.ToString());
                    // The cast cannot fail because DecodeValue never returns null. A marker is
                    // left unrounded, because rounding -0.003 to one decimal gives -0.0, which the
                    // "< 0" check would store as 0.
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    // Example: 12.34 with an empty unit column rounds to 12.3, while a failed
                    // parse leaves -0.003, which is stored as null.
                    m_value.value2 = (val1 < 0) ? null : val1;

                    val1 = DecodeValue(r.ColZ + r.ColAA, ProtKind.ProtKindPV.ToString());
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    m_value.value6 = (val1 < 0) ? null : val1;

                    val1 = DecodeValue(r.ColAR + r.ColAS, ProtKind.ProtKindPV.ToString());
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    m_value.value3 = (val1 < 0) ? null : val1;

                    val1 = DecodeValue(r.ColAX + r.ColAY, ProtKind.ProtKindPV.ToString());
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    m_value.value4 = (val1 < 0) ? null : val1;

                    val1 = DecodeValue(r.ColDX + r.ColDY, ProtKind.ProtKindPV.ToString());
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    m_value.value5 =  (val1 < 0) ? null : val1;

                    val1 = DecodeValue(r.ColFB + r.ColFC, ProtKind.ProtKindPV.ToString());
                    val1 = val1 < 0 ? val1 : Math.Round((double)val1, 1);
                    m_value.value1 = (val1 < 0) ? null : val1;

                    m_value.Calculate();

                    mStruct.m_values.Add(m_value);
                    break;
                // TNS and POCHR rows also reach this switch after the first one and land in this
                // default, which adds nothing.
                default:
                    break;
            } // !switch
        }

        /// <summary>
        /// Maps the raw type text to a ProtKind number, or -1 when no list holds it. Comparison is
        /// exact string equality, so 21.0 or a value with a leading space does not match 21 and the
        /// row is skipped. No code appears in two lists, so the order of the tests does not change
        /// the result.
        /// </summary>
        private int HtTypeToProtKind(string htType)
        {
            int protype = -1;
            if (htType == "0" || htType == "1")
            {
                protype = (int)ProtKind.ProtKindPOCHR;
            }
            else if (htType == "21" || htType == "27" || htType == "29" || htType == "30")
            {
                protype = (int)ProtKind.ProtKindTNS;
            }
            else if (htType == "40" || htType == "41" || htType == "42" || htType == "44" || htType == "45" || htType == "46" || htType == "47")
            {
                protype = (int)ProtKind.ProtKindRIURZ;
            } 
            else if (htType == "60" || htType == "63" || htType == "64" || htType == "65" || htType == "66" || htType == "67" || htType == "68"  || htType == "71" || htType == "72" || htType == "80" || htType == "82" || htType == "83" || htType == "84")
            {
                protype = (int)ProtKind.ProtKindKABLE;
            }
            else if (htType == "101" || htType == "102")
            {
                protype = (int)ProtKind.ProtKindUZIOM;
            }
            else if (htType == "33" || htType == "262" || htType == "34" || htType == "263" || htType == "35" || htType == "36")
            {
                protype = (int)ProtKind.ProtKindRCD;
            }
            else if (htType == "201")
            {
                protype = (int)ProtKind.ProtKindPV;
            }

            return protype;
        }

        /// <summary>
        /// Turns a text such as 1.5 joined with MΩ into a number by stripping unit and marker text
        /// and scaling by the unit. It returns -0.003 when the remainder does not parse and -0.004
        /// when it parses to exactly 999. The name argument is a ProtKind name as text and only
        /// decides scaling for megohm, mA and ms. Callers pass string concatenations, which are
        /// never null, so the Contains calls below always get a string.
        /// </summary>
        private double DecodeValue(string value, string name)
        {
            double protedValue = -1;
            double multiplicationFactor = 1;

            // AC and DC are removed while still whole; otherwise the later removal of A would
            // leave a stray C or DC and the parse would fail.
            value = value?.Replace("AC", string.Empty);
            value = value?.Replace("DC", string.Empty);

            // Converting Ω to ohm lets one test below handle both the symbol and the written unit.
            value = value?.Replace("Ω", "ohm");
            
            // "Mohm" has to be tested before "ohm" because it contains "ohm". Example: "1.5MΩ" for
            // INSULATION becomes "1.5", which gives 1.5 × 1e-6 = 1.5e-6. RCD and VE keep the
            // megohm figure unscaled.
            if (value.Contains("Mohm"))
            {
                value = value?.Replace("Mohm", string.Empty);

                // The factor depends on the name only, so the same 2MΩ text gives 2 for TNS or PV
                // and 2e-6 for every other kind.
                if((name == ProtKind.ProtKindTNS.ToString()) || (name == ProtKind.ProtKindPV.ToString()))
                    multiplicationFactor = 1;
                else
                    multiplicationFactor = 1e-6;
            }
            else if (value.Contains("ohm"))
            {
                // Plain ohm values keep factor 1; Ohm with a capital O is removed too, but only
                // when a lowercase ohm is also present.
                value = value?.Replace("ohm", string.Empty);
                value = value?.Replace("Ohm", string.Empty);
                multiplicationFactor = 1;
            }

            // mA and ms must go before the single-letter removals below, because removing A or s
            // would leave a stray m and the parse would fail. For RIURZ these units also reset the
            // factor to 1, overriding a megohm factor set above; for other names the factor stays
            // as it was.
            if (value.Contains("mA"))
            {
                value = value?.Replace("mA", string.Empty);
                if ((name == ProtKind.ProtKindRIURZ.ToString()))
                    multiplicationFactor = 1;
            }

            if (value.Contains("ms"))
            {
                value = value?.Replace("ms", string.Empty);
                if ((name == ProtKind.ProtKindRIURZ.ToString()))
                    multiplicationFactor = 1;
            }

            // These tokens are removed whole so their digits do not join the number, which the
            // later single-character removals would not prevent.
            value = value?.Replace("#S272", string.Empty);
            value = value?.Replace("#S258", string.Empty);

            //remove
            value = value?.Replace("W/m²", string.Empty);
            // These are plain substring deletions anywhere in the text, so every capital A,
            // lowercase s and capital V disappears, not only unit suffixes. For example, 230 V
            // becomes 230 followed by a space, which still parses because NumberStyles.Float
            // allows surrounding whitespace.
            value = value?.Replace("°C", string.Empty);
            value = value?.Replace("A", string.Empty);
            value = value?.Replace("s", string.Empty);
            value = value?.Replace("V", string.Empty);
            value = value?.Replace("%", string.Empty);
            value = value?.Replace(">", string.Empty);
            value = value?.Replace("<", string.Empty);
            value = value?.Replace("_", string.Empty);
            value = value?.Replace("!", string.Empty);
            value = value?.Replace("?", string.Empty);
            // A comma becomes a dot, and parsing uses the invariant culture, so "0,25" and "0.25"
            // both parse as 0.25 whatever the machine's culture.
            value = value?.Replace(",", ".");

            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separator. A grouped 1.234,5 therefore becomes 1.234.5
            // after the comma swap, fails, and yields -0.003, and 1.5kΩ keeps its k and fails the
            // same way.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out protedValue))
            {
                protedValue = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out protedValue) ? protedValue : -0.003;

                // 999 is tested before scaling, so it becomes -0.004 whatever the unit. For
                // example, >999MΩ for RIURZ loses Mohm (factor 1e-6) and the > sign, leaves 999,
                // and returns -0.004 rather than 0.000999.
                if (protedValue != 999)
                {
                    // Example: 250mA for RIURZ becomes 250 with factor 1 and returns 250.
                    protedValue = protedValue * multiplicationFactor;
                }
                else
                    protedValue = -0.004;
            }
            else
                protedValue = -0.003;

            // The result is the scaled number, or -0.003 or -0.004. A parsed negative reading is
            // returned as it is, so callers that test for < 0 treat it like a marker.
            return protedValue;
        }
    }
}
