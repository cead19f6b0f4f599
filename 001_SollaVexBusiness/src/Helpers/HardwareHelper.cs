/*
 * Gathers serial numbers of the machine's disks and volumes into a hardware identifier.
 * GetHardwareIdString joins the following with ';', in this order: USB drive ids (prefix U),
 * physical media serials (prefix H), the serial of a removable volume labelled PROTON, and the C:
 * volume serial (prefix C). GetIds keeps only the first USB id and the PROTON volume serial.
 * Failing WMI, drive and Win32 calls are caught, so a failing source adds no entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace SollaVex.Business.Helpers
{
    public class HardwareIds
    {
        public string idUsbSn;
        public string idVolumeId;

        /// <summary>
        /// Joins the parts with '-' only when the USB part is non-empty. 'UABC12345' and '0A1B2C3D'
        /// give 'UABC12345-0A1B2C3D', a null USB part gives just the volume id, and two nulls give
        /// an empty string.
        /// </summary>
        public string ToStirng()
        {
            var retVal = idUsbSn;
            if (!string.IsNullOrEmpty(retVal))
            {
                retVal += "-";
            }
            retVal += idVolumeId;

            return retVal;
        }
    }

    public static class HardwareHelper
    {

        /// <summary>
        /// Win32 call that fills the volume serial. A zero return means failure, which GetVolumeId
        /// checks, and only the serial is used afterwards.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(
            string PathName,
            StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize,
            ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength,
            ref UInt32 FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            UInt32 FileSystemNameSize
        );


        public static string GetHardwareIdString()
        {
            var idStrings = new List<string>();

            var usbIds = GetUsbIds();
            if (usbIds != null)
            {
                idStrings.AddRange(usbIds);
            }

            var physicalIds = GetPhysicalIds();
            if (physicalIds != null)
            {
                idStrings.AddRange(physicalIds);
            }

            // FindProtonVolume returns null when no such drive exists; GetVolumeId then returns
            // null, so no entry is added.
            var vid = FindProtonVolume();
            var vidw = GetVolumeId(vid);
            if (vidw != null)
            {
                idStrings.Add(vidw);
            }

            var vid2 = GetVolumeId("C:\\");
            if (vid2 != null)
            {
                // The C prefix keeps the system volume serial apart from the PROTON volume serial,
                // which has the same eight-hex-digit form.
                vid2 = string.Format("C{0}", vid2);
                idStrings.Add(vid2);
            }

            var retVal = String.Join(";", idStrings);
            return retVal;
        }

        public static HardwareIds GetIds()
        {
            var retVal = new HardwareIds();
            var usbIds = GetUsbIds();
            // GetUsbIds always returns a list, possibly empty, so with no USB drive idUsbSn is
            // null.
            retVal.idUsbSn = usbIds.FirstOrDefault();
            retVal.idVolumeId = GetVolumeId(FindProtonVolume());
            return retVal;

        }

        /// <summary>
        /// Each USB storage drive can add two ids: its physical media serial and a serial parsed
        /// from its PnP device id. An exception on one drive skips only the rest of that drive, and
        /// an exception in the query returns the ids found so far.
        /// </summary>
        private static List<string> GetUsbIds()
        {

            Regex nonAlphaNumericAndSpaceRegex = new Regex("[^a-zA-Z0-9 -]");

            var idStrings = new List<string>();

            try
            {
                const string qeryDiskDrive = "SELECT * FROM Win32_DiskDrive WHERE PNPDeviceID LIKE 'USBSTOR%'";

                var queryObj = new ManagementObjectSearcher(qeryDiskDrive);
                foreach (ManagementObject item in queryObj.Get())
                {
                    try
                    {


                        ManagementObject usbPhysicalDisk = new ManagementObject("Win32_PhysicalMedia.Tag='" + item["DeviceID"] + "'");
                        // If SerialNumber is missing, ToString throws and the catch below skips
                        // this drive, so its PnP id is not examined either.
                        string serialNo = usbPhysicalDisk["SerialNumber"].ToString();
                        serialNo = nonAlphaNumericAndSpaceRegex.Replace(serialNo, "");
                        if (string.IsNullOrEmpty(serialNo) == false)
                        {
                            idStrings.Add("U" + serialNo);
                        }

                        var sn = GetSerialFromPnPDeviceId(item["PnPDeviceId"]?.ToString());
                       
                        if (sn?.Length > 7)
                        {
                            idStrings.Add(sn);
                        }

                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {
            }

            return idStrings;
        }

        /// <summary>
        /// Trace for 'USBSTOR\DISK&amp;VEN_X&amp;PROD_Y&amp;REV_1.0\1234567890AB&amp;0': the
        /// second-to-last '&amp;' part is 'REV_1.0\1234567890AB'. The text after the backslash,
        /// minus its last character, is '1234567890A', so the result is 'U1234567890A'. Without a
        /// backslash, IndexOf gives -1 and the part is taken from its start.
        /// </summary>
        private static string GetSerialFromPnPDeviceId(string pnPDeviceId)
        {
            string retVal = null;

            try
            {
                const int minLength = 8;
                if (string.IsNullOrEmpty(pnPDeviceId))
                {
                    return null;
                }
                var id = pnPDeviceId.Split('&');
                if (id != null)
                {
                    if (id.Length < 3)
                    {
                        return null;
                    }
                }
                retVal = id[id.Length - 2];

                // Parts shorter than nine characters are rejected before cutting, and results
                // shorter than eight are rejected after it.
                if (retVal?.Length < (minLength + 1))
                {
                    return null;
                }

                int start = retVal.IndexOf("\\") + 1;
                int lenght = retVal.Length - start;
                lenght--;
                retVal = retVal.Substring(start, lenght);

                if (retVal?.Length < minLength)
                {
                    return null;
                }
                retVal = "U" + retVal;
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Turns each Win32_PhysicalMedia entry with a serial into 'H' plus that serial, with
        /// symbols and spaces removed. Any error ends the scan and returns what was collected.
        /// </summary>
        private static List<string> GetPhysicalIds()
        {

            Regex nonAlphaNumericAndSpaceRegex = new Regex("[^a-zA-Z0-9 -]");

            var idStrings = new List<string>();

            try
            {

                const string qeryDiskDrive = "SELECT * FROM Win32_PhysicalMedia WHERE SerialNumber<>null";

                var queryObj = new ManagementObjectSearcher(qeryDiskDrive);
                foreach (ManagementObject item in queryObj.Get())
                {
                    var physicalDisk = new ManagementObject("Win32_PhysicalMedia.SerialNumber='" + item["SerialNumber"] + "'");
                    if (physicalDisk != null)
                    {
                        // Read from the query result; a missing property gives null and the entry
                        // is skipped.
                        var serialNo = TryGetProperty(item, "SerialNumber");

                        if (serialNo != null)
                        {
                            string serialNoStr = serialNo.ToString();

                            serialNoStr = nonAlphaNumericAndSpaceRegex.Replace(serialNoStr, "");
                            serialNoStr = serialNoStr.Replace(".", "");
                            serialNoStr = serialNoStr.Replace("_", "");
                            // Spaces are dropped here although the regex keeps them, so 'WD 12-34'
                            // becomes 'HWD12-34'; hyphens remain.
                            serialNoStr = serialNoStr.Replace(" ", "");
                            idStrings.Add("H" + serialNoStr);


                        }

                    }
                }


            }
            catch (Exception)
            {
            }

            return idStrings;
        }

        /// <summary>
        /// Returns the root name, such as 'E:\', of the first ready removable drive whose label is
        /// PROTON in any letter case. Returns null when none matches or enumeration fails.
        /// </summary>
        private static string FindProtonVolume()
        {

            try
            {
                var drives = DriveInfo.GetDrives();
                foreach (var drive in drives)
                {
                    if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    {
                        var isProton = drive.VolumeLabel?.ToUpper()?.Equals("PROTON");
                        if (isProton.GetValueOrDefault())
                        {
                            return (drive.Name);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Returns the volume serial as eight uppercase hex digits, so 0x0A1B2C3D becomes
        /// '0A1B2C3D'. Returns null for an empty argument or a failed call.
        /// </summary>
        private static string GetVolumeId(string drive_letter)
        {
            uint serialNum = 0;
            uint serialNumNotUsed = 0;
            StringBuilder volumelabel = new StringBuilder(256);
            uint volflags = 0;
            StringBuilder fs = new StringBuilder(256);

            if (string.IsNullOrEmpty(drive_letter))
            {
                return null;
            }

            try
            {
                var di = new DriveInfo(drive_letter);

                var driveReady = GetVolumeInformation(drive_letter, volumelabel, (UInt32)volumelabel.Capacity, ref serialNum, ref serialNumNotUsed, ref volflags, fs, (UInt32)fs.Capacity);

                if (driveReady == 0)
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // No such drive, or no kernel32 (not Windows): this source is skipped like a
                // failed call.
                return null;
            }
            var volId = serialNum.ToString("X8");
            return volId;
        }

        /// <summary>
        /// GetPropertyValue throws ManagementException for an unknown property, and that case
        /// returns null; other exceptions still propagate.
        /// </summary>
        private static object TryGetProperty(this ManagementObject wmiObj, string propertyName)
        {
            try
            {
                return wmiObj.GetPropertyValue(propertyName);
            }
            catch (ManagementException)
            {
                return null;
            }
        }

    }
}
