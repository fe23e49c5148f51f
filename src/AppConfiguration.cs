using System.Configuration;

namespace LANVITO
{
    /// <summary>
    /// The program's settings, kept in the appSettings of LANVITO.exe.config beside the exe. The
    /// file is read afresh on every call, so a value saved earlier in the same run is seen. The
    /// forms' workers read it while the screens save to it, so one call at a time touches the file.
    /// </summary>
    public static class AppConfiguration
    {
        static readonly object fileLock = new object();

        static Configuration Open()
        {
            return ConfigurationManager.OpenExeConfiguration(typeof(AppConfiguration).Assembly.Location);
        }

        /// <summary>The saved value, or "" when the key is not there.</summary>
        public static string GetAppConfig(string key)
        {
            lock (fileLock)
            {
                KeyValueConfigurationElement setting = Open().AppSettings.Settings[key];
                return setting == null ? "" : setting.Value;
            }
        }

        /// <summary>The delayspeed setting (10 = normal speed); 10 when it is left empty.</summary>
        public static int GetDelaySpeed()
        {
            string delayspeed = GetAppConfig("delayspeed");
            return delayspeed.Length > 0 ? int.Parse(delayspeed) : 10;
        }

        public static void SetAppConfig(string key, string value)
        {
            lock (fileLock)
            {
                Configuration config = Open();
                if (config.AppSettings.Settings[key] == null)
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                else
                {
                    config.AppSettings.Settings[key].Value = value;
                }
                config.Save(ConfigurationSaveMode.Modified);
            }
        }
    }
}
