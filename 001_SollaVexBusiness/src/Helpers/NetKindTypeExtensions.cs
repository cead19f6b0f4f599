/*
 * Maps the three TN network kinds to hyphenated display names; any other value, such as TT or IT,
 * falls back to its enum name.
 */
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Business.Helpers;

public static class NetKindTypeExtensions
{
    public static string ToFriendlyString(this NetKindType net)
    {
        return net switch
        {
            NetKindType.TNC => "TN-C",
            NetKindType.TNS => "TN-S",
            NetKindType.TNCS => "TN-C-S",
            _ => net.ToString()
        };
    }
}
