/*
 * Reads and writes string settings in the current user's registry under a fixed Software, company
 * and application subkey path, walking that path afresh on every call.
 */
using Microsoft.Win32;

namespace GraphicControls.Controls.Misc
{
    public class RegistryAccess
    {
        private const string SOFTWARE_KEY = "Software";
        private const string COMPANY_NAME = "PELBETRO";
        private const string APPLICATION_NAME = "I3-Pro";

        public static string GetStringRegistryValue(string key, string defaultValue)
        {
            // Opened read-only; a missing company or application subkey falls through to the
            // default instead of being created.
            RegistryKey currentKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, false);
            RegistryKey companyKey = currentKey.OpenSubKey(COMPANY_NAME, false);
            RegistryKey applicationKey;
            
            if (companyKey != null)
            {
                applicationKey = companyKey.OpenSubKey(APPLICATION_NAME, false);
                if (applicationKey != null)
                {
                    foreach (string valueName in applicationKey.GetValueNames())
                    {
                        // Exact, case-sensitive name match.
                        if (valueName == key)
                        {
                            return (string)applicationKey.GetValue(valueName);
                        }
                    }
                }
            }

            return defaultValue;
        }

        public static void SetStringRegistryValue(string key, string stringValue)
        {
            // Writable, since CreateSubKey below needs write access on this key.
            RegistryKey currentKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, true);
            RegistryKey companyKey;
            RegistryKey applicationKey;

            // CreateSubKey opens an existing subkey or creates a new one, so repeated calls reuse
            // the same path.
            companyKey = currentKey.CreateSubKey(COMPANY_NAME);
            if (companyKey != null)
            {
                applicationKey = companyKey.CreateSubKey(APPLICATION_NAME);
                if (applicationKey != null)
                {
                    applicationKey.SetValue(key, stringValue);
                }
            }
        }
    }
}
