using Microsoft.Win32;

namespace miroLio
{
    /// <summary>
    /// Static access to the settings key under HKLM, which a write creates if missing. Writing it
    /// needs administrator rights.
    /// </summary>
    public class wsCRegistry
    {
        private wsCRegistry()
        {
        }
        public static string ReadRegistry(string a_strName)
        {
            // Opened read-only, so reading needs no administrator rights; a missing key reads as
            // empty. Missing, empty and non-string values all come back as an empty string, never
            // null.
            using (RegistryKey oSubKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\CalbeMex\\StonManager"))
            {
                string strValue = (oSubKey == null) ? null : oSubKey.GetValue(a_strName, "") as string;
                if (string.IsNullOrEmpty(strValue) == true)
                {
                    return string.Empty;
                }
                return strValue;
            }
        }
	
        public static void WriteRegistry(string a_strName, string a_strValue)
        {
            CreateLocalMachineSubKey("SOFTWARE\\CalbeMex").Close();
            using (RegistryKey oSubKey = CreateLocalMachineSubKey("SOFTWARE\\CalbeMex\\StonManager"))
            {
                oSubKey.SetValue(a_strName, a_strValue);
            }
        }

        public static RegistryKey CreateLocalMachineSubKey(string a_strSubKey)
        {
            RegistryKey oSubKey = Registry.LocalMachine.OpenSubKey(a_strSubKey, true);
            if (oSubKey == null)
            {
                oSubKey = Registry.LocalMachine.CreateSubKey(a_strSubKey);
            }
            return oSubKey;
        }
    }
}
