// Stands in for the USB phone base, the device behind UsbLibrary. It listens on 127.0.0.1 (port from
// --port, else TALDERIA_BASE_PORT, default 47001), reads the PC's 64-byte reports, answers them as a
// base would and takes commands on stdin (ring, stopring, waiting, end, dial, vr, vrstop, sp ..., quit).
// Each message received or sent is printed on one line: "<- NAME field=value ..." or "-> ...".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using BranoRo;
using UsbLibrary;

namespace PhoneBase
{
    static class Program
    {
        const int Report = SpecifiedDevice.ReportLength;
        static readonly object Gate = new object();
        static NetworkStream s_pc;
        // Line ids 0 PSTN1, 1 PSTN2, 2 CELL A, 3 CELL B, 4 softphone, 5 VR.
        static CALL_STATUS[] s_status = Enumerable.Repeat(CALL_STATUS.LINE_FREE, 6).ToArray();
        static byte[] s_parties = new byte[6];
        static string[] s_waiting = new string[6];
        static byte s_spkVol = 5, s_micVol = 5;
        static SP_TYPE s_spType = SP_TYPE.CYVOTRA;
        static SP_AVAIL s_spAvail = SP_AVAIL.SP_NOT_AVAILABLE;
        static BASE_STATUS s_baseStatus = BASE_STATUS.BS_IDLE;
        static object s_settings = Build(PC_MESSAGE_ID.PC_BS_SETTINGS_REQ, "pstn1_no_rings", (byte)4, "pstn2_no_rings", (byte)4);

