/*
 * Tests what happens at program start and in the start-up dialogs. Each test's constructor resets
 * the shared static MyAppConfig with Fresh.Config and loads the language strings, so no test
 * depends on another's settings. RunProgram calls the assembly's entry point under a ModalWatcher
 * and returns the types of the windows it saw. Update tests serve version.ini and the setup
 * package from a LocalServer and point the config at its address. The language test reads the INI
 * back and builds a new MultiLanguageManager, as a next start would.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionUpdate;
using Xunit;

namespace AirConditionSelection.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Falls back to /tmp when TEMP is unset. The update dialog test expects the downloaded
        /// package as NewVersion.rar in this same directory.
        /// </summary>
        static readonly string VersionFile = Path.Combine(Environment.GetEnvironmentVariable("TEMP") ?? "/tmp", "NewVersion.ini");

        public StartTests()
        {
            // xUnit builds a new instance for each test, so every test starts from a fresh INI
            // with its strings loaded.
            Fresh.Config();
            MyAppConfig.LanguagesManager.LoadStrings();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches recursively; Single throws when the name matches no control or more than
            // one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Program.Main as the program starts it; returns the windows it opened.</summary>
        static Type[] RunProgram()
        {
            // The program holds a named mutex so it runs once; the last run's handle is let go here.
            GC.Collect();
            // Collect only queues finalizers; waiting makes them run before Main tries the mutex
            // again.
            GC.WaitForPendingFinalizers();
            using (ModalWatcher w = new ModalWatcher())
            {
                // Returns only after Main does, so every window shown during the run is in Seen.
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
                return w.Seen.Select(f => f.GetType()).ToArray();
            }
        }

        [Fact]
        public void ValidDateReachedShowsTheValidDateDialogAndNoMainWindow()
        {
            // The fresh INI has no valid date: the first start takes today, which has come.
            Type[] seen = RunProgram();
            Assert.Contains(typeof(AvailableForm), seen);
            Assert.DoesNotContain(typeof(MainForm), seen);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void UpdateIsOfferedOnlyForAStrictlyHigherVersion(int step, bool offered)
        {
            using (LocalServer server = new LocalServer())
            {
                // With step 1 the served VersionInt is one above the running version; with step 0
                // it is equal, and no update is offered.
                server.Put("version.ini", "[Update]\nVersionInt=" + (MyAppConfig.MyConfig.VersionInt + step) + "\nVersionString=9.9.9\nNewFeature=Faster piping\n");
                MyAppConfig.MyConfig.VersionMemo = server.Url + "version.ini";
                MyAppConfig.MyConfig.SetupPackage = server.Url + "setup.rar";
                Type[] seen = RunProgram();
                Assert.Equal(offered, seen.Contains(typeof(UpdateMainForm)));
                // The valid-date dialog shows whether or not an update was offered.
                Assert.Contains(typeof(AvailableForm), seen);
            }
        }

        [Fact]
        public void UpdateDialogShowsBothVersionsAndDownloadsThePackageForTheUpdater()
        {
            using (LocalServer server = new LocalServer())
            {
                server.Put("version.ini", "[Update]\nVersionInt=200\nVersionString=2.0.0\nNewFeature=Faster piping\n");
                server.Put("setup.rar", "package bytes");
                MyAppConfig.MyConfig.SetupPackage = server.Url + "setup.rar";
                // Fetches version.ini into VersionFile first, because UpdateInfo reads the file
                // rather than the address.
                Assert.True(new MyHttpDownload(server.Url + "version.ini", VersionFile, "", "").Download(null, null));
                string log = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "SelectionUpdate.log"));
                // Deleted so that the wait below sees only a log written by this run.
                File.Delete(log);

                UpdateMainForm form = new UpdateMainForm(new UpdateInfo(VersionFile));
                form.Show();
                // 1.0.0 is the fresh INI's version, the same one About shows as V1.0.0.
                Assert.Equal("1.0.0", Find<Label>(form, "labelOldVersion").Text);
                Assert.Equal("2.0.0", Find<Label>(form, "labelNewVersion").Text);
                Assert.Equal("Faster piping", Find<TextBox>(form, "tbInfo").Text);

                Find<Button>(form, "btnUpdate").PerformClick();
                Assert.Equal("package bytes", File.ReadAllText(Path.Combine(Path.GetDirectoryName(VersionFile), "NewVersion.rar")));
                // Polls for up to 50 × 100 ms = 5 s, since the log is written by another process
                // after the download.
                for (int i = 0; i < 50 && !File.Exists(log); i++) System.Threading.Thread.Sleep(100);
                Assert.Contains(Application.ExecutablePath, File.ReadAllText(log));
            }
        }

        [Fact]
        public void ChosenLanguageIsStoredAndShownAtTheNextStart()
        {
            string english = MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.TabPageName.Room");
            LanguageSelection form = new LanguageSelection();
            using (ModalWatcher w = new ModalWatcher())
            {
                form.Show();
                // The assertion below expects index 1 to be stored as CurrentLanguage 2.
                Find<ComboBox>(form, "languageComboBox").SelectedIndex = 1;
                Find<Button>(form, "okButton").PerformClick();
            }
            Assert.Equal(2, new MyConfigData(Fresh.Ini).CurrentLanguage);
            // Built from the startup path, it reads the stored language as the next start would.
            MultiLanguageManager nextStart = new MultiLanguageManager(Application.StartupPath);
            Assert.NotEqual(english, nextStart.GetLanguageString("UI.Main.TabPageName.Room"));
            Assert.Equal("中文", MultiLanguageManager.LanguageName[1, 1]);
        }

        [Fact]
        public void AboutShowsTheVersionOfTheIni()
        {
            using (AboutForm form = new AboutForm())
            {
                form.Show();
                Assert.Equal("V1.0.0", Find<Label>(form, "versionLabel").Text);
            }
        }
    }
}
