/*
 * Exchanges fixed-layout binary messages with a USB HID device through a UsbHidPort. Incoming
 * reports are reassembled into whole messages, then decoded and logged; outgoing messages are
 * built as structs, serialised and split into output reports. On receive, HandleReceivedData
 * buffers reports in m_fragmentList until one arrives whose first byte is the no-fragment flag. It
 * joins them with CombineDataFromFragment and reads the little-endian message id from bytes 4 and
 * 5. ProcessDataFromMessageId then unmarshals and logs the matching struct, and the whole buffer
 * goes to the DataHandler delegate. On send, each public SEND_ method fills the header and calls
 * SendOutputData, whose PrepareOutputData prefixes each report with a fragment flag and sequence
 * byte; the receive state persists between calls and no lock is taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UsbLibrary;

namespace BranoRo
{
    /// <summary>
    /// Reassembly state lives in instance fields, so all reports from one device stream must pass
    /// through the same instance, in arrival order, for messages to be rebuilt correctly.
    /// </summary>
    public class QuadarixController
    {
        /// <summary>
        /// Invoked without a null check by every case of ProcessDataFromMessageId and by every
        /// public SEND_ method, so it must never be null. The constructor points it at the empty
        /// Log method, which makes logging a no-op until Logger is assigned.
        /// </summary>
        private LogMethod m_logger;
        /// <summary>
        /// Optional consumer of each completed incoming message; when it is null the callback step
        /// is simply skipped.
        /// </summary>
        private HandleData m_handleData ;
        /// <summary>
        /// Its SpecifiedDevice supplies both the output report length used for fragmenting and the
        /// SendData call. It may be null when no device is selected, and the send paths test for
        /// that before touching it.
        /// </summary>
        private UsbHidPort m_usbHidPort;
        /// <summary>
        /// Holds the reports of the message currently being assembled, in arrival order. The first
        /// entry keeps its two-byte header, later entries are stored without it, and the list is
        /// emptied as soon as a final report arrives.
        /// </summary>
        private List<byte[]> m_fragmentList;
        /// <summary>
        /// True when the next stored report begins a new message. It is set false after a first
        /// report is stored and set back to true when a report with the no-fragment flag closes the
        /// message.
        /// </summary>
        private bool isFirstElement;
        /// <summary>
        /// Holds the id of the message completed by the most recent HandleReceivedData call, or 0
        /// when that call did not complete one.
        /// </summary>
        private ushort m_currentMessageId;
        /// <summary>
        /// Starts with an empty fragment list and expects the next report to begin a message. The
        /// port is stored as given; a null port surfaces later as a NullReferenceException in
        /// SendOutputData when a SEND_ method is called.
        /// </summary>
        public QuadarixController(UsbHidPort usbHidPort)
        {
            m_usbHidPort = usbHidPort;
            m_fragmentList = new List<byte[]>();
            isFirstElement = true;
            // The default sink lets the many logging calls run safely before a caller installs a
            // real logger through the Logger property.
            m_logger = Log;
        }

        /// <summary>
        /// A new sink takes effect on the next log call. Assigning null makes later receives and
        /// sends throw a NullReferenceException, because m_logger is invoked unconditionally.
        /// </summary>
        public LogMethod Logger
        {
            get {
                return m_logger;
            }
            set {
                m_logger = value;
            }
        }

        /// <summary>
        /// Called with the complete reassembled buffer, after the message has been decoded and
        /// logged. The buffer includes the two leading report-header bytes and any padding the
        /// reports carried.
        /// </summary>
        public HandleData DataHandler 
        {
            get
            {
                return m_handleData;
            }
            set
            {
                m_handleData = value;
            }
        }

        /// <summary>
        /// Unmarshals a struct of the given type from data, starting at index 2. This skips the
        /// fragment flag and sequence byte that the first report of every reassembled message still
        /// carries. The buffer must hold at least Marshal.SizeOf(type) + 2 bytes; for a 12-byte
        /// struct that means 14, or Marshal.Copy throws ArgumentOutOfRangeException. Extra trailing
        /// bytes, such as report padding, are ignored.
        /// </summary>
        public static object ArrayToStruct(Type type, byte[] data)
        {
            // Marshal.SizeOf measures the unmanaged layout of the struct, which can differ from
            // its managed size. This is the number of bytes read from data.
            int iLen = Marshal.SizeOf(type);
            // The unmanaged block gives PtrToStructure a native copy laid out exactly as
            // Marshal.SizeOf measured it.
            IntPtr ptr = Marshal.AllocHGlobal(iLen);
            //Copy（第一參數<是你要動作的，2則是buffer的index><第二<是個起始位置>><第三<長度>>）
            Marshal.Copy(data, 2, ptr, iLen);
            // PtrToStructure returns a boxed copy, so every caller casts the result back to the
            // type it asked for.
            object obj = Marshal.PtrToStructure(ptr, type);
            // Freeing here is possible because PtrToStructure has already copied the values into
            // the managed object.
            Marshal.FreeHGlobal(ptr);
            return obj;
        }

        /// <summary>
        /// Maps the numeric line ids 0 to 5 carried in messages to names for log text. Any other
        /// value, such as 6 or 255, yields "Unknown" instead of throwing, so malformed ids still
        /// appear in the log.
        /// </summary>
        public static string GetLineIdNameFromIdNumber(byte id)
        {
            switch (id)
            {
                case 0:
                    return "PSTN1_LINE";
                case 1:
                    return "PSTN2_LINE";
                case 2:
                    return "CELLA_LINE";
                case 3:
                    return "CELLB_LINE";
                case 4:
                    return "SOFTPHONE_LINE";
                case 5:
                    return "VR_LINE";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Read after HandleReceivedData to learn which message, if any, that call completed. A
        /// value of 0 means the call only buffered a fragment or ignored a short report.
        /// </summary>
        public ushort CurrentMessageId
        {
            get
            {
                return m_currentMessageId;
            }
        }

        /// <summary>
        /// Consumes one input report. Reports accumulate until one has the no-fragment flag in byte
        /// 0; that report ends the message, which is then joined, decoded, logged and handed to
        /// DataHandler. With 64-byte reports, a three-report message grows the buffer by 64 + 62 +
        /// 62 = 188 bytes, and only the third call sets CurrentMessageId.
        /// </summary>
        public void HandleReceivedData(DataRecievedEventArgs args)
        {
            // Cleared first, so a call that only buffers a fragment or drops a short report
            // returns 0 rather than the previous message's id.
            m_currentMessageId = 0;
            // Any report shorter than 6 bytes is dropped without touching the fragment state.
            // Bytes 4 and 5 of a first report hold the message id, so a 5-byte report could not
            // carry one.
            if (args.data.Length >= 6)
            {
                // Only byte 0 decides the flow. Byte 1 holds the sequence number, which this
                // method never reads, so it does not check report order or gaps.
                byte fragment = args.data[0];
                byte[] originalData;

                //sequence 移除
                if (isFirstElement)
                {
                    // The first report is kept whole, header included, so the joined buffer starts
                    // with the flag and sequence bytes. Both ArrayToStruct, which skips 2 bytes,
                    // and the id read at bytes 4 and 5 depend on that two-byte prefix.
                    originalData = new byte[args.data.Length];
                    args.data.CopyTo(originalData, 0);
                    isFirstElement = false;
                }
                else
                {
                    // Continuation reports drop their two header bytes so that their payload
                    // follows the previous one directly; a 64-byte report contributes 62 bytes.
                    originalData = new byte[args.data.Length - 2];
                    Array.Copy(args.data,2,originalData,0, originalData.Length);
                }

                // The report is stored before the flag is tested, so a message that fits in a
                // single report also passes through the list and CombineDataFromFragment.
                m_fragmentList.Add(originalData);

                // Only the no-fragment flag ends a message. Any other value in byte 0, not just
                // the fragment flag, is treated as a continuation and buffered.
                if (fragment == (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT)
                {
                    //fragment complete receive all data
                    isFirstElement = true;
                    // The join must happen before the list is cleared, because
                    // CombineDataFromFragment reads the stored arrays.
                    byte[] totalData = CombineDataFromFragment(m_fragmentList);
                    // The state is reset before decoding. An exception from
                    // ProcessDataFromMessageId therefore leaves no half-built message behind, and
                    // the next report starts fresh.
                    m_fragmentList.Clear();
                    // Byte 4 is the low byte and byte 5 the high byte, so bytes 0x07 and 0x01 give
                    // the id 0x0107.
                    m_currentMessageId = CalculateMessageId(totalData[4], totalData[5]);

                    // Decoding and logging run before the handler, so an automatic ping reply has
                    // already gone out when the handler runs. If decoding throws, the handler is
                    // not called for this message.
                    ProcessDataFromMessageId(m_currentMessageId, totalData);
                    if (m_handleData != null)
                    {
                        // The handler gets a fresh array built for this message alone, so it can
                        // keep the array without it changing on later receives.
                        m_handleData(totalData);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a reassembled message by its id. Most cases unmarshal the struct for that id
        /// with ArrayToStruct and write its fields to the logger. Text fields pass through
        /// ConvertByteAryToString, enum-coded fields through Enum.GetName, and numeric line ids
        /// through GetLineIdNameFromIdNumber. PC_PING_REQ is the only case that sends anything
        /// back. A buffer shorter than the struct plus 2 bytes makes ArrayToStruct throw out of
        /// this method.
        /// </summary>
        private void ProcessDataFromMessageId(ushort messageId, byte[] data)
        {
            switch (messageId)
            {
                // Answered immediately from inside the receive path. The reply helper swallows its
                // own exceptions, so a failed reply does not interrupt reception.
                case (ushort)PC_MESSAGE_ID.PC_PING_REQ:
                    m_logger("Receive [PC_PING_REQ]");
                    Send_PC_PING_CFM();
                    break;

                case (ushort)PC_MESSAGE_ID.ACK:
                    // The struct is unmarshalled before logging, so an ACK shorter than ACK_T plus
                    // 2 bytes throws rather than being logged.
                    ACK_T ack_t = (ACK_T)ArrayToStruct(typeof(ACK_T), data);
                    m_logger("Receive [ACK]");
                    break;

                case (ushort)PC_MESSAGE_ID.NAK:
                    NAK_T nak_t = (NAK_T)ArrayToStruct(typeof(NAK_T), data);
                    m_logger("Receive [NAK]");
                    break;

                // Only logged; no struct is read, so the only length requirement is the 6-byte
                // minimum enforced in HandleReceivedData.
                case (ushort)PC_MESSAGE_ID.PC_PING_CFM:
                    m_logger("Receive [PC_PING_CFM]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VERSION_CFM:
                    PC_VERSION_CFM_T pc_version_cfm_t = (PC_VERSION_CFM_T)ArrayToStruct(typeof(PC_VERSION_CFM_T), data);
                    // Model and version fields are fixed-width byte arrays. ConvertByteAryToString
                    // strips their NUL padding, so a field holding '1', '.', '0' followed by zeros
                    // logs as 1.0.
                    m_logger("Receive [PC_VERSION_CFM] model=" + ConvertByteAryToString(pc_version_cfm_t.model) +
                        ", sw_ver=" + ConvertByteAryToString(pc_version_cfm_t.sw_ver) +
                        ", patch_ver=" + ConvertByteAryToString(pc_version_cfm_t.patch_ver));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_RESET_CFM:
                    PC_RESET_CFM_T pc_reset_cfm_t = (PC_RESET_CFM_T)ArrayToStruct(typeof(PC_RESET_CFM_T), data);
                    m_logger("Receive [PC_RESET_CFM]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BASE_STATUS_CFM:
                    PC_BASE_STATUS_CFM_T pc_base_status_cfm_t = (PC_BASE_STATUS_CFM_T)ArrayToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
                    // Enum.GetName returns null for a value the enum does not define, and string
                    // concatenation treats null as empty. An unexpected status byte therefore
                    // shows as a blank after its label instead of throwing.
                    m_logger("Receive [PC_BASE_STATUS_CFM] bs_status=" + Enum.GetName(typeof(BASE_STATUS), pc_base_status_cfm_t.bs_status) +
                        ", pstn1_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_cfm_t.pstn1_status) +
                        ", pstn2_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_cfm_t.pstn2_status) +
                        ", cella_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_cfm_t.cella_status) +
                        ", cellb_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_cfm_t.cellb_status) +
                        ", softphone_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_cfm_t.softphone_status) +
                        ", bs_spk_vol=" + pc_base_status_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_base_status_cfm_t.bs_mic_vol.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BASE_STATUS_IND:
                    // The unsolicited indication is logged with the same fields and labels as the
                    // confirm above, but is read through its own struct type.
                    PC_BASE_STATUS_IND_T pc_base_status_ind_t = (PC_BASE_STATUS_IND_T)ArrayToStruct(typeof(PC_BASE_STATUS_IND_T), data);
                    m_logger("Receive [PC_BASE_STATUS_IND] bs_status=" + Enum.GetName(typeof(BASE_STATUS), pc_base_status_ind_t.bs_status) +
                        ", pstn1_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_ind_t.pstn1_status) +
                        ", pstn2_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_ind_t.pstn2_status) +
                        ", cella_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_ind_t.cella_status) +
                        ", cellb_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_ind_t.cellb_status) +
                        ", softphone_status=" + Enum.GetName(typeof(LINE_STATUS), pc_base_status_ind_t.softphone_status) +
                        ", bs_spk_vol=" + pc_base_status_ind_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_base_status_ind_t.bs_mic_vol.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_MIC_VOLUME_CFM:
                    PC_BS_MIC_VOLUME_CFM_T pc_bs_mic_volume_cfm_t = (PC_BS_MIC_VOLUME_CFM_T)ArrayToStruct(typeof(PC_BS_MIC_VOLUME_CFM_T), data);
                    m_logger("Receive [PC_BS_MIC_VOLUME_CFM] result=" + Enum.GetName(typeof(BOOL), pc_bs_mic_volume_cfm_t.result ));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_SPK_VOLUME_CFM:
                    PC_BS_SPK_VOLUME_CFM_T pc_bs_spk_volume_cfm_t = (PC_BS_SPK_VOLUME_CFM_T)ArrayToStruct(typeof(PC_BS_SPK_VOLUME_CFM_T), data);
                    m_logger("Receive [PC_BS_SPK_VOLUME_CFM] result=" + Enum.GetName(typeof(BOOL), pc_bs_spk_volume_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_RING_IND:
                    PC_RING_IND_T pc_ring_ind_t = (PC_RING_IND_T)ArrayToStruct(typeof(PC_RING_IND_T), data);
                    // line_id goes through GetLineIdNameFromIdNumber, so 0 logs as PSTN1_LINE and
                    // any id outside 0 to 5 logs as Unknown. The two enum fields fall back to
                    // blank when undefined.
                    m_logger("Receive [PC_RING_IND] line_id=" + GetLineIdNameFromIdNumber(pc_ring_ind_t.line_id) + 
                        ", status=" + Enum.GetName(typeof(RING_STATUS), pc_ring_ind_t.status) +
                        ", ringer_mute_available=" + Enum.GetName(typeof(BOOL), pc_ring_ind_t.ringer_mute_available));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALLER_ID_IND:
                    PC_CALLER_ID_IND_T pc_caller_id_ind_t = (PC_CALLER_ID_IND_T)ArrayToStruct(typeof(PC_CALLER_ID_IND_T), data);
                    // Name and number are fixed-width arrays decoded as ASCII with NULs removed,
                    // so any byte above 0x7F appears as '?' in the log.
                    m_logger("Receive [PC_CALLER_ID_IND] line_id=" + GetLineIdNameFromIdNumber(pc_caller_id_ind_t.line_id) +
                        ", name=" + ConvertByteAryToString(pc_caller_id_ind_t.name) +
                        ", number=" + ConvertByteAryToString(pc_caller_id_ind_t.number));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALL_WAITING_IND:
                    PC_CALL_WAITING_IND_T pc_call_waiting_ind_t = (PC_CALL_WAITING_IND_T)ArrayToStruct(typeof(PC_CALL_WAITING_IND_T), data);
                    m_logger("Receive [PC_CALL_WAITING_IND] line_id=" + GetLineIdNameFromIdNumber(pc_call_waiting_ind_t.line_id) +
                        ", name=" + ConvertByteAryToString(pc_call_waiting_ind_t.name) +
                        ", number=" + ConvertByteAryToString(pc_call_waiting_ind_t.number));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALL_BACK_RING_IND:
                    PC_CALL_BACK_RING_IND_T pc_call_back_ring_ind_t = (PC_CALL_BACK_RING_IND_T)ArrayToStruct(typeof(PC_CALL_BACK_RING_IND_T), data);
                    m_logger("Receive [PC_CALL_BACK_RING_IND] line_id=" + GetLineIdNameFromIdNumber(pc_call_back_ring_ind_t.line_id) +
                        ", status=" + Enum.GetName(typeof(RING_STATUS), pc_call_back_ring_ind_t.status));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_OUTCALL_DIALINFO_IND:
                    PC_OUTCALL_DIALINFO_IND_T pc_outcall_dialinfo_ind_t = (PC_OUTCALL_DIALINFO_IND_T)ArrayToStruct(typeof(PC_OUTCALL_DIALINFO_IND_T), data);
                    m_logger("Receive [PC_OUTCALL_DIALINFO_IND] line_id=" + GetLineIdNameFromIdNumber(pc_outcall_dialinfo_ind_t.line_id) +
                        ", name=" + ConvertByteAryToString(pc_outcall_dialinfo_ind_t.name) +
                        ", number=" + ConvertByteAryToString(pc_outcall_dialinfo_ind_t.number));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALL_CFM:
                    PC_CALL_CFM_T pc_call_cfm_t = (PC_CALL_CFM_T)ArrayToStruct(typeof(PC_CALL_CFM_T), data);
                    // Both the result and the line id are logged here, whereas the answer and
                    // end-call confirms below log only the result.
                    m_logger("Receive [PC_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_call_cfm_t.result) + ",line_id=" + GetLineIdNameFromIdNumber(pc_call_cfm_t.line_id));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_ANSWER_CALL_CFM:
                    PC_ANSWER_CALL_CFM_T pc_answer_call_cfm_t = (PC_ANSWER_CALL_CFM_T)ArrayToStruct(typeof(PC_ANSWER_CALL_CFM_T), data);
                    m_logger("Receive [PC_ANSWER_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_answer_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_END_CALL_CFM:
                    PC_END_CALL_CFM_T pc_end_call_cfm_t = (PC_END_CALL_CFM_T)ArrayToStruct(typeof(PC_END_CALL_CFM_T), data);
                    m_logger("Receive [PC_END_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_end_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALL_STATUS_CFM:
                    PC_CALL_STATUS_CFM_T pc_call_status_cfm_t = (PC_CALL_STATUS_CFM_T)ArrayToStruct(typeof(PC_CALL_STATUS_CFM_T), data);
                    // call_parties, the volumes and mic_muted are printed as raw numbers through
                    // ToString, while status and bs_corded_inuse are printed as enum names.
                    m_logger("Receive [PC_CALL_STATUS_CFM] line_id=" + GetLineIdNameFromIdNumber(pc_call_status_cfm_t.line_id) + 
                        ", status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_cfm_t.status) + 
                        ", call_parties=" + pc_call_status_cfm_t.call_parties.ToString() + 
                        ", bs_spk_vol=" + pc_call_status_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_call_status_cfm_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_call_status_cfm_t.bs_corded_inuse) + 
                        ", mic_muted=" + pc_call_status_cfm_t.mic_muted.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_CALL_STATUS_IND:
                    PC_CALL_STATUS_IND_T pc_call_status_ind_t = (PC_CALL_STATUS_IND_T)ArrayToStruct(typeof(PC_CALL_STATUS_IND_T), data);
                    // Reports every line's status and party count in one message. The order pstn1,
                    // pstn2, cella, cellb, softphone, vr matches line ids 0 to 5 in
                    // GetLineIdNameFromIdNumber.
                    m_logger("Receive [PC_CALL_STATUS_IND] pstn1_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.pstn1_call_status) +
                        ", pstn1_call_parties=" + pc_call_status_ind_t.pstn1_call_parties.ToString() +
                        ", pstn2_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.pstn2_call_status) +
                        ", pstn2_call_parties=" + pc_call_status_ind_t.pstn2_call_parties.ToString() +
                        ", cella_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.cella_call_status) +
                        ", cella_call_parties=" + pc_call_status_ind_t.cella_call_parties.ToString() +
                        ", cellb_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.cellb_call_status) +
                        ", cellb_call_parties=" + pc_call_status_ind_t.cellb_call_parties.ToString() +
                        ", softphone_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.softphone_call_status) +
                        ", softphone_call_parties=" + pc_call_status_ind_t.softphone_call_parties.ToString() +
                        ", vr_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind_t.vr_call_status) +
                        ", vr_call_parties=" + pc_call_status_ind_t.vr_call_parties.ToString() +
                        ", bs_spk_vol=" + pc_call_status_ind_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_call_status_ind_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_call_status_ind_t.bs_corded_inuse) +
                        ", mic_muted=" + pc_call_status_ind_t.mic_muted.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_DTMF_CFM:
                    PC_DTMF_CFM_T pc_dtmf_cfm_t = (PC_DTMF_CFM_T)ArrayToStruct(typeof(PC_DTMF_CFM_T), data);
                    m_logger("Receive [PC_DTMF_CFM] result=" + Enum.GetName(typeof(BOOL), pc_dtmf_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_MUTE_CFM:
                    PC_BS_MUTE_CFM_T pc_bs_mute_cfm_t = (PC_BS_MUTE_CFM_T)ArrayToStruct(typeof(PC_BS_MUTE_CFM_T), data);
                    m_logger("Receive [PC_BS_MUTE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_bs_mute_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_UNMUTE_CFM:
                    PC_BS_UNMUTE_CFM_T pc_bs_unmute_cfm_t = (PC_BS_UNMUTE_CFM_T)ArrayToStruct(typeof(PC_BS_UNMUTE_CFM_T), data);
                    m_logger("Receive [PC_BS_UNMUTE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_bs_unmute_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_RING_IND:
                    PC_SOFTPHONE_RING_IND_T pc_softphone_ring_ind = (PC_SOFTPHONE_RING_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_RING_IND_T), data);
                    // Softphone messages name their line through the SP_TYPE enum rather than the
                    // numeric line table. An undefined value therefore logs as blank, not Unknown.
                    m_logger("Receive [PC_SOFTPHONE_RING_IND] softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_ring_ind.softphone_line_id) +
                        ", status=" + Enum.GetName(typeof(RING_STATUS), pc_softphone_ring_ind.status));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALLER_ID_IND:
                    PC_SOFTPHONE_CALLER_ID_IND_T pc_softphone_caller_id_ind = (PC_SOFTPHONE_CALLER_ID_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_CALLER_ID_IND_T), data);
                    m_logger("Receive [PC_SOFTPHONE_CALLER_ID_IND] softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_caller_id_ind.softphone_line_id) +
                        ", name=" + ConvertByteAryToString(pc_softphone_caller_id_ind.name) +
                        ", number=" + ConvertByteAryToString(pc_softphone_caller_id_ind.number));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_WAITING_IND:
                    PC_SOFTPHONE_CALL_WAITING_IND_T pc_softphone_call_waiting_ind = (PC_SOFTPHONE_CALL_WAITING_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_CALL_WAITING_IND_T), data);
                    m_logger("Receive [PC_SOFTPHONE_CALL_WAITING_IND] softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_call_waiting_ind.softphone_line_id) +
                        ", name=" + ConvertByteAryToString(pc_softphone_call_waiting_ind.name) +
                        ", number=" + ConvertByteAryToString(pc_softphone_call_waiting_ind.number));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_CFM:
                    PC_SOFTPHONE_CALL_CFM_T pc_softphone_call_cfm_t = (PC_SOFTPHONE_CALL_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_CALL_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_CFM:
                    PC_SOFTPHONE_ANSWER_CALL_CFM_T pc_softphone_answer_call_cfm_t = (PC_SOFTPHONE_ANSWER_CALL_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_ANSWER_CALL_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_ANSWER_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_answer_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_CFM:
                    PC_SOFTPHONE_END_CALL_CFM_T pc_softphone_end_call_cfm_t = (PC_SOFTPHONE_END_CALL_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_END_CALL_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_END_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_end_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_SWAP_CALL_CFM:
                    PC_SOFTPHONE_SWAP_CALL_CFM_T pc_softphone_swap_call_cfm_t = (PC_SOFTPHONE_SWAP_CALL_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_SWAP_CALL_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_SWAP_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_swap_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_HOLD_LINE_CFM:
                    PC_SOFTPHONE_HOLD_LINE_CFM_T pc_softphone_hold_line_cfm_t = (PC_SOFTPHONE_HOLD_LINE_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_HOLD_LINE_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_HOLD_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_hold_line_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_UNHOLD_LINE_CFM:
                    PC_SOFTPHONE_UNHOLD_LINE_CFM_T pc_softphone_unhold_line_cfm_t = (PC_SOFTPHONE_UNHOLD_LINE_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_UNHOLD_LINE_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_UNHOLD_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_unhold_line_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_CFM:
                    PC_SOFTPHONE_REJECT_CALL_CFM_T pc_softphone_reject_call_cfm_t = (PC_SOFTPHONE_REJECT_CALL_CFM_T)ArrayToStruct(typeof(PC_SOFTPHONE_REJECT_CALL_CFM_T), data);
                    m_logger("Receive [PC_SOFTPHONE_REJECT_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_softphone_reject_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_REJECT_CALL_CFM:
                    PC_REJECT_CALL_CFM_T pc_reject_call_cfm_t = (PC_REJECT_CALL_CFM_T)ArrayToStruct(typeof(PC_REJECT_CALL_CFM_T), data);
                    m_logger("Receive [PC_REJECT_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_reject_call_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_SWAP_CALL_IND:
                    PC_SOFTPHONE_SWAP_CALL_IND_T pc_softphone_swap_call_ind_t = (PC_SOFTPHONE_SWAP_CALL_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_SWAP_CALL_IND_T), data);
                    m_logger("Receive [PC_SOFTPHONE_SWAP_CALL_IND]");
                    break;


                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_STATUS_IND:
                    PC_SOFTPHONE_CALL_STATUS_IND_T pc_softphone_call_status_ind_t = (PC_SOFTPHONE_CALL_STATUS_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_CALL_STATUS_IND_T), data);
                    m_logger("Receive [PC_SOFTPHONE_CALL_STATUS_IND] softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_call_status_ind_t.softphone_line_id) +
                        ", status=" + Enum.GetName(typeof(CALL_STATUS), pc_softphone_call_status_ind_t.status));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_STATUS_IND:
                    PC_SOFTPHONE_STATUS_IND_T pc_softphone_status_ind_t = (PC_SOFTPHONE_STATUS_IND_T)ArrayToStruct(typeof(PC_SOFTPHONE_STATUS_IND_T), data);
                    m_logger("Receive [PC_SOFTPHONE_STATUS_IND] softphone_status=" + Enum.GetName(typeof(SP_AVAIL), pc_softphone_status_ind_t.softphone_status) +
                        ", softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_status_ind_t.softphone_line_id));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_DROP_LINE_CFM:
                    PC_DROP_LINE_CFM_T pc_drop_line_cfm_t = (PC_DROP_LINE_CFM_T)ArrayToStruct(typeof(PC_DROP_LINE_CFM_T), data);
                    // Carries the result together with the same per-line snapshot that
                    // PC_CALL_STATUS_IND reports, so the log shows every line's state as of this
                    // confirm.
                    m_logger("Receive [PC_DROP_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_drop_line_cfm_t.result) +
                        ", pstn1_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.pstn1_call_status) +
                        ", pstn1_call_parties=" + pc_drop_line_cfm_t.pstn1_call_parties.ToString() +
                        ", pstn2_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.pstn2_call_status) +
                        ", pstn2_call_parties=" + pc_drop_line_cfm_t.pstn2_call_parties.ToString() +
                        ", cella_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.cella_call_status) +
                        ", cella_call_parties=" + pc_drop_line_cfm_t.cella_call_parties.ToString() +
                        ", cellb_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.cellb_call_status) +
                        ", cellb_call_parties=" + pc_drop_line_cfm_t.cellb_call_parties.ToString() +
                        ", softphone_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.softphone_call_status) +
                        ", softphone_call_parties=" + pc_drop_line_cfm_t.softphone_call_parties.ToString() +
                        ", vr_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_drop_line_cfm_t.vr_call_status) +
                        ", vr_call_parties=" + pc_drop_line_cfm_t.vr_call_parties.ToString() +
                        ", bs_spk_vol=" + pc_drop_line_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_drop_line_cfm_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_drop_line_cfm_t.bs_corded_inuse) +
                        ", mic_muted=" + pc_drop_line_cfm_t.mic_muted.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_JOIN_CONFERENCE_CFM:
                    PC_JOIN_CONFERENCE_CFM_T pc_join_conference_cfm_t = (PC_JOIN_CONFERENCE_CFM_T)ArrayToStruct(typeof(PC_JOIN_CONFERENCE_CFM_T), data);
                    // Uses the same snapshot fields as the drop-line confirm, preceded by the
                    // result of the conference request.
                    m_logger("Receive [PC_JOIN_CONFERENCE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_join_conference_cfm_t.result) +
                        ", pstn1_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.pstn1_call_status) +
                        ", pstn1_call_parties=" + pc_join_conference_cfm_t.pstn1_call_parties.ToString() +
                        ", pstn2_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.pstn2_call_status) +
                        ", pstn2_call_parties=" + pc_join_conference_cfm_t.pstn2_call_parties.ToString() +
                        ", cella_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.cella_call_status) +
                        ", cella_call_parties=" + pc_join_conference_cfm_t.cella_call_parties.ToString() +
                        ", cellb_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.cellb_call_status) +
                        ", cellb_call_parties=" + pc_join_conference_cfm_t.cellb_call_parties.ToString() +
                        ", softphone_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.softphone_call_status) +
                        ", softphone_call_parties=" + pc_join_conference_cfm_t.softphone_call_parties.ToString() +
                        ", vr_call_status=" + Enum.GetName(typeof(CALL_STATUS), pc_join_conference_cfm_t.vr_call_status) +
                        ", vr_call_parties=" + pc_join_conference_cfm_t.vr_call_parties.ToString() +
                        ", bs_spk_vol=" + pc_join_conference_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_join_conference_cfm_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_join_conference_cfm_t.bs_corded_inuse) +
                        ", mic_muted=" + pc_join_conference_cfm_t.mic_muted.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_PATCH_CFM:
                    PC_PATCH_CFM_T pc_patch_cfm_t = (PC_PATCH_CFM_T)ArrayToStruct(typeof(PC_PATCH_CFM_T), data);
                    m_logger("Receive [PC_PATCH_CFM] result=" + Enum.GetName(typeof(BOOL), pc_patch_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_PATCH_IND:
                    PC_PATCH_IND_T pc_patch_ind_t = (PC_PATCH_IND_T)ArrayToStruct(typeof(PC_PATCH_IND_T), data);
                    // block_id is printed as a plain number, the same form used for the block ids
                    // in PC_PATCH_RES entries.
                    m_logger("Receive [PC_PATCH_IND] block_id=" + pc_patch_ind_t.block_id.ToString() );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_PATCH_RES:
                    PC_PATCH_RES_T pc_patch_res_t = (PC_PATCH_RES_T)ArrayToStruct(typeof(PC_PATCH_RES_T), data);
                    m_logger("Receive [PC_PATCH_RES] block_id=" + pc_patch_res_t.block_id.ToString() +
                        ", result=" + Enum.GetName(typeof(BOOL), pc_patch_res_t.result)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_PATCH_FINISH_IND:
                    PC_PATCH_FINISH_IND_T pc_patch_finish_ind_t = (PC_PATCH_FINISH_IND_T)ArrayToStruct(typeof(PC_PATCH_FINISH_IND_T), data);
                    m_logger("Receive [PC_PATCH_FINISH_IND] result=" + Enum.GetName(typeof(BOOL), pc_patch_finish_ind_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_CFM:
                    PC_VOICE_RECOG_CFM_T pc_voice_recog_cfm_t = (PC_VOICE_RECOG_CFM_T)ArrayToStruct(typeof(PC_VOICE_RECOG_CFM_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_CFM] result=" + Enum.GetName(typeof(BOOL), pc_voice_recog_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_START_IND:
                    PC_VOICE_RECOG_START_IND_T pc_voice_recog_start_ind_t = (PC_VOICE_RECOG_START_IND_T)ArrayToStruct(typeof(PC_VOICE_RECOG_START_IND_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_START_IND_T]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_STOP_IND:
                    PC_VOICE_RECOG_STOP_IND_T pc_voice_recog_stop_ind_t = (PC_VOICE_RECOG_STOP_IND_T)ArrayToStruct(typeof(PC_VOICE_RECOG_STOP_IND_T), data);
                    // Mixes four renderings in one line: an enum result, a raw party count, a line
                    // name from the numeric table, and a NUL-stripped number string.
                    m_logger("Receive [PC_VOICE_RECOG_STOP_IND] vr_success=" + Enum.GetName(typeof(VR_RESULT), pc_voice_recog_stop_ind_t.vr_success) +
                        ", call_party=" + pc_voice_recog_stop_ind_t.call_party.ToString() +
                        ", line_id=" + GetLineIdNameFromIdNumber(pc_voice_recog_stop_ind_t.line_id) +
                        ", number=" + ConvertByteAryToString(pc_voice_recog_stop_ind_t.number)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_HOLD_LINE_CFM:
                    PC_HOLD_LINE_CFM_T pc_hold_line_cfm_t = (PC_HOLD_LINE_CFM_T)ArrayToStruct(typeof(PC_HOLD_LINE_CFM_T), data);
                    m_logger("Receive [PC_HOLD_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hold_line_cfm_t.result) +
                        ", status=" + Enum.GetName(typeof(CALL_STATUS), pc_hold_line_cfm_t.status) +
                        ", call_parties=" + pc_hold_line_cfm_t.call_parties.ToString() +
                        ", bs_spk_vol=" + pc_hold_line_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_hold_line_cfm_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_hold_line_cfm_t.bs_corded_inuse) +
                        ", mic_muted=" + pc_hold_line_cfm_t.mic_muted.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SWAP_CALL_IND:
                    PC_SWAP_CALL_IND_T pc_swap_call_ind_t = (PC_SWAP_CALL_IND_T)ArrayToStruct(typeof(PC_SWAP_CALL_IND_T), data);
                    m_logger("Receive [PC_SWAP_CALL_IND] line_id=" + GetLineIdNameFromIdNumber(pc_swap_call_ind_t.line_id));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SWAP_CALL_CFM:
                    PC_SWAP_CALL_CFM_T pc_swap_call_cfm_t = (PC_SWAP_CALL_CFM_T)ArrayToStruct(typeof(PC_SWAP_CALL_CFM_T), data);
                    m_logger("Receive [PC_SWAP_CALL_CFM] result=" + Enum.GetName(typeof(BOOL), pc_swap_call_cfm_t.result) );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_UNHOLD_LINE_CFM:
                    PC_UNHOLD_LINE_CFM_T pc_unhold_line_cfm_t = (PC_UNHOLD_LINE_CFM_T)ArrayToStruct(typeof(PC_UNHOLD_LINE_CFM_T), data);
                    m_logger("Receive [PC_UNHOLD_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_unhold_line_cfm_t.result) +
                        ", status=" + Enum.GetName(typeof(CALL_STATUS), pc_unhold_line_cfm_t.status) +
                        ", call_parties=" + pc_unhold_line_cfm_t.call_parties.ToString() +
                        ", bs_spk_vol=" + pc_unhold_line_cfm_t.bs_spk_vol.ToString() +
                        ", bs_mic_vol=" + pc_unhold_line_cfm_t.bs_mic_vol.ToString() +
                        ", bs_corded_inuse=" + Enum.GetName(typeof(BASE_AUDIO), pc_unhold_line_cfm_t.bs_corded_inuse) +
                        ", mic_muted=" + pc_unhold_line_cfm_t.mic_muted.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_RINGER_MUTE_CFM:
                    PC_RINGER_MUTE_CFM_T pc_ringer_mute_cfm_t = (PC_RINGER_MUTE_CFM_T)ArrayToStruct(typeof(PC_RINGER_MUTE_CFM_T), data);
                    m_logger("Receive [PC_RINGER_MUTE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_ringer_mute_cfm_t.result));
                    break;

                case (ushort)PC_MESSAGE_ID.PC_KEY_IND:
                    PC_KEY_IND_T pc_key_ind_t = (PC_KEY_IND_T)ArrayToStruct(typeof(PC_KEY_IND_T), data);
                    // The key value is logged as a raw number with no mapping to a name.
                    m_logger("Receive [PC_KEY_IND] key=" + pc_key_ind_t.key.ToString() 
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_GET_BS_SETTINGS_CFM:
                    PC_GET_BS_SETTINGS_CFM_T pc_get_bs_settings_cfm_t = (PC_GET_BS_SETTINGS_CFM_T)ArrayToStruct(typeof(PC_GET_BS_SETTINGS_CFM_T), data);
                    // The remote codes are byte arrays decoded as text, while the other settings
                    // print as numbers. The pstn1 and pstn2 groups appear in the same order in
                    // which SEND_PC_BS_SETTINGS_REQ takes its parameters.
                    m_logger("Receive [PC_GET_BS_SETTINGS_CFM] pstn1_call_screening=" + pc_get_bs_settings_cfm_t.pstn1_call_screening.ToString() +
                        ", pstn1_no_rings=" + pc_get_bs_settings_cfm_t.pstn1_no_rings.ToString() +
                        ", pstn1_remote_code=" + ConvertByteAryToString(pc_get_bs_settings_cfm_t.pstn1_remote_code) +
                        ", pstn1_message_alert=" + pc_get_bs_settings_cfm_t.pstn1_message_alert.ToString() +
                        ", pstn1_record_time=" + pc_get_bs_settings_cfm_t.pstn1_record_time.ToString() +
                        ", pstn2_call_screening=" + pc_get_bs_settings_cfm_t.pstn2_call_screening.ToString() +
                        ", pstn2_no_rings=" + pc_get_bs_settings_cfm_t.pstn2_no_rings.ToString() +
                        ", pstn2_remote_code=" + ConvertByteAryToString(pc_get_bs_settings_cfm_t.pstn2_remote_code) +
                        ", pstn2_message_alert=" + pc_get_bs_settings_cfm_t.pstn2_message_alert.ToString() +
                        ", pstn2_record_time=" + pc_get_bs_settings_cfm_t.pstn2_record_time.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_SETTINGS_CFM:
                    PC_BS_SETTINGS_CFM_T pc_bs_settings_cfm_t = (PC_BS_SETTINGS_CFM_T)ArrayToStruct(typeof(PC_BS_SETTINGS_CFM_T), data);
                    m_logger("Receive [PC_BS_SETTINGS_CFM] result=" + Enum.GetName(typeof(BOOL), pc_bs_settings_cfm_t.result)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_BS_SETTINGS_IND:
                    PC_BS_SETTINGS_IND_T pc_bs_settings_ind_t = (PC_BS_SETTINGS_IND_T)ArrayToStruct(typeof(PC_BS_SETTINGS_IND_T), data);
                    m_logger("Receive [PC_BS_SETTINGS_IND] pstn1_call_screening=" + pc_bs_settings_ind_t.pstn1_call_screening.ToString() +
                        ", pstn1_no_rings=" + pc_bs_settings_ind_t.pstn1_no_rings.ToString() +
                        ", pstn1_remote_code=" + ConvertByteAryToString(pc_bs_settings_ind_t.pstn1_remote_code) +
                        ", pstn1_message_alert=" + pc_bs_settings_ind_t.pstn1_message_alert.ToString() +
                        ", pstn1_record_time=" + pc_bs_settings_ind_t.pstn1_record_time.ToString() +
                        ", pstn2_call_screening=" + pc_bs_settings_ind_t.pstn2_call_screening.ToString() +
                        ", pstn2_no_rings=" + pc_bs_settings_ind_t.pstn2_no_rings.ToString() +
                        ", pstn2_remote_code=" + ConvertByteAryToString(pc_bs_settings_ind_t.pstn2_remote_code) +
                        ", pstn2_message_alert=" + pc_bs_settings_ind_t.pstn2_message_alert.ToString() +
                        ", pstn2_record_time=" + pc_bs_settings_ind_t.pstn2_record_time.ToString()
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_CFM:
                    PC_VOICE_RECOG_SESSION_START_CFM_T pc_voice_recog_session_start_cfm_t = (PC_VOICE_RECOG_SESSION_START_CFM_T)ArrayToStruct(typeof(PC_VOICE_RECOG_SESSION_START_CFM_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_SESSION_START_CFM] result=" + Enum.GetName(typeof(BOOL), pc_voice_recog_session_start_cfm_t.result)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_CFM:
                    PC_VOICE_RECOG_SESSION_STOP_CFM_T pc_voice_recog_session_stop_cfm_t = (PC_VOICE_RECOG_SESSION_STOP_CFM_T)ArrayToStruct(typeof(PC_VOICE_RECOG_SESSION_STOP_CFM_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_SESSION_STOP_CFM] result=" + Enum.GetName(typeof(BOOL), pc_voice_recog_session_stop_cfm_t.result)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_IND:
                    PC_VOICE_RECOG_SESSION_STOP_IND_T pc_voice_recog_session_stop_ind_t = (PC_VOICE_RECOG_SESSION_STOP_IND_T)ArrayToStruct(typeof(PC_VOICE_RECOG_SESSION_STOP_IND_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_SESSION_STOP_IND]");
                    break;

                // Only logged; this method sends no reply to a softphone request, and DataHandler
                // then receives the same buffer.
                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ:
                    PC_SOFTPHONE_CALL_REQ_T pc_softphone_call_req_t = (PC_SOFTPHONE_CALL_REQ_T)ArrayToStruct(typeof(PC_SOFTPHONE_CALL_REQ_T), data);
                    m_logger("Receive [PC_SOFTPHONE_CALL_REQ] softphone_line_id=" + Enum.GetName(typeof(SP_TYPE), pc_softphone_call_req_t.softphone_line_id) +
                        ", number=" + ConvertByteAryToString(pc_softphone_call_req_t.number)
                        );
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ:
                    PC_SOFTPHONE_END_CALL_REQ_T pc_softphone_end_call_req_t = (PC_SOFTPHONE_END_CALL_REQ_T)ArrayToStruct(typeof(PC_SOFTPHONE_END_CALL_REQ_T), data);
                    m_logger("Receive [PC_SOFTPHONE_END_CALL_REQ]" );
                    break;

                // Logged without unmarshalling, so no length check applies beyond the 6-byte
                // minimum.
                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ:
                    m_logger("Receive [PC_SOFTPHONE_ANSWER_CALL_REQ]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_REQ:
                    m_logger("Receive [PC_SOFTPHONE_REJECT_CALL_REQ]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ:
                    PC_VOICE_RECOG_SESSION_START_REQ_T pc_voice_recog_session_start_req_t = (PC_VOICE_RECOG_SESSION_START_REQ_T)ArrayToStruct(typeof(PC_VOICE_RECOG_SESSION_START_REQ_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_SESSION_START_REQ] call_parties=" + pc_voice_recog_session_start_req_t.call_parties.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ:
                    PC_VOICE_RECOG_SESSION_STOP_REQ_T pc_voice_recog_session_stop_req_t = (PC_VOICE_RECOG_SESSION_STOP_REQ_T)ArrayToStruct(typeof(PC_VOICE_RECOG_SESSION_STOP_REQ_T), data);
                    m_logger("Receive [PC_VOICE_RECOG_SESSION_STOP_REQ] call_parties=" + pc_voice_recog_session_stop_req_t.call_parties.ToString());
                    break;

                case (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_REQ:
                    m_logger("Receive [PC_VOICE_RECOG_REQ]");
                    break;

                case (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ:
                    PC_SOFTPHONE_DTMF_REQ_T pc_softphone_dtmf_req_t = (PC_SOFTPHONE_DTMF_REQ_T)ArrayToStruct(typeof(PC_SOFTPHONE_DTMF_REQ_T), data);
                    // digit is a fixed-width field. Once its NULs are removed, several digits in
                    // it log as one continuous string.
                    m_logger("Receive [PC_SOFTPHONE_DTMF_REQ] digit=" + ConvertByteAryToString(pc_softphone_dtmf_req_t.digit));
                    break;

                // An unrecognised id is logged in decimal, so 0x1234 appears as 4660. It is
                // followed by a hex dump of the whole buffer, including the two header bytes and
                // any padding.
                default:
                    m_logger("Receive [Unknown Message] messageID=" + messageId + ", Data=" + BytesToHex(data));
                    break;
            }
        }

        /// <summary>
        /// Concatenates the stored reports in list order. The first pass sums their lengths so the
        /// result is allocated once; the second copies each array at a running offset. Arrays of 64
        /// and 62 bytes give a 126-byte result, with the second array starting at index 64. An
        /// empty list gives an empty array, but HandleReceivedData always adds a report before
        /// calling this method.
        /// </summary>
        private byte[] CombineDataFromFragment(List<byte[]> list)
        {
            int tempLen = 0;
            foreach (byte[] bytes in list)
            {
                tempLen += bytes.Length;
            }

            int pos = 0;
            byte[] result = new byte[tempLen];
            foreach (byte[] bytes in list)
            {
                bytes.CopyTo(result, pos);
                pos += bytes.Length;
            }

            return result;
        }

        /// <summary>
        /// Builds a 16-bit id from two bytes in little-endian order: d2 is shifted into the high
        /// byte and d1 is added as the low byte. For example, d1 = 0x34 and d2 = 0x12 yield 0x1234.
        /// The addition cannot carry, because the low byte is zero after the shift.
        /// </summary>
        private ushort CalculateMessageId(byte d1, byte d2)
        {
            ushort result = d2;
            result <<= 8;
            result += d1;
            return result;
        }

        /// <summary>
        /// Splits a serialised message into output reports of OutputReportLength bytes. Each report
        /// starts with a fragment flag and a sequence byte, which leaves OutputReportLength - 2
        /// payload bytes per report. Reports are zero-padded, and only the last one carries the
        /// no-fragment flag, the same flag HandleReceivedData treats as the end of an incoming
        /// message.
        /// </summary>
        private List<byte[]> PrepareOutputData(byte[] originalData)
        {
            List<byte[]> result = new List<byte[]>();
            //the data length is greater than the payload space of one output report
            if (originalData.Length > m_usbHidPort.SpecifiedDevice.OutputReportLength - 2)
            {
                // The test above is strictly greater, so a message that exactly fills one payload
                // takes the single-report branch. With 64-byte reports, a 62-byte message is sent
                // unsplit.
                int offset = 0;
                // Sequence numbers restart at 0 for each message and rise by one per report. Being
                // a byte, the counter would wrap after 256 reports.
                byte sequence = 0;
                while (offset < originalData.Length)
                {
                    // Each report is allocated at full length, so the unused tail of the last
                    // report stays zero.
                    byte[] fragment = new byte[m_usbHidPort.SpecifiedDevice.OutputReportLength];
                    // A report is the last one when the remaining bytes fit in its payload, exact
                    // fits included. Example with 64-byte reports and a 130-byte message: offsets
                    // 0 and 62 give full fragment reports with sequence 0 and 1. At offset 124,
                    // 124 + 62 >= 130, so the remaining 6 bytes go into a final report with
                    // sequence 2.
                    if (offset + m_usbHidPort.SpecifiedDevice.OutputReportLength - 2 >= originalData.Length)
                    {
                        //last fragment
                        fragment[0] = (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT;
                        fragment[1] = sequence;
                        // Only the remaining originalData.Length - offset bytes are copied, so the
                        // copy never reads past the end of the message.
                        Array.Copy(originalData, offset, fragment, 2, originalData.Length - offset);
                    }
                    else
                    {
                        //not last fragment yet
                        fragment[0] = (byte)PC_FRAGMENT_FLAG.PC_MSG_FRAGMENT;
                        fragment[1] = sequence;
                        // A middle report is filled completely with the next payload-sized slice
                        // of the message.
                        Array.Copy(originalData, offset, fragment, 2, m_usbHidPort.SpecifiedDevice.OutputReportLength - 2);
                    }
                    result.Add(fragment);
                    sequence++;
                    // Advancing by a full payload even after the last report pushes offset past
                    // the message length, which ends the loop; for the 130-byte example, offset
                    // reaches 186.
                    offset += m_usbHidPort.SpecifiedDevice.OutputReportLength - 2;
                }
            }
            else
            {
                //only one output report
                byte[] newData = new byte[m_usbHidPort.SpecifiedDevice.OutputReportLength];
                // A single report is marked final with sequence 0, the same values a one-report
                // message would get from the fragmenting path.
                newData[0] = (byte)PC_FRAGMENT_FLAG.PC_MSG_NO_FRAGMENT;
                newData[1] = 0;
                // Copying at index 2 always fits, because this branch runs only when the message
                // is at most OutputReportLength - 2 bytes long.
                originalData.CopyTo(newData, 2);
                result.Add(newData);
            }

            return result;
        }

        /// <summary>
        /// Decodes a fixed-width field as ASCII and deletes every NUL, not only trailing ones, so
        /// the padding disappears. Bytes above 0x7F become '?', and a null array throws
        /// ArgumentNullException from GetString.
        /// </summary>
        public static string ConvertByteAryToString(byte[] data)
        {
            return Encoding.ASCII.GetString(data).Replace("\0",string.Empty);
        }

        /// <summary>
        /// Does nothing, and raises nothing, when no device is selected. Otherwise it passes each
        /// prepared report to SendData in sequence order.
        /// </summary>
        private void SendOutputData(byte[] originalData)
        {
            // The public SEND_ methods rely on this single test rather than checking the device
            // themselves, so they still log even when nothing is sent.
            if (m_usbHidPort.SpecifiedDevice != null)
            {
                // PrepareOutputData reads OutputReportLength from the same SpecifiedDevice, so it
                // must run only after the null test above.
                foreach (byte[] bytes in PrepareOutputData(originalData))
                {
                    m_usbHidPort.SpecifiedDevice.SendData(bytes);
                }
            }
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits followed by a space, so {0x0A, 0xFF}
        /// becomes "0A FF " with a trailing space. The StringBuilder capacity is only a starting
        /// size and grows as needed.
        /// </summary>
        private string BytesToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("X2"));
                sb.Append(" ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds and sends the reply to a received PC_PING_REQ. It runs inside HandleReceivedData,
        /// and its empty catch keeps any failure in building or sending from reaching the receive
        /// path; such a failure is neither logged nor rethrown. Unlike the public SEND_ methods, it
        /// writes no log line of its own.
        /// </summary>
        private void Send_PC_PING_CFM()
        {
            try
            {
                if (m_usbHidPort.SpecifiedDevice != null)
                {
                    // len carries the marshalled size of the whole struct, header fields included,
                    // not the payload alone.
                    int size = Marshal.SizeOf(typeof(PC_PING_CFM_T));
                    PC_PING_CFM_T data = new PC_PING_CFM_T();
                    // 0x20 and 0x40 are written as src and dest in every message this class
                    // builds, so a change here must be repeated in each SEND_ method.
                    data.src = 0x20;
                    data.dest = 0x40;
                    data.msg_id = (ushort)PC_MESSAGE_ID.PC_PING_CFM;
                    data.len = (ushort)size;

                    // ToBytes is the struct's own serialisation; its output is what
                    // PrepareOutputData splits into reports.
                    SendOutputData(data.ToBytes);
                }
            }
            catch { }
        }

//base function
        public void SEND_PC_PING_REQ()
        {
            // Each public SEND_ method logs first, then builds and sends. None of them has a
            // try/catch, so errors from serialisation or SendData reach the caller. The log line
            // is written even when no device is selected and nothing is sent.
            m_logger("Send PC_PING_REQ");
            // The len field takes the marshalled size of the struct type, so resizing the struct
            // changes the advertised length with no other edit.
            int size = Marshal.SizeOf(typeof(PC_PING_REQ_T));
            PC_PING_REQ_T data = new PC_PING_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_PING_REQ;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Returns once the reports have been passed to SendData and does not wait for a reply. A
        /// PC_VERSION_CFM that arrives later is handled separately, through HandleReceivedData.
        /// </summary>
        public void SEND_PC_VERSION_REQ()
        {
            m_logger("Send PC_VERSION_REQ");
            int size = Marshal.SizeOf(typeof(PC_VERSION_REQ_T));
            PC_VERSION_REQ_T data = new PC_VERSION_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VERSION_REQ;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Only the four header fields are set; any other field in the struct goes out with its
        /// default value.
        /// </summary>
        public void SEND_PC_RINGER_MUTE_REQ()
        {
            m_logger("Send PC_RINGER_MUTE_REQ");
            int size = Marshal.SizeOf(typeof(PC_RINGER_MUTE_REQ_T));
            PC_RINGER_MUTE_REQ_T data = new PC_RINGER_MUTE_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_RINGER_MUTE_REQ;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// The values in a settings reply are not stored anywhere in this class. They reach callers
        /// only through the DataHandler buffer and the log line.
        /// </summary>
        public void SEND_PC_GET_BS_SETTINGS_REQ()
        {
            m_logger("Send PC_GET_BS_SETTINGS_REQ");
            int size = Marshal.SizeOf(typeof(PC_GET_BS_SETTINGS_REQ_T));
            PC_GET_BS_SETTINGS_REQ_T data = new PC_GET_BS_SETTINGS_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_GET_BS_SETTINGS_REQ;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Header-only request, built the same way as the ping. Any status reply is decoded and
        /// logged by ProcessDataFromMessageId when it is received.
        /// </summary>
        public void SEND_PC_BASE_STATUS_REQ()
        {
            m_logger("Send PC_BASE_STATUS_REQ");
            int size = Marshal.SizeOf(typeof(PC_BASE_STATUS_REQ_T));
            PC_BASE_STATUS_REQ_T data = new PC_BASE_STATUS_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_BASE_STATUS_REQ;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// This id also appears in the receive switch, so this class both sends and decodes this
        /// message type.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_START_IND()
        {
            m_logger("Send PC_VOICE_RECOG_START_IND");
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_START_IND_T));
            PC_VOICE_RECOG_START_IND_T data = new PC_VOICE_RECOG_START_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_START_IND;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Header-only like the start indication above. The same id is handled on receive, where it
        /// is unmarshalled and logged without fields.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_SESSION_STOP_IND()
        {
            m_logger("Send PC_VOICE_RECOG_SESSION_STOP_IND");
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_SESSION_STOP_IND_T));
            PC_VOICE_RECOG_SESSION_STOP_IND_T data = new PC_VOICE_RECOG_SESSION_STOP_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_IND;
            data.len = (ushort)size;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Logs the raw numeric line_id, whereas the line-based requests further down log its name
        /// through GetLineIdNameFromIdNumber.
        /// </summary>
        public void SEND_PC_CALL_STATUS_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_CALL_STATUS_REQ, line_id={0}", line_id));
            int size = Marshal.SizeOf(typeof(PC_CALL_STATUS_REQ_T));
            PC_CALL_STATUS_REQ_T data = new PC_CALL_STATUS_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_CALL_STATUS_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// line_id is passed through unchecked. The number is encoded with Encoding.Default into a
        /// zero-filled 32-byte field. Shorter numbers are NUL-padded, a number longer than 32
        /// encoded bytes makes CopyTo throw ArgumentException, and a null number throws before
        /// anything is sent.
        /// </summary>
        public void SEND_PC_CALL_REQ(byte line_id, string number)
        {
            m_logger(string.Format("Send PC_CALL_REQ, line_id={0} number={1}",GetLineIdNameFromIdNumber(line_id), number));
            int size = Marshal.SizeOf(typeof(PC_CALL_REQ_T));
            PC_CALL_REQ_T data = new PC_CALL_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_CALL_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;
            // Encoding.Default depends on the runtime and system settings, so the byte count of a
            // given number can vary between machines.
            byte[] newData = System.Text.Encoding.Default.GetBytes(number);
            data.number = new byte[32];
            // A number of exactly 32 encoded bytes fills the field completely and leaves no NUL
            // after it.
            newData.CopyTo(data.number, 0);
            
            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Takes no arguments, so the request carries no choice of lines; only the header fields
        /// are filled.
        /// </summary>
        public void SEND_PC_JOIN_CONFERENCE_REQ()
        {
            m_logger("Send PC_JOIN_CONFERENCE_REQ");
            int size = Marshal.SizeOf(typeof(PC_JOIN_CONFERENCE_REQ_T));
            PC_JOIN_CONFERENCE_REQ_T data = new PC_JOIN_CONFERENCE_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_JOIN_CONFERENCE_REQ;
            data.len = (ushort)size;
            
            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// result is written into the struct unchanged and logged by name; a value that BOOL does
        /// not define is sent as is and logs as blank, because string.Format renders null as empty.
        /// </summary>
        public void SEND_PC_SOFTPHONE_CALL_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_CALL_CFM, result={0}",Enum.GetName(typeof(BOOL),result)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_CALL_CFM_T));
            PC_SOFTPHONE_CALL_CFM_T data = new PC_SOFTPHONE_CALL_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// ProcessDataFromMessageId logs an incoming PC_SOFTPHONE_REJECT_CALL_REQ without replying,
        /// so this confirm goes out only when a caller invokes this method.
        /// </summary>
        public void SEND_PC_SOFTPHONE_REJECT_CALL_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_REJECT_CALL_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_REJECT_CALL_CFM_T));
            PC_SOFTPHONE_REJECT_CALL_CFM_T data = new PC_SOFTPHONE_REJECT_CALL_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Same construction as the other result confirms; only the message id and struct type
        /// differ, and the log shows the result by its BOOL name.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_VOICE_RECOG_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_CFM_T));
            PC_VOICE_RECOG_CFM_T data = new PC_VOICE_RECOG_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// An incoming PC_SOFTPHONE_END_CALL_REQ is only logged on receive, so any confirm for it
        /// depends on a caller invoking this method with the chosen result.
        /// </summary>
        public void SEND_PC_SOFTPHONE_END_CALL_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_END_CALL_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_END_CALL_CFM_T));
            PC_SOFTPHONE_END_CALL_CFM_T data = new PC_SOFTPHONE_END_CALL_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Sends the result for a voice-recognition session stop. The matching request id is parsed
        /// on receive only to log its call_parties.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_SESSION_STOP_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_VOICE_RECOG_SESSION_STOP_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_SESSION_STOP_CFM_T));
            PC_VOICE_RECOG_SESSION_STOP_CFM_T data = new PC_VOICE_RECOG_SESSION_STOP_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Counterpart to the stop confirm above, with the same header, the same single result
        /// field and the same logging.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_SESSION_START_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_VOICE_RECOG_SESSION_START_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_SESSION_START_CFM_T));
            PC_VOICE_RECOG_SESSION_START_CFM_T data = new PC_VOICE_RECOG_SESSION_START_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// ProcessDataFromMessageId logs an incoming PC_SOFTPHONE_ANSWER_CALL_REQ without reading a
        /// struct or replying; this method sends the confirm.
        /// </summary>
        public void SEND_PC_SOFTPHONE_ANSWER_CALL_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_ANSWER_CALL_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_ANSWER_CALL_CFM_T));
            PC_SOFTPHONE_ANSWER_CALL_CFM_T data = new PC_SOFTPHONE_ANSWER_CALL_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Both enum values are written directly into the struct and logged by name. The labels
        /// match those the receive side uses for the same message id, which makes sent and received
        /// entries easy to compare in the log.
        /// </summary>
        public void SEND_PC_SOFTPHONE_CALL_STATUS_IND(SP_TYPE spType , CALL_STATUS status)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_CALL_STATUS_IND, softphone_line_id={0}, status={1}",
                Enum.GetName(typeof(SP_TYPE), spType) , Enum.GetName(typeof(CALL_STATUS),status)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_CALL_STATUS_IND_T));
            PC_SOFTPHONE_CALL_STATUS_IND_T data = new PC_SOFTPHONE_CALL_STATUS_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALL_STATUS_IND;
            data.len = (ushort)size;
            data.softphone_line_id = spType;
            data.status = status;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// line_id is not range-checked. An id outside 0 to 5 is still sent, and only its log text
        /// shows Unknown.
        /// </summary>
        public void SEND_PC_ANSWER_CALL_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_ANSWER_CALL_REQ, line_id={0}",GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_ANSWER_CALL_REQ_T));
            PC_ANSWER_CALL_REQ_T data = new PC_ANSWER_CALL_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_ANSWER_CALL_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Built like SEND_PC_ANSWER_CALL_REQ; only the message id and struct type differ. The
        /// PC_DROP_LINE_CFM case logs the resulting snapshot of every line.
        /// </summary>
        public void SEND_PC_DROP_LINE_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_DROP_LINE_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_DROP_LINE_REQ_T));
            PC_DROP_LINE_REQ_T data = new PC_DROP_LINE_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_DROP_LINE_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Same single-line-id layout as the answer and drop requests, logged with the line name.
        /// </summary>
        public void SEND_PC_END_CALL_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_END_CALL_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_END_CALL_REQ_T));
            PC_END_CALL_REQ_T data = new PC_END_CALL_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_END_CALL_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Takes the settings as ints and narrows each to a byte with a cast that, in the default
        /// unchecked context, keeps only the low 8 bits, so 300 is sent as 44. Each remote-code
        /// array is copied into a 2-byte field. A shorter array is zero-padded, a longer one makes
        /// CopyTo throw, and a null one already throws in ConvertByteAryToString while the log line
        /// is built.
        /// </summary>
        public void SEND_PC_BS_SETTINGS_REQ(int pstn1_call_screening, int pstn1_no_rings, byte[] pstn1_remote_code, int pstn1_message_alert, int pstn1_record_time,
            int pstn2_call_screening, int pstn2_no_rings, byte[] pstn2_remote_code, int pstn2_message_alert, int pstn2_record_time)
        {
            // The log puts each line's remote code last, after message alert and record time,
            // which differs from the parameter order; the numbered placeholders follow the
            // argument list below.
            m_logger(string.Format("Send PC_BS_SETTINGS_REQ, pstn1_call_screening={0},pstn1_no_rings={1},pstn1_message_alert={2},pstn1_record_time={3},pstn1_remote_code={4}," +
                "pstn2_call_screening={5},pstn2_no_rings={6},pstn2_message_alert={7},pstn2_record_time={8},pstn2_remote_code={9}",
                pstn1_call_screening,pstn1_no_rings,pstn1_message_alert,pstn1_record_time,ConvertByteAryToString(pstn1_remote_code),
                pstn2_call_screening, pstn2_no_rings, pstn2_message_alert, pstn2_record_time, ConvertByteAryToString(pstn2_remote_code)));

            int size = Marshal.SizeOf(typeof(PC_BS_SETTINGS_REQ_T));
            PC_BS_SETTINGS_REQ_T data = new PC_BS_SETTINGS_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_BS_SETTINGS_REQ;
            data.len = (ushort)size;
            // Each narrowing cast runs silently, so out-of-range settings are never reported;
            // callers must keep values within 0 to 255 if they want them sent unchanged.
            data.pstn1_call_screening = (byte)pstn1_call_screening;
            data.pstn1_no_rings = (byte)pstn1_no_rings;
            data.pstn1_message_alert = (byte)pstn1_message_alert;
            data.pstn1_record_time = (byte)pstn1_record_time;
            // A fresh 2-byte array is created for each call, so the struct never shares the
            // caller's array.
            data.pstn1_remote_code = new byte[2];
            pstn1_remote_code.CopyTo(data.pstn1_remote_code,0);
            data.pstn2_call_screening = (byte)pstn2_call_screening;
            data.pstn2_no_rings = (byte)pstn2_no_rings;
            data.pstn2_message_alert = (byte)pstn2_message_alert;
            data.pstn2_record_time = (byte)pstn2_record_time;
            data.pstn2_remote_code = new byte[2];
            pstn2_remote_code.CopyTo(data.pstn2_remote_code, 0);

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Same line-id request shape as the drop and end-call requests; the result comes back in a
        /// PC_HOLD_LINE_CFM, which is logged with call status and volumes.
        /// </summary>
        public void SEND_PC_HOLD_LINE_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_HOLD_LINE_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_HOLD_LINE_REQ_T));
            PC_HOLD_LINE_REQ_T data = new PC_HOLD_LINE_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_HOLD_LINE_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Mirror of the hold request, with only the message id and struct type changed.
        /// </summary>
        public void SEND_PC_UNHOLD_LINE_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_UNHOLD_LINE_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_UNHOLD_LINE_REQ_T));
            PC_UNHOLD_LINE_REQ_T data = new PC_UNHOLD_LINE_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_UNHOLD_LINE_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Sends the line to swap to. On receive, both PC_SWAP_CALL_CFM and PC_SWAP_CALL_IND ids
        /// are logged.
        /// </summary>
        public void SEND_PC_SWAP_CALL_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_SWAP_CALL_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_SWAP_CALL_REQ_T));
            PC_SWAP_CALL_REQ_T data = new PC_SWAP_CALL_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SWAP_CALL_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Uses the numeric line table like the other line requests; softphone calls are addressed
        /// through the SP_TYPE-based methods instead.
        /// </summary>
        public void SEND_PC_REJECT_CALL_REQ(byte line_id)
        {
            m_logger(string.Format("Send PC_REJECT_CALL_REQ, line_id={0}", GetLineIdNameFromIdNumber(line_id)));
            int size = Marshal.SizeOf(typeof(PC_REJECT_CALL_REQ_T));
            PC_REJECT_CALL_REQ_T data = new PC_REJECT_CALL_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_REJECT_CALL_REQ;
            data.len = (ushort)size;
            data.line_id = line_id;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Sends the softphone availability for one SP_TYPE line. The same id is decoded on receive
        /// with the same two fields.
        /// </summary>
        public void SEND_PC_SOFTPHONE_STATUS_IND(SP_TYPE type, SP_AVAIL avail) 
        {
            m_logger(string.Format("Send PC_SOFTPHONE_STATUS_IND, softphone_line_id={0}, softphone_status={1}",Enum.GetName(typeof(SP_TYPE),type), Enum.GetName(typeof(SP_AVAIL), avail)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_STATUS_IND_T));
            PC_SOFTPHONE_STATUS_IND_T data = new PC_SOFTPHONE_STATUS_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_STATUS_IND;
            data.len = (ushort)size;
            data.softphone_line_id = type;
            data.softphone_status = avail;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Both arguments are enums written straight into the struct; nothing is checked against
        /// the values the enums define.
        /// </summary>
        public void SEND_PC_SOFTPHONE_RING_IND(SP_TYPE type, RING_STATUS status)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_RING_IND, softphone_line_id={0}, status={1}", Enum.GetName(typeof(SP_TYPE), type), Enum.GetName(typeof(RING_STATUS), status)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_RING_IND_T));
            PC_SOFTPHONE_RING_IND_T data = new PC_SOFTPHONE_RING_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_RING_IND;
            data.len = (ushort)size;
            data.softphone_line_id = type;
            data.status = status;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// name and number each go into their own 32-byte zero-filled field using Encoding.Default.
        /// Either string longer than 32 encoded bytes throws before serialisation, so nothing is
        /// sent in that case.
        /// </summary>
        public void SEND_PC_SOFTPHONE_CALLER_ID_IND(SP_TYPE type,string name, string number) 
        {
            m_logger(string.Format("Send PC_SOFTPHONE_CALLER_ID_IND, softphone_line_id={0}, name={1}, number={2}", 
                Enum.GetName(typeof(SP_TYPE), type), name, number));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_CALLER_ID_IND_T));
            PC_SOFTPHONE_CALLER_ID_IND_T data = new PC_SOFTPHONE_CALLER_ID_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_CALLER_ID_IND;
            data.len = (ushort)size;
            data.softphone_line_id = type;
            // newData is reused for the second string; each copy lands in its own freshly
            // allocated field.
            byte [] newData = System.Text.Encoding.Default.GetBytes(name);
            data.name = new byte[32];
            newData.CopyTo(data.name,0);
            newData = System.Text.Encoding.Default.GetBytes(number);
            data.number = new byte[32];
            newData.CopyTo(data.number, 0);

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Logs the line id as a number and the whole digit string. The 32-byte digit field can
        /// hold several digits in one request, up to 32 encoded bytes.
        /// </summary>
        public void SEND_PC_DTMF_REQ(byte lineId, string number)
        {
            m_logger(string.Format("Send PC_DTMF_REQ, line_id={0}, digit={1}",lineId.ToString(), number));
            int size = Marshal.SizeOf(typeof(PC_DTMF_REQ_T));
            PC_DTMF_REQ_T data = new PC_DTMF_REQ_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_DTMF_REQ;
            data.len = (ushort)size;
            data.line_id = lineId;
            byte[] newData = System.Text.Encoding.Default.GetBytes(number);
            data.digit = new byte[32];
            newData.CopyTo(data.digit, 0);

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Fills the same fields that the PC_VOICE_RECOG_STOP_IND receive case decodes: result,
        /// party count, line id and a 32-byte number. The log line prints all of them except
        /// line_id.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_STOP_IND(VR_RESULT result, ushort parties, byte lineId, string number)
        {
            m_logger(string.Format("Send PC_VOICE_RECOG_STOP_IND, vr_success={0}, call_party={1}, number={2}", 
                Enum.GetName(typeof(VR_RESULT), result) ,parties.ToString(), number));
            int size = Marshal.SizeOf(typeof(PC_VOICE_RECOG_STOP_IND_T));
            PC_VOICE_RECOG_STOP_IND_T data = new PC_VOICE_RECOG_STOP_IND_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_VOICE_RECOG_STOP_IND;
            data.len = (ushort)size;
            data.vr_success = result;
            data.call_party = parties;
            data.line_id = lineId;
            byte[] newData = System.Text.Encoding.Default.GetBytes(number);
            data.number = new byte[32];
            newData.CopyTo(data.number, 0);

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Same shape as the other result confirms. An incoming PC_SOFTPHONE_DTMF_REQ is only
        /// logged, with its digits, so any confirm goes out only through this method.
        /// </summary>
        public void SEND_PC_SOFTPHONE_DTMF_CFM(BOOL result)
        {
            m_logger(string.Format("Send PC_SOFTPHONE_DTMF_CFM, result={0}", Enum.GetName(typeof(BOOL), result)));
            int size = Marshal.SizeOf(typeof(PC_SOFTPHONE_DTMF_CFM_T));
            PC_SOFTPHONE_DTMF_CFM_T data = new PC_SOFTPHONE_DTMF_CFM_T();
            data.src = 0x20;
            data.dest = 0x40;
            data.msg_id = (ushort)PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_CFM;
            data.len = (ushort)size;
            data.result = result;

            SendOutputData(data.ToBytes);
        }

        /// <summary>
        /// Empty default sink installed by the constructor. It discards every message, so logging
        /// costs nothing until Logger is set.
        /// </summary>
        private void Log(string str)
        {
        }
    }
}
