/*
 * Defines the fixed byte images of the messages this program exchanges and turns any of them into
 * the array that is sent. Every struct begins with the same six-byte header at offsets 0 to 5, and
 * its body fields follow at fixed offsets in declaration order. Each struct's ToBytes property
 * boxes its value and hands it to PC_MESSAGE_T.ToBytes, which marshals it through a temporary
 * unmanaged buffer. Structs that share a body share a layout, which the comments below point out.
 */
using System;
using System.Runtime.InteropServices;

namespace BranoRo
{
    /// <summary>
    /// Byte 0 of every HID report. The values are not fixed by any caller; 0 and 1 are chosen.
    /// </summary>
    public enum PC_FRAGMENT_FLAG : byte { PC_MSG_NO_FRAGMENT = 0x00, PC_MSG_FRAGMENT = 0x01 };

    /// <summary>
    /// Every message struct starts with src, dest, msg_id and len, packed with no padding.
    /// ByValArray fields have to be set before ToBytes is read.
    /// </summary>
    internal static class PC_MESSAGE_T
    {
        /// <summary>
        /// Works for any struct here because it takes the value boxed as object and sizes it by its
        /// runtime type. What gets copied is the marshaled image, not the managed object, so the
        /// result is the exact wire layout. A type with neither sequential nor explicit layout
        /// makes Marshal.SizeOf throw ArgumentException.
        /// </summary>
        internal static byte[] ToBytes(object msg)
        {
            // This is the marshaled size: a ByValArray counts as SizeConst bytes and a property
            // adds nothing. For PC_CALL_REQ_T that gives 1+1+2+2+1+32 = 39.
            int size = Marshal.SizeOf(msg.GetType());
            byte[] result = new byte[size];
            // AllocHGlobal memory is not zeroed. With Pack = 1 there are no gaps between fields,
            // so StructureToPtr writes every byte that is later copied.
            IntPtr ptr = Marshal.AllocHGlobal(size);
            // Passes false because the buffer is new and holds no earlier structure whose
            // referenced memory would need freeing. Multi-byte fields land in the machine's native
            // byte order, which is little-endian on x86 and x64.
            Marshal.StructureToPtr(msg, ptr, false);
            // The bytes are copied into the managed array before the buffer is freed on the next
            // line.
            Marshal.Copy(ptr, result, 0, size);
            Marshal.FreeHGlobal(ptr);
            return result;
        }
    }

