/*
 * Turns a machine's hardware identifier into a product ID and checks a license code stored in the
 * registry against the keys that ID yields. GenProductId encodes the hardware ID plus a suffix
 * character by character, hashes it with MD5 and groups it in fours with dashes.
 * GenerateLicenseKey may alter that ID's tail for the special or pro kind, hashes it again and
 * formats it the same way. IsDraroNoBmsRegistered ties these steps together and records the
 * outcome and license kind in Globals.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace BridaVex.setup
{
    public class Licensing
    {

        /// <summary>
        /// IsDraroNoBmsRegistered assigns only Special and Pro; a match on the normal key leaves
        /// Globals.LicenseType as it was.
        /// </summary>
        public enum LicenseType
        {
            Normal = 0,  //nurmal version
            Special = 1,  // specialize version
            Pro = 2  // pro version
        }

        /// <summary>
        /// Runs HwIdHelper.exe from the plugin folder under the host's apps directory and returns
        /// its trimmed standard output. Any text on standard error, or a failure to start the
        /// process, comes back as a string prefixed "ERROR:" instead of an exception, and that
        /// string is then used like any other ID.
        /// </summary>
        public static string GetHardwareId()
        {
            try
            {
                string exePath = string.Format("{0}\\{1}\\HwIdHelper.exe",
                    Globals.vaProxy.AppsDir, Globals.PluginName);

                var psi = new ProcessStartInfo
                {
                    FileName = exePath,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using (var proc = Process.Start(psi))
                {
                    string output = proc.StandardOutput.ReadToEnd().Trim();
                    string error = proc.StandardError.ReadToEnd();
                    proc.WaitForExit();

                    if (!string.IsNullOrWhiteSpace(error))
                        throw new Exception("HwIdHelper error: " + error);

                    return output;
                }
            }
            catch (Exception ex)
            {
                return "ERROR:" + ex.Message;
            }
        }
        

        /// <summary>
        /// Asks WMI for the ProcessorId of the first Win32_Processor instance; with no instances
        /// the result stays the empty string.
        /// </summary>
        public static string GetHardwareIdOrg()
        {

            // Uses ManagementObjectSearcher class to retrieve a specified 
            // hardware key. This example uses the Win32_Processor hardware
            // class on the Win32 platform to retrive the Win32_processor's 
            // Processor ID.
            ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("Select ProcessorId From Win32_processor");
            ManagementObjectCollection moCollection = moSearcher.Get();
            // This example only uses the first instance of the Win32_Processor class
            // that is returned. WMI might return more than one instance of a particular
            // hardware class.
            string result = "";
            foreach (ManagementObject mo in moCollection)
            {
                result = mo["ProcessorId"].ToString();
                break; // just take the first one
            }
            return result;
        }

        /// <summary>
        /// The result is derived from GetHardwareId, so the same machine and suffix always produce
        /// the same ID.
        /// </summary>
        public static string GenProductId(string suffix = "", string licenseKind = "normal")
        {
            string hwid = GetHardwareId() + suffix;
            StringBuilder sb = new StringBuilder();
            int i = 1;
            if (licenseKind == "sp")
            {
                if(!(sb.Length < 8)){
                    sb.Remove(sb.Length - 8, 8);
                    sb.Append("_SPECIAL");
                }
            }
            if (licenseKind == "pro")
            {
                if (!(sb.Length < 8))
                {
                    sb.Remove(sb.Length - 4, 4);
                    sb.Append("_PRO");
                }
            }
            // 將 hwid 字串轉換為一組字元轉成ASC2 數值的16進位格式
            foreach (char c in hwid)
            {
                // The multiplier starts at 2 and rises by one per character, with four hex digits
                // each. For example, "AB" gives 'A' 65*2=130 as "0082" and 'B' 66*3=198 as "00C6",
                // so the string is "008200C6".
                int num = Convert.ToInt32(c) * (i + 1);
                string hexcode = num.ToString("X4");
                sb.Append(hexcode);
                i++;
            }

            // 再次 MD5，讓產品代碼成為不可逆、固定長度的代碼
            StringBuilder sb1 = new StringBuilder();
            string resultHwId = GetMd5Sum(sb.ToString());
            // MD5 gives 32 hex characters, so a dash before every fourth index after 0 yields
            // eight groups, e.g. "1A2B-3C4D-…", 39 characters in all.
            for (int i1 = 0; i1 < resultHwId.Length; i1++)
            {
                if (i1 != 0 && i1 % 4 == 0) //per 4 chars add "-"
                    sb1.Append('-');
                sb1.Append(resultHwId[i1]);
            }
            string result = sb1.ToString();
            return result;
        }

        /// <summary>
        /// Undoes the per-character step of GenProductId on its hex string before hashing. Dashes
        /// are removed, then each group of four hex digits is divided by 2, 3, 4 and so on, so
        /// "0082" becomes 130/2=65, 'A'. The dash-free length must be a multiple of four, or
        /// indexing past the end throws.
        /// </summary>
        public static string DecryptId(string idc)
        {
            string tmps = Regex.Replace(idc, "-", "");//remove '-'
            StringBuilder sb = new StringBuilder();
            int i = 2;
            for (int cnt = 0; cnt < tmps.Length; cnt += 4)
            {
                string hexcode = String.Format("{0}{1}{2}{3}", tmps[cnt], tmps[cnt + 1], tmps[cnt + 2], tmps[cnt + 3]);
                int num = Convert.ToInt32(hexcode, 16) / i;
                char c = (char)num;
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }


        /// <summary>
        /// For "sp", the last eight characters are replaced by "_SPECIAL"; for "pro", the last four
        /// are replaced by "_PRO". Both keep the ID's length, so a 39-character ID stays 39. IDs
        /// shorter than eight characters, and any other kind, are hashed unchanged, which makes the
        /// three kinds yield three different keys.
        /// </summary>
        public static string GenerateLicenseKey(string id, string licenseKind = "normal")
        {
            if (licenseKind == "sp")
            {
                if (!(id.Length < 8))
                {
                    id = id.Substring(0, id.Length - 8) + "_SPECIAL";
                }
            }
            else if (licenseKind == "pro")
            {
                if (!(id.Length < 8))
                {
                    id = id.Substring(0, id.Length - 4) + "_PRO";
                }
            }
            return FormatCode(GetMd5Sum(id));
        }

        /// <summary>
        /// Encoding.Unicode writes two bytes per character in UTF-16 little-endian order, which is
        /// why the buffer is twice the length. The 16 hash bytes become 32 uppercase hex digits.
        /// </summary>
        private static string GetMd5Sum(string productIdentifier)
        {
            Encoder enc = System.Text.Encoding.Unicode.GetEncoder();
            byte[] unicodeText = new byte[productIdentifier.Length * 2];
            enc.GetBytes(productIdentifier.ToCharArray(), 0, productIdentifier.Length, unicodeText, 0, true);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(unicodeText);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uppercases the input and splits it into groups of four joined by dashes. After each
        /// group, i jumps to the group's last index, and the loop's i++ moves it to the next
        /// group's start. The length must be a multiple of four, or the inner loop reads past the
        /// array.
        /// </summary>
        private static string FormatCode(string productIdentifier)
        {
            int PRODUCT_CODE_LENGTH = productIdentifier.Length;
            productIdentifier = productIdentifier.Substring(0, PRODUCT_CODE_LENGTH).ToUpper();
            char[] productIdChars = productIdentifier.ToCharArray();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < PRODUCT_CODE_LENGTH; i++)
            {
                int cnt = 0;
                for (int j = 0 + i; j < 4 + i; j++)
                {
                    sb.Append(productIdChars[j]);
                    cnt = j + 1;
                }
                // Stopping after the group that ends at the last character keeps a dash off the
                // end.
                if (cnt == PRODUCT_CODE_LENGTH) break;
                i = cnt - 1;
                sb.Append("-");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true and sets Globals.IsDraroNoBmsRegistered when the stored code equals any of
        /// the three keys; on a mismatch it returns false and changes no global.
        /// </summary>
        public static bool IsDraroNoBmsRegistered()
        {
            string productId = Licensing.GenProductId("DraroNo_BMS", "normal");

            // 生成三個版本的前導碼
            string normalKey = Licensing.GenerateLicenseKey(productId, "normal");
            string spOnlyKey = Licensing.GenerateLicenseKey(productId, "sp");
            string proOnlyKey = Licensing.GenerateLicenseKey(productId, "pro");

            // When no code is stored, this read writes and returns "unregistered", which never
            // matches a key.
            string regCode = MyRegistry.GetRegKeyVal("productCode");

            // 只要其中一個匹配就通過
            if (regCode == normalKey || regCode == spOnlyKey || regCode == proOnlyKey)
            {
                Globals.IsDraroNoBmsRegistered = true;
                if (regCode == spOnlyKey)
                {
                    Globals.LicenseType = Licensing.LicenseType.Special;
                }
                if (regCode == proOnlyKey)
                {
                    Globals.LicenseType = Licensing.LicenseType.Pro;
                }
                return true;
            }
            return false;
        }
    }
}
