/*
 * Detects which meter produced a CSV file by reading only its first two lines. Fluke is recognised
 * from the column header in the first line. Benning is recognised from a serial-number first line
 * together with its column header in the second line. Anything else yields MeterType.None.
 */
using SollaVex.Meters.Helpers;
using System.IO;

namespace SollaVex.Meters.Meters.Helpers
{
    public static class CsvHelper
    {
        /// <summary>
        /// Zwraca typ miernika na podstawie nagłówka pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        /// <returns>Typ miernika</returns>
        public static MeterType GetMeterType(string fileName)
        {
            MeterType result = MeterType.None;
            using (StreamReader sr = new StreamReader(fileName))
            {
                string line0 = sr.ReadLine(),
                        line1 = sr.ReadLine();
                // There are four accepted Fluke header variants, which differ in column naming and
                // language. StartsWith lets a file with extra trailing columns still match, and
                // all four variants map to Fluke_1664FC.
                if (line0.StartsWith("Captured Date,Level A,Description level A,Level B,Description level B,Level C,Description level C,Test Function,Configuration,Primary Reading,Sub Reading 1,Sub Reading 2,Sub Reading 3,Sub Reading 4,Sub Reading 5,Sub Reading 6,Remarks,Notes,Asset,Work Order,User ID,Model Number,Tool Name,Serial Number")
                    || line0.StartsWith("Capture Date,Level A,Description level A,Level B,Description level B,Level C,Description level C,Test Function,Configuration,Primary Measurement,Sub Measurement 1,Sub Measurement 2,Sub Measurement 3,Sub Measurement 4,Sub Measurement 5,Sub Measurement 6,Remark,Notes,Asset,Work Order,User ID,Model Number,Tool Name,Serial Number")
                    || line0.StartsWith("Captured Date,Level A,Description level A,Level B,Description level B,Level C,Description level C,Funkcja testu,Konfiguracja,Primary Reading,Sub Reading 1,Sub Reading 2,Sub Reading 3,Sub Reading 4,Sub Reading 5,Sub Reading 6,Remarks,Uwagi,Zasób,Zlecenie pracy,User ID,Model Number,Tool Name,Numer seryjny")
                    || line0.StartsWith("Data rejestracji,Level A,Description level A,Level B,Description level B,Level C,Description level C,Test Function,Konfiguracja,Primary Measurement,Sub Measurement 1,Sub Measurement 2,Sub Measurement 3,Sub Measurement 4,Sub Measurement 5,Sub Measurement 6,Remark,Uwagi,Zasób,Zlecenie pracy,ID użytkownika,Numer modelu,Nazwa narzędzia,Numer seryjny"))
                {
                    result = MeterType.Fluke_1664FC;
                }
                else if (line0?.StartsWith("Serial no;") == true && line1?.StartsWith("Index;TestType;Rpe (Ohm);Voc (VDC);Isc (ADC);Riso (MOhm);Viso (V);Iclamp (Amp);ac/dc;Irr (W/m2);Ta (C);Tpv (C);HH:MM:SS;DD/MM/YYYY;FF;Vmpp (V);Impp(A);IVCurve") == true)
                {
                    result = MeterType.Benning_PV3;
                }
            }
            return result;
        }
    }
}
