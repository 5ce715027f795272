/*
 * Launches the built program under mono in a throwaway home folder to check its start switches and
 * what its first and later starts leave in the per-user work folder, then builds the main window
 * in this process to check how its windows answer each close reason. Start gives the child process
 * its own HOME, and StartToMainWindow treats a deployed dictionary file as the sign that startup
 * got far enough before it kills the process. The close check calls the protected OnFormClosing
 * through reflection, so no window actually closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BranoRo;
using Mono.Data.Sqlite;
using VelvoNix;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The program is expected in the same output folder as the test assembly.
        /// </summary>
        static readonly string Exe = Path.Combine(Path.GetDirectoryName(typeof(StartTests).Assembly.Location), "TaldeRia.exe");

        static Process Start(string home, string args)
        {
            // Only the program path is quoted so a folder with spaces stays one argument; args is
            // appended as is, so an empty string starts it with no switch.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + args);
            psi.WorkingDirectory = home;
            // UseShellExecute must be false for the EnvironmentVariables changes below to reach
            // the child.
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["HOME"] = home;
            // The child inherits this process's environment, where TestEnv.NewWorkFolder may have
            // set XDG_CONFIG_HOME; removing it lets the work folder follow HOME, which the test
            // expects at home/.config/TaldeRia.
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            // Makes Mono resolve Windows-style paths, with backslashes and any letter case, to the
            // files on disk.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        /// <summary>Starts the program, waits until its main window is up, then stops it.</summary>
        static void StartToMainWindow(string home, string work)
        {
            using (Process p = Start(home, string.Empty))
            {
                // Polls at most 300 times 100 ms, 30 s, for PhoneChoice.dic; the loop ends either
                // way, and a missing file only shows up in the later checks.
                for (int i = 0; i < 300 && !File.Exists(Path.Combine(work, "Dictionary", "PhoneChoice.dic")); i++) Thread.Sleep(100);
                // The extra 4 s gives a crash during startup time to happen before HasExited is
                // checked.
                Thread.Sleep(4000);
                Assert.False(p.HasExited);
                // WaitForExit after Kill makes sure the process is gone before the next start or
                // the file checks.
                p.Kill();
                p.WaitForExit();
            }
        }

        static string Setting(string work, string node)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(work, "Setting.xml"));
            // A missing node makes SelectSingleNode return null, so this line throws rather than
            // returning an empty string.
            return doc.SelectSingleNode("Content/" + node).InnerText;
        }

        [Fact]
        public void StartSwitchesFirstStartAndLaterStart()
        {
            string home = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));
            string work = Path.Combine(home, ".config", "TaldeRia");
            // Only home is created, so the first start finds no work folder of its own.
            Directory.CreateDirectory(home);

            // -cleanstartup deletes the shortcut from the Startup folder ("" under Mono: the working directory).
            File.WriteAllText(Path.Combine(home, "TaldeRia.lnk"), "x");
            // Fails unless the switch makes the program exit within 60 s.
            using (Process p = Start(home, "-cleanstartup")) Assert.True(p.WaitForExit(60000));
            Assert.False(File.Exists(Path.Combine(home, "TaldeRia.lnk")));
            // The switch must not deploy anything.
            Assert.False(Directory.Exists(work));

            // The first start deploys every file and opens the main window.
            StartToMainWindow(home, work);
            foreach (string f in new[] { "Setting.xml", "PhoneBook.db", "Ringer.wav", "TTS/tts.exe", "Dictionary/RecogPipe_vc9.exe", "Dictionary/BuildList_vc9.exe", "Dictionary/Incoming.dic", "Dictionary/ItemChoice.dic" })
                Assert.True(File.Exists(Path.Combine(work, f)), f);
            Assert.Equal("0", Setting(work, "m_softphoneProgramItem"));
            // Kept so that it can be compared after the settings file has been overwritten below.
            string version = Setting(work, "SoftwareVersion");

            // A later start keeps the database and the settings, and refreshes only a changed version.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(work, "PhoneBook.db")))
            {
                conn.Open();
                // The connection is disposed before the next start, so the row is written and the
                // file is free when the program opens it.
                new SqliteCommand("insert into Contact(ContactName,HomeNumber) values('Kept','0102030405')", conn).ExecuteNonQuery();
            }
            // Writes a different version and a changed item, so the next start sees an outdated
            // file.
            File.WriteAllText(Path.Combine(work, "Setting.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Content><m_softphoneProgramItem>1</m_softphoneProgramItem><SoftwareVersion>0.1</SoftwareVersion></Content>");
            StartToMainWindow(home, work);
            Assert.Equal(version, Setting(work, "SoftwareVersion"));
            // The changed item comes back as "0", so the settings file is rewritten along with the
            // version, while the database row below survives.
            Assert.Equal("0", Setting(work, "m_softphoneProgramItem"));
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(work, "PhoneBook.db")))
            {
                conn.Open();
                Assert.Equal("Kept", new SqliteCommand("select ContactName from Contact", conn).ExecuteScalar());
            }
        }

        /// <summary>
        /// Runs the FormClosing override and handlers of window on a fresh args object whose Cancel
        /// starts false, and reports whether any of them set it; Invoke on the base method still
        /// reaches the override.
        /// </summary>
        static bool CloseCancelled(Form window, CloseReason reason)
        {
            FormClosingEventArgs e = new FormClosingEventArgs(reason, false);
            typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { e });
            return e.Cancel;
        }

        [Fact]
        public void ExitOrShutdownClosesTheWindowsThatTheUserOnlyHides()
        {
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", "1");
            // The work folder and its empty database must exist before MainForm is constructed.
            TestEnv.NewWorkFolder();
            MainForm main = new MainForm();
            main.Show();
            try
            {
                // Only the first landline popup is checked.
                Form[] windows = { Field<PhoneBookForm>(main, "m_phoneBookForm"), Field<CallLogForm>(main, "m_callLogForm"), Field<VRMessageForm>(main, "m_vrMessageForm"), Field<LandlinePopupForm[]>(main, "m_popups")[0] };
                foreach (Form window in windows)
                    Assert.Equal(new[] { true, false, false }, new[] { CloseReason.UserClosing, CloseReason.ApplicationExitCall, CloseReason.WindowsShutDown }.Select(r => CloseCancelled(window, r)));
            }
            finally
            {
                // In finally, so the popups' sliding thread is stopped and the windows are
                // disposed even when an assertion fails.
                DisposeMainForm(main);
            }
        }
    }
}
