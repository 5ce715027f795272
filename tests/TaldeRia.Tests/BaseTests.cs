using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using BranoRo.Properties;
using Mono.Data.Sqlite;
using UsbLibrary;
using VelvoNix;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    /// <summary>
    /// The base link: the main window against the phone base stand-in (a child process on a free
    /// port, its stdout telling what it received), then the rules of QuadarixController.
    /// </summary>
    public class BaseTests : IDisposable
    {
        /// <summary>The phone base stand-in, driven through its input.</summary>
        sealed class PhoneBase : IDisposable
        {
            /// <summary>
            /// Its stdout lines land in m_lines from the asynchronous output reader, so every
            /// access to the list takes its lock.
            /// </summary>
            Process m_process;
            List<string> m_lines = new List<string>();

            public PhoneBase(int port)
            {
                // Walks up from the test binaries to the folder holding TaldeRia.sln, where the
                // stub's build output lives; with no such folder, GetDirectoryName ends at null
                // and Path.Combine throws.
                string root = TestEnv.Bin;
                while (!File.Exists(Path.Combine(root, "TaldeRia.sln")))
                    root = Path.GetDirectoryName(root);
                // The stub runs under mono with --port, so it listens on this test's own port and
                // not on the default one.
                ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "PhoneBase", "bin", "Debug", "PhoneBase.exe") + "\" --port " + port);
                psi.UseShellExecute = false;
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                m_process = Process.Start(psi);
                // The handler is attached before BeginOutputReadLine so no early line is missed; a
                // null Data only marks the end of the stream.
                m_process.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { if (e.Data != null) lock (m_lines) m_lines.Add(e.Data); };
                m_process.BeginOutputReadLine();
                // The constructor returns only once the stub has printed its "listening" line, so
                // a window opened next can connect.
                Until(() => Printed("listening"));
            }

            public void Say(string command)
            {
                // One command per line on the stub's input, for example "ring 3 0611111111" or
                // "quit".
                m_process.StandardInput.WriteLine(command);
                // Flushed so the stub gets the command now rather than when the writer's buffer
                // fills.
                m_process.StandardInput.Flush();
            }

            public bool Printed(string start)
            {
                // A prefix match over every line printed so far, so once a line has appeared this
                // stays true for the rest of the test.
                lock (m_lines) return m_lines.Any(l => l.StartsWith(start));
            }

            /// <summary>A message the base received, by name and fields as it prints them.</summary>
            public bool Got(string message)
            {
                // Also a prefix match: "PC_DTMF_REQ line_id=3 digit=7" matches the printed line
                // whatever fields follow it.
                return Printed("<- " + message);
            }

            public void Dispose()
            {
                // Asks the stub to exit by itself; it is killed only if it has not done so within
                // ten seconds.
                Say("quit");
                if (!m_process.WaitForExit(10000))
                    m_process.Kill();
                m_process.Dispose();
            }
        }

        /// <summary>
        /// Each test instance picks its own port, so a base left over from one test is not found by
        /// the next.
        /// </summary>
        int m_port = FreePort();
        PhoneBase m_base;
        MainForm m_form;

        static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and released for the
            // stub to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The main window on this test's port, with one contact in its phone book.</summary>
        void OpenWindow()
        {
            // The voice parts listen while a call rings: their recognizer is deployed as on a first
            // start, and hears nothing.
            Environment.SetEnvironmentVariable("TALDERIA_VR_HEARD", null);
            Environment.SetEnvironmentVariable("TALDERIA_VR_HEARD_FILE", null);
            TestEnv.NewWorkFolder();
            File.WriteAllBytes(ConstVariable.GetVRExeFilePath(), Resources.RecogPipe_vc9);
            File.WriteAllBytes(ConstVariable.GetIncomingCmdDictionary(), Resources.Incoming);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + ConstVariable.GetDatabasePath()))
            {
                conn.Open();
                // One contact, home 0145678901 and mobile 0655443322, so calls to or from those
                // numbers show and log the name Marie Curie.
                new SqliteCommand("insert into Contact(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber,Other1) values('Marie Curie','0145678901','','0655443322','','')", conn).ExecuteNonQuery();
            }
            // Set before the window is built: UsbHidPort reads the port once, in its field
            // initializer.
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", m_port.ToString());
            m_form = new MainForm();
            m_form.Show();
        }

        void StartBase()
        {
            m_base = new PhoneBase(m_port);
        }

        /// <summary>Base and window together, the window showing the idle base.</summary>
        void Open()
        {
            StartBase();
            OpenWindow();
            // The window shows "Phone Line Idle" only after it has connected to the base and
            // received its status.
            Until(() => Status == "Phone Line Idle");
        }

        public void Dispose()
        {
            // The base goes first, so the window sees it go before it is closed.
            if (m_base != null)
                m_base.Dispose();
            if (m_form == null)
                return;
            // Waiting for the not-connected status proves the window's reader saw the base close
            // its connection.
            Until(() => Status == Resources.BaseNotConnected);
            // A ring has the caller's name spoken, then listens for a command: both end here, so
            // that nothing of this window runs on into the next test's work folder.
            Until(() => !Voice.IsSoundPlayBackRunning);
            // The recognizer form is reached through the window's private field and stopped before
            // the window is disposed.
            Field<VelvoNix.VRControl.VR_Form>(m_form, "m_vrForm").Stop();
            DisposeMainForm(m_form);
        }


        string Status
        {
            // Private controls are read by name through Field, so a renamed control breaks these
            // tests at run time.
            get { return Field<Label>(m_form, "m_statusLabel").Text; }
        }

        string Line(int line)
        {
            // Indexes used here: 0 shows "LIGNE 1", 1 "LIGNE 2", 3 "CELL B".
            return Field<Label[]>(m_form, "m_lineLabels")[line].Text;
        }

        LandlinePopupForm Popup(int line)
        {
            return Field<LandlinePopupForm[]>(m_form, "m_popups")[line];
        }

        static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>The call log: name|number|type (0 in, 1 out)|missed|line, oldest first.</summary>
        static string[] Log()
        {
            List<string> rows = new List<string>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + ConstVariable.GetDatabasePath()))
            {
                conn.Open();
                // ifnull turns a missing caller name into an empty first field, as in
                // "|0799999999|1|0|2"; ordering by ID gives the oldest call first.
                using (SqliteDataReader r = new SqliteCommand("select ifnull(CallerName,'') || '|' || CallNumber || '|' || CallType || '|' || IsMissed || '|' || LineId from InOutLog order by ID", conn).ExecuteReader())
                    while (r.Read())
                        rows.Add(r.GetString(0));
            }
            return rows.ToArray();
        }

        [Fact]
        public void BaseStatusFollowsTheBaseFromArrivalToRemoval()
        {
            // The window opens with no base listening, so after pumping messages it must still
            // show the not-connected status.
            OpenWindow();
            Pump(300);
            Assert.Equal(Resources.BaseNotConnected, Status);

            // A base that starts after the program is found, and asked for its status.
            StartBase();
            // No restart of the window is needed: the port's watcher retries once a second and
            // finds the base started late.
            Until(() => Status == "Phone Line Idle");
            Assert.True(m_base.Got("PC_BASE_STATUS_REQ"));
            Assert.Equal("CELL B: Phone Line Idle", Line(3));

            m_base.Say("ring 3 0611111111");
            Until(() => Line(3) == "CELL B: " + Resources.LINE_MSG_INCOMING_CALL && Status == "Phone Line Active");
        }

        [Fact]
        public void BaseConnectingAgainTellsItsLinesAndLearnsTheSoftphone()
        {
            Open();
            m_base.Say("dial 1 0140000000");
            Until(() => Line(1) == "LIGNE 2: " + Resources.LINE_MSG_ON_CALL);
            // The base goes away in mid-call; the base started next knows nothing of the old call.
            m_base.Dispose();
            Until(() => Status == Resources.BaseNotConnected);
            StartBase();
            // On reconnection the line shows idle again, and the window tells the new base its
            // softphone status.
            Until(() => Line(1) == "LIGNE 2: Phone Line Idle" && m_base.Got("PC_SOFTPHONE_STATUS_IND softphone_line_id=CYVOTRA softphone_status=SP_NOT_AVAILABLE"));
        }

        [Fact]
        public void OutgoingCallsFromNumberBoxPhoneBookAndHandsetAreSentAndLogged()
        {
            Open();
            // Combo index 1 selects line_id 1, the "LIGNE 2" label.
            Field<ComboBox>(m_form, "m_lineCombo").SelectedIndex = 1;
            Field<TextBox>(m_form, "m_numberBox").Text = "0655443322";
            Click(m_form, "m_callBtn");
            Until(() => Line(1) == "LIGNE 2: " + Resources.LINE_MSG_ON_CALL && Status == "Phone Line Active");
            Assert.True(m_base.Got("PC_CALL_REQ line_id=1 number=0655443322"));

            // The line is busy now: the base refuses a second call on it.
            Click(m_form, "m_callBtn");
            // The window shows the make-call failure status when the base refuses the second call.
            Until(() => Status == Resources.LINE_MSG_FAIL_MAKE_CALL);

            // A number picked in the phone book goes out on the chosen line the same way.
            Field<ComboBox>(m_form, "m_lineCombo").SelectedIndex = 0;
            PhoneBookForm phoneBook = Field<PhoneBookForm>(m_form, "m_phoneBookForm");
            // The phone book's private handler is invoked directly, as when a number is picked
            // there.
            phoneBook.GetType().GetMethod("m_phoneBook_GetPhoneNumber", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(phoneBook, new object[] { "0145678901", "Marie Curie" });
            Until(() => m_base.Got("PC_CALL_REQ line_id=0 number=0145678901"));

            // A call dialled on the handset is reported by the base and logged with no name, since
            // 0799999999 is not in the phone book.
            m_base.Say("dial 2 0799999999");
            Until(() => Log().Length == 4);
            Assert.Equal(new[] { "Marie Curie|0655443322|1|0|1", "Marie Curie|0655443322|1|0|1", "Marie Curie|0145678901|1|0|0", "|0799999999|1|0|2" }, Log());
        }

        [Fact]
        public void IncomingCallsShowTheirPopupAndAreAnsweredRejectedOrFlashed()
        {
            Open();
            // A media player process that cannot be reached (no COM here) must not stop the ring.
            string player = Path.Combine(Path.GetTempPath(), "player" + Guid.NewGuid().ToString("N"), "iTunes");
            Directory.CreateDirectory(Path.GetDirectoryName(player));
            File.Copy("/bin/sleep", player);
            ProcessStartInfo psi = new ProcessStartInfo(player, "60");
            psi.UseShellExecute = false;
            using (Process playing = Process.Start(psi))
            {
                try
                {
                    // The base sends the name "X Y", yet the popup shows the phone-book name for
                    // 0655443322.
                    m_base.Say("ring 0 0655443322 X Y");
                    Until(() => Popup(0).Visible && Field<Label>(Popup(0), "m_messageBoard").Text == "Marie Curie\n0655443322");
                }
                finally
                {
                    // Killed in finally, so the sleeping process does not outlive a failed wait.
                    playing.Kill();
                }
            }
            Assert.True(Field<Button>(Popup(0), "m_muteBtn").Visible);
            Click(Popup(0), "m_muteBtn");
            Until(() => m_base.Got("PC_RINGER_MUTE_REQ"));
            Click(Popup(0), "m_TakeBtn");
            Until(() => !Popup(0).Visible && Line(0) == "LIGNE 1: " + Resources.LINE_MSG_ON_CALL);
            Assert.True(m_base.Got("PC_ANSWER_CALL_REQ line_id=0"));

            m_base.Say("ring 1 0700000000");
            // An unknown number shows the unknown-user text above the number.
            Until(() => Popup(1).Visible && Field<Label>(Popup(1), "m_messageBoard").Text == Resources.UnknownUserName + "\n0700000000");
            Click(Popup(1), "m_dropBtn");
            Until(() => !Popup(1).Visible && Field<LinkLabel[]>(m_form, "m_missedLabels")[1].Visible);
            Assert.True(m_base.Got("PC_REJECT_CALL_REQ line_id=1"));
            Assert.Equal(Resources.OneMissedCalls, Field<LinkLabel[]>(m_form, "m_missedLabels")[1].Text);
            // The answered call is logged as not missed and the rejected one as missed, under the
            // name "Unknown".
            Assert.Equal(new[] { "Marie Curie|0655443322|0|0|0", "Unknown|0700000000|0|1|1" }, Log());

            m_base.Say("waiting 0 0688888888 Bob Martin");
            Until(() => Field<Label>(Popup(0), "m_messageBoard").Text == "Bob Martin\n0688888888" && Field<Button>(Popup(0), "m_flashBtn").Visible);
            // Closed by the user, the call-waiting popup stops its timer, which would hide the next call's popup.
            Click(Popup(0), "m_closeBtn");
            Until(() => !Popup(0).Visible);
            Assert.False(Field<System.Windows.Forms.Timer>(Popup(0), "m_autoCloseTimer").Enabled);
            m_base.Say("waiting 0 0688888888 Bob Martin");
            // The second call-waiting message shows the popup again and stays visible after the
            // earlier one was closed.
            Until(() => Popup(0).Visible && Field<Button>(Popup(0), "m_flashBtn").Visible);
            Click(Popup(0), "m_flashBtn");
            Until(() => m_base.Got("PC_SWAP_CALL_REQ line_id=0"));
        }

        [Fact]
        public void CallIsHeldResumedGetsDigitsAndIsEnded()
        {
            Open();
            m_base.Say("dial 3 0612345678");
            Until(() => Line(3) == "CELL B: " + Resources.LINE_MSG_ON_CALL);
            Field<ComboBox>(m_form, "m_lineCombo").SelectedIndex = 3;
            Button hold = Field<Button>(m_form, "m_holdBtn");
            hold.PerformClick();
            // The hold button's text switches to resume once the base confirms the hold.
            Until(() => hold.Text == Resources.ResumeBtn && Line(3) == "CELL B: " + Resources.LINE_MSG_ON_HOLD);
            Assert.True(m_base.Got("PC_HOLD_LINE_REQ line_id=3"));
            hold.PerformClick();
            Until(() => hold.Text == Resources.PSTN_HOLD_BTN && m_base.Got("PC_UNHOLD_LINE_REQ line_id=3"));

            MethodInfo keyPress = typeof(MainForm).GetMethod("m_numberBox_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // Only dialling characters go out: 'a' is never sent, while 7 and # are.
            foreach (char key in "a7#")
                keyPress.Invoke(m_form, new object[] { Field<TextBox>(m_form, "m_numberBox"), new KeyPressEventArgs(key) });
            // The keys go out in order, so seeing # received means 7 was received before it.
            Until(() => m_base.Got("PC_DTMF_REQ line_id=3 digit=#"));
            Assert.True(m_base.Got("PC_DTMF_REQ line_id=3 digit=7"));
            Assert.False(m_base.Got("PC_DTMF_REQ line_id=3 digit=a"));

            Click(m_form, "m_endBtn");
            // Ending the call brings both the line label and the overall status back to idle.
            Until(() => Line(3) == "CELL B: Phone Line Idle" && Status == "Phone Line Idle");
            Assert.True(m_base.Got("PC_END_CALL_REQ line_id=3"));
        }

        [Fact]
        public void ControllerMessagesLongerThanOneReportRoundTripThroughTheBase()
        {
            // No window here: the test wires its own port and controller to the base on this port.
            StartBase();
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", m_port.ToString());
            UsbHidPort port = new UsbHidPort();
            QuadarixController quadarix = new QuadarixController(port);
            List<string> log = new List<string>();
            quadarix.Logger = delegate(string line) { lock (log) log.Add(line); };
            // The port raises reports on its reader thread and the controller gathers them into
            // messages.
            port.OnDataRecieved += delegate(object s, DataRecievedEventArgs e) { quadarix.HandleReceivedData(e); };
            port.CheckDevicePresent();

            // 102 bytes from the base, 71 to it: two reports each way.
            quadarix.SEND_PC_VERSION_REQ();
            // The logger is called from the port's reader thread, so the log list is locked on
            // both sides.
            Until(() => { lock (log) return log.Any(l => l.StartsWith("Receive [PC_VERSION_CFM] model=PhoneBase, sw_ver=1.") && l.EndsWith(", patch_ver=0")); });
            quadarix.SEND_PC_SOFTPHONE_CALLER_ID_IND(SP_TYPE.LYNC, "Jean Dupont", "+33123456789");
            Until(() => m_base.Got("PC_SOFTPHONE_CALLER_ID_IND softphone_line_id=LYNC name=Jean Dupont number=+33123456789"));
        }

        static byte[] Report(PC_FRAGMENT_FLAG flag, byte sequence, byte[] message, int from)
        {
            // Byte 0 holds the fragment flag, byte 1 the sequence, and bytes 2 to 63 the message;
            // unused bytes stay zero.
            byte[] report = new byte[64];
            report[0] = (byte)flag;
            report[1] = sequence;
            // For a 71-byte message, from 0 copies 62 bytes and from 62 copies the remaining 9.
            Array.Copy(message, from, report, 2, Math.Min(62, message.Length - from));
            return report;
        }

        [Fact]
        public void FragmentsAreJoinedWithoutTheirReportBytes()
        {
            // A 71-byte caller-id message, too long for one report.
            PC_CALLER_ID_IND_T cid = new PC_CALLER_ID_IND_T { src = 0x40, dest = 0x20, msg_id = (ushort)PC_MESSAGE_ID.PC_CALLER_ID_IND, len = 71, line_id = 2, name = new byte[32], number = new byte[32] };
            Encoding.ASCII.GetBytes("Jean Dupont").CopyTo(cid.name, 0);
            Encoding.ASCII.GetBytes("0612345678").CopyTo(cid.number, 0);
            byte[] message = cid.ToBytes;
            QuadarixController quadarix = new QuadarixController(new UsbHidPort());
            List<byte[]> handled = new List<byte[]>();
            List<string> log = new List<string>();
            quadarix.DataHandler = delegate(byte[] data) { handled.Add(data); };
            quadarix.Logger = log.Add;

            // A fragment-flagged report only starts gathering, so no message id has been set yet.
            quadarix.HandleReceivedData(new DataRecievedEventArgs(Report(PC_FRAGMENT_FLAG.PC_MSG_FRAGMENT, 0, message, 0)));
            Assert.Equal(0, quadarix.CurrentMessageId);
            // A report shorter than six bytes is dropped and leaves the message gathering.
            quadarix.HandleReceivedData(new DataRecievedEventArgs(new byte[5]));
            Assert.Empty(handled);
            // The no-fragment flag marks the last report; the 62 and 9 bytes are joined and handed
            // on as one message.
            quadarix.HandleReceivedData(new DataRecievedEventArgs(Report(PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT, 1, message, 62)));
            Assert.Equal((ushort)PC_MESSAGE_ID.PC_CALLER_ID_IND, quadarix.CurrentMessageId);
            PC_CALLER_ID_IND_T got = (PC_CALLER_ID_IND_T)QuadarixController.ArrayToStruct(typeof(PC_CALLER_ID_IND_T), handled.Single());
            Assert.Equal(new[] { "2", "Jean Dupont", "0612345678" }, new[] { got.line_id.ToString(), QuadarixController.ConvertByteAryToString(got.name), QuadarixController.ConvertByteAryToString(got.number) });
            // line_id 2 is logged by its line name, CELLA_LINE.
            Assert.Equal("Receive [PC_CALLER_ID_IND] line_id=CELLA_LINE, name=Jean Dupont, number=0612345678", log.Single());

            // The next message starts afresh; its id is little-endian at bytes 4 and 5.
            quadarix.HandleReceivedData(new DataRecievedEventArgs(Report(PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT, 0, new byte[] { 0x40, 0x20, 0x34, 0x12, 6, 0 }, 0)));
            Assert.Equal(0x1234, quadarix.CurrentMessageId);
            Assert.Equal(2, handled.Count);
            // The dump of an unknown message begins with the report's flag and sequence bytes, 00
            // 00, before the message itself.
            Assert.StartsWith("Receive [Unknown Message] messageID=4660, Data=00 00 40 20 34 12 06 00 ", log[1]);
        }

        [Theory]
        [InlineData("PC_BASE_STATUS_CFM", 10, 14, "bs_status", 6)]
        [InlineData("PC_BASE_STATUS_IND", 11, 14, "cellb_status", 10)]
        [InlineData("PC_RING_IND", 16, 9, "ringer_mute_available", 8)]
        [InlineData("PC_CALLER_ID_IND", 17, 71, "number", 39)]
        [InlineData("PC_CALL_WAITING_IND", 18, 71, "number", 39)]
        [InlineData("PC_OUTCALL_DIALINFO_IND", 19, 71, "number", 39)]
        [InlineData("PC_CALL_STATUS_CFM", 21, 13, "status", 7)]
        [InlineData("PC_CALL_STATUS_IND", 22, 22, "cellb_call_status", 12)]
        [InlineData("PC_CALL_CFM", 24, 8, "line_id", 7)]
        public void BaseMessagesHaveTheirIdSizeAndLayout(string message, int id, int size, string field, int offset)
        {
            // The struct type is looked up by name in the controller's assembly, e.g.
            // BranoRo.PC_RING_IND_T.
            Type type = typeof(QuadarixController).Assembly.GetType("BranoRo." + message + "_T");
            Assert.Equal(id, (int)Enum.Parse(typeof(PC_MESSAGE_ID), message));
            Assert.Equal(size, Marshal.SizeOf(type));
            Assert.Equal(offset, (int)Marshal.OffsetOf(type, field));
            // Every message has src and dest bytes first, so msg_id sits at offset 2.
            Assert.Equal(2, (int)Marshal.OffsetOf(type, "msg_id"));
        }

        /// <summary>
        /// Shared by every Reports call in this class, so the port connects once and later requests
        /// reuse the same accepted stream.
        /// </summary>
        static TcpListener s_device;
        static UsbHidPort s_port;
        static NetworkStream s_stream;

        /// <summary>The reports a request puts on the wire, read by a bare listener in the base's place.</summary>
        static List<byte[]> Reports(Action<QuadarixController> send)
        {
            if (s_port == null)
            {
                s_device = new TcpListener(IPAddress.Loopback, 0);
                s_device.Start();
                Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", ((IPEndPoint)s_device.LocalEndpoint).Port.ToString());
                s_port = new UsbHidPort();
                s_port.CheckDevicePresent();
                // CheckDevicePresent has already connected, so this accept returns the port's
                // connection at once.
                s_stream = s_device.AcceptTcpClient().GetStream();
                // A request that puts nothing on the wire then fails after five seconds instead of
                // hanging the test.
                s_stream.ReadTimeout = 5000;
            }
            send(new QuadarixController(s_port));
            List<byte[]> reports = new List<byte[]>();
            // Reports are read until one carries the no-fragment flag, the last report of a
            // message.
            do
            {
                byte[] report = new byte[64];
                // A read may return fewer than 64 bytes, so it is repeated until the report is
                // whole.
                for (int got = 0; got < 64; )
                    got += s_stream.Read(report, got, 64 - got);
                reports.Add(report);
            }
            while (reports.Last()[0] != (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT);
            return reports;
        }

        /// <summary>
        /// Outgoing messages start with src 0x20 and dest 0x40, then the id and the length as
        /// little-endian pairs; "17 00 27 00" means id 23 and length 39.
        /// </summary>
        [Theory]
        [InlineData("SEND_PC_BASE_STATUS_REQ", "20 40 09 00 06 00")]
        [InlineData("SEND_PC_CALL_REQ", "20 40 17 00 27 00 01 30 36 31 32 00", (byte)1, "0612")]
        [InlineData("SEND_PC_ANSWER_CALL_REQ", "20 40 19 00 07 00 02", (byte)2)]
        [InlineData("SEND_PC_REJECT_CALL_REQ", "20 40 1B 00 07 00 03", (byte)3)]
        [InlineData("SEND_PC_END_CALL_REQ", "20 40 1D 00 07 00 01", (byte)1)]
        [InlineData("SEND_PC_HOLD_LINE_REQ", "20 40 39 00 07 00 02", (byte)2)]
        [InlineData("SEND_PC_UNHOLD_LINE_REQ", "20 40 3B 00 07 00 02", (byte)2)]
        [InlineData("SEND_PC_SWAP_CALL_REQ", "20 40 3D 00 07 00 00", (byte)0)]
        [InlineData("SEND_PC_RINGER_MUTE_REQ", "20 40 49 00 06 00")]
        [InlineData("SEND_PC_DTMF_REQ", "20 40 1F 00 27 00 03 23 00", (byte)3, "#")]
        public void RequestGoesOutAsOneZeroPaddedReport(string request, string bytes, params object[] args)
        {
            // The hex text is parsed into message bytes, e.g. "06 00" gives length 6.
            byte[] message = bytes.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
            byte[] report = Reports(q => typeof(QuadarixController).GetMethod(request).Invoke(q, args)).Single();
            // A single report must carry flag 0 and sequence 0, then the message, then zero
            // padding to 64 bytes.
            Assert.Equal(new byte[] { 0, 0 }.Concat(message), report.Take(2 + message.Length));
            Assert.All(report.Skip(2 + message.Length), b => Assert.Equal(0, b));
        }

        [Fact]
        public void LongRequestIsSplitIntoNumberedReports()
        {
            // 28 digits, so the 71-byte message cannot fit in one report.
            string number = "0612345678901234567890123456";
            List<byte[]> reports = Reports(q => q.SEND_PC_SOFTPHONE_CALLER_ID_IND(SP_TYPE.CYVOTRA, "Jean", number));
            Assert.Equal(2, reports.Count);
            Assert.Equal(new byte[] { 1, 0, 0x20, 0x40, 0x26, 0x00, 0x47, 0x00, 0x01, (byte)'J' }, reports[0].Take(10));
            Assert.Equal(new byte[] { 0, 1 }, reports[1].Take(2));
            // The number starts at byte 39 of the message and runs on into the second report.
            byte[] message = reports[0].Skip(2).Concat(reports[1].Skip(2)).ToArray();
            Assert.Equal(number, Encoding.ASCII.GetString(message, 39, number.Length));
            Assert.All(message.Skip(71), b => Assert.Equal(0, b));

            // 63 bytes leave no room beside the two report bytes either.
            byte[] long63 = Enumerable.Range(1, 63).Select(b => (byte)b).ToArray();
            // The private sender is invoked directly, to send raw bytes that are not a message
            // struct.
            reports = Reports(q => typeof(QuadarixController).GetMethod("SendOutputData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(q, new object[] { long63 }));
            Assert.Equal(2, reports.Count);
            Assert.Equal(long63, reports[0].Skip(2).Concat(reports[1].Skip(2)).Take(63));
        }
    }
}
