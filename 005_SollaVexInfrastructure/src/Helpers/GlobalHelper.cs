using System;
using System.Reflection;

namespace SollaVex.Infrastructure.Helpers
{
    public static class GlobalHelper
    {
        public static string GetApplicationName(bool full = false)
        {
            var _name = Assembly.GetExecutingAssembly().GetName().Name;
            if (full)
            {
                _name = Language.Resources.string_common_proton_namefull;
            }
            else
            {
                _name = Language.Resources.string_common_proton_name;
            }
            var ver = Assembly.GetExecutingAssembly().GetName().Version;
            // Minor and Build are padded to two digits and Revision is left out. Version 3.5.7
            // gives "<name> <ver>. 3.05.07".
            return string.Format("{0} {1}. {2}.{3:00}.{4:00}", _name, Language.Resources.string_common_ver, ver.Major, ver.Minor, ver.Build);
        }
    }
}
