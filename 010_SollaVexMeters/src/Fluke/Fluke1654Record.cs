/*
 * Models one row of Fluke 1654 data read from ten hex-string fields, and turns it into an m_values
 * measurement row. Each record gets a numeric Id that packs set, subset, type and test into
 * four-digit decimal slots. ParentId is the same value with the test slot zeroed, so GenerateTree
 * and FlukeHelper can rebuild the set/subset/type/test hierarchy from flat records. Bits of
 * TestSetup pick the measurement type, and the number/decimal pair is decoded into a scaled value
 * plus status text.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Meters.Helpers;
using System;

namespace SollaVex.Meters.Fluke
{
    public class Fluke1654Record
    {
        /// <summary>
        /// Builds a record straight from its coordinates. With test 0, for example a group header,
        /// ParentId equals Id.
        /// </summary>
        public Fluke1654Record(int set = 0, int subset = 0, int type = 0, uint test = 0)
        {
            ParentId = CalcId(set, subset, type, 0);
            Id = CalcId(set, subset, type, test);
            Type = type;
            Set = set;
            Subset = subset;
            Test = test;
        }

        /// <summary>
        /// Takes both ids as given; Set, Subset, Test and the measurement fields stay zero, so
        /// GetLevel returns 0 for such a record.
        /// </summary>
        public Fluke1654Record(long id, long parentId, int type = 0)
        {
            ParentId = parentId;
            Id = id;
            Type = type;
        }

        /// <summary>
        /// Reads data[offset] to data[offset+9] in this order: set, subset, test, top number, top
        /// decimal, bottom number, bottom decimal, test setup, VAR and time. Each field is parsed
        /// as hex, so "1A" becomes 26. A non-hex entry makes Parse throw out of the constructor.
        /// </summary>
        public Fluke1654Record(string[] data, int offset)
        {
            Id = 0;
            ParentId = 0;
            Set = 0;
            Subset = 0;
            Test = 0;

            TopNumber = 0;
            TopDecimal = 0;
            BottomNumber = 0;
            BottomDecimal = 0;
            TestSetup = 0;
            VAR = 0;
            Time = 0;

            // Short input leaves every field at zero, which makes the level 0.
            if (data != null && offset + MetersConst.Fluke1654RecordLen <= data.Length)
            {
                Set = int.Parse(data[offset + 0], System.Globalization.NumberStyles.HexNumber);
                Subset = int.Parse(data[offset + 1], System.Globalization.NumberStyles.HexNumber);
                Test = uint.Parse(data[offset + 2], System.Globalization.NumberStyles.HexNumber);
                TopNumber = int.Parse(data[offset + 3], System.Globalization.NumberStyles.HexNumber);
                TopDecimal = int.Parse(data[offset + 4], System.Globalization.NumberStyles.HexNumber);
                BottomNumber = int.Parse(data[offset + 5], System.Globalization.NumberStyles.HexNumber);
                BottomDecimal = int.Parse(data[offset + 6], System.Globalization.NumberStyles.HexNumber);
                TestSetup = uint.Parse(data[offset + 7], System.Globalization.NumberStyles.HexNumber);
                VAR = uint.Parse(data[offset + 8], System.Globalization.NumberStyles.HexNumber);
                Time = int.Parse(data[offset + 9], System.Globalization.NumberStyles.HexNumber);

                // The type has to come from TestSetup first, because both ids embed it.
                Type = FindType(TestSetup);
                ParentId = CalcId(Set, Subset, Type, 0);
                Id = CalcId(Set, Subset, Type, Test);
            }
        }

        public long Id { get; set; }
        public long ParentId { get; set; }
        public int Type { get; set; }
        public int Set { get; set; }
        public int Subset { get; set; }
        public uint Test { get; set; }

        public int TopNumber { get; set; }
        public int TopDecimal { get; set; }
        public int BottomNumber { get; set; }
        public int BottomDecimal { get; set; }
        public uint TestSetup { get; set; }
        public uint VAR { get; set; }
        public int Time { get; set; }
        /// <summary>
        /// Packs four values into one decimal number with four digits each. Set 2, subset 3, type 4
        /// and test 5 give 2000300040005; with test 0 they give the ParentId 2000300040000. A value
        /// of 10000 or more spills into the next slot.
        /// </summary>
        public long CalcId(int set, int subset, int type, uint test = 0)
        {
            return ((set * 10000L + subset) * 10000L + type) * 10000L + test;
        }

        /// <summary>
        /// Looks only at bits 10 to 12 of the setup word (mask 0x1c00) and maps their combinations
        /// to type ids. For example, 0x0C05 masks to 0xC00 and gives 4.
        /// </summary>
        private int FindType(uint testSetup)
        {
            int tt = -1;
            switch (testSetup & 0x1c00)
            {
                case 0x0:
                    tt = 15;
                    break;
                case 0x2000:
                    tt = 15;
                    break;
                case 0x400:
                    tt = 3;
                    break;
                case 0x800:
                    tt = 32;
                    break;
                case 0xc00:
                    tt = 4;
                    break;
                case 0x1000:
                    tt = 4;
                    break;
                case 0x1400:
                    tt = 5;
                    break;
                case 0x1800:
                    tt = 5;
                    break;
                case 0x1c00:
                    tt = 14;
                    break;
                default:
                    tt = -1;
                    break;
            }
            return tt;
        }

        /// <summary>
        /// Counts how many of Set, Subset, Type and Test are positive, stopping at the first one
        /// that is not. Set 1, Subset 0, Type 4 gives 1, and a Type of 0 or -1 stops the count at
        /// 2.
        /// </summary>
        public int GetLevel()
        {
            int level = 0;
            if (Set > 0)
            {
                level = 1;
                if (Subset > 0)
                {
                    level = 2;
                    if (Type > 0)
                    {
                        level = 3;
                        if (Test > 0)
                        {
                            level = 4;
                        }
                    }
                }
            }
            return level;
        }

        /// <summary>
        /// The symbol is Set/Subset/Test, and lp is the raw test number, which FlukeHelper.AddTest
        /// renumbers later. The decoded value goes to value1 for types 3, 14 and 32, to value3 for
        /// type 4, and into the circuit text for type 15; other types get no value. Any exception
        /// leaves the partly filled row with circuit set to ERROR instead of propagating.
        /// </summary>
        public m_values ParseMValue(AppSettings appSettings = null)
        {
            var mValue = new m_values();
            try
            {
                mValue.symbol = $"{Set}/{Subset}/{Test}";
                mValue.isgroup = 0;
                mValue.lp = (int)Test;
                mValue.lp_txt = $"{Test}";
                mValue.circuit = $"Pomiar {mValue.symbol}";
                mValue.type_id = FindType(TestSetup);
                DefaultValuesHelper.SetDefaultMValues(mValue, appSettings, null, null);

                switch (mValue.type_id)
                {
                    case 3:
                        mValue.value1 = DecodeValue(TopNumber, TopDecimal, TestSetup).Value;
                        mValue.description += DecodeValue(TopNumber, TopDecimal, TestSetup).Description;
                        break;
                    case 14:
                        mValue.value1 = DecodeValue(TopNumber, TopDecimal, TestSetup).Value;
                        mValue.description += DecodeValue(TopNumber, TopDecimal, TestSetup).Description;
                        break;
                    case 32:
                        mValue.value1 = DecodeValue(TopNumber, TopDecimal, TestSetup).Value;
                        mValue.description += DecodeValue(TopNumber, TopDecimal, TestSetup).Description;
                        break;
                    case 4:
                        mValue.value3 = DecodeValue(TopNumber, TopDecimal, TestSetup).Value;
                        mValue.description += DecodeValue(TopNumber, TopDecimal, TestSetup).Description;
                        break;
                    case 15:
                        mValue.circuit = $"Wartość zmierzona {DecodeValue(TopNumber, TopDecimal, TestSetup).Value}";
                        mValue.description += DecodeValue(TopNumber, TopDecimal, TestSetup).Description;
                        break;
                }

                CalculateValue.Calculate(mValue);

            }
            catch (Exception)
            {
                mValue.circuit = "ERROR";
            }
            return mValue;
        }

        /// <summary>
        /// The low two bits of dec give the number of decimal places, so number 1234 with dec 0x02
        /// gives 12.34. Bits 0x80, 0x40, 0x20 and 0x10 each set the value to -1 and append their
        /// text. Bit 0x08 appends " &gt; " with the value as it stands at that point and then sets
        /// -1, so number 200 with dec 0x09 gives the message " &gt; 20" and the value -1.
        /// </summary>
        private (double? Value, string Description) DecodeValue(int number, int dec, uint testSetup)
        {
            string message = string.Empty;

            double val = number;
            int dc = dec & 0x03;
            val /= Math.Pow(10, dc);
            if ((dec & 0x80) != 0)
            {
                val = -1;
                message += $" Error {dec}";
            }
            if ((dec & 0x40) != 0)
            {
                val = -1;
                message += $" ----";
            }
            if ((dec & 0x20) != 0)
            {
                val = -1;
                message += $"     ";
            }
            if ((dec & 0x10) != 0)
            {
                val = -1;
                message += $" (Incorrect)";
            }
            if ((dec & 0x08) != 0)
            {
                message += $" > {val}";
                val = -1;
            }

            return (val, message);
        }
    }
}
