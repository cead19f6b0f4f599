/*
 * Decides which license tier the installation holds and whether the activation code's date covers
 * a required value. GetLicenseType is the entry point: it trims and validates a user, stores it in
 * the shared static field, recognises the code's shape, then rebuilds the expected code from the
 * user's details for each semicolon-separated hardware id and accepts the tier on the first match.
 * HaveLic, HaveSupport, HaveSupportToDate and HaveLicenseForKind read that stored user. Until
 * GetLicenseType has stored one, they fall back to the Demo tier and the default code date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;

namespace SollaVex.Business.Helpers
{
    public static class LicenseHelper
    {
        /// <summary>
        /// The last user that passed ValidateUser in GetLicenseType, held even when its code did
        /// not match; a successful match also rewrites its HardwareId to the single matching id.
        /// </summary>
        private static ProtonUser _protonUser;

        /// <summary>
        /// Re-runs GetLicenseType on the stored user and compares tiers by enum order. A
        /// requiredSupportTime of 0 skips the date check; otherwise the code date must be at least
        /// that value. With refreshId the stored hardware id is first replaced by this machine's
        /// id, so only that id can match.
        /// </summary>
        public static bool HaveLic(bool refreshId = false, LicenseType licenseType = LicenseType.Lumo,
            int requiredSupportTime = 0)
        {
            var result = false;


            if (_protonUser == null)
                return false;

            if (refreshId)
                _protonUser.HardwareId = HardwareHelper.GetHardwareIdString();

            if (GetLicenseType(_protonUser) >= licenseType)
            {
                if (requiredSupportTime == 0)
                {
                    result = true;
                }
                else if (requiredSupportTime <= GetCodeDate(_protonUser?.ProtonCode))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// A null user, or one failing ValidateUser, yields Demo and leaves the stored user
        /// unchanged.
        /// </summary>
        public static LicenseType GetLicenseType(ProtonUser user = null)
        {
            if (user == null)
                return LicenseType.Demo;

            // CleanUser trims in place and returns the same instance, so the caller's object and
            // the stored one are shared.
            user=CleanUser(user);
            if (!ValidateUser(user))
                return LicenseType.Demo;

            _protonUser = user;


            var codeVersion = CodeVersion(user.ProtonCode);
            
            if (codeVersion == CodeVersionType.Code5Ekspert)
            {
                // Ids are tried in order, and the first that reproduces the code is written back
                // as the only hardware id, so later calls check just that id.
                foreach (var item in user.HardwareId?.Split(';')?.ToList())
                {
                    if (CheckCode5Ekspert(user, item))
                    {
                        user.HardwareId = item;
                        return LicenseType.Expert;
                    }
                }

                return LicenseType.Demo;
            }
            
            if (codeVersion == CodeVersionType.Code5Pro)
            {
                foreach (var item in user.HardwareId?.Split(';')?.ToList())
                {
                    if (CheckCode5Pro(user, item))
                    {
                        // A matching Pro code still gives Demo on an MS SQL Server connection
                        // whose server name does not start with localhost (a null name counts as
                        // not local), on a Windows Server OS, or when the code date is below 2204.
                        if (
                            (user.ProtonConnectionType == ProtonConnectionType.MsSqlServer &&
                             !(user.ProtonConnectionDbServer?.StartsWith("localhost") ?? false)) ||
                            (Os.IsWindowsServer() || (GetCodeDate(_protonUser?.ProtonCode) < 2204)))
                            return LicenseType.Demo;

                        user.HardwareId = item;
                        return LicenseType.Pro;
                    }
                }

                return LicenseType.Demo;
            }


            // Code4Pro, Code3Pro and unrecognised codes all end here.
            return LicenseType.Demo;
        }

        /// <summary>
        /// Builds the current value as 100 times the year's last two digits plus the month, e.g.
        /// 2312, and raises it to at least 2403, so a code date below 2403 never has support.
        /// </summary>
        public static bool HaveSupport()
        {
            var result = false;
            const int minDate = 2403;
            var fi = minDate;

            fi = 100 * (DateTime.Now.Year % 2000) + DateTime.Now.Month;
            if (fi < minDate)
                fi = minDate;

            if (fi <= GetCodeDate(_protonUser?.ProtonCode))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// A licDate of 0 or less gives false; with no stored user only licDates up to the default
        /// 1301 pass.
        /// </summary>
        public static bool HaveSupportToDate(int licDate = 0)
        {
            var result = false;

            if (licDate > 0)
                result = GetCodeDate(_protonUser?.ProtonCode) >= licDate;

            return result;
        }

        public static void ExceptionIfDemo(bool isDemo, bool condition, string message)
        {
            if (isDemo && condition)
                throw new Exception(message);
        }


        /// <summary>
        /// Rebuilds the expected Expert code and compares it with ProtonCode. The template keeps
        /// the dashes and the trailing code date, and each four-letter group is filled from one
        /// input: hardware id, UserName1 plus code date, UserName2, then street, zip and post
        /// joined. Each group position is (i+1)%4, so later bytes overwrite earlier ones and only
        /// the last up to four bytes of an input fill its group.
        /// </summary>
        private static bool CheckCode5Ekspert(ProtonUser user, string hardwareId)
        {
            var result = false;
            var v1 = 0;
            var v2 = 0;
            var v3 = 0;
            var v4 = 0;
            var v5 = 0;
            var i = 0;

            var cd = GetCodeDate(user.ProtonCode).ToString();


            // Twenty characters of spaces and dashes, so the dashes fall at 4, 9, 14 and 19 and
            // the date starts at 20, where GetCodeDate reads it back.
            var sd = "    -    -    -    -" + cd;

            var hardByte = StringToSByte(hardwareId);
            var name1Byte = StringToSByte(user.UserName1 + cd);
            var name2Byte = StringToSByte(user.UserName2);
            var addrByte = StringToSByte(user.UserStreet + user.UserZip + user.UserPost);
            var codeByte = StringToSByte(sd);


            // Bytes above 127 are negative as sbyte, so a sum and its remainder modulo 255 can be
            // negative; every character mixes in all four sums.
            for (i = 0; i < hardByte?.Length; i++)
                v1 += hardByte[i];

            for (i = 0; i < name1Byte?.Length; i++)
                v2 += name1Byte[i];

            for (i = 0; i < name2Byte?.Length; i++)
                v3 += name2Byte[i];
            for (i = 0; i < addrByte?.Length; i++)
                v4 += addrByte[i];

            v1 %= 255;
            v2 %= 255;
            v3 %= 255;
            v4 %= 255;

            for (i = 0; i < hardByte?.Length; i++)
            {
                // The XOR is masked to 7 bits, reduced modulo 25 and offset by 65, giving an
                // uppercase A to Y.
                codeByte[(i + 1) % 4] = (sbyte)((((hardByte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;
            for (i = 0; i < name1Byte?.Length; i++)
            {
                // Offsets 5, 10 and 15 skip over the dashes.
                codeByte[((i + 1) % 4) + 5]
                    = (sbyte)((((name1Byte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;
            for (i = 0; i < name2Byte?.Length; i++)
            {
                codeByte[((i + 1) % 4) + 10]
                    = (sbyte)((((name2Byte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;
            for (i = 0; i < addrByte?.Length; i++)
            {
                codeByte[((i + 1) % 4) + 15]
                    = (sbyte)((((addrByte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;

            var code = "";
            foreach (var item in codeByte)
            {
                code = code + Convert.ToChar(item);
            }

            // An empty input leaves its group as spaces, which never equals a code matching the
            // Code5Ekspert pattern.
            if (user.ProtonCode == code)
                result = true;

            return result;
        }

        /// <summary>
        /// Built like CheckCode5Ekspert except for the ranges: the second group is lowercase a to y
        /// (offset 97) and the third is digits 0 to 8 (modulo 9, offset 48), matching the Code5Pro
        /// pattern.
        /// </summary>
        private static bool CheckCode5Pro(ProtonUser user, string hardwareId)
        {
            var result = false;
            var v1 = 0;
            var v2 = 0;
            var v3 = 0;
            var v4 = 0;
            var v5 = 0;
            var i = 0;

            var cd = GetCodeDate(user.ProtonCode).ToString();


            var sd = "    -    -    -    -" + cd;

            var hardByte = StringToSByte(hardwareId);
            var name1Byte = StringToSByte(user.UserName1 + cd);
            var name2Byte = StringToSByte(user.UserName2);
            var addrByte = StringToSByte(user.UserStreet + user.UserZip + user.UserPost);
            var codeByte = StringToSByte(sd);


            for (i = 0; i < hardByte?.Length; i++)
                v1 += hardByte[i];

            for (i = 0; i < name1Byte?.Length; i++)
                v2 += name1Byte[i];

            for (i = 0; i < name2Byte?.Length; i++)
                v3 += name2Byte[i];
            for (i = 0; i < addrByte?.Length; i++)
                v4 += addrByte[i];

            v1 %= 255;
            v2 %= 255;
            v3 %= 255;
            v4 %= 255;

            for (i = 0; i < hardByte.Length; i++)
            {
                codeByte[(i + 1) % 4] = (sbyte)((((hardByte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;
            for (i = 0; i < name1Byte.Length; i++)
            {
                codeByte[((i + 1) % 4) + 5]
                    = (sbyte)((((name1Byte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 97);
            }

            v5 = 0;
            for (i = 0; i < name2Byte.Length; i++)
            {
                codeByte[((i + 1) % 4) + 10]
                    = (sbyte)((((name2Byte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 9) + 48);
            }

            v5 = 0;
            for (i = 0; i < addrByte.Length; i++)
            {
                codeByte[((i + 1) % 4) + 15]
                    = (sbyte)((((addrByte[i] ^ ((v5 + v1 + v2 + v3 + v4) % 255)) & 0x7F) % 25) + 65);
            }

            v5 = 0;

            var code = "";
            foreach (var item in codeByte)
            {
                code = code + Convert.ToChar(item);
            }

            if (user.ProtonCode == code)
                result = true;

            return result;
        }

        /// <summary>
        /// Parses the four characters at index 20. A null code, non-digits, or a code shorter than
        /// 24 characters (Substring throws and is caught) give 1301.
        /// </summary>
        private static int GetCodeDate(string protonCode)
        {
            var cd = 1301;
            try
            {
                if (!Int32.TryParse(protonCode?.Substring(20, 4), out cd))
                    cd = 1301;
            }
            catch (Exception)
            {
                cd = 1301;
            }

            return cd;
        }

        /// <summary>
        /// Classifies by shape only. Code5Ekspert is four uppercase groups plus four digits;
        /// Code5Pro is uppercase, lowercase, digit and uppercase groups plus four digits. Code4Pro
        /// and Code3Pro have no date group.
        /// </summary>
        private static CodeVersionType CodeVersion(string code)
        {
            if (System.Text.RegularExpressions.Regex.Match(code, @"^[A-Z]{4}-[A-Z]{4}-[A-Z]{4}-[A-Z]{4}-[0-9]{4}$")
                .Success)
            {
                return CodeVersionType.Code5Ekspert;
            }

            if (System.Text.RegularExpressions.Regex.Match(code, @"^[A-Z]{4}-[a-z]{4}-[0-9]{4}-[A-Z]{4}-[0-9]{4}$")
                .Success)
            {
                return CodeVersionType.Code5Pro;
            }

            if (System.Text.RegularExpressions.Regex.Match(code, @"^[A-Z]{4}-[a-z]{4}-[0-9]{4}-[A-Z]{4}$")
                .Success)
            {
                return CodeVersionType.Code4Pro;
            }

            if (System.Text.RegularExpressions.Regex.Match(code, @"^[A-Z]{4}-[0-9]{4}-[a-z]{4}-[A-Z]{4}$")
                .Success)
            {
                return CodeVersionType.Code3Pro;
            }

            return CodeVersionType.CodeNone;
        }


        /// <summary>
        /// Trims each text field in place, keeping nulls as null; the user must not be null, which
        /// GetLicenseType checks before calling.
        /// </summary>
        public static ProtonUser CleanUser(ProtonUser user)
        {
            user.UserName1 = user.UserName1?.Trim();
            user.UserName2 = user.UserName2?.Trim();
            user.UserStreet = user.UserStreet?.Trim();
            user.UserZip = user.UserZip?.Trim();
            user.UserPost = user.UserPost?.Trim();
            user.UserNip = user.UserNip?.Trim();
            user.HardwareId = user.HardwareId?.Trim();
            
            return user;
        }

        /// <summary>
        /// Minimum trimmed lengths are 3 for UserName1, street and post, 8 for UserName2 and
        /// HardwareId, 5 for zip and 9 for UserNip.
        /// </summary>
        private static bool ValidateUser(ProtonUser user)
        {
            if (user == null)
                return false;
            
            if (string.IsNullOrEmpty(user.UserName1) || (user.UserName1.Length < 3))
                return false;
            if (string.IsNullOrEmpty(user.UserName2) || (user.UserName2.Length < 8))
                return false;
            if (string.IsNullOrEmpty(user.UserStreet) || (user.UserStreet.Length < 3))
                return false;
            if (string.IsNullOrEmpty(user.UserZip) || (user.UserZip.Length < 5))
                return false;
            if (string.IsNullOrEmpty(user.UserPost) || (user.UserPost.Length < 3))
                return false;
            if (string.IsNullOrEmpty(user.UserNip) || (user.UserNip.Length < 9))
                return false;
            if (string.IsNullOrEmpty(user.HardwareId) || (user.HardwareId.Length < 8))
                return false;
            

            return true;
        }

        /// <summary>
        /// Replaces characters below 32 or above 128 with underscores and keeps 32 to 128
        /// inclusive.
        /// </summary>
        private static string RemoveNonAsci(string s)
        {
            var yw = "";
            foreach (var c in s)
            {
                if (c < 32 || c > 128)
                {
                    yw = yw + "_";
                }
                else
                {
                    yw = yw + c;
                }
            }

            return yw;
        }

        /// <summary>
        /// Encodes with the windows-1250 code page, so the bytes do not depend on the system
        /// culture, then reinterprets each byte as signed. Null or empty input returns null, which
        /// the check loops treat as no bytes.
        /// </summary>
        private static sbyte[] StringToSByte(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;

            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("windows-1250");

            var byt = new byte[s.Length];
            byt = encoding.GetBytes(s);
            var s1 = new sbyte[byt.Length];
            for (var i = 0; i < byt.Length; i++)
            {
                s1[i] = (sbyte)byt[i];
            }

            return s1;
        }


        /// <summary>
        /// Looks the kind up by its integer value; a null or unlisted kind gives false. Otherwise
        /// the tier, recomputed from the stored user, and the code date must both meet the entry.
        /// </summary>
        public static bool HaveLicenseForKind(int? kind)
        {
            var result = false;

            if (!kind.HasValue)
                return result;
            
            var requirements = GetKindRequirements()
                .Where(e => (int)e.ProtKind == kind).FirstOrDefault();

            if (requirements != null && (GetLicenseType(_protonUser) >= requirements.LicenseType))
            {
                if (GetCodeDate(_protonUser?.ProtonCode) >= requirements.SupportTime)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Ignores the user's own license; an unlisted kind gives false because the lifted
        /// comparison with null is false.
        /// </summary>
        public static bool NeedExpert(int? kind)
        {
            var result = false;
            if (!kind.HasValue)
                return result;
            
            var requirements = GetKindRequirements()
                .Where(e => (int)e.ProtKind == kind).FirstOrDefault();

            if (requirements?.LicenseType >= LicenseType.Expert)
            {
                result = true;
            }
            
            return result;
        }


        /// <summary>
        /// Minimum tier and minimum code date per kind, compared with the value GetCodeDate
        /// returns; the list is rebuilt on every call, and lookups take the first entry for a kind.
        /// </summary>
        private static List<KindRequirements> GetKindRequirements()
        {
            var requirements = new List<KindRequirements>
            {
                new KindRequirements(ProtDefinition.ProtKind.ProtKindTNC, LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindTNS,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSWZ,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRCD, LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindODBRCD,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindODGR,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindKABLE, LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindOSW,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindTOOLS,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSPAW, LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindPOCHR,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindLAN,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindUZIOM, LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindINSP,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRIURZ,LicenseType.Pro, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRWEZY, LicenseType.Expert, 1101),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSTYCZ,LicenseType.Pro, 1301),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindWYL,LicenseType.Pro, 1301),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRiZWARTE, LicenseType.Pro, 1301),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRiPODLOG,LicenseType.Pro, 1301),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindPAT,LicenseType.Pro, 1410),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindPPE, LicenseType.Expert, 1408),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindOSWT,LicenseType.Lumo, 1408),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindOSWL,LicenseType.Lumo, 1408),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSNTRRI, LicenseType.Expert, 1411),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSNTRRU,LicenseType.Expert, 1411),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRO,LicenseType.Pro, 1502),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSNUK, LicenseType.Expert, 1502),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSNUR,LicenseType.Expert, 1502),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSWZL,LicenseType.Pro, 1502),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindRLO, LicenseType.Pro, 1504),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindPNK,LicenseType.Expert, 1606),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSPR,LicenseType.Pro, 1703),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindPV, LicenseType.Expert, 1703),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindTRRI,LicenseType.Expert, 1706),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindAKU,LicenseType.Expert, 1706),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindDoc, LicenseType.Pro, 2001),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindBKR,LicenseType.Expert, 1901),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindSPD,LicenseType.Expert, 2209),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindJPG, LicenseType.Expert, 2209),
                new KindRequirements(ProtDefinition.ProtKind.ProtKindFELV,LicenseType.Pro, 2402)
            };
            return requirements;
        }
    }
}
