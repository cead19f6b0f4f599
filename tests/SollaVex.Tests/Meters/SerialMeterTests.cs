using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Meters;
using SollaVex.Meters.Elsalix;
using SollaVex.Meters.Fluke;
using SollaVex.Meters.Helpers;
using SollaVex.Meters.Meters.Kyoritsu;
using Xunit;

namespace SollaVex.Tests.Meters
{
    /// <summary>
    /// Mono's SerialPort can't open a pseudo-terminal, so what each meter does with an answer runs
    /// here on answers the tests give.
    /// </summary>
    [Collection("Business statics")]
    public class SerialMeterTests
    {
        [Theory]
        [InlineData("Fluke", "~ID\rFLUKE 1654B V1.2", MeterType.Fluke_1654B)]
        [InlineData("Fluke", "~ID\rAMPROBE Telaris-ProInstall-200", MeterType.Amprobe_ProInstall_200)]
        [InlineData("Fluke", "FLUKE 1654B", MeterType.None)]
        [InlineData("Kyoritsu", "QD00KEW6516bt", MeterType.Kyoritsu_KEW6516BT)]
        [InlineData("Kyoritsu", "KT65", MeterType.None)]
        [InlineData("Elsalix", "MI 3102HBT", MeterType.Elsalix_MI3102HBT)]
        [InlineData("Elsalix", "MI 3152 ", MeterType.None)]
        public void MeterTypeFromTheIdentificationAnswer(string maker, string answer, MeterType expected)
        {
            var settings = new AppSettings(string.Empty);
            Meter meter = maker == "Fluke" ? new MeterFluke(settings)
                : maker == "Kyoritsu" ? new MeterKyoritsu(settings)
                : (Meter)new MeterElsalix(settings);
            Assert.Equal(expected, meter.DecodeMeterType(answer));
        }

        [Fact]
        public void Fluke1654AnswerDecodesIntoRecordsAndTheProtTree()
        {
            // Header (last field: the record count in hex), then records of ten hex fields: set,
            // subset, test, reading, decimals, bottom reading and decimals, setup, VAR, time.
            var answer = "01,02,2\r1,2,3,1F4,0,0,0,400,0,0\r1,2,4,C,1,0,0,C00,0,0";
            var data = answer.Split(new[] { ",", "\r" }, StringSplitOptions.None);

            var insulation = new Fluke1654Record(data, 3);
            var loop = new Fluke1654Record(data, 13);

            Assert.Equal((1, 2, 3u, 3), (insulation.Set, insulation.Subset, insulation.Test, insulation.Type));
            Assert.Equal(1000200030003L, insulation.Id);
            Assert.Equal((4u, (int)ProtKind.ProtKindSWZ), (loop.Test, loop.Type));
            var settings = new AppSettings(string.Empty);
            Assert.Equal(500, insulation.ParseMValue(settings).value1);
            Assert.Equal(1.2, loop.ParseMValue(settings).value3);
            var subset = new Fluke1654Record(insulation.CalcId(1, 2, 0), insulation.CalcId(1, 0, 0)) { Set = 1, Subset = 2 };
            var tree = new[]
            {
                Item(new Fluke1654Record(insulation.CalcId(1, 0, 0), 0) { Set = 1 },
                    Item(subset,
                        Item(new Fluke1654Record(insulation.CalcId(1, 2, 3), subset.Id, 3), Item(insulation)),
                        Item(new Fluke1654Record(insulation.CalcId(1, 2, 4), subset.Id, 4), Item(loop))))
            };

            var root = FlukeHelper.Copy(tree, -1, settings);

            Assert.Equal(1000, root.type);
            var level = settings.Settings.MetersSettings.MetersFlukeSettings.Level1Description;
            var node = root.Child($"{level} 1").Child($"{level} 2");
            Assert.Equal("1/2/3", node.Child(3).m_values.Single().symbol);
            Assert.Equal(1.2, node.Child((int)ProtKind.ProtKindSWZ).m_values.Single().value3);
        }

        [Fact]
        public void Fluke1654FlaggedReadingIsMarkedAndAShortRecordStaysEmpty()
        {
            // Decimals 0x09: one decimal place, and the reading is a bound (above range).
            var data = "0,0,1\r1,1,1,64,9,0,0,400,0,0".Split(new[] { ",", "\r" }, StringSplitOptions.None);

            var row = new Fluke1654Record(data, 3).ParseMValue();

            Assert.Equal(-1, row.value1);
            Assert.Contains("> 10", row.description);
            Assert.Equal(0, new Fluke1654Record(data, 4).GetLevel());
        }

        [Fact]
        public async Task CommandToAPortThatDoesNotOpenGetsNoAnswer()
        {
            Assert.Equal(string.Empty, await SerialHelper.SendCommand(new SerialPort("/dev/no-meter"), "~ID\r", 100));

            var types = MeterHelper.GetMetersType();
            Assert.Equal(Enum.GetNames(typeof(MeterType)), types);
        }

        private static TreeItem<Fluke1654Record> Item(Fluke1654Record record, params TreeItem<Fluke1654Record>[] children) =>
            new TreeItem<Fluke1654Record> { Item = record, Children = children };
    }
}
