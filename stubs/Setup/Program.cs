// Stand-in for the installer's stored setup.exe that the uninstall helper starts. It does not
// remove anything: it appends the arguments it was started with to setup.log in its own folder.
using System;
using System.IO;

namespace Setup
{
    static class Program
    {
        static int Main(string[] args)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.log");
            File.AppendAllText(log, string.Join(" ", args) + Environment.NewLine);
            return 0;
        }
    }
}
