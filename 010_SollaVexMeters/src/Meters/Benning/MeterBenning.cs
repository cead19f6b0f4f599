/*
 * Reads a Benning PV3 CSV export into the application's protocol model. GetDataFromFile skips the
 * first two lines and turns each row with more than 18 semicolon fields into a BenningResult. Map
 * then converts those rows into a start struct whose single child holds one m_values entry per
 * row. Struct ids come from a counter on the instance that keeps falling across calls, so several
 * files parsed by one MeterBenning get distinct negative ids.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Helpers;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace SollaVex.Meters.Meters.Benning
{
    public class MeterBenning : Meter
    {
        /// <summary>
        /// Next id for a new prot_struct. Map takes the current value and decrements it, so the
        /// first file gets -1 and -2, and a second file on the same instance gets -3 and -4.
        /// </summary>
        private int _last_struct_id = -1;

        public MeterBenning(AppSettings appSettings) : base(appSettings)
        {
            _meterType = MeterType.Benning_PV3;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Returns a list with exactly one prot, even when no row qualifies; in that case the child
        /// struct has no m_values. The prot keeps id -1 and uses the file path as its description.
        /// </summary>
        public async Task<List<prot>> GetDataFromFile(AppSettings appSettings, string fileName)
        {
            List<prot> results = new List<prot>();
            List<BenningResult> benningResults = new List<BenningResult>();
            using (StreamReader sr = new StreamReader(fileName))
            {
                prot prot = new prot();
                prot.id = -1;
                prot.object_description = fileName;

                // Both lines are read only to move past them. Their content is not checked here;
                // CsvHelper.GetMeterType is the code that inspects them to detect the format.
                string line0 = sr.ReadLine();//serial number
                string line1 = sr.ReadLine();//header

                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // No quoting is handled, so a semicolon inside a field shifts every later
                    // column. A blank line splits into one field and is dropped by the length
                    // check below.
                    string[] data = line.Split(';');
                    // Rows with 18 or fewer fields are skipped silently. The fields the mapping
                    // below reads are copied: the first seven, Irr, Ta and Tpv.
                    if(data.Length > 18)
                    {
                        BenningResult benningResult = new BenningResult();
                        if (!string.IsNullOrEmpty(data[0]))
                        {
                            benningResult.Index = data[0];
                        }
                        if (!string.IsNullOrEmpty(data[1]))
                        {
                            benningResult.TestType = data[1];
                        }
                        if (!string.IsNullOrEmpty(data[2]))
                        {
                            benningResult.Rpe = data[2];
                        }
                        if (!string.IsNullOrEmpty(data[3]))
                        {
                            benningResult.Voc = data[3];
                        }
                        if (!string.IsNullOrEmpty(data[4]))
                        {
                            benningResult.Isc = data[4];
                        }
                        if (!string.IsNullOrEmpty(data[5]))
                        {
                            benningResult.Riso = data[5];
                        }
                        if (!string.IsNullOrEmpty(data[6]))
                        {
                            benningResult.Viso = data[6];
                        }
                        // Columns 9 to 11 are Irr, Ta and Tpv in the header order. They are copied
                        // even when empty, and Map later skips the empty ones. Columns 7 and 8,
                        // Iclamp and ac/dc, are never read.
                        benningResult.Irr = data[9];
                        benningResult.Ta = data[10];
                        benningResult.Tpv = data[11];
                        benningResults.Add(benningResult);
                    }
                }

                prot_struct calibration = Map(prot, benningResults);
                prot.prot_struct.Add(calibration);


                results.Add(prot);
            }
            return results;
        }

        /// <summary>
        /// Builds the result tree for one file. prot is stored as the owner of both structs, but
        /// only the returned root has to be added to prot by the caller.
        /// </summary>
        private prot_struct Map(prot prot, List<BenningResult> results)
        {
            prot_struct structStart = new prot_struct { 
                id = _last_struct_id--, 
                prot = prot, 
                type = (int)prot_struct.type_prot_struct.start, 
                description = Resources.string_prots_results 
            };
            prot_struct structProtUkzPomiarCiagly = new prot_struct { 
                id = _last_struct_id--, 
                prot = prot, 
                type = (int)prot_struct.type_prot_struct.prot_ukz_pomiar_ciagly,
                description = ProtKindLang.GetDescription((int)prot_struct.type_prot_struct.prot_ukz_pomiar_ciagly) 
            };

            // Only the start node is returned, so the measurement node can be reached only through
            // this child link.
            structStart.prot_struct_childs.Add(structProtUkzPomiarCiagly);

            foreach (BenningResult benningResult in results)
            {
                // Each row maps Index to symbol and its readings to fixed slots: value1 Rpe,
                // value2 Irr, value3 Voc, value4 Isc, value5 Riso, value6 Ta, value7 Tpv. A slot
                // whose text is missing, unparsable or negative is not assigned.
                m_values mValues = new m_values { symbol = benningResult.Index };
                // All seven conversions below share this variable, and each one overwrites it
                // before testing. A failed field therefore never picks up a previous field's
                // number.
                double value = -1;
                if (!string.IsNullOrEmpty(benningResult.Rpe)) 
                {
                    // A point or a comma is read as the decimal separator, whatever the machine's
                    // culture. Unparsable text and negative readings are both left unset, because
                    // -1 is the failure marker.
                    value = double.TryParse(benningResult.Rpe.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value1 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Irr))
                {
                    // Example: Irr text "850,5" becomes "850.5", parses to 850.5 and goes to
                    // value2. Text "n/a" fails to parse, yields -1 and leaves value2 untouched.
                    value = double.TryParse(benningResult.Irr.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value2 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Voc))
                {
                    value = double.TryParse(benningResult.Voc.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value3 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Isc))
                {
                    value = double.TryParse(benningResult.Isc.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value4 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Riso))
                {
                    value = double.TryParse(benningResult.Riso.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value5 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Ta))
                {
                    value = double.TryParse(benningResult.Ta.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value6 = value;
                    }
                }
                if (!string.IsNullOrEmpty(benningResult.Tpv))
                {
                    value = double.TryParse(benningResult.Tpv.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1;
                    if (value >= 0)
                    {
                        mValues.value7 = value;
                    }
                }

                structProtUkzPomiarCiagly.m_values.Add(mValues);
            }

            return structStart;
        }
    }
}
