/*
 * Turns a meter's test tree into measurement rows: each kind of test is mapped through MapCommon
 * with the app settings, and inspections and auto sequences recurse into their children. Rows are
 * appended depth-first, so a parent's row comes before its children's rows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Meters.Elsalix.Map;
using Ion.Sdk.Idi;

namespace SollaVex.Meters.Elsalix
{
    public partial class ElsalixSdk
    {
        /// <summary>
        /// Rows of one test: a single test's measurement rows, an inspection's verdict followed by
        /// the rows of its sub-items, and the rows of every test of an auto sequence in turn.
        /// </summary>
        private async Task<List<m_values>> GetMValuesFromTest(ITest test)
        {
            var result = new List<m_values>();
            // Stays null for a single test, or for any test kind no case matches, so those add no
            // child rows.
            IEnumerable<ITest> children = null;
            switch (test)
            {
                case SingleTest single:
                    result.AddRange(await MapCommon.GetMValue(single.Measurement, _appSettings));
                    break;
                case PredefinedInspection inspection:
                    result.Add(await MapCommon.GetInspMValue(inspection, _appSettings));
                    children = inspection.Children;
                    break;
                case ValidCustomInspection inspection:
                    result.Add(await MapCommon.GetValidCustomInspMValue(inspection, _appSettings));
                    children = inspection.Children;
                    break;
                case CustomInspection inspection:
                    result.Add(await MapCommon.GetCustomInspMValue(inspection, _appSettings));
                    children = inspection.Children;
                    break;
                // A sequence adds no row of its own, only the rows of its tests.
                case AutoSequence sequence:
                    children = sequence.Tests;
                    break;
            }

            // With no children, the empty list makes the loop run zero times.
            foreach (var child in children ?? new List<ITest>())
            {
                // Each child is awaited in turn, so rows keep the children's order.
                result.AddRange(await GetMValuesFromTest(child));
            }
            return result;
        }
    }
}
