using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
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

        /// <summary>
        /// Closes a main window with its popups. A popup slides up on a thread of its own that calls
        /// back into it, so that must end first.
        /// </summary>
        public static void DisposeMainForm(MainForm form)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            LandlinePopupForm[] popups = Field<LandlinePopupForm[]>(form, "m_popups");
            Until(() => Array.TrueForAll(popups, p => p.Top <= area.Bottom - p.Height));
            Pump(100);
            foreach (Form popup in popups)
                popup.Dispose();
            Field<VRMessageForm>(form, "m_vrMessageForm").Dispose();
            form.Dispose();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Pumps the window messages until done holds, 10 s at the most.</summary>
        public static void Until(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
                Pump(20);
            Assert.True(done());
        }

        public static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
