/*
 * Runs the uninstall helper under mono in a temporary folder that holds a stored setup under
 * "InstallShield Installation Information" and a product code, and checks that only an uninstall
 * switch with the matching code starts it. The copied setup.exe leaves setup.log beside it, and
 * that log is read as the record of the arguments it was started with.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace TaldeRia.Tests
{
    public class UninstallHelperTests
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(UninstallHelperTests).Assembly.Location);

        /// <summary>
        /// Waits at most 60 s for the helper to exit and returns dir unchanged; the helper finds
        /// the stored setup from this working directory.
        /// </summary>
        static string Run(string dir, string args)
        {
            string exe = Path.Combine(Bin, "ZenneVio.SmartFolio.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(60000));
            }
            return dir;
        }

        [Fact]
        public void UninstallStartsTheStoredSetupWithRemoveOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), "uninst" + Guid.NewGuid().ToString("N"));
            string setupDir = Path.Combine(dir, "InstallShield Installation Information", "{P-1}");
            Directory.CreateDirectory(setupDir);
            File.Copy(Path.Combine(Bin, "setup.exe"), Path.Combine(setupDir, "setup.exe"));
            string log = Path.Combine(setupDir, "setup.log");

            // A product code with no stored setup and a switch other than uninstall must both
            // start nothing.
            Run(dir, "/uninstall {P-2}");
            Run(dir, "/REPAIR {P-1}");
            // Gives a setup that was wrongly started 2 s to write its log before its absence is
            // checked.
            Thread.Sleep(2000);
            Assert.False(File.Exists(log));

            // The upper-case switch with the matching code must start the stored setup.
            Run(dir, "/UNINSTALL {P-1}");
            // The helper may exit before the setup it started has written, so this polls up to 100
            // times 100 ms until the log exists and is not empty.
            for (int i = 0; i < 100 && (!File.Exists(log) || new FileInfo(log).Length == 0); i++) Thread.Sleep(100);
            Assert.Equal("/removeonly", File.ReadAllText(log).Trim());
        }
    }
}