        static void Main(string[] args)
        {
            int port = args.Length > 1 && args[0] == "--port" ? int.Parse(args[1]) : UsbHidPort.Port;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Say("listening on 127.0.0.1:" + port);
            Thread server = new Thread(delegate () { Serve(listener); });
            server.IsBackground = true;
            server.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                lock (Gate)
                {
                    try
                    {
                        Command(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                    catch (Exception e)
                    {
                        Say("? " + e.Message);
                    }
                }
            }
            // Without a console (stdin closed) the base keeps serving until it is stopped.
            if (line == null)
                server.Join();
            listener.Stop();
        }

        static void Say(string text)
        {
            Console.WriteLine(text);
            Console.Out.Flush();
        }

        // One PC at a time; after it goes, the next connection is accepted.
        static void Serve(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                lock (Gate) s_pc = stream;
                Say("PC connected");
                // Reports are joined as QuadarixController.PrepareOutputData splits them: flag byte,
                // sequence byte, then payload; the report flagged PC_MSG_NO_FRAGMENT closes the message.
                List<byte> message = new List<byte>();
                byte[] report = new byte[Report];
                while (ReadReport(stream, report))
                {
                    message.AddRange(report.Skip(2));
                    if (report[0] == (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT)
                    {
                        lock (Gate)
                        {
                            try
                            {
                                Handle(message.ToArray());
                            }
                            catch (Exception e)
                            {
                                Say("? " + e.Message);
                            }
                        }
                        message.Clear();
                    }
                }
                lock (Gate) s_pc = null;
                client.Close();
                Say("PC disconnected");
            }
        }

        static bool ReadReport(NetworkStream stream, byte[] report)
        {
            try
            {
                for (int got = 0, n; got < Report; got += n)
                    if ((n = stream.Read(report, got, Report - got)) == 0)
                        return false;
                return true;
            }
            catch (IOException) { return false; }
        }

        static void Handle(byte[] msg)
        {
            PC_MESSAGE_ID id = (PC_MESSAGE_ID)BitConverter.ToUInt16(msg, 2);
            object m = Decode(id, msg);
            Say("<- " + Describe(id, m));
            byte line = m != null && m.GetType().GetField("line_id") != null ? (byte)Get(m, "line_id") : (byte)0;
            bool ok;
            switch (id)
            {
                case PC_MESSAGE_ID.PC_PING_REQ:
                    Send(PC_MESSAGE_ID.PC_PING_CFM);
                    break;
                case PC_MESSAGE_ID.PC_VERSION_REQ:
                    Send(PC_MESSAGE_ID.PC_VERSION_CFM, "model", "PhoneBase", "sw_ver", typeof(Program).Assembly.GetName().Version.ToString(), "patch_ver", "0");
                    break;
                case PC_MESSAGE_ID.PC_BASE_STATUS_REQ:
                    s_baseStatus = (BASE_STATUS)BaseStatus()[1];
                    Send(PC_MESSAGE_ID.PC_BASE_STATUS_CFM, BaseStatus());
                    break;
                case PC_MESSAGE_ID.PC_GET_BS_SETTINGS_REQ:
                    Send(PC_MESSAGE_ID.PC_GET_BS_SETTINGS_CFM, Fields(s_settings));
                    break;
                case PC_MESSAGE_ID.PC_BS_SETTINGS_REQ:
                    s_settings = m;
                    Send(PC_MESSAGE_ID.PC_BS_SETTINGS_CFM, "result", BOOL.CMW_TRUE);
                    break;
                case PC_MESSAGE_ID.PC_CALL_STATUS_REQ:
                    Send(PC_MESSAGE_ID.PC_CALL_STATUS_CFM, Join(new object[] { "line_id", line, "status", s_status[line], "call_parties", s_parties[line] }, Audio()));
                    break;
                case PC_MESSAGE_ID.PC_CALL_REQ:
                    ok = line < 4 && s_status[line] == CALL_STATUS.LINE_FREE;
                    if (ok)
                        Set(line, CALL_STATUS.LINE_CONNECTED, 1);
                    Send(PC_MESSAGE_ID.PC_CALL_CFM, "result", Bool(ok), "line_id", line);
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_ANSWER_CALL_REQ:
                    ok = s_status[line] == CALL_STATUS.LINE_RINGING || s_waiting[line] != null;
                    if (s_status[line] == CALL_STATUS.LINE_RINGING)
                        Set(line, CALL_STATUS.LINE_CONNECTED, 1);
                    else if (s_waiting[line] != null)
                        Set(line, s_status[line], 2);
                    s_waiting[line] = null;
                    Send(PC_MESSAGE_ID.PC_ANSWER_CALL_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_REJECT_CALL_REQ:
                    ok = s_status[line] == CALL_STATUS.LINE_RINGING || s_waiting[line] != null;
                    if (s_status[line] == CALL_STATUS.LINE_RINGING)
                        Hangup(line, true);
                    s_waiting[line] = null;
                    Send(PC_MESSAGE_ID.PC_REJECT_CALL_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_END_CALL_REQ:
                    ok = s_status[line] != CALL_STATUS.LINE_FREE;
                    Hangup(line, true);
                    Send(PC_MESSAGE_ID.PC_END_CALL_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_HOLD_LINE_REQ:
                case PC_MESSAGE_ID.PC_UNHOLD_LINE_REQ:
                    bool hold = id == PC_MESSAGE_ID.PC_HOLD_LINE_REQ;
                    ok = s_status[line] == (hold ? CALL_STATUS.LINE_CONNECTED : CALL_STATUS.LINE_HELD);
                    if (ok)
                        Set(line, hold ? CALL_STATUS.LINE_HELD : CALL_STATUS.LINE_CONNECTED, s_parties[line]);
                    Send(hold ? PC_MESSAGE_ID.PC_HOLD_LINE_CFM : PC_MESSAGE_ID.PC_UNHOLD_LINE_CFM,
                        Join(new object[] { "result", Bool(ok), "status", s_status[line], "call_parties", s_parties[line] }, Audio()));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_SWAP_CALL_REQ:
                    // Takes the waiting call of the line, swaps its two calls (an answered waiting
                    // call), or swaps this line with another one that is held or active.
                    int other = Array.FindIndex(s_status, 0, 4, s => s == CALL_STATUS.LINE_CONNECTED || s == CALL_STATUS.LINE_HELD);
                    if (other == line)
                        other = Array.FindIndex(s_status, line + 1, 3 - line, s => s == CALL_STATUS.LINE_CONNECTED || s == CALL_STATUS.LINE_HELD);
                    ok = s_waiting[line] != null || s_parties[line] == 2 || (line < 4 && other >= 0 && s_status[line] != s_status[other] && s_status[line] != CALL_STATUS.LINE_FREE);
                    if (s_waiting[line] != null)
                    {
                        Set(line, s_status[line], 2);
                        s_waiting[line] = null;
                    }
                    else if (ok && s_parties[line] != 2)
                    {
                        CALL_STATUS mine = s_status[line];
                        Set(line, s_status[other], s_parties[line]);
                        Set((byte)other, mine, s_parties[other]);
                    }
                    Send(PC_MESSAGE_ID.PC_SWAP_CALL_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_JOIN_CONFERENCE_REQ:
                    byte[] joined = Enumerable.Range(0, 4).Where(i => s_status[i] == CALL_STATUS.LINE_CONNECTED || s_status[i] == CALL_STATUS.LINE_HELD).Select(i => (byte)i).ToArray();
                    ok = joined.Length > 1;
                    if (ok)
                        foreach (byte i in joined)
                            Set(i, CALL_STATUS.LINE_CONF, s_parties[i]);
                    Send(PC_MESSAGE_ID.PC_JOIN_CONFERENCE_CFM, Join(new object[] { "result", Bool(ok) }, Lines(), Audio()));
                    break;
                case PC_MESSAGE_ID.PC_DROP_LINE_REQ:
                    ok = s_status[line] == CALL_STATUS.LINE_CONF;
                    if (ok)
                        Hangup(line, true);
                    Send(PC_MESSAGE_ID.PC_DROP_LINE_CFM, Join(new object[] { "result", Bool(ok) }, Lines(), Audio()));
                    break;
                // No tones are played or kept anywhere, unlike a real base, which sends them down
                // the line; the reply only says whether the line is in a call or conference.
                case PC_MESSAGE_ID.PC_DTMF_REQ:
                    ok = s_status[line] == CALL_STATUS.LINE_CONNECTED || s_status[line] == CALL_STATUS.LINE_CONF;
                    Send(PC_MESSAGE_ID.PC_DTMF_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_RINGER_MUTE_REQ:
                    ok = s_status.Take(4).Contains(CALL_STATUS.LINE_RINGING);
                    Send(PC_MESSAGE_ID.PC_RINGER_MUTE_CFM, "result", Bool(ok));
                    SendCallStatus();
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_STATUS_IND:
                    s_spType = (SP_TYPE)Get(m, "softphone_line_id");
                    s_spAvail = (SP_AVAIL)Get(m, "softphone_status");
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_RING_IND:
                    s_spType = (SP_TYPE)Get(m, "softphone_line_id");
                    if ((RING_STATUS)Get(m, "status") == RING_STATUS.RING_ON)
                        Set(4, CALL_STATUS.LINE_RINGING, 1);
                    else if (s_status[4] == CALL_STATUS.LINE_RINGING)
                        Set(4, CALL_STATUS.LINE_FREE, 0);
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_CALL_STATUS_IND:
                    CALL_STATUS sp = (CALL_STATUS)Get(m, "status");
                    Set(4, sp, (byte)(sp == CALL_STATUS.LINE_FREE ? 0 : 1));
                    break;
                case PC_MESSAGE_ID.PC_VOICE_RECOG_START_IND:
                    Set(5, CALL_STATUS.LINE_CONNECTED, 1);
                    break;
                case PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_IND:
                    Set(5, CALL_STATUS.LINE_FREE, 0);
                    break;
                case PC_MESSAGE_ID.PC_VOICE_RECOG_STOP_IND:
                    // The recognizer's result: on DIAL/REDIAL the base dials the number on the line.
                    Set(5, CALL_STATUS.LINE_FREE, 0);
                    VR_RESULT vr = (VR_RESULT)Get(m, "vr_success");
                    if ((vr == VR_RESULT.DIAL || vr == VR_RESULT.REDIAL) && line < 4 && s_status[line] == CALL_STATUS.LINE_FREE)
                        Set(line, CALL_STATUS.LINE_CONNECTED, 1);
                    SendCallStatus();
                    break;
            }
        }

        static void Command(string[] a)
        {
            byte line = a.Length > 1 && a[0] != "sp" && a[0] != "vr" ? byte.Parse(a[1]) : (byte)0;
            if (line > 3)
                throw new ArgumentException("line id is 0..3");
            string name = a.Length > 3 ? string.Join(" ", a.Skip(3)) : "";
            switch (a.Length == 0 ? "" : a[0] + (a[0] == "sp" && a.Length > 1 ? " " + a[1] : ""))
            {
                case "ring":
                    Set(line, CALL_STATUS.LINE_RINGING, 1);
                    Send(PC_MESSAGE_ID.PC_RING_IND, "line_id", line, "status", RING_STATUS.RING_ON, "ringer_mute_available", BOOL.CMW_TRUE);
                    Send(PC_MESSAGE_ID.PC_CALLER_ID_IND, "line_id", line, "name", name, "number", a[2]);
                    SendCallStatus();
                    break;
                case "stopring":
                    if (s_status[line] == CALL_STATUS.LINE_RINGING)
                        Set(line, CALL_STATUS.LINE_FREE, 0);
                    RingOff(line);
                    SendCallStatus();
                    break;
                case "waiting":
                    s_waiting[line] = a[2];
                    Send(PC_MESSAGE_ID.PC_CALL_WAITING_IND, "line_id", line, "name", name, "number", a[2]);
                    break;
                case "end":
                    Hangup(line, false);
                    SendCallStatus();
                    break;
                case "dial":
                    Set(line, CALL_STATUS.LINE_CONNECTED, 1);
                    Send(PC_MESSAGE_ID.PC_OUTCALL_DIALINFO_IND, "line_id", line, "name", "", "number", a[2]);
                    SendCallStatus();
                    break;
                case "vr":
                case "vrstop":
                    Send(a[0] == "vr" ? PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ : PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ, "call_parties", (byte)s_parties.Take(5).Sum(p => (int)p));
                    break;
                case "sp call":
                    Send(PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ, "softphone_line_id", s_spType, "number", a[2]);
                    break;
                case "sp answer":
                    Send(PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ);
                    break;
                case "sp reject":
                    Send(PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_REQ);
                    break;
                case "sp end":
                    Send(PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ);
                    break;
                case "sp dtmf":
                    Send(PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ, "digit", a[2]);
                    break;
                default:
                    Say("? commands: ring <line> <number> [name] | stopring <line> | waiting <line> <number> [name] | end <line> | dial <line> <number> | vr | vrstop | sp call <number> | sp answer | sp reject | sp end | sp dtmf <digits> | quit");
                    break;
            }
        }

        static void Set(byte line, CALL_STATUS status, byte parties)
        {
            s_status[line] = status;
            s_parties[line] = parties;
        }

        // A call ends: the waiting one is dropped (PC's end) or the line keeps its other party
        // (remote hang-up); a line that was still ringing stops ringing. A conference left with
        // one line turns back into a plain call.
        static void Hangup(byte line, bool all)
        {
            if (s_status[line] == CALL_STATUS.LINE_RINGING)
                RingOff(line);
            if (!all && s_parties[line] > 1)
                Set(line, s_status[line], (byte)(s_parties[line] - 1));
            else
                Set(line, CALL_STATUS.LINE_FREE, 0);
            s_waiting[line] = null;
            byte[] conf = Enumerable.Range(0, 4).Where(i => s_status[i] == CALL_STATUS.LINE_CONF).Select(i => (byte)i).ToArray();
            if (conf.Length == 1)
                Set(conf[0], CALL_STATUS.LINE_CONNECTED, s_parties[conf[0]]);
        }

        static BOOL Bool(bool ok)
        {
            return ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE;
        }

        static void RingOff(byte line)
        {
            Send(PC_MESSAGE_ID.PC_RING_IND, "line_id", line, "status", RING_STATUS.RING_OFF, "ringer_mute_available", BOOL.CMW_FALSE);
        }

        // The line states, and the base status when it has changed since it was last told.
        static void SendCallStatus()
        {
            Send(PC_MESSAGE_ID.PC_CALL_STATUS_IND, Join(Lines(), Audio()));
            object[] status = BaseStatus();
            if ((BASE_STATUS)status[1] != s_baseStatus)
            {
                s_baseStatus = (BASE_STATUS)status[1];
                Send(PC_MESSAGE_ID.PC_BASE_STATUS_IND, status);
            }
        }

        static readonly string[] LineNames = { "pstn1", "pstn2", "cella", "cellb", "softphone", "vr" };

        static object[] Lines()
        {
            return Enumerable.Range(0, 6).SelectMany(i => new object[] { LineNames[i] + "_call_status", s_status[i], LineNames[i] + "_call_parties", s_parties[i] }).ToArray();
        }

        /// <summary>
        /// Fixed values, unlike a real base's: nothing here changes them, so every report gives
        /// speaker and microphone volume 5, the speaker in use and an unmuted microphone.
        /// </summary>
        static object[] Audio()
        {
            return new object[] { "bs_spk_vol", s_spkVol, "bs_mic_vol", s_micVol, "bs_corded_inuse", BASE_AUDIO.SPEAKER, "mic_muted", (byte)0 };
        }

        static object[] BaseStatus()
        {
            List<object> f = new List<object> { "bs_status", s_status.Any(s => s != CALL_STATUS.LINE_FREE) ? BASE_STATUS.BS_ACTIVE : BASE_STATUS.BS_IDLE };
            for (int i = 0; i < 5; i++)
                f.AddRange(new object[] { LineNames[i] + "_status", i == 4 && s_spAvail != SP_AVAIL.SP_AVAILABLE ? LINE_STATUS.NOT_AVAILABLE
                    : s_status[i] == CALL_STATUS.LINE_FREE ? LINE_STATUS.AVAILABLE : LINE_STATUS.BUSY });
            f.AddRange(new object[] { "bs_spk_vol", s_spkVol, "bs_mic_vol", s_micVol });
            return f.ToArray();
        }

        static object[] Join(params object[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        static object Get(object m, string field)
        {
            return m.GetType().GetField(field).GetValue(m);
        }

        // The message struct of an id is the type named "<id>_T"; an id without one is a bare header.
        static Type StructOf(PC_MESSAGE_ID id)
        {
            return typeof(PC_PING_REQ_T).Assembly.GetType("BranoRo." + id + "_T") ?? typeof(PC_PING_REQ_T);
        }

        static IEnumerable<FieldInfo> Body(Type type)
        {
            return type.GetFields().Where(f => f.Name != "src" && f.Name != "dest" && f.Name != "msg_id" && f.Name != "len");
        }

        static object[] Fields(object m)
        {
            return Body(m.GetType()).SelectMany(f => new object[] { f.Name, f.GetValue(m) }).ToArray();
        }

        static object Decode(PC_MESSAGE_ID id, byte[] msg)
        {
            Type type = StructOf(id);
            int size = Marshal.SizeOf(type);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(msg, 0, ptr, Math.Min(size, msg.Length));
            object m = Marshal.PtrToStructure(ptr, type);
            Marshal.FreeHGlobal(ptr);
            return m;
        }

        static string Describe(PC_MESSAGE_ID id, object m)
        {
            StringBuilder sb = new StringBuilder(id.ToString());
            foreach (FieldInfo f in Body(m.GetType()))
            {
                object v = f.GetValue(m);
                sb.Append(" " + f.Name + "=" + (v is byte[] ? Encoding.ASCII.GetString((byte[])v).Replace("\0", "") : v));
            }
            return sb.ToString();
        }

        // Builds the struct of the id: header from base (0x40) to PC (0x20), fixed arrays allocated,
        // then the given field/value pairs (a string goes into its byte array as ASCII).
        static object Build(PC_MESSAGE_ID id, params object[] fields)
        {
            Type type = StructOf(id);
            object m = Activator.CreateInstance(type);
            type.GetField("src").SetValue(m, (byte)0x40);
            type.GetField("dest").SetValue(m, (byte)0x20);
            type.GetField("msg_id").SetValue(m, (ushort)id);
            type.GetField("len").SetValue(m, (ushort)Marshal.SizeOf(type));
            foreach (FieldInfo f in Body(type).Where(f => f.FieldType == typeof(byte[])))
                f.SetValue(m, new byte[f.GetCustomAttribute<MarshalAsAttribute>().SizeConst]);
            for (int i = 0; i < fields.Length; i += 2)
            {
                FieldInfo f = type.GetField((string)fields[i]);
                if (fields[i + 1] is string)
                    Encoding.ASCII.GetBytes((string)fields[i + 1]).CopyTo((byte[])f.GetValue(m), 0);
                else
                    f.SetValue(m, fields[i + 1]);
            }
            return m;
        }

        // Sends in the PC's own framing: reports of 64 bytes, each a fragment flag, a sequence byte
        // and up to 62 bytes of the message; the last one flagged PC_MSG_NO_FRAGMENT, zero padded.
        static void Send(PC_MESSAGE_ID id, params object[] fields)
        {
            object m = Build(id, fields);
            Say("-> " + Describe(id, m) + (s_pc == null ? " (no PC connected)" : ""));
            if (s_pc == null)
                return;
            byte[] data = PC_MESSAGE_T.ToBytes(m);
            try
            {
                for (int offset = 0, seq = 0; offset < data.Length; offset += Report - 2, seq++)
                {
                    byte[] report = new byte[Report];
                    int n = Math.Min(Report - 2, data.Length - offset);
                    report[0] = (byte)(offset + n >= data.Length ? PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT : PC_FRAGMENT_FLAG.PC_MSG_FRAGMENT);
                    report[1] = (byte)seq;
                    Array.Copy(data, offset, report, 2, n);
                    s_pc.Write(report, 0, Report);
                }
            }
            catch (IOException) { }
        }
    }
}
