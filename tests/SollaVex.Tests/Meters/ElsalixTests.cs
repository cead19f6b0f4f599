/*
 * Tests the Elsalix readers, which turn an instrument Workspace into protocols. A Workspace is a
 * tree of structure objects holding tests, and a protocol has a tree of prot_struct nodes with
 * m_values rows. The workspaces are built in memory. One test uploads a workspace to a .padfx file
 * through Padfx and reads it back with MeterElsalix.GetDataFromFile, while others pass a workspace
 * straight to ElsalixSdk.GetProtList. Child looks up a node by kind or by description. The
 * "Business statics" collection keeps these tests from running in parallel with others in it.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ion.Sdk.Ici.Channel;
using Ion.Sdk.Idi;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Elsalix;
using SollaVex.Meters.Helpers;
using Xunit;

namespace SollaVex.Tests.Meters
{
    [Collection("Business statics")]
    public class ElsalixTests
    {
        /// <summary>
        /// A workspace as the instrument keeps it: an object with its client data and an insulation
        /// test, a distribution board with an inspection and its sub-item, and an auto sequence
        /// with an RCD test.
        /// </summary>
        private static Workspace MakeWorkspace()
        {
            var region = new Region(1000u, 2u);
            var workspace = new Workspace("Pomiary", region);
            var root = new EmptyStructureObject(0, region) { Name = "Root" };
            var obj = new EmptyStructureObject(1, region) { Name = "Obiekt" };
            // The client's Organization "Firma" and Name "Jan" are joined into the customer firm
            // "Firma Jan".
            obj.Parameters.Get("Client").PredefinedValues.Get("Organization").AffiliatedText = "Firma";
            obj.Parameters.Get("Client").PredefinedValues.Get("Name").AffiliatedText = "Jan";
            obj.Parameters.Get("Name_designation_of_object").Set("Hala");
            obj.Parameters.Get("Location_of_object").Set("Kraków");
            // The comment "K1@S1" splits at the @ into circuit K1 and symbol S1. The Finished
            // status gives the yes result.
            var riso = new Measurement("R_ISO_INST") { Comment = "K1@S1", Status = GeneralStatus.Finished };
            riso.Results.Add(new MeasurementResult("R_ISO", "12.5 MOhm"));
            riso.Parameters.Add(new MeasurementParameter("Type_Riso", "L/PE"));
            obj.Tests.Add(new SingleTest(riso));

            var board = new EmptyStructureObject(2, region) { Name = "Rozdzielnia" };
            // The PASS inspection and its FAIL sub-item become two rows: the parent as a group
            // (isgroup 1) with a yes result, and the child (isgroup 0) with a no result.
            var inspection = new PredefinedInspection("Protective_measures") { Value = new Value("PASS") };
            inspection.Children.Add(new PredefinedInspection("Markings") { Value = new Value("FAIL") });
            board.Tests.Add(inspection);
            // A test with no status gives the none result.
            var rcd = new Measurement("RCD_t_INST") { Status = GeneralStatus.None };
            rcd.Results.Add(new MeasurementResult("tIdN_x1_P", "25 ms"));
            rcd.Results.Add(new MeasurementResult("Uc", "2.1 V"));
            rcd.Parameters.Add(new MeasurementParameter("I_dN", "30 mA"));
            rcd.Parameters.Add(new MeasurementParameter("type_RCD", "A"));
            var sequence = new AutoSequence("AUTO TN");
            sequence.Tests.Add(new SingleTest(rcd));
            board.Tests.Add(sequence);

            obj.Children.Add(board);
            root.Children.Add(obj);
            workspace.StructureObjects.Add(root);
            // The instrument name and serial become the protocol's meter row.
            workspace.Instruments.Add(new WorkspaceInstrument { ElsalixInstrumentName = "MI 3155", SerialNumber = "21450123" });
            return workspace;
        }

        [Fact]
        public async Task PadfxGivesAProtPerObjectWithItsTablesAndVerdicts()
        {
            var settings = new AppSettings(string.Empty);
            using (var folder = new TempFolder())
            {
                var file = Path.Combine(folder.Path, "pomiary.padfx");
                using (var instrument = Padfx.Open(file))
                {
                    await instrument.UploadWorkspace(MakeWorkspace());
                }

                // Reading starts after the using block has disposed the instrument, that is, after
                // the upload has run.
                var prots = await new MeterElsalix(settings, null).GetDataFromFile(settings, file);

                var prot = Assert.Single(prots);
                Assert.Equal("Firma Jan", prot.customer_firm);
                Assert.Equal("Hala", prot.object_description);
                Assert.Equal("Kraków", prot.object_address);
                var meter = Assert.Single(prot.p_meters);
                Assert.Equal(("Miernik Elsalix MI 3155", "MI 3155", "21450123"), (meter.p_description, meter.p_type, meter.p_serial));
                // The object becomes one protocol with a single root node of type 1000.
                var root = prot.prot_struct.Single();
                Assert.Equal(1000, root.type);

                // The insulation test sits on the object itself, so its table hangs directly under
                // the root.
                var risoTable = root.Child((int)ProtKind.ProtKindTNS);
                Assert.Equal(Resources.string_prots_struct_ritns, risoTable.description);
                var riso = risoTable.m_values.Single();
                // "12.5 MOhm" is read as 12.5 in value4.
                Assert.Equal(("K1", "S1", 12.5), (riso.circuit, riso.symbol, riso.value4));
                Assert.Equal(Resources.string_common_result_yes, riso.result);

                // The board becomes a node named after it, holding the inspection table and the
                // sequence node.
                var board = root.Child("Rozdzielnia");
                var inspections = board.Child((int)ProtKind.ProtKindINSP).m_values;
                Assert.Equal(new[] { Resources.string_elsalix_insp_protective_measures, Resources.string_elsalix_insp_markings },
                    inspections.Select(e => e.circuit));
                Assert.Equal(new int?[] { 1, 0 }, inspections.Select(e => e.isgroup));
                Assert.Equal(new[] { Resources.string_common_result_yes, Resources.string_common_result_no }, inspections.Select(e => e.result));

                // The auto sequence is grouped under its own node; its RCD row has the rated
                // and test current, the trip time and the contact voltage.
                var rcd = board.Child("AUTO TN").Child((int)ProtKind.ProtKindRCD).m_values.Single();
                Assert.Equal($"{Resources.string_prots_rcd_meas_time} 1xIn (+)", rcd.circuit);
                Assert.Equal(new double?[] { 30, 30, 25, 2.1, 1 }, new[] { rcd.value1, rcd.value2, rcd.value3, rcd.value4, rcd.value8 });
                Assert.Equal(Resources.string_common_result_none, rcd.result);
            }
        }

        [Fact]
        public async Task OldMeterLevelsBecomeNodesOrCircuitAndSymbolAsSet()
        {
            var settings = new AppSettings(string.Empty);
            var old = settings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld;
            old.ElsalixStructFunctionFuse = ElsalixStructFunctionType.Circuit;
            old.ElsalixStructFunctionConnection = ElsalixStructFunctionType.Symbol;
            var region = new Region(4000u, 2u);
            var workspace = new Workspace("Proton", region);
            var root = new EmptyStructureObject(0, region);
            var obj = new EmptyStructureObject(1, region) { Name = "Protokol_1" };
            var block = new EmptyStructureObject(2, region) { Name = "BLOCK Distribution Board 1" };
            var fuse = new EmptyStructureObject(9, region) { Name = "CIRCUIT fuse 2" };
            var connection = new EmptyStructureObject(12, region) { Name = "CONNECTION 3" };
            var rpe = new Measurement("R_PE_INST") { Comment = "K1", Status = GeneralStatus.Finished };
            rpe.Results.Add(new MeasurementResult("R_PE", "0.3 Ohm"));
            connection.Tests.Add(new SingleTest(rpe));
            fuse.Children.Add(connection);
            block.Children.Add(fuse);
            obj.Children.Add(block);
            root.Children.Add(obj);
            workspace.StructureObjects.Add(root);
            // The SDK is told it reads an MI3102BT.
            var sdk = new ElsalixSdk(null, settings) { ElsalixMeterType = MeterType.Elsalix_MI3102BT.ToString() };

            var prot = Assert.Single(await sdk.GetProtList(workspace, settings));

            var node = prot.prot_struct.Single().Child($"{old.LevelBlockDescription} 1");
            var row = node.Child((int)ProtKind.ProtKindPOCHR).m_values.Single();
            // "CIRCUIT fuse 2" with comment K1 gives "<LevelFuseDescription> 2, K1". "CONNECTION
            // 3" gives "<LevelConnectionDescription> 3", and "0.3 Ohm" gives 0.3 in value4.
            Assert.Equal(($"{old.LevelFuseDescription} 2, K1", $"{old.LevelConnectionDescription} 3", 0.3), (row.circuit, row.symbol, row.value4));
        }

        [Fact]
        public async Task AutoItMeasurementGivesOneRowWithItsInsulationMonitorAndLineImpedance()
        {
            var settings = new AppSettings(string.Empty);
            var region = new Region(1000u, 2u);
            var workspace = new Workspace("Pomiary", region);
            var root = new EmptyStructureObject(0, region) { Name = "Root" };
            var obj = new EmptyStructureObject(1, region) { Name = "Obiekt" };
            var auto = new Measurement("AUTO_IT_INST") { Status = GeneralStatus.Finished };
            auto.Results.Add(new MeasurementResult("IMD_R1", "2.5 kOhm"));
            auto.Results.Add(new MeasurementResult("IMD_I1", "3 mA"));
            auto.Results.Add(new MeasurementResult("ZLN_Auto", "0.5 Ohm"));
            obj.Tests.Add(new SingleTest(auto));
            root.Children.Add(obj);
            workspace.StructureObjects.Add(root);

            var prot = Assert.Single(await new ElsalixSdk(null, settings).GetProtList(workspace, settings));

            // IMD_R1 in ohms, IMD_I1 and ZLN_Auto fill the columns of the one row.
            var row = prot.prot_struct.Single().Child((int)ProtKind.ProtKindSWZ).m_values.Single();
            // "0.5 Ohm" gives 0.5 in value3, "3 mA" gives 3 in value8, and "2.5 kOhm" gives 2500
            // in value9.
            Assert.Equal(new double?[] { 0.5, 3, 2500 }, new[] { row.value3, row.value8, row.value9 });
        }

        [Fact]
        public async Task WithoutAnInstrumentNoMeterIsFoundAndTheTransfersFailOnOpeningThePort()
        {
            var settings = new AppSettings(string.Empty);
            // A port path with no device behind it.
            const string port = "/dev/no-meter";

            // No meter answers on the port: both probes give none.
            Assert.Null(await MeterHelper.FindMeter(settings, port, MeterManufacturerType.Auto));

            var meter = new MeterElsalix(settings, port, MeterType.Elsalix_MI3155);
            // Both transfers throw IOException, even the send of an empty list.
            await Assert.ThrowsAsync<IOException>(() => meter.GetProtList(settings, "Pomiary"));
            await Assert.ThrowsAsync<IOException>(() => meter.SendProtList(settings, new System.Collections.Generic.List<ProtlistItem>()));
        }
    }
}
