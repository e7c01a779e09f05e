/*
 * Reads and writes string values under a per-user key whose path ends in Globals.LicenseRegKey,
 * using the 64-bit registry view. Both methods create the key when it is missing.
 */
using Microsoft.Win32;

namespace BridaVex.setup
{
    public class MyRegistry
    {
        public static string GetRegKeyVal(string subKey)
        {
            string aKey = "SOFTWARE\\DraroNo\\"+Globals.LicenseRegKey;
            RegistryKey lmkRead = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            var kRead = lmkRead.OpenSubKey(aKey, true);

            if (kRead == null)
                kRead = lmkRead.CreateSubKey(aKey);

            // A missing value is first written as "unregistered", so the getter never returns null
            // and the value exists afterwards.
            if (kRead.GetValue(subKey) == null)
                kRead.SetValue(subKey, "unregistered");

            return kRead.GetValue(subKey).ToString();
        }
        public static void SetRegKeyVal(string subKey,string val="unregistered")
        {
            string aKey = "SOFTWARE\\DraroNo\\" + Globals.LicenseRegKey;

            RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            RegistryKey kWrite = baseKey.OpenSubKey(aKey, writable: true) ?? baseKey.CreateSubKey(aKey);
            kWrite?.SetValue(subKey, val);
        }
    }
}
