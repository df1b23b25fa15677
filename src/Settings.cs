using Microsoft.Win32;

namespace AutoText
{
    /// <summary>
    /// The user's options and counters, kept between runs under HKEY_CURRENT_USER\Software\AutoText.
    /// </summary>
    internal static class Settings
    {
        private const string KeyName = @"Software\AutoText";

        public static bool DisableSound
        {
            get { return GetValue("DisableSound") != 0; }
            set { SetValue("DisableSound", value ? 1 : 0); }
        }

        public static bool WaitForSeparator
        {
            get { return GetValue("WaitForSeparator") != 0; }
            set { SetValue("WaitForSeparator", value ? 1 : 0); }
        }

        public static int SnippetsExpanded
        {
            get { return GetValue("SnippetsExpanded"); }
            set { SetValue("SnippetsExpanded", value); }
        }

        public static int CharsSaved
        {
            get { return GetValue("CharsSaved"); }
            set { SetValue("CharsSaved", value); }
        }

        private static int GetValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return key == null ? 0 : (int)key.GetValue(name, 0);
            }
        }

        private static void SetValue(string name, int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(name, value);
            }
        }
    }
}
