/*
 * Runs the main window with a chosen softphone and checks the exchange between handset requests
 * and the softphone control. Open writes a settings file, builds MainForm and hooks the
 * controller's logger so each line it sends lands in m_sent. FromHandset builds a raw report and
 * hands it to that controller, and Sent looks for the matching logged line. Registry keys written
 * by a test decide whether a softphone counts as installed, and the finally blocks remove them and
 * close the window. The two theories test the control classes alone and request handling with a
 * recording control put in the form's place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using Microsoft.Lync.Model;
using Microsoft.Win32;
using UsbLibrary;
using VelvoNix;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    public class SoftphoneTests
    {
        const string LyncKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
        const string CyvotraKey = @"SOFTWARE\Cyvotra";

        /// <summary>
        /// A new GUID-named folder gives each test run an empty registry.
        /// </summary>
        static SoftphoneTests()
        {
            // Mono reads the folder of its emulated registry on first use.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "taldeRiaReg" + Guid.NewGuid().ToString("N")));
            // No base answers: the handset's requests are fed to the controller and its sends read from its log.
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", "1");
        }

        MainForm m_form;
        QuadarixController m_quadarix;
        /// <summary>
        /// The controller's logger fills this list, and every access takes the lock on it.
        /// </summary>
        List<string> m_sent = new List<string>();

        /// <summary>Opens the main window with the softphone the settings file names (1 Lync, 0 Cyvotra).</summary>
        IMControl Open(int softphone)
        {
            TestEnv.NewWorkFolder();
            // The settings file is written into a fresh work folder before the form is built, so
            // the form picks up this softphone choice.
            File.WriteAllText(ConstVariable.GetSettingPath(), "<Content><m_softphoneProgramItem>" + softphone + "</m_softphoneProgramItem></Content>");
            m_form = new MainForm();
            m_quadarix = Field<QuadarixController>("m_quadarix");
            // The logger is hooked before Show, so lines sent while the window starts, such as the
            // first status line, are recorded.
            m_quadarix.Logger = delegate(string line) { lock (m_sent) m_sent.Add(line); };
            m_form.Show();
            return Field<IMControl>("m_imControl");
        }

        /// <summary>
        /// Callers pass the control that Open returned, even when a test has put another control
        /// into the form.
        /// </summary>
        void Close(IMControl im)
        {
            // The stand-in client outlives the window: its control lets go of it first.
            im.Enabled = false;
            DisposeMainForm(m_form);
        }

        T Field<T>(string name)
        {
            // Reads a private instance field of the current main window; a name that does not
            // exist leaves GetField returning null, and the GetValue call on it throws.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        bool Sent(string line)
        {
            // Matches a whole logged line exactly, so callers give the full text after the
            // PC_SOFTPHONE_ prefix, every field included.
            lock (m_sent) return m_sent.Contains("Send PC_SOFTPHONE_" + line);
        }

        /// <summary>A handset request as the base reports it: one report, the struct from byte 2.</summary>
        void FromHandset(PC_MESSAGE_ID id, string text = "")
        {
            // Bytes 4 and 5 hold the message ID, low byte first, and bytes 1 to 3 stay zero. For a
            // DTMF request of 12#, bytes 8, 9 and 10 hold the ASCII codes of 1, 2 and #.
            byte[] report = new byte[64];
            report[0] = (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT;
            report[4] = (byte)id;
            report[5] = (byte)((int)id >> 8);
            // The number follows softphone_line_id in CALL_REQ; the digits follow len in DTMF_REQ.
            Encoding.ASCII.GetBytes(text).CopyTo(report, id == PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ ? 9 : 8);
            m_quadarix.HandleReceivedData(new DataRecievedEventArgs(report));
        }

        [Fact]
        public void LyncCallRingsHandsetIsAnsweredHeldResumedAndEnded()
        {
            // A Path value under the App Paths key makes the Lync control find an install; without
            // it the control reports Not Installed, as a later test shows.
            Registry.LocalMachine.CreateSubKey(LyncKey).SetValue("Path", "/opt/lync");
            IMControl im = Open(1);
            LyncClient lync = LyncClient.GetClient();
            // Only the actions recorded after this count belong to this test.
            int before = lync.Actions.Length;
            try
            {
                Until(() => im.MessageBoard == "Logged In" && Sent("STATUS_IND, softphone_line_id=LYNC, softphone_status=SP_AVAILABLE"));
                // Execute plays an event on the client side, here a ring from +33123456789 with
                // the name Jean.
                lync.Execute("ring +33123456789 Jean");
                Until(() => Sent("CALLER_ID_IND, softphone_line_id=LYNC, name=Jean, number=+33123456789"));
                Assert.True(Sent("RING_IND, softphone_line_id=LYNC, status=RING_ON"));
                Assert.Equal("Incoming Call\nJean\n", im.MessageBoard);
                Assert.True(Field<Button>("m_spAnswerBtn").Visible && Field<Button>("m_spDeclineBtn").Visible);

                FromHandset(PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ);
                Until(() => Sent("CALL_STATUS_IND, softphone_line_id=LYNC, status=LINE_CONNECTED") && Field<Button>("m_spHoldBtn").Visible);
                Assert.True(Sent("ANSWER_CALL_CFM, result=CMW_TRUE"));
                FromHandset(PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ, "12#");
                // The accept plus one DTMF action for each of the three digits of 12# gives four
                // new actions.
                Until(() => lync.Actions.Length == before + 4);
                Assert.True(Sent("DTMF_CFM, result=CMW_TRUE"));

                Field<Button>("m_spHoldBtn").PerformClick();
                Until(() => Field<Button>("m_spResumeBtn").Visible);
                Field<Button>("m_spResumeBtn").PerformClick();
                Until(() => Field<Button>("m_spHoldBtn").Visible);
                FromHandset(PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ);
                Until(() => Sent("CALL_STATUS_IND, softphone_line_id=LYNC, status=LINE_FREE"));
                Assert.True(Sent("END_CALL_CFM, result=CMW_TRUE"));
                // Each action names the call by a tel: URI of the caller's number, in the order
                // the steps ran.
                Assert.Equal(new[] { "accept tel:+33123456789", "dtmf tel:+33123456789 1", "dtmf tel:+33123456789 2", "dtmf tel:+33123456789 #",
                    "hold tel:+33123456789", "retrieve tel:+33123456789", "disconnect tel:+33123456789" }, lync.Actions.Skip(before));
            }
            finally
            {
                Close(im);
                Registry.LocalMachine.DeleteSubKeyTree(LyncKey);
            }
        }

        [Fact]
        public void LyncCallDeclinedInWindowAndOutgoingCallFromHandsetEndedInWindow()
        {
            Registry.LocalMachine.CreateSubKey(LyncKey).SetValue("Path", "/opt/lync");
            IMControl im = Open(1);
            LyncClient lync = LyncClient.GetClient();
            int before = lync.Actions.Length;
            try
            {
                Until(() => im.MessageBoard == "Logged In");
                lync.Execute("ring +33987654321");
                Until(() => Field<Button>("m_spDeclineBtn").Visible);
                Field<Button>("m_spDeclineBtn").PerformClick();
                Until(() => Sent("RING_IND, softphone_line_id=LYNC, status=RING_OFF"));

                Until(() => Field<Button>("m_spCallBtn").Visible);
                // The number dialled on the handset reaches the client as tel:0478123456,
                // unchanged.
                FromHandset(PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ, "0478123456");
                Until(() => Sent("CALL_CFM, result=CMW_TRUE") && Field<Button>("m_spEndBtn").Visible);
                // This plays the far end answering, which the handset then sees as LINE_CONNECTED.
                lync.Execute("answer 0478123456");
                Until(() => Sent("CALL_STATUS_IND, softphone_line_id=LYNC, status=LINE_CONNECTED"));
                Field<Button>("m_spEndBtn").PerformClick();
                Until(() => Sent("CALL_STATUS_IND, softphone_line_id=LYNC, status=LINE_FREE"));
                Assert.Equal(new[] { "reject tel:+33987654321", "start tel:0478123456", "disconnect tel:0478123456" }, lync.Actions.Skip(before));
            }
            finally
            {
                Close(im);
                Registry.LocalMachine.DeleteSubKeyTree(LyncKey);
            }
        }

        [Fact]
        public void LyncNotInstalledIsDisabledWithoutAClient()
        {
            IMControl im = Open(1);
            try
            {
                // Without the App Paths key the control reports Not Installed, and disabling it
                // empties the message board.
                Until(() => im.MessageBoard == "Not Installed");
                im.Enabled = false;
                Until(() => im.MessageBoard == string.Empty);
            }
            finally
            {
                Close(im);
            }
        }

        [Fact]
        public void CyvotraShowsNotInstalledOrLoggedOutWithoutCom()
        {
            IMControl im = Open(0);
            try
            {
                Until(() => im.MessageBoard == "Not Installed");
                FromHandset(PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ, "0478123456");
                // A call request while the softphone is not installed is refused with CMW_FALSE.
                Until(() => Sent("CALL_CFM, result=CMW_FALSE"));
            }
            finally
            {
                Close(im);
            }

            // With CyvotraPath present the control gets past Not Installed but reports Logged Out
            // and tells the handset it is not available.
            Registry.LocalMachine.CreateSubKey(CyvotraKey + @"\Phone").SetValue("CyvotraPath", "/opt/cyvotra/Cyvotra.exe");
            im = Open(0);
            try
            {
                Until(() => im.MessageBoard == "Logged Out" && Sent("STATUS_IND, softphone_line_id=CYVOTRA, softphone_status=SP_NOT_AVAILABLE"));
            }
            finally
            {
                Close(im);
                // Deleting the parent key also removes the Phone subkey written above.
                Registry.LocalMachine.DeleteSubKeyTree(CyvotraKey);
            }
        }

        /// <summary>
        /// Both control types must turn the same text into the same status. For example, Logged In
        /// and Call has ended. both give IDLE, both On call and Conference call give ONCALL, and an
        /// empty text gives INVALID.
        /// </summary>
        [Theory]
        [InlineData("Not Installed", IMControl.ControlStatus.NOT_INSTALL)]
        [InlineData("Logged Out", IMControl.ControlStatus.LOGOUT)]
        [InlineData("Logged In", IMControl.ControlStatus.IDLE)]
        [InlineData("Call has ended.", IMControl.ControlStatus.IDLE)]
        [InlineData("On Hold\nJean", IMControl.ControlStatus.ONHOLD)]
        [InlineData("Calling...\nJean\nMobile", IMControl.ControlStatus.CALING)]
        [InlineData("Incoming Call\nJean\n", IMControl.ControlStatus.RINGING)]
        [InlineData("On call.\nJean\n", IMControl.ControlStatus.ONCALL)]
        [InlineData("Conference call\nJean\n", IMControl.ControlStatus.ONCALL)]
        [InlineData("", IMControl.ControlStatus.INVALID)]
        public void StatusComesFromTheMessageText(string message, IMControl.ControlStatus status)
        {
            foreach (IMControl im in new IMControl[] { new LyncIMControl(), new CyvotraIMControl() })
            {
                im.PendingMessage = message;
                Assert.Equal(status, im.IMControlStatus);
                im.Dispose();
            }
        }

        /// <summary>
        /// Records each action in the order it is called, and the test sets its status directly.
        /// </summary>
        class RecordingControl : IMControl
        {
            public List<string> Calls = new List<string>();
            public override void Take() { Calls.Add("Take"); }
            public override void Drop() { Calls.Add("Drop"); }
            public override void Call(string number, string username, string type) { Calls.Add("Call " + number); }
            public override void SendDTMF(string number) { Calls.Add("SendDTMF " + number); }
        }

        [Theory]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ, IMControl.ControlStatus.IDLE, "Call 0478123456", "CALL_CFM, result=CMW_TRUE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ, IMControl.ControlStatus.LOGOUT, null, "CALL_CFM, result=CMW_FALSE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ, IMControl.ControlStatus.RINGING, "Take", "ANSWER_CALL_CFM, result=CMW_TRUE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ, IMControl.ControlStatus.ONCALL, null, "ANSWER_CALL_CFM, result=CMW_FALSE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_REQ, IMControl.ControlStatus.RINGING, "Drop", "REJECT_CALL_CFM, result=CMW_TRUE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ, IMControl.ControlStatus.ONHOLD, "Drop", "END_CALL_CFM, result=CMW_TRUE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ, IMControl.ControlStatus.RINGING, null, "END_CALL_CFM, result=CMW_FALSE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ, IMControl.ControlStatus.ONCALL, "SendDTMF 12#", "DTMF_CFM, result=CMW_TRUE")]
        [InlineData(PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ, IMControl.ControlStatus.ONHOLD, null, "DTMF_CFM, result=CMW_FALSE")]
        public void HandsetRequestRunsOnlyInItsStateAndIsConfirmed(PC_MESSAGE_ID request, IMControl.ControlStatus status, string done, string confirmation)
        {
            // The form starts with Cyvotra, and its private control is then replaced by the
            // recording one at the given status, so each request is judged by that status alone.
            IMControl cyvotra = Open(0);
            RecordingControl im = new RecordingControl { IMControlStatus = status };
            typeof(MainForm).GetField("m_imControl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_form, im);
            try
            {
                // DTMF requests carry 12#; the others carry the number 0478123456.
                FromHandset(request, request == PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ ? "12#" : "0478123456");
                Until(() => Sent(confirmation));
                // A refused request must record nothing, and an accepted one exactly the expected
                // action. For example, END_CALL while RINGING is refused, but REJECT_CALL while
                // RINGING records Drop.
                Assert.Equal(done == null ? new string[0] : new[] { done }, im.Calls);
            }
            finally
            {
                // The original Cyvotra control is passed here, so Close disables that control
                // rather than the recording one.
                Close(cyvotra);
            }
        }
    }
}
