/*
 * Checks how Data stores settings objects as one XML file per GUID under an APPDATA-based
 * FlyoutData folder. It covers the save and load round trip, the fresh object returned when a file
 * is missing or unreadable, reset, the characters dropped from file names, and the error when the
 * folder is gone. A static constructor points APPDATA at a new temporary tree first, and every
 * test shares that folder.
 */
using System;
using System.IO;
using TaskbarDock.API.FlyoutServices;
using Xunit;

namespace TaskbarDock.API.Tests
{
    public class DataTests
    {
        public class Settings
        {
            public string Name = "default";
            public int Count;
        }

        /// <summary>
        /// Shared by every test here, and the last test moves it away for a moment, so it must
        /// always be put back.
        /// </summary>
        private static readonly string FlyoutData;

        static DataTests()
        {
            // The dock's part: APPDATA with the FlyoutData folder, before Data is first used.
            string appData = Path.Combine(Path.GetTempPath(), "taskbardock-tests-" + Guid.NewGuid().ToString("N"));
            // This changes APPDATA for the whole test process, so anything else that reads it
            // during this run sees the temporary tree, whose GUID-based name keeps separate runs
            // apart.
            Environment.SetEnvironmentVariable("APPDATA", appData);
            FlyoutData = Path.Combine(appData, "Microsoft", "Internet Explorer", "Quick Launch", "User Pinned", "FlyoutData");
            Directory.CreateDirectory(FlyoutData);
        }

        [Fact]
        public void SaveThenLoadGivesBackTheSavedValues()
        {
            // Both a string and an int field are set away from their defaults, so the round trip
            // shows each field is written and read.
            Data.SaveSettings("save-load", new Settings { Name = "saved", Count = 7 });

            Settings loaded = Data.LoadSettings<Settings>("save-load");

            Assert.Equal("saved", loaded.Name);
            Assert.Equal(7, loaded.Count);
        }

        [Fact]
        public void LoadGivesANewDefaultObjectWhenTheFileIsMissingOrUnreadable()
        {
            // Text that is not XML makes the file exist but fail to parse, while "missing" has no
            // file at all, so both fallback paths are covered.
            File.WriteAllText(Path.Combine(FlyoutData, "unreadable.xml"), "not xml");

            foreach (string guid in new[] { "missing", "unreadable" })
            {
                Settings loaded = Data.LoadSettings<Settings>(guid);
                Assert.NotNull(loaded);
                // "default" comes from the field initializer, so a match means a freshly
                // constructed Settings rather than partly read data.
                Assert.Equal("default", loaded.Name);
            }
        }

        [Fact]
        public void ResetRemovesTheFileAndTheFolder()
        {
            Data.SaveSettings("reset", new Settings());
            // A nested folder shows that reset deletes the GUID's folder with its contents, not
            // only when it is empty.
            Directory.CreateDirectory(Path.Combine(FlyoutData, "reset", "inner"));

            Data.ResetSettings("reset");

            Assert.False(File.Exists(Path.Combine(FlyoutData, "reset.xml")));
            Assert.False(Directory.Exists(Path.Combine(FlyoutData, "reset")));
        }

        [Fact]
        public void GuidsThatDifferOnlyInStrippedCharactersShareOneFile()
        {
            // Colon, slash, asterisk and question mark are dropped from the file name, so
            // "a:b/c*?" and "abc" both map to abc.xml.
            Data.SaveSettings("a:b/c*?", new Settings { Name = "shared" });

            Assert.True(File.Exists(Path.Combine(FlyoutData, "abc.xml")));
            Assert.Equal("shared", Data.LoadSettings<Settings>("abc").Name);
        }

        [Fact]
        public void SaveThrowsToTheCallerWhenTheFolderIsMissing()
        {
            string moved = FlyoutData + ".moved";
            Directory.Move(FlyoutData, moved);
            try
            {
                // ThrowsAny also accepts types derived from IOException, since Data passes the
                // failure to the caller instead of creating the folder.
                Assert.ThrowsAny<IOException>(() => Data.SaveSettings("no-folder", new Settings()));
            }
            finally
            {
                // Restoring the folder in finally keeps it in place for the other tests even when
                // the assertion fails.
                Directory.Move(moved, FlyoutData);
            }
        }
    }
}
