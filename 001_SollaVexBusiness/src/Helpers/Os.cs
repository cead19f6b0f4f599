using System;
using System.Linq;
using System.Management;

namespace SollaVex.Business.Helpers
{
    /// <summary>
    /// Facts about the operating system the program runs on.
    /// </summary>
    public static class Os
    {
        /// <summary>
        /// True on a Windows Server edition (Win32_OperatingSystem.ProductType other than 1,
        /// workstation).
        /// </summary>
        public static bool IsWindowsServer()
        {
            using (var searcher = new ManagementObjectSearcher("SELECT ProductType FROM Win32_OperatingSystem"))
            {
                var os = searcher.Get().Cast<ManagementObject>().FirstOrDefault();
                return os != null && Convert.ToUInt32(os["ProductType"]) != 1;
            }
        }
    }
}
