/*
 * Acts as an uninstall launcher. With exactly two arguments, `/UNINSTALL` (in any letter case) and
 * a product code, it first makes sure it runs elevated, relaunching itself through a UAC prompt if
 * needed. The elevated copy then starts the InstallShield `setup.exe` for that product code with
 * `/removeonly`. Any other arguments make it exit without doing anything, and start failures are
 * silently ignored.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;

namespace ZenneVio.SmartFolio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //Note:   Command Line Format Is:  /UNINSTALL and ProductCode GUID

            if (args.Length.Equals(2) && args[0].Equals("/UNINSTALL", StringComparison.InvariantCultureIgnoreCase))
            {
                // The "runas" verb asks for elevation. If the user declines, `Process.Start`
                // throws, the empty catch swallows it, and nothing is uninstalled.
                if (!IsAdmin())
                {
                    //Run Self elevated
                    Process process = null;
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.Verb = "runas";
                    processInfo.FileName = Application.ExecutablePath;
                    // The product code is re-quoted so it reaches the elevated copy as one
                    // argument, matching the two-argument check above.
                    processInfo.Arguments = "/UNINSTALL \"" + args[1] + "\"";
                    processInfo.WindowStyle = ProcessWindowStyle.Normal;
                    // The Verb setting only takes effect when the shell starts the process, so
                    // this must stay true.
                    processInfo.UseShellExecute = true;

                    try
                    {
                        process = Process.Start(processInfo);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (process != null)
                        {
                            process.Dispose();
                        }
                    }
                    // The elevated copy does the uninstall. This one returns at once without
                    // waiting for it.
                    return;
                }

                //Uninstall following an 'InstallShield Best Practice'
                string Uninstaller = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                Uninstaller = Path.Combine(Uninstaller, "InstallShield Installation Information");
                Uninstaller = Path.Combine(Uninstaller, args[1]);
                // The result is `ProgramFiles\InstallShield Installation Information\<product
                // code>\setup.exe`, normalized to an absolute path.
                Uninstaller = Path.GetFullPath(Path.Combine(Uninstaller, "setup.exe"));

                if (File.Exists(Uninstaller))
                {
                    try
                    {
                        // If the directory cannot be set, `setup.exe` still starts from the
                        // previous working directory.
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(Uninstaller));
                    }
                    catch
                    {
                    }

                    Process process = null;
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.FileName = Uninstaller;
                    processInfo.Arguments = "/removeonly";
                    processInfo.WindowStyle = ProcessWindowStyle.Normal;
                    processInfo.UseShellExecute = true;

                    try
                    {
                        // The call does not wait for `setup.exe`. Disposing only releases this
                        // process's handle to it.
                        process = Process.Start(processInfo);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (process != null)
                        {
                            process.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check if current process is elevated
        /// </summary>
        /// <returns>true if elevated, otherwise false</returns>
        public static bool IsAdmin()
        {
            // Under UAC, a non-elevated administrator token fails this check, which is what
            // triggers the relaunch.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
