/*
 * Lazily yields five fixed Value/Text pairs for the network kinds in a set order. Text is the raw
 * enum name, not the hyphenated form from ToFriendlyString, and a new enum member appears only
 * once a line is added here.
 */
using SollaVex.Business.ApplicationSettings;
using System.Collections.Generic;

namespace SollaVex.Business.Helpers
{
    public static class NetKindTypeHelper
    {
        public static IEnumerable<object> Get()
        {
            
            yield return new { Value = ((int)NetKindType.TNC), Text = NetKindType.TNC.ToString() };
            yield return new { Value = ((int)NetKindType.TNS), Text = NetKindType.TNS.ToString() };
            yield return new { Value = (int)NetKindType.TNCS, Text = NetKindType.TNCS.ToString() };
            yield return new { Value = ((int)NetKindType.TT), Text = NetKindType.TT.ToString() };
            yield return new { Value = ((int)NetKindType.IT), Text = NetKindType.IT.ToString() };
        }

    }
}
