using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace TaskbarDock.API.FlyoutServices
{
    public static class Data
    {
        public static SettingsType LoadSettings<SettingsType>(string Guid)
        {
            return FlyoutDataStore.LoadSettings<SettingsType>(Guid);
        }

        public static void ResetSettings(string Guid)
        {
            FlyoutDataStore.ResetSettings(Guid);
        }

        public static void SaveSettings(string Guid, object Settings)
        {
            FlyoutDataStore.SaveSettings(Guid, Settings);
        }
    }

    /// <summary>
    /// Settings are stored as FlyoutData\&lt;guid&gt;.xml under the user's pinned Quick Launch
    /// folder. Each guid may also have a folder of the same name.
    /// </summary>
    internal class FlyoutDataStore
    {
        public static readonly string WindowsPinnedLinksFolder = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Microsoft\Internet Explorer\Quick Launch\User Pinned");
        public static readonly string FlyoutSettingsFolder = Path.Combine(WindowsPinnedLinksFolder, "FlyoutData");

        /// <summary>
        /// Gets the serialized settings object from disk for the given Guid.
        /// </summary>
        /// <typeparam name="SettingsType">The type for the settings.</typeparam>
        /// <param name="Guid">The guid of the settings file to load.</param>
        /// <returns></returns>
        public static SettingsType LoadSettings<SettingsType>(string Guid)
        {
            string filename = GetSettingsFile(Guid);

            SettingsType Loaded = default(SettingsType);
            try
            {
                object deserialized = ObjectSerializer.Deserialize(typeof(SettingsType), filename);
                if (deserialized != null) Loaded = (SettingsType)deserialized;
            }
            catch (Exception ex) { Trace.WriteLine("Error loading settings for Guid '" + Guid + "':" + ex.Message); }

            /* try to create new settings if no data loaded */
            try
            {
                // For value types, Loaded is never null, so a failed load returns
                // default(SettingsType) rather than a fresh instance.
                if (Loaded == null)
                    Loaded = (SettingsType)Activator.CreateInstance(typeof(SettingsType));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error loading default settings for Guid '" + Guid + "':" + ex.Message);
            }

            /* send the settings or failing that, a null reference. */
            return Loaded;
        }

        /// <summary>
        /// Deletes both the XML file and the folder of the same name, along with its contents. Each
        /// delete fails on its own and is only traced.
        /// </summary>
        public static void ResetSettings(string Guid)
        {
            string filename = GetSettingsFile(Guid);
            string configDir = GetSettingsFolder(Guid);

            /* clear the serialized settings file */
            try { if (File.Exists(filename)) File.Delete(filename); }
            catch (Exception ex) { Trace.WriteLine("Error clearing settings for Guid '" + Guid + "':" + ex.Message); }

            /* clear the settings folder */
            try { if (Directory.Exists(configDir)) Directory.Delete(configDir, true); }
            catch (Exception ex) { Trace.WriteLine("Error clearing settings folder for Guid '" + Guid + "':" + ex.Message); }
        }


        /// <summary>
        /// Saves the given settings to disk.
        /// </summary>
        /// <param name="Settings">The settings object to save.</param>
        public static void SaveSettings(string Guid, object Settings)
        {
            // Unlike load and reset, this method does not catch exceptions. A missing folder or a
            // serializer error reaches the caller.
            string filename = GetSettingsFile(Guid);

            // Write out the settings store!
            ObjectSerializer.Serialize(Settings, filename);
        }

        public static string GetSettingsFile(string Guid)
        {
            return Path.Combine(FlyoutSettingsFolder, CleanGuid(Guid) + ".xml");
        }
        public static string GetSettingsFolder(string Guid)
        {
            return Path.Combine(FlyoutSettingsFolder, CleanGuid(Guid));
        }
        /// <summary>
        /// Strips characters that are not allowed in Windows file names. For example, "a:b/c"
        /// becomes "abc". Two guids that differ only in those characters end up sharing one file.
        /// </summary>
        private static string CleanGuid(string Guid)
        {
            return Guid.Replace("?", "").Replace("|", "").Replace("\\", "").Replace("/", "").Replace(":", "").Replace("<", "").Replace(">", "").Replace("\"", "").Replace("*", "");
        }
    }
}