    /// <summary>
    /// Six bytes: src at offset 0, dest at 1, msg_id at 2 and 3, len at 4 and 5. These offsets hold
    /// in every struct below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ACK_T
    {
        public byte src;
        public byte dest;
        /// <summary>
        /// Two bytes at offset 2. On a little-endian machine the low byte comes first, so 0x0102 is
        /// written as 02 01.
        /// </summary>
        public ushort msg_id;
        /// <summary>
        /// Two bytes at offset 4, the last header field; body fields start at offset 6.
        /// </summary>
        public ushort len;
        /// <summary>
        /// This is a property, not a field, so it has no storage and does not change the marshaled
        /// size. Each read boxes a copy of the struct and returns a new array.
        /// </summary>
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Byte for byte the same layout as ACK_T; only the header values written into it tell the two
    /// apart.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NAK_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only, 6 bytes, like the ping confirmation that follows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PING_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PING_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only; the version data travels in the confirmation below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VERSION_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 102 bytes: the header, then three 32-byte fields at offsets 6, 38 and 70, since 6 + 3 × 32 =
    /// 102.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VERSION_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// Marshaled inline as exactly 32 bytes rather than as a pointer, which is what keeps the
        /// later fields at fixed offsets.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] model;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] sw_ver;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] patch_ver;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only; the six header bytes are the whole confirmation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RESET_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// The body starts at offset 6 with a BASE_STATUS value, then five LINE_STATUS values in the
    /// order pstn1, pstn2, cella, cellb, softphone, then the two volume bytes. The size is 6 plus
    /// the six enum widths plus 2, which gives 14 if each enum is one byte wide.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BASE_STATUS bs_status;
        public LINE_STATUS pstn1_status;
        public LINE_STATUS pstn2_status;
        public LINE_STATUS cella_status;
        public LINE_STATUS cellb_status;
        public LINE_STATUS softphone_status;
        /// <summary>
        /// These two bytes end the struct, so their offsets depend on the widths of the enum fields
        /// before them.
        /// </summary>
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same fields in the same order as PC_BASE_STATUS_CFM_T, so one offset table decodes both
    /// after the header.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BASE_STATUS bs_status;
        public LINE_STATUS pstn1_status;
        public LINE_STATUS pstn2_status;
        public LINE_STATUS cella_status;
        public LINE_STATUS cellb_status;
        public LINE_STATUS softphone_status;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header followed by a single BOOL result at offset 6, as wide as BOOL is.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_MIC_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same layout as PC_BS_MIC_VOLUME_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_SPK_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// line_id is one byte at offset 6, followed by the RING_STATUS value and then
    /// ringer_mute_available.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public RING_STATUS status;
        public BOOL ringer_mute_available;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 71 bytes: the header, line_id at offset 6, name at 7 to 38 and number at 39 to 70.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALLER_ID_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same 71-byte layout as PC_CALLER_ID_IND_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_WAITING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Again the 71-byte layout of PC_CALLER_ID_IND_T: line, name, number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_OUTCALL_DIALINFO_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 7 bytes: the header plus the one-byte line_id at offset 6. The answer, reject, end, hold,
    /// unhold, swap and drop requests below have this same shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Reply for one line: its line_id, then its CALL_STATUS, party count, the two volume bytes, a
    /// BASE_AUDIO value and mic_muted.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public CALL_STATUS status;
        public byte call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Status of every line at once, with no line_id. It holds six CALL_STATUS and party-count
    /// pairs in the order pstn1, pstn2, cella, cellb, softphone, vr, then the same volume,
    /// BASE_AUDIO and mic_muted tail as PC_CALL_STATUS_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public CALL_STATUS pstn1_call_status;
        public byte pstn1_call_parties;
        public CALL_STATUS pstn2_call_status;
        public byte pstn2_call_parties;
        public CALL_STATUS cella_call_status;
        public byte cella_call_parties;
        public CALL_STATUS cellb_call_status;
        public byte cellb_call_parties;
        public CALL_STATUS softphone_call_status;
        public byte softphone_call_parties;
        public CALL_STATUS vr_call_status;
        public byte vr_call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 39 bytes: line_id at offset 6 and the number in the 32 bytes at offsets 7 to 38.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// result comes before line_id here, so line_id sits at offset 6 plus the width of BOOL.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_ANSWER_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result. The reject, end, DTMF, mute and unmute confirmations below share
    /// this layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_ANSWER_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_REJECT_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_REJECT_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_END_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_END_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 39 bytes like PC_CALL_REQ_T: line_id at 6, then 32 digit bytes at offsets 7 to 38.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DTMF_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] digit;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DTMF_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_MUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_UNMUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// The line is an SP_TYPE value instead of a one-byte line_id, so RING_STATUS sits at 6 plus
    /// the width of SP_TYPE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_RING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        public RING_STATUS status;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Like PC_CALLER_ID_IND_T but keyed by SP_TYPE. Name and number, 32 bytes each, follow that
    /// field, 64 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_CALLER_ID_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same layout as PC_SOFTPHONE_CALLER_ID_IND_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_CALL_WAITING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// An SP_TYPE line field, then the 32-byte number, which ends the struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result. The softphone answer, reject, end, swap, hold and unhold
    /// confirmations below have this same layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_ANSWER_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_REJECT_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only, 6 bytes; unlike PC_END_CALL_REQ_T it carries no line field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_END_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_END_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_SWAP_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_HOLD_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_UNHOLD_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only, whereas PC_SWAP_CALL_IND_T also carries a line_id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_SWAP_CALL_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// An SP_TYPE line field followed by its CALL_STATUS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_CALL_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        public CALL_STATUS status;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// An SP_TYPE line field followed by an SP_AVAIL value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public SP_TYPE softphone_line_id;
        public SP_AVAIL softphone_status;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// result, then the fields of PC_CALL_STATUS_CFM_T from status onward, with no line_id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public CALL_STATUS status;
        public byte call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_UNHOLD_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same layout as PC_HOLD_LINE_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_UNHOLD_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public CALL_STATUS status;
        public byte call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SWAP_CALL_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SWAP_CALL_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 7 bytes, the same shape as the swap request: the header plus line_id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SWAP_CALL_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only; the request names no line.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_JOIN_CONFERENCE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// result, then the whole body of PC_CALL_STATUS_IND_T: six status and party-count pairs and
    /// the shared tail, so one reply covers every line.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_JOIN_CONFERENCE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public CALL_STATUS pstn1_call_status;
        public byte pstn1_call_parties;
        public CALL_STATUS pstn2_call_status;
        public byte pstn2_call_parties;
        public CALL_STATUS cella_call_status;
        public byte cella_call_parties;
        public CALL_STATUS cellb_call_status;
        public byte cellb_call_parties;
        public CALL_STATUS softphone_call_status;
        public byte softphone_call_parties;
        public CALL_STATUS vr_call_status;
        public byte vr_call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DROP_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same layout as PC_JOIN_CONFERENCE_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DROP_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public CALL_STATUS pstn1_call_status;
        public byte pstn1_call_parties;
        public CALL_STATUS pstn2_call_status;
        public byte pstn2_call_parties;
        public CALL_STATUS cella_call_status;
        public byte cella_call_parties;
        public CALL_STATUS cellb_call_status;
        public byte cellb_call_parties;
        public CALL_STATUS softphone_call_status;
        public byte softphone_call_parties;
        public CALL_STATUS vr_call_status;
        public byte vr_call_parties;
        public byte bs_spk_vol;
        public byte bs_mic_vol;
        public BASE_AUDIO bs_corded_inuse;
        public byte mic_muted;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 7 bytes: the header plus block_id at offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte block_id;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// block_id at offset 6, then a BOOL result.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_RES_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte block_id;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result, like PC_PATCH_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_FINISH_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only, 6 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RINGER_MUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RINGER_MUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 7 bytes: the header plus one key byte at offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_KEY_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte key;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_START_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// A VR_RESULT value comes first, then call_party as a ushort, then line_id and a 32-byte
    /// number. call_party is two bytes, unlike the one-byte call_parties fields elsewhere.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public VR_RESULT vr_success;
        /// <summary>
        /// Two bytes, in native byte order like msg_id.
        /// </summary>
        public ushort call_party;
        public byte line_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 7 bytes: the header plus a one-byte call_parties at offset 6. The session stop request has
    /// the same shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_START_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte call_parties;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_START_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_STOP_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte call_parties;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_STOP_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only, 6 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 18 bytes: two 6-byte blocks after the header, pstn1 at offsets 6 to 11 and pstn2 at 12 to
    /// 17. Each block is call_screening, no_rings, two remote_code bytes, message_alert and
    /// record_time, so 6 + 2 × 6 = 18.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_SETTINGS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte pstn1_call_screening;
        public byte pstn1_no_rings;
        /// <summary>
        /// Two bytes inline, at offsets 8 and 9; the pstn2 counterpart sits at 14 and 15.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn1_remote_code;
        public byte pstn1_message_alert;
        public byte pstn1_record_time;
        public byte pstn2_call_screening;
        public byte pstn2_no_rings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn2_remote_code;
        public byte pstn2_message_alert;
        public byte pstn2_record_time;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_SETTINGS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header only; the settings come back in PC_GET_BS_SETTINGS_CFM_T.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_GET_BS_SETTINGS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Same 18-byte layout as PC_BS_SETTINGS_REQ_T, so the same offsets apply.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_GET_BS_SETTINGS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte pstn1_call_screening;
        public byte pstn1_no_rings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn1_remote_code;
        public byte pstn1_message_alert;
        public byte pstn1_record_time;
        public byte pstn2_call_screening;
        public byte pstn2_no_rings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn2_remote_code;
        public byte pstn2_message_alert;
        public byte pstn2_record_time;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Once more the 18-byte settings layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_SETTINGS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte pstn1_call_screening;
        public byte pstn1_no_rings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn1_remote_code;
        public byte pstn1_message_alert;
        public byte pstn1_record_time;
        public byte pstn2_call_screening;
        public byte pstn2_no_rings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pstn2_remote_code;
        public byte pstn2_message_alert;
        public byte pstn2_record_time;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// line_id then RING_STATUS, like PC_RING_IND_T without ringer_mute_available.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_BACK_RING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        public RING_STATUS status;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// 38 bytes: there is no line field, so the 32 digit bytes start right after the header at
    /// offset 6 and end at 37.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_DTMF_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] digit;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }

    /// <summary>
    /// Header plus a BOOL result, like the other softphone confirmations.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SOFTPHONE_DTMF_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte[] ToBytes { get { return PC_MESSAGE_T.ToBytes(this); } }
    }
}
