using System;
using System.Collections.Generic;
using System.IO;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// The user's settings, kept by key in settings.dat in the application data folder.
    /// </summary>
    public class AppDataUserSettingsUtils
    {
        private const string SETTINGS_FILE_NAME = "settings.dat";
        private static object _locker = new object();

        /// <summary>
        /// A key never written, or holding a value of another type, gives the default.
        /// </summary>
        public static T ReadValue<T>(string key, T defaultValue)
        {
            object value;
            if (ReadSettings().TryGetValue(key, out value) && value is T)
            {
                return (T)value;
            }
            return defaultValue;
        }

        public static void WriteValue<T>(string key, T value)
        {
            lock (_locker)
            {
                Dictionary<string, object> settings = ReadSettings();
                settings[key] = value;
                WriteSettings(settings);
            }
        }

        /// <summary>
        /// A missing or unreadable file gives no settings, so every key reads its default.
        /// </summary>
        public static Dictionary<string, object> ReadSettings()
        {
            lock (_locker)
            {
                try
                {
                    string filePath = Path.Combine(CommonUtils.GetAppDataDir(), SETTINGS_FILE_NAME);
                    if (File.Exists(filePath))
                    {
                        return (Dictionary<string, object>)SerializationUtils.Deserialize(File.ReadAllBytes(filePath));
                    }
                }
                catch (Exception ex)
                {
                    CommonUtils.LogError(ex.ToString());
                }
                return new Dictionary<string, object>();
            }
        }

        public static void WriteSettings(Dictionary<string, object> settings)
        {
            lock (_locker)
            {
                string filePath = Path.Combine(CommonUtils.GetAppDataDir(), SETTINGS_FILE_NAME);
                File.WriteAllBytes(filePath, SerializationUtils.Serialize(settings));
            }
        }
    }
}
