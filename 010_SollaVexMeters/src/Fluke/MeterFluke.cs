/*
 * Reads test results from Fluke and Amprobe installation testers, either live over a serial port
 * or from an exported CSV file, and turns them into a prot with a tree of prot_struct nodes
 * holding m_values. GetData sends the data command and splits the reply into comma and
 * carriage-return separated fields. It wraps each fixed-length record in a Fluke1654Record, adds
 * synthetic parent records for its set, subset and type, and hands the resulting tree to
 * FlukeHelper.Copy. GetDataFromFile reads CSV rows and groups them by LevelA and LevelB in
 * BuildTree. BuildStruct walks that grouping recursively, calling DecodeRecord and DecodeValue to
 * place each row as a measurement under its level headings.
 */
using CsvHelper;

using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Helpers;
using SollaVex.Meters.Meters.Fluke;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Meters.Fluke
{
	public class MeterFluke : Meter
	{
		/// <summary>
		/// Fixes the serial line at 9600 baud, 8 data bits, no parity and one stop bit; portName
		/// and materType are stored for GetData, and materType decides whether GetData parses the
		/// reply at all.
		/// </summary>
		public MeterFluke(AppSettings? appSettings, string? portName = null, MeterType materType = MeterType.None) : base(appSettings)
		{
			_portName = portName;
			_meterType = materType;
			_serialPort = new System.IO.Ports.SerialPort();
			DelayTime = 100;
			BaudRate = 9600;
			Parity = System.IO.Ports.Parity.None;
			DataBits = 8;
			StopBits = System.IO.Ports.StopBits.One;
        }

        /// <summary>
        /// Returns an empty list when the port cannot be opened, the reply is empty or no longer
        /// than the header, or the meter type is neither Fluke_1654B nor Amprobe_ProInstall_200;
        /// otherwise it returns a single prot.
        /// </summary>
        public override async Task<List<prot>> GetData(string? parameter = null)
        {
            List<prot> protList = new List<prot>();

            string? answer = string.Empty;
            string command = GetCommandData();

            WriteTimeout = 5000;
            WriteTimeout = 5000;
            // The whole data set comes back as one reply to one command, so the read buffer is
            // sized well above the SerialPort default of 4096 bytes.
            _serialPort.ReadBufferSize = 60000;

            if (OpenPort(_portName, false))
            {
                try
                {
                answer = await SerialHelper.SendCommand(_serialPort, command, 5000);

                if (string.IsNullOrEmpty(answer) == false)
                {
                    // Splitting on both commas and carriage returns flattens the reply into one
                    // field array, so header and records are addressed by position;
                    // StringSplitOptions.None keeps empty fields so those positions stay aligned.
                    string[] dataTable = answer.Split(new string[] { ",", "\r" }, StringSplitOptions.None);

                    if (dataTable.Length > MetersConst.Fluke1654HeaderLen)
                    {
                        // The field just before the first record is read as hexadecimal, so for
                        // example 1A gives 26; a value that is not hex makes int.Parse throw out
                        // of GetData after the finally block has closed the port.
                        int recordsCount = int.Parse(dataTable[MetersConst.Fluke1654HeaderLen - 1], NumberStyles.HexNumber);

                        prot prot;
                        prot_struct prot_structRoot;

                        if (_meterType == MeterType.Fluke_1654B || _meterType == MeterType.Amprobe_ProInstall_200)
                        {
                            List<Fluke1654Record> veryRawRecords = new List<Fluke1654Record>();

                            // The loop runs while a full record fits, so a trailing partial record
                            // is dropped.
                            for (int tableIndex = MetersConst.Fluke1654HeaderLen; tableIndex + MetersConst.Fluke1654RecordLen <= dataTable.Length; tableIndex += MetersConst.Fluke1654RecordLen)
                            {
                                // Each record takes Fluke1654RecordLen consecutive fields starting
                                // at tableIndex; with header length H and record length R, records
                                // start at H, H+R, H+2R and so on.
                                Fluke1654Record record = new Fluke1654Record(dataTable, tableIndex);

                                veryRawRecords.Add(record);

                                // PARENT = LEVEL 1
                                if (veryRawRecords.Where(e => e.Id == record.CalcId(record.Set, 0, 0)).FirstOrDefault() == null)
                                {
                                    // A set-level node gets parent id 0, the root value passed to
                                    // GenerateTree, and is added once per set because the lookup
                                    // above finds it on later records; that lookup also sees the
                                    // record just added, so no synthetic node is made when the
                                    // record's own Id already matches.
                                    Fluke1654Record levelSetRecord = new Fluke1654Record(record.CalcId(record.Set, 0, 0), 0, 0);

                                    levelSetRecord.Set = record.Set;

                                    veryRawRecords.Add(levelSetRecord);
                                }

                                // PARENT = LEVEL 2
                                if (veryRawRecords.Where(e => e.Id == record.CalcId(record.Set, record.Subset, 0)).FirstOrDefault() == null)
                                {
                                    // The subset node hangs under the set node by taking the
                                    // set-level id as its ParentId.
                                    Fluke1654Record subsetRecord = new Fluke1654Record(record.CalcId(record.Set, record.Subset, 0), record.CalcId(record.Set, 0, 0), 0);

                                    subsetRecord.Set = record.Set;
                                    subsetRecord.Subset = record.Subset;

                                    veryRawRecords.Add(subsetRecord);
                                }

                                // PARENT = LEVEL 3 (RECORD TYPE)
                                if (veryRawRecords.Where(e => e.Id == record.CalcId(record.Set, record.Subset, record.Type)).FirstOrDefault() == null)
                                {
                                    // The type node sits under the subset node, completing a
                                    // three-level path from the root down to the record type.
                                    Fluke1654Record recordTypeRecord = new Fluke1654Record(record.CalcId(record.Set, record.Subset, record.Type), record.CalcId(record.Set, record.Subset, 0), record.Type);

                                    veryRawRecords.Add(recordTypeRecord);
                                }
                            }

                            // sort
                            veryRawRecords = veryRawRecords.OrderBy(e => e.Id).ToList();

                            // Nodes are linked by matching each ParentId to an Id, with 0L as the
                            // parent value of the top level.
                            var tree = GenericHelpers.GenerateTree<Fluke1654Record, long>(veryRawRecords, c => c.Id, c => c.ParentId, 0L);

                            prot = new prot();

                            // Copy converts the record tree into prot_struct nodes for this prot,
                            // using prot.id as it stands before any id is assigned here.
                            prot_structRoot = FlukeHelper.Copy<Fluke1654Record>(tree, prot.id, _appSettings);
            
                            // The label embeds the current local time, formatted by the current
                            // culture.
                            prot.customer_firm = $"Import {DateTime.Now}";

                            prot.prot_struct.Add(prot_structRoot);

                            protList.Add(prot);
                        }
                    }
                }

                }
                finally
                {
                // The port is closed and disposed whether the exchange succeeded or threw.
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }

                _serialPort.Dispose();
                }
            }

            return protList;
        }

        public override Task<bool> SendData(List<SollaVex.Business.Domain.ProtlistItem> prots)
        {
            // Uploading has no Fluke-specific handling; the base implementation does the work.
            return base.SendData(prots);
        }

        public override MeterType DecodeMeterType(string answer)
        {
            MeterType result = MeterType.None;
            // Any exception while inspecting the answer yields None.
            try
            {
                if (string.IsNullOrEmpty(answer) == false)
                {
                    // Only the second carriage-return separated line is examined, so a single-line
                    // answer yields None; model names are matched as substrings in a fixed order,
                    // and an unmatched line also yields None.
                    string[] dataTable = answer.Split(new string[] { "\r" }, StringSplitOptions.None);

                    if (dataTable.Length > 1)
                    {
                        string row = dataTable[1];

                        if (row.Contains("FLUKE 1654B"))
                        {
                            result = MeterType.Fluke_1654B;
                        }
                        else if (row.Contains("AMPROBE Telaris-ProInstall-200"))
                        {
                            result = MeterType.Amprobe_ProInstall_200;
                        }
                        else if (row.Contains("FLUKE 1664FC"))
                        {
                            result = MeterType.Fluke_1664FC;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = MeterType.None;
            }

            return result;
        }

        public override string GetCommandId()
        {
            // The command ends with a carriage return, the same separator used to split replies.
            return "~ID" + "\r";
        }
        
        public override string GetCommandData()
        {
            return "~QD 2" + "\r";
        }

        /// <summary>
        /// An empty file or one with only a header yields an empty list; a missing or malformed
        /// field makes GetField throw out of this method.
        /// </summary>
        public async Task<List<prot>> GetDataFromFile(AppSettings appSettings, string fileName)
        {
            List<prot> protList = new List<prot>();

            List<FlukeConnectCsvRecord> records = new List<FlukeConnectCsvRecord>();
            using (StreamReader reader = new StreamReader(fileName))
            {
                using (var csv = new CsvReader(reader, CultureInfo.InvariantCulture, false))
                {
                    // ReadAsync loads the first row so that ReadHeader can take it as the header;
                    // the loop then reads data rows only.
                    await csv.ReadAsync();
                    csv.ReadHeader();
                    int i = 1;
                    while (csv.Read())
                    {
                        var record = new FlukeConnectCsvRecord
                        {
                            TestId = i++,
                            CapturedDate = csv.GetField<string>(0),
                            LevelA = csv.GetField<int>(1),
                            LevelB = csv.GetField<int>(3),
                            LevelC = csv.GetField<int>(5),
                            DescriptionLevelA = csv.GetField<string>(2),
                            DescriptionLevelB = csv.GetField<string>(4),
                            DescriptionLevelC = csv.GetField<string>(6),
                            TestFunction = csv.GetField<string>(7),
                            Configuration = csv.GetField<string>(8),
                            PrimaryReading = csv.GetField<string>(9),
                            SubReading1 = csv.GetField<string>(10),
                            SubReading2 = csv.GetField<string>(11),
                            SubReading3 = csv.GetField<string>(12),
                            SubReading4 = csv.GetField<string>(13),
                            SubReading5 = csv.GetField<string>(14),
                            SubReading6 = csv.GetField<string>(15),
                            Notes = csv.GetField<string>(17),
                            Asset = csv.GetField<string>(18),
                            WorkOrder = csv.GetField<string>(19),
                            UserID = csv.GetField<string>(20),
                            ModelNumber = csv.GetField<string>(21),
                            ToolName = csv.GetField<string>(22),
                            SerialNumber = csv.GetField<string>(23)
                        };

                        // UpdateId runs before the record is stored, since BuildTree copies Id
                        // into leaf nodes and BuildStruct finds the record again by it.
                        record.UpdateId();

                        records.Add(record);
                    }
                }
            }

            if (records.Count <= 0)
            {
                return protList;
            }

            var tree = BuildTree(records);
            prot prot = new prot();
            // The prot and its root struct carry id -1, and every node BuildStruct creates copies
            // prot_id from its parent, so the whole tree shares it.
            prot.id = -1;
            prot.customer_firm = fileName;

            prot_struct prot_structRoot = new prot_struct()
            {
                prot_id = prot.id,
                prot = prot,
                type = (int)ProtKind.StructTypeRoot,
                description = Resources.string_prots_results
            };
            prot.prot_struct.Add(prot_structRoot);
            BuildStruct(prot_structRoot, tree, records);
            protList.Add(prot);

            return protList;
        }

        /// <summary>
        /// Groups rows by LevelA and then LevelB into anonymous objects with key, level, id and
        /// children; each row becomes its own level-3 leaf carrying the record Id, while group
        /// nodes use 0. Example: rows 1/1/1, 1/1/2 and 1/2/1 give one level-1 node with key 1, two
        /// level-2 nodes with keys 1 and 2, and three leaves.
        /// </summary>
        private IEnumerable<object> BuildTree(List<FlukeConnectCsvRecord> records)
        {
            return records
                            .GroupBy(l1 => new { l1.LevelA })
                            .Select(group1 =>
                            new
                            {
                                key = group1.Key.LevelA, level = 1, id = 0L, children = group1
                                .GroupBy(l2 => new { l2.LevelB })
                                .Select
                                (group2 => new
                                {
                                    key = group2.Key.LevelB, level = 2, id = 0L, children = group2.Select(l3 => new { key = l3.LevelC, level = 3, id = l3.Id })
                                }
                                )
                            }
                            );
        }

        /// <summary>
        /// Walks the anonymous-object tree by reflection, since its element types have no name. For
        /// each node it finds or creates a heading under parent, attaches a decoded measurement for
        /// leaves, and recurses into children with that heading as the new parent. A null argument
        /// ends the walk.
        /// </summary>
        private void BuildStruct(prot_struct parent, IEnumerable<object>? tree, List<FlukeConnectCsvRecord> records)
        {
            if (parent == null || tree == null || records == null)
            {
                return;
            }

            foreach (var item in tree)
            {
                var key = UtilityHelper.GetPropertyValue(item, "key");
                long id = (long)UtilityHelper.GetPropertyValue(item, "id");
                int level = (int)UtilityHelper.GetPropertyValue(item, "level");

                string levelDescription = string.Empty;
                // MetersSettings is read without a null check.
                MetersFlukeSettings settings = _appSettings.Settings.MetersSettings!.MetersFlukeSettings;
                if (level == 1)
                {
                    // Example: key 3 at level 1 gives the Level1Description text, a space, then 3;
                    // the same text is used below to find an existing heading to reuse.
                    levelDescription = $"{settings.Level1Description} {key}";
                }
                else if (level == 2)
                {
                    levelDescription = $"{settings.Level2Description} {key}";
                }
                else if (level == 3)
                {
                    levelDescription = $"{settings.Level3Description} {key}";
                }

                prot_struct? heading = null;
                // A skipped level adds no node and its items go straight under parent, so with
                // Level3Skip set the measurement kinds sit under the level-2 heading.
                if ((level == 1 && settings.Level1Skip) || (level == 2 && settings.Level2Skip) || (level == 3 && settings.Level3Skip))
                {
                    heading = parent;
                }
                else
                {
                    // Matching by description merges groups that produce the same text under one
                    // parent instead of creating duplicates.
                    heading = parent.prot_struct_childs.Where(e => e.description == levelDescription).FirstOrDefault();
                }
                
                if (heading == null)
                {
                    heading = new prot_struct()
                    {
                        parent_node_id = parent.id,
                        prot_id = parent.prot_id,
                        prot = parent.prot,
                        type = (int)ProtKind.StructTypeObject,
                        description = levelDescription,
                    };

                    parent.prot_struct_childs.Add(heading);
                }

                // Group nodes carry id 0 and hold no measurement.
                if (id != 0)
                {
                    // If no record matches, null reaches DecodeRecord, which returns null, and the
                    // type check below then skips it.
                    FlukeConnectCsvRecord record = records.Where(e => e.Id == id).FirstOrDefault()!;

                    m_values? mv = DecodeRecord(record);
                    // Type ids of 1 or less are not stored; L-N loop tests decode as ProtKindUNI for
                    // exactly this purpose.
                    if (mv?.type_id > 1)
                    {
                        // Each heading keeps one child per measurement kind, found by its type.
                        prot_struct? kind = heading.prot_struct_childs.Where(e => e.type == mv.type_id).FirstOrDefault();

                        if (kind == null)
                        {
                            kind = new prot_struct()
                            {
                                parent_node_id = heading!.id,
                                prot_id = heading.prot_id,
                                prot = heading.prot,
                                type = mv.type_id,
                                description = ProtKindLang.GetDescription(mv.type_id ?? (int)ProtKind.ProtKindUNI)
                            };

                            heading.prot_struct_childs.Add(kind);
                        }

                        mv.prot_struct = kind;
                        kind.m_values.Add(mv);
                        // The prot's object_description comes from the first stored measurement
                        // with a non-empty Asset and is not overwritten afterwards.
                        if (string.IsNullOrEmpty(record.Asset) == false && heading?.prot != null && string.IsNullOrEmpty(heading?.prot?.object_description))
                        {
                            heading.prot.object_description = record.Asset;
                        }

                        kind.CalculateLp();
                    }
                }

                // Only level-1 and level-2 nodes have a children property, so leaves end the
                // recursion.
                if (item.GetType().GetProperty("children") != null)
                {
                    var children = UtilityHelper.GetPropertyValue(item, "children");
                    BuildStruct(heading, children as IEnumerable<object>, records);
                }
            }
        }

        /// <summary>
        /// TestFunction picks the ProtKind and which value slots receive DecodeValue results;
        /// defaults, symbol and circuit text are filled in afterwards. A null record yields null.
        /// </summary>
        private m_values? DecodeRecord(FlukeConnectCsvRecord record)
        {
            m_values? mv = null;

            ProtKind type = ProtKind.ProtKindUNI;

            if (record == null)
            {
                return mv;
            }

            mv = new m_values();

            // English and Polish test names both map to the same kind; an unlisted name stays
            // ProtKindUNI and is dropped by BuildStruct.
            switch (record.TestFunction)
            {
                case "Voltage":
                case "Napięcie":
                    type = ProtKind.ProtKindINSP;
                    mv.circuit = "Napięcie = " + record.PrimaryReading;
                    break;
                case "Phase Sequence Test":
                case "Test sekwencji faz":
                    mv.circuit = "Test sekwencji faz = " + record.PrimaryReading;
                    type = ProtKind.ProtKindINSP;
                    break;
                case "Insulation Test":
                case "Test izolacji":
                    type = ProtKind.ProtKindTNS;
                    mv.circuit = "(" + record.Configuration + ")";
                    mv.value1 = DecodeValue(record.PrimaryReading);
                    break;
                case "Continuity Test":
                case "Test ciągłości":
                    type = ProtKind.ProtKindRLO;
                    mv.circuit = "(" + record.Configuration + ")";
                    mv.value1 = DecodeValue(record.PrimaryReading);
                    break;
                case "Test pętli No Trip":
                case "No Trip Loop Test":
                case "High-Current Loop Test":
                case "Test pętli wysokoprądowej":
                    // Only L-PE loop readings are kept, as ProtKindSWZ with the reading in value3;
                    // any other configuration leaves the type at ProtKindUNI.
                    if (record.Configuration == "L-PE")
                    {
                        type = ProtKind.ProtKindSWZ;
                        mv.value3 = DecodeValue(record.PrimaryReading);
                    }
                    else if (record.Configuration == "L-N")
                    {
                        type = ProtKind.ProtKindUNI;                   // pomijam
                    }
                    break;
                case "RCD Tripping Time Test":
                case "Test czasu wyzwalania RCD":
                case "RCD Tripping Current Test":
                case "Test wyzwalania prądu RCD":
                case "RCD Tripping Time Test(Auto)":
                case "Test czasu wyzwalania RCD (automatyczny)":
                    type = ProtKind.ProtKindRCD;
                    // A reading containing mA goes to value2 and any other reading goes to value3;
                    // SubReading1 goes to value4 in both cases.
                    if (record.PrimaryReading.Contains("mA"))
                    {
                        mv.value2 = DecodeValue(record.PrimaryReading);
                    }
                    else
                    {
                        mv.value3 = DecodeValue(record.PrimaryReading);
                    }
                    mv.value4 = DecodeValue(record.SubReading1);
                    break;
                case "Earth Ground Test":
                case "Test uziemienia":
                    type = ProtKind.ProtKindUZIOM;
                    mv.value1 = DecodeValue(record.PrimaryReading);
                    break;
            }

            mv.type_id = (int)type;

            if (mv.type_id != (int)ProtKind.ProtKindRCD)       
            {
                // dla RRCD parametrów nie wstawiam
                DefaultValuesHelper.SetDefaultMValues(mv, _appSettings, null, null);
            }
            
            // The symbol joins the three levels, for example 1/2/3.
            mv.symbol = $"{record.LevelA}/{record.LevelB}/{record.LevelC}";
            string percDescription = record.TestFunction + " " + record.PrimaryReading;
            // The test name and raw reading always lead the circuit text; an Insulation Test with
            // reading 550 MOhm and configuration L-PE gives "Insulation Test 550 MOhm  (L-PE)".
            if (string.IsNullOrEmpty(mv.circuit))
            {
                mv.circuit = percDescription;
            }
            else
            {
                mv.circuit = percDescription + "  " + mv.circuit;
            }
            
            return mv;
        }

        /// <summary>
        /// Out-of-range and fail markers return fixed negative values before any parsing; otherwise
        /// unit names are removed and the rest is parsed with a comma as the decimal separator.
        /// Example: 1.23 MOhm becomes 1,23 MOhm, then 1,23 with a trailing space, which parses to
        /// 1.23. An empty string gives null, and text that still fails to parse is written to the
        /// console and gives null.
        /// </summary>
        public double? DecodeValue(string ValueText)
        {
            double? result = null;
            if (string.IsNullOrEmpty(ValueText))
            {
                return null;
            }

            if (ValueText.Contains(">") || ValueText.Contains("&gt;"))
            {
                return (double)-0.004;  // powyżej zakresu
            }

            if (ValueText.Contains("---"))
            {
                return (double)-0.002;  // poniżej zakresu
            }

            if (ValueText.Contains("<"))
            {
                return (double)-0.002;  // poniżej zakresu
            }

            if (ValueText.Contains("!"))
            {
                return (double)-0.003;  // FAIL
            }

            ValueText = ValueText.Replace("Percent", "");

            ValueText = ValueText.Replace("klux", "");
            ValueText = ValueText.Replace("lux", "");
            
            ValueText = ValueText.Replace(".", ",");
            ValueText = ValueText.Replace(">", "");
            ValueText = ValueText.Replace("&gt;", "");
            ValueText = ValueText.Replace("<", "");
            ValueText = ValueText.Replace("---", "");
            ValueText = ValueText.Replace("!", "");

            // Longer units are removed before their shorter parts, such as Ohmm before Ohm, MVAr
            // before VAr before VA, and msec before ms before s; in the reverse order stray
            // letters like M or m would remain and break parsing.
            ValueText = ValueText.Replace("Ohmm", "");
            ValueText = ValueText.Replace("MOhm", "");
            ValueText = ValueText.Replace("Mohm", "");
            ValueText = ValueText.Replace("kOhm", "");
            ValueText = ValueText.Replace("kohm", "");
            ValueText = ValueText.Replace("msec", "");
            ValueText = ValueText.Replace("Ohm", "");
            ValueText = ValueText.Replace("ohm", "");

            ValueText = ValueText.Replace("ms", "");
            ValueText = ValueText.Replace("mA", "");
            ValueText = ValueText.Replace("Hz", "");
            ValueText = ValueText.Replace("MVAr", "");
            ValueText = ValueText.Replace("kVAr", "");
            ValueText = ValueText.Replace("VAr", "");
            ValueText = ValueText.Replace("MVA", "");
            ValueText = ValueText.Replace("kVA", "");
            ValueText = ValueText.Replace("VA", "");
            ValueText = ValueText.Replace("MW", "");
            ValueText = ValueText.Replace("kW", "");
            ValueText = ValueText.Replace("W", "");
            ValueText = ValueText.Replace("mA", "");
            ValueText = ValueText.Replace("AC", "");
            ValueText = ValueText.Replace("V", "");
            ValueText = ValueText.Replace("A", "");
            // The single letters s, c and i are removed last, after every unit name containing
            // them is gone.
            ValueText = ValueText.Replace("s", "");
            ValueText = ValueText.Replace("c", "");
            ValueText = ValueText.Replace("i", "");

            try
            {
                // pl-PL with a comma decimal separator matches the earlier replacement of dots by
                // commas.
                CultureInfo provider = new CultureInfo("pl-PL");
                provider.NumberFormat.NumberDecimalSeparator = ",";

                ValueText = ValueText.Replace(".", ",");
                result = double.Parse(ValueText, provider);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                result = null;
            }

            return result;
        }
    }
}
