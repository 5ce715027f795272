using System;
using System.IO;
using BranoRo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaldeRia.Tests
{
    /// <summary>
    /// Points the per-user work folder of this test process at a fresh temporary folder and
    /// deploys the empty database there, as the program's first start does.
    /// </summary>
    public static class TestEnv
    {
        public static string Bin = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);

        public static string NewWorkFolder()
        {
            string config = Path.Combine(Path.GetTempPath(), "taldeRia" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            File.WriteAllBytes(ConstVariable.GetDatabasePath(), BranoRo.Properties.Resources.PhoneBook);
            return ConstVariable.GetWorkFolder();
        }
    }
}
