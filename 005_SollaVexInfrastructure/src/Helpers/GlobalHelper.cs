using System;
using System.Reflection;

namespace SollaVex.Infrastructure.Helpers
{
    public static class GlobalHelper
    {
        public static string GetApplicationName(bool isLongVersion = false, bool omitRevision = true)
        {
            var _name = Assembly.GetExecutingAssembly().GetName().Name;
            if (isLongVersion)
            {
                _name = Language.Resources.string_common_proton_namefull;
            }
            else
            {
                _name = Language.Resources.string_common_proton_name;
            }
            var ver = Assembly.GetExecutingAssembly().GetName().Version;
            // Minor and Build are padded to two digits and Revision is left out unless omitRevision
            // is false. Version 3.5.7.2 gives "<name> <ver>. 3.05.07", or "<name> <ver>. 3.05.07.2".
            var result = string.Format("{0} {1}. {2}.{3:00}.{4:00}", _name, Language.Resources.string_common_ver, ver.Major, ver.Minor, ver.Build);
            return omitRevision ? result : result + "." + ver.Revision;
        }
    }
}
