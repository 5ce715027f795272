/*
 * Checks the voice features in two ways. The first runs a real main window: messages from the base
 * are split into 64-byte reports and fed to its controller, the controller's sends are collected
 * through its Logger, the clips played are taken from Trace lines, and the phrase the recognizer
 * hears is written to the file named by TALDERIA_VR_HEARD_FILE. The second builds VR_Form on its
 * own, sets its mode and its list of results through reflection, and invokes VoiceCallBack, so
 * that its delegates record what it decided. xUnit makes a new instance for each test, so the
 * constructor and Dispose add and remove the trace listener and dispose the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BranoRo;
using BranoRo.Properties;
using Mono.Data.Sqlite;
using UsbLibrary;
using VelvoNix;
using VelvoNix.VRControl;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    /// <summary>
    /// The voice parts as the main window joins them (base messages fed to its controller, its
    /// sends read from the controller's log, the clips from the DirectSound stand-in's trace, the
    /// utterances queued for the recognizer stand-in), then the rules of VR_Form.
    /// </summary>
    public class VoiceTests : IDisposable
    {
        /// <summary>The file names of the clips the DirectSound stand-in plays.</summary>
        sealed class Clips : TraceListener
        {
            /// <summary>
            /// Locked by both the writer and the tests, because trace lines may arrive from the
            /// thread that plays sound while a test reads the list.
            /// </summary>
            public List<string> Played = new List<string>();

            /// <summary>
            /// Partial writes are ignored; only whole lines are taken.
            /// </summary>
            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
                // The text between the 17-character prefix and the last space is the path, so a
                // name such as "F_m12_call from.wav" keeps its inner space: "DirectSound play
                // /v/F_m12_call from.wav N" gives "F_m12_call from.wav".
                if (message.StartsWith("DirectSound play "))
                    lock (Played) Played.Add(Path.GetFileName(message.Substring(17, message.LastIndexOf(' ') - 17)));
            }
        }

        Clips m_clips = new Clips();
        MainForm m_form;
        QuadarixController m_quadarix;
        /// <summary>
        /// Lines logged by the controller, locked because logging and the Until checks may run on
        /// different threads.
        /// </summary>
        List<string> m_sent = new List<string>();
        /// <summary>
        /// Path of the file that holds the phrase the recognizer will hear next.
        /// </summary>
        string m_heard;

        public VoiceTests()
        {
            Trace.Listeners.Add(m_clips);
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", "1");
            // Setting null removes the variable, so only the file named in Open supplies phrases.
            Environment.SetEnvironmentVariable("TALDERIA_VR_HEARD", null);
            // A static flag; it is reset so playback left over from an earlier test does not carry
            // into this one.
            Voice.IsSoundPlayBackRunning = false;
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(m_clips);
            // Tests on VR_Form alone never call Open, so there may be no window.
            if (m_form != null)
                TestEnv.DisposeMainForm(m_form);
        }

        /// <summary>
        /// The main window with two contacts, the engines deployed as the program does, and the
        /// prompts in the Voice folder beside the tests.
        /// </summary>
        void Open()
        {
            TestEnv.NewWorkFolder();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + ConstVariable.GetDatabasePath()))
            {
                conn.Open();
                // Jean Dupont has only a mobile number, and Marie Curie has a home and a mobile
                // number; the expected clips and popup text below rest on these numbers.
                new SqliteCommand("insert into Contact(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber) values('Jean Dupont','','','0611111111',''),('Marie Curie','0122222222','','0633333333','')", conn).ExecuteNonQuery();
            }
            File.WriteAllBytes(ConstVariable.GetTTSExeFilePath(), Resources.tts);
            File.WriteAllBytes(ConstVariable.GetVRExeFilePath(), Resources.RecogPipe_vc9);
            File.WriteAllBytes(ConstVariable.GetVR_BuildList_ExeFilePath(), Resources.BuildList_vc9);
            File.WriteAllBytes(ConstVariable.GetIncomingCmdDictionary(), Resources.Incoming);
            m_heard = Path.Combine(ConstVariable.GetWorkFolder(), "heard.txt");
            // Starts empty so nothing is recognized until a test writes a phrase.
            File.WriteAllText(m_heard, string.Empty);
            // Set before MainForm is built so the recognizer it starts can pick the file up.
            Environment.SetEnvironmentVariable("TALDERIA_VR_HEARD_FILE", m_heard);
            m_form = new MainForm();
            // Set after construction, so this value replaces whatever the constructor may have
            // given it.
            Voice.VoicePath = Path.Combine(TestEnv.Bin, "TaldeRia.exe");
            m_quadarix = Field<QuadarixController>(m_form, "m_quadarix");
            m_quadarix.Logger = delegate(string line) { lock (m_sent) m_sent.Add(line); };
            m_form.Show();
            // Waits until the window has written the phone book dictionary from the two contacts,
            // so that names can be recognized.
            Until(() => File.Exists(ConstVariable.GetPhoneBookDictionary()) && File.ReadAllText(ConstVariable.GetPhoneBookDictionary()).Contains("Jean Dupont"));
        }

        /// <summary>
        /// Allows up to 2000 passes of 20 ms, 40 s, instead of TestEnv's 10 s, and being a member
        /// of this class it takes precedence over the imported one; each pass pumps messages so the
        /// window's timers and callbacks run.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 2000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        bool Sent(string line)
        {
            lock (m_sent) return m_sent.Contains(line);
        }

        string[] Played()
        {
            lock (m_clips.Played) return m_clips.Played.ToArray();
        }

        /// <summary>A message from the base, in 64-byte reports as the controller gets them.</summary>
        void FromBase(byte[] message)
        {
            // Each report carries at most 62 bytes of the message at index 2, and byte 0 marks
            // whether more follow: a 100-byte message becomes one report with 62 bytes marked
            // FRAGMENT and one with 38 bytes marked NO_FRAGMENT. An empty message sends nothing.
            for (int offset = 0; offset < message.Length; offset += 62)
            {
                byte[] report = new byte[64];
                report[0] = (byte)(offset + 62 >= message.Length ? PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT : PC_FRAGMENT_FLAG.PC_MSG_FRAGMENT);
                Array.Copy(message, offset, report, 2, Math.Min(62, message.Length - offset));
                m_quadarix.HandleReceivedData(new DataRecievedEventArgs(report));
            }
            // Lets the window handle anything the controller passed to it.
            Application.DoEvents();
        }

        static byte[] Text32(string text)
        {
            byte[] bytes = new byte[32];
            // Pads with zeros to 32 bytes; text longer than 32 ASCII bytes makes CopyTo throw.
            System.Text.Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
            return bytes;
        }

        void Ring(byte line, string number)
        {
            FromBase(new PC_RING_IND_T { msg_id = (ushort)PC_MESSAGE_ID.PC_RING_IND, line_id = line, status = RING_STATUS.RING_ON, ringer_mute_available = BOOL.CMW_TRUE }.ToBytes);
            // The caller-ID name is only "X", so the spoken name has to come from matching the
            // number in the phone book.
            FromBase(new PC_CALLER_ID_IND_T { msg_id = (ushort)PC_MESSAGE_ID.PC_CALLER_ID_IND, line_id = line, name = Text32("X"), number = Text32(number) }.ToBytes);
        }

        [Fact]
        public void RingWithCallerIdSaysCallFromTheNameAndTheNumbersType()
        {
            Open();
            Ring(0, "0122222222");
            // Waits for three clips, then requires exactly these three: 0122222222 is Marie
            // Curie's home number, so her name is spoken through tts.wav and then the home type.
            Until(() => Played().Length >= 3);
            Assert.Equal(new[] { "F_m12_call from.wav", "tts.wav", "F_home.wav" }, Played());
        }

        [Theory]
        [InlineData("answer", "Send PC_ANSWER_CALL_REQ, line_id=PSTN2_LINE")]
        [InlineData("mute", "Send PC_RINGER_MUTE_REQ")]
        [InlineData("decline", "Send PC_REJECT_CALL_REQ, line_id=PSTN2_LINE")]
        [InlineData("who is calling", "F_m12_call from.wav")]
        public void CommandHeardOnARingingCallActsOnIt(string heard, string done)
        {
            Open();
            File.WriteAllText(m_heard, heard + "\n");
            Ring(1, "0611111111");
            // "who is calling" says the caller a second time.
            Until(() => Sent(done) || Played().Count(c => c == done) == 2);
        }

        [Fact]
        public void VoiceButtonDialsTheContactHeardAndTheHandsetRedials()
        {
            Open();
            File.WriteAllText(m_heard, "jean dupont\n");
            // The window must be visible as soon as the button is clicked and hidden again once
            // the call to Jean Dupont's only number has been sent.
            Field<Button>(m_form, "m_voiceBtn").PerformClick();
            VRMessageForm message = Field<VRMessageForm>(m_form, "m_vrMessageForm");
            Assert.True(message.Visible);
            Until(() => Sent("Send PC_CALL_REQ, line_id=PSTN1_LINE number=0611111111"));
            Assert.False(message.Visible);
            Assert.Equal(new[] { "F_1_01_say_a_command.wav", "F_VRNotify.wav" }, Played());

            // The handset's session: confirmed, and its result (the last number called) goes back.
            File.WriteAllText(m_heard, "redial last number\n");
            // A session started from the handset must be confirmed, and the redial result carries
            // the number the button's call dialed just before.
            FromBase(new PC_VOICE_RECOG_SESSION_START_REQ_T { msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ }.ToBytes);
            Until(() => Sent("Send PC_VOICE_RECOG_SESSION_START_CFM, result=CMW_TRUE"));
            Until(() => Sent("Send PC_VOICE_RECOG_STOP_IND, vr_success=REDIAL, call_party=1, number=0611111111"));
        }

        [Fact]
        public void SecondLineRingingWhileTheFirstCallerIsSpokenShowsItsCallerAndTakesCommands()
        {
            Open();
            Ring(0, "0611111111");
            Until(() => Played().Length >= 1);
            Ring(3, "0633333333");
            LandlinePopupForm popup = Field<LandlinePopupForm[]>(m_form, "m_popups")[3];
            Until(() => popup.Visible && Field<Label>(popup, "m_messageBoard").Text == "Marie Curie\n0633333333");
            File.WriteAllText(m_heard, "answer\n");
            Until(() => Sent("Send PC_ANSWER_CALL_REQ, line_id=CELLB_LINE"));
            // The first announcement ends as it began; the second is not spoken over it.
            Until(() => !Field<VAController>(m_form, "m_vaController").IsPlaying());
            // Only the three clips of the first caller are played; 0611111111 is Jean Dupont's
            // mobile.
            Assert.Equal(new[] { "F_m12_call from.wav", "tts.wav", "F_mobile.wav" }, Played());
        }

        [Fact]
        public void NotifyAskedForAgainWhileItPlaysIsNotPlayedOverIt()
        {
            Open();
            VAController va = Field<VAController>(m_form, "m_vaController");
            va.PlayVRNotify();
            // The second request arrives while the first clip is still playing, so one clip is
            // expected.
            va.PlayVRNotify();
            Until(() => !va.IsPlaying());
            Assert.Equal(new[] { "F_VRNotify.wav" }, Played());
        }

        [Fact]
        public void VoiceWindowNamesTheHelpAndCancelPhrases()
        {
            Open();
            Field<Button>(m_form, "m_voiceBtn").PerformClick();
            VRMessageForm message = Field<VRMessageForm>(m_form, "m_vrMessageForm");
            Assert.Equal("Try saying ... (GUI Help) Display Help.  Say (Cancel) to Exit without saying anything.", Field<Label>(message, "m_initialMessage").Text);
        }

        [Fact]
        public void VoiceDialInPcModeCallsNothingWhenTheSoftphoneIsNotSignedIn()
        {
            Open();
            File.WriteAllText(m_heard, "cell pc mode\n");
            Field<Button>(m_form, "m_voiceBtn").PerformClick();
            // Waits until the change to PC mode has been announced and playback has ended, so the
            // next click starts a fresh session.
            Until(() => Played().Contains("F_a24_change to pc mode.wav") && !Field<VAController>(m_form, "m_vaController").IsPlaying());
            File.WriteAllText(m_heard, "jean dupont\n");
            Field<Button>(m_form, "m_voiceBtn").PerformClick();
            System.Windows.Forms.Timer call = Field<System.Windows.Forms.Timer>(m_form, "m_vrCallTimer");
            // The call timer must first start and then stop; with no softphone signed in, no
            // PC_CALL_REQ may be sent in between.
            Until(() => call.Enabled);
            Until(() => !call.Enabled);
            Assert.False(Field<VRMessageForm>(m_form, "m_vrMessageForm").Visible);
            lock (m_sent) Assert.DoesNotContain(m_sent, l => l.StartsWith("Send PC_CALL_REQ"));
        }

        [Fact]
        public void HandsetEndingItsSessionDropsTheWaitingCall()
        {
            Open();
            File.WriteAllText(m_heard, "jean dupont\n");
            FromBase(new PC_VOICE_RECOG_SESSION_START_REQ_T { msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ }.ToBytes);
            System.Windows.Forms.Timer call = Field<System.Windows.Forms.Timer>(m_form, "m_vrCallTimer");
            // The recognized name has armed the call timer, so stopping the session now must
            // cancel a call that is waiting.
            Until(() => call.Enabled);
            FromBase(new PC_VOICE_RECOG_SESSION_STOP_REQ_T { msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ }.ToBytes);
            Until(() => Sent("Send PC_VOICE_RECOG_SESSION_STOP_CFM, result=CMW_TRUE"));
            Assert.False(call.Enabled);
            Assert.False(Field<VRMessageForm>(m_form, "m_vrMessageForm").Visible);
            // Sleeps 3.5 s and pumps messages so that a late timer tick or callback still has the
            // chance to send before the final check.
            Thread.Sleep(3500);
            Application.DoEvents();
            lock (m_sent) Assert.DoesNotContain(m_sent, l => l.StartsWith("Send PC_VOICE_RECOG_STOP_IND") || l.StartsWith("Send PC_CALL_REQ"));
        }

        [Fact]
        public void ScoreFileIsWrittenWithTheDefaultsAndReadWhenPresent()
        {
            TestEnv.NewWorkFolder();
            string path = Path.Combine(ConstVariable.GetWorkFolder(), "VR_Score.xml");
            // Building VR_Form in a fresh work folder writes the score file with its defaults.
            new VR_Form().Dispose();
            XmlSerializer serializer = new XmlSerializer(typeof(ScoreXML));
            ScoreXML score;
            using (Stream fs = File.OpenRead(path))
                score = (ScoreXML)serializer.Deserialize(fs);
            // These are the defaults that the threshold cases below rest on: 1.5 for commands on a
            // ringing call and 1.0 for names.
            Assert.Equal(new[] { 1.5, 1.0, 1.0, 1.0, 0.3 }, new[] { score.score_abs_threshold_ring, score.score_abs_threshold_type, score.score_abs_threshold_name, score.score_abs_threshold_idle, score.score_rel_threshold_idle });

            // A ring threshold of 2 read from the file turns an answer scored 1.8 into a cancel.
            score.score_abs_threshold_ring = 2;
            using (Stream fs = File.Create(path))
                serializer.Serialize(fs, score);
            List<string> events = new List<string>();
            // A new VR_Form reads the rewritten file: 1.8 would pass the default 1.5, but it falls
            // short of 2.
            Recognized(NewVr(events), VR_TYPE.IncomingCommand, "Answer[!*@]1.8");
            Assert.Equal(new[] { "cancel in" }, events);
        }

        // --- The rules of VR_Form, on a control with no parent (so no recognizer runs) ---

        /// <summary>A VR_Form whose delegates write what they are told into events.</summary>
        static VR_Form NewVr(List<string> events)
        {
            // The static lists and paths are reset because they would otherwise carry names over
            // from earlier tests.
            MDBController.MdbPath = ConstVariable.GetDatabasePath();
            Voice.VoicePath = Path.Combine(TestEnv.Bin, "TaldeRia.exe");
            ConstVariable.VRNameList.Clear();
            ConstVariable.PhoneBookList.Clear();
            VR_Form vr = new VR_Form();
            // The prompt text is split on newlines and each part is shortened to its file name, so
            // clips show only their names while spoken names and "!" stay as they are.
            vr.OnPlaySound = delegate(string text) { events.Add("sound " + string.Join("|", text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(Path.GetFileName))); };
            vr.OnAnswer = delegate { events.Add("answer"); };
            vr.OnMute = delegate { events.Add("mute"); };
            vr.OnReject = delegate { events.Add("reject"); };
            vr.OnSayCallerName = delegate { events.Add("caller"); };
            vr.OnCancelIncoming = delegate { events.Add("cancel in"); };
            vr.OnCancelOutgoing = delegate { events.Add("cancel out"); };
            vr.OnCancelNotRecognized = delegate { events.Add("cancel not recognized"); };
            vr.OnPcMode = delegate { events.Add("pc"); };
            vr.OnPhoneMode = delegate { events.Add("phone"); };
            vr.OnRedial = delegate { events.Add("redial"); };
            vr.OnPhoneCall = delegate(string name, string type) { events.Add("call " + name + " " + type); };
            vr.NoPhoneRecord = delegate(string name) { events.Add("none " + name); };
            vr.OnNamesReturnFromVREngine = delegate(string[] names) { events.Add("names " + string.Join("|", names)); };
            vr.GetTypesFromContactName = delegate(string name)
            {
                // Mirrors the contacts that Open inserts; any other name gets no types, which is
                // what makes "Sans Numero" a contact without a number.
                return name == "Jean Dupont" ? new List<string> { "Mobile" } : name == "Marie Curie" ? new List<string> { "Home", "Mobile" } : new List<string>();
            };
            return vr;
        }

        /// <summary>The recognizer's result lines arriving in the given mode.</summary>
        static void Recognized(VR_Form vr, VR_TYPE type, params string[] lines)
        {
            // Sets the mode and replaces the result list as the recognizer would, then calls the
            // handler it uses when it is done; with no lines the result is empty, which counts as
            // not recognized.
            typeof(VR_Form).GetField("m_CurrentType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vr, type);
            List<VoiceData> list = Field<List<VoiceData>>(vr, "m_voiceDataList");
            list.Clear();
            // Voice names are mapped back to contact names only in phone book mode.
            list.AddRange(lines.Select(l => new VoiceData(l, type == VR_TYPE.PhoneBook)));
            typeof(VR_Form).GetMethod("VoiceCallBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vr, null);
        }

        /// <summary>
        /// A line is a value, the "[!*@]" separator and a rank; a rank that is not a number gives
        /// 0, and a line without exactly one separator gives an empty value with rank -1.
        /// </summary>
        [Theory]
        [InlineData("appeler_la_Jean_Dupont[!*@]2.5", false, "Jean_Dupont", 2.5)]
        [InlineData("Answer[!*@]loud", false, "Answer", 0)]
        [InlineData("Answer 2.5", false, "", -1)]
        [InlineData("Answer[!*@]2[!*@]1", false, "", -1)]
        [InlineData("Dupont_Jean[!*@]3", true, "Dupont, Jean", 3)]
        [InlineData("Dupont_Jean[!*@]3", false, "Dupont_Jean", 3)]
        // The mapping looks up the value with its prefix still on.
        [InlineData("appeler_Dupont_Jean[!*@]3", true, "Dupont_Jean", 3)]
        public void VoiceDataParsesTheLineAndMapsTheVoiceName(string line, bool mapping, string value, double rank)
        {
            ConstVariable.VRNameList.Clear();
            ConstVariable.PhoneBookList.Clear();
            // Registers one contact, so its voice name "Dupont_Jean" maps back to "Dupont, Jean".
            ConstVariable.ConstructStringForVR("Dupont, Jean");
            VoiceData data = new VoiceData(line, mapping);
            Assert.Equal(value, data.VoiceValue);
            Assert.Equal(rank, data.VoiceRank);
        }

        [Fact]
        public void ThirdFailureInARowCancelsAndAnyOtherPromptResetsTheCount()
        {
            TestEnv.NewWorkFolder();
            List<string> events = new List<string>();
            VR_Form vr = NewVr(events);
            Recognized(vr, VR_TYPE.PhoneBook);
            Recognized(vr, VR_TYPE.PhoneBook);
            // The help prompt between failures resets the count, so after it two failures only ask
            // again and the third cancels.
            Recognized(vr, VR_TYPE.PhoneBook, "GUI Help[!*@]3");
            Recognized(vr, VR_TYPE.PhoneBook);
            Recognized(vr, VR_TYPE.PhoneBook);
            Recognized(vr, VR_TYPE.PhoneBook);
            vr.Stop();
            string again = "sound F_3_02_i didnt catch that, please try again.wav|F_VRNotify.wav";
            Assert.Equal(new[] { again, again, "sound F_6_04_UcanSAY.wav|F_a6_or.wav|F_31_05_CANCEL.wav|F_VRNotify.wav", again, again, "cancel not recognized" }, events);
        }

        /// <summary>
        /// The cases at 1.49 and 1.5, and at 0.99 and 1, sit just below and just at the default
        /// thresholds for commands and names. A name with one type is called at once, while a name
        /// with two types asks for a type. A runner-up 0.4 behind the top name is dropped, but one
        /// 0.1 behind gives a choice of two names.
        /// </summary>
        [Theory]
        // The top score must reach the threshold of the mode.
        [InlineData(VR_TYPE.IncomingCommand, "Answer[!*@]1.49", "cancel in")]
        [InlineData(VR_TYPE.IncomingCommand, "Answer[!*@]1.5", "answer")]
        [InlineData(VR_TYPE.PhoneBook, "Jean Dupont[!*@]0.99", "sound F_3_02_i didnt catch that, please try again.wav|F_VRNotify.wav")]
        [InlineData(VR_TYPE.PhoneBook, "Jean Dupont[!*@]1", "names Jean Dupont; call Jean Dupont Mobile")]
        [InlineData(VR_TYPE.IncomingCommand, "Nota[!*@]3", "cancel in")]
        [InlineData(VR_TYPE.IncomingCommand, "Who is calling[!*@]3", "caller")]
        [InlineData(VR_TYPE.IncomingCommand, "", "cancel in")]
        [InlineData(VR_TYPE.PhoneBook, "Cancel[!*@]3", "cancel out")]
        [InlineData(VR_TYPE.PhoneBook, "Cell PC Mode[!*@]3", "pc")]
        [InlineData(VR_TYPE.PhoneBook, "Landline mode[!*@]3", "phone")]
        [InlineData(VR_TYPE.PhoneBook, "Redial last number[!*@]3", "redial")]
        [InlineData(VR_TYPE.PhoneBook, "Marie_Curie_Home[!*@]3", "call Marie Curie Home")]
        [InlineData(VR_TYPE.PhoneBook, "Sans Numero[!*@]3", "none Sans Numero")]
        [InlineData(VR_TYPE.PhoneBook, "Jean Dupont[!*@]3|Paul Martin[!*@]2.6", "names Jean Dupont; call Jean Dupont Mobile")]
        [InlineData(VR_TYPE.PhoneBook, "Marie Curie[!*@]3", "names Marie Curie; sound Marie Curie|F_a30_choose name num type.wav|F_a1_home.wav|!|F_a6_or.wav|F_a4_mobile.wav|!|F_VRNotify.wav")]
        [InlineData(VR_TYPE.PhoneBook, "Paul Martin[!*@]2.8|Paule Martine[!*@]2.7", "names Paul Martin|Paule Martine; sound F_two multiple names.wav|F_a26_say 1 to call.wav|Paul Martin|F_a27_say call 2.wav|Paule Martine|F_VRNotify.wav")]
        // Commands and names held in an earlier name are left out of the choice.
        [InlineData(VR_TYPE.PhoneBook, "Sans Numero[!*@]2.8|Cancel[!*@]2.7|Sans[!*@]2.6", "none Sans Numero")]
        public void ResultGoesToTheHandlerOfItsModeAndValue(VR_TYPE type, string lines, string expected)
        {
            TestEnv.NewWorkFolder();
            List<string> events = new List<string>();
            VR_Form vr = NewVr(events);
            // Removing empty entries makes the case with an empty string pass no lines at all.
            Recognized(vr, type, lines.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            vr.Stop();
            Assert.Equal(expected, string.Join("; ", events));
        }

        [Fact]
        public void ItemChoiceThenTypeChoiceCallTheChosenNumber()
        {
            TestEnv.NewWorkFolder();
            List<string> events = new List<string>();
            VR_Form vr = NewVr(events);
            Recognized(vr, VR_TYPE.PhoneBook, "Jean Dupont[!*@]2.8", "Marie Curie[!*@]2.7");
            // Two names offered: "three" is past them.
            Recognized(vr, VR_TYPE.ItemChoiceCommand, "Three[!*@]3");
            Recognized(vr, VR_TYPE.ItemChoiceCommand, "Two[!*@]3");
            // A type the contact does not have is not recognized.
            Recognized(vr, VR_TYPE.PhoneBookTypeCommand, "Other[!*@]3");
            Recognized(vr, VR_TYPE.PhoneBookTypeCommand, "Mobile[!*@]3");
            vr.Stop();
            string again = "sound F_3_02_i didnt catch that, please try again.wav|F_VRNotify.wav";
            // The spoken lists of choices are filtered out, so only the decisions and the prompts
            // to try again are compared.
            Assert.Equal(new[] { "names Jean Dupont|Marie Curie", again, "names Marie Curie", again, "call Marie Curie Mobile" }, events.Where(e => !e.StartsWith("sound F_two") && !e.StartsWith("sound Marie")));
        }
    }
}
