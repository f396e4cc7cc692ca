/*
 * Stores and reads named values under a per-user registry key, which is opened or created once
 * when the class is first used.
 */
using Microsoft.Win32;

namespace MiraViaCommon
{
    public class Configuration
    {
        public static void SetValue(string Name, object Value)
        {
            _key.SetValue(Name, Value);
        }
        public static object GetValue( string Name)
        {
            return _key.GetValue(Name);
        }

        private static RegistryKey _key = 
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MiraVia\Common");
    }
}
