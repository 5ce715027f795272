/*
 * Declares the shared vocabulary for byte-based messages: two callback signatures (one for text,
 * one for raw bytes), a byte-sized true/false type, numbered message identifiers, and small byte
 * enums for audio, base, line, call, VR result, softphone and ring states. Nothing here holds
 * state or runs code. Most byte enums start at 0x01, so a zero byte matches none of their named
 * members.
 */
using System.IO.Ports;
using UsbLibrary;
using System.Net.Sockets;

namespace BranoRo
{
    public delegate void LogMethod(string str);
    /// <summary>
    /// The callback gets only the array; its length is the only size information passed.
    /// </summary>
    public delegate void HandleData(byte[] data);

    /// <summary>
    /// Both values are explicit, so the stored byte is 0x00 or 0x01 whatever the member order; any
    /// other byte cast to BOOL is unnamed.
    /// </summary>
    public enum BOOL : byte { CMW_FALSE = 0x00, CMW_TRUE = 0x01 }

    /// <summary>
    /// Only ACK has an explicit value, so each later member is one more than the one above it (NAK
    /// is 2, PC_PING_REQ is 3). Inserting, removing or reordering a member shifts every value after
    /// it.
    /// </summary>
    public enum PC_MESSAGE_ID : int
    {
        ACK = 1,
        NAK,
        PC_PING_REQ,
        PC_PING_CFM,
        PC_VERSION_REQ,
        PC_VERSION_CFM,
        PC_RESET_REQ,
        PC_RESET_CFM,
        PC_BASE_STATUS_REQ,
        PC_BASE_STATUS_CFM,
        PC_BASE_STATUS_IND,
        PC_BS_MIC_VOLUME_REQ,
        PC_BS_MIC_VOLUME_CFM,
        PC_BS_SPK_VOLUME_REQ,
        PC_BS_SPK_VOLUME_CFM,
        PC_RING_IND,
        PC_CALLER_ID_IND,
        PC_CALL_WAITING_IND,
        PC_OUTCALL_DIALINFO_IND,
        PC_CALL_STATUS_REQ,                 
        PC_CALL_STATUS_CFM,                 
        PC_CALL_STATUS_IND,                 
        PC_CALL_REQ,
        PC_CALL_CFM,
        PC_ANSWER_CALL_REQ,
        PC_ANSWER_CALL_CFM,
        PC_REJECT_CALL_REQ,
        PC_REJECT_CALL_CFM,
        PC_END_CALL_REQ,
        PC_END_CALL_CFM,
        PC_DTMF_REQ,                     
        PC_DTMF_CFM,                     
        PC_BS_MUTE_REQ,
        PC_BS_MUTE_CFM,
        PC_BS_UNMUTE_REQ,
        PC_BS_UNMUTE_CFM,
        PC_SOFTPHONE_RING_IND,
        PC_SOFTPHONE_CALLER_ID_IND,
        PC_SOFTPHONE_CALL_WAITING_IND,
        PC_SOFTPHONE_CALL_REQ,              
        PC_SOFTPHONE_CALL_CFM,           
        PC_SOFTPHONE_ANSWER_CALL_REQ,       
        PC_SOFTPHONE_ANSWER_CALL_CFM,    
        PC_SOFTPHONE_REJECT_CALL_REQ,  
        PC_SOFTPHONE_REJECT_CALL_CFM,    
        PC_SOFTPHONE_END_CALL_REQ,          
        PC_SOFTPHONE_END_CALL_CFM,      
        PC_SOFTPHONE_SWAP_CALL_REQ,         
        PC_SOFTPHONE_SWAP_CALL_CFM,      
        PC_SOFTPHONE_HOLD_LINE_REQ,         
        PC_SOFTPHONE_HOLD_LINE_CFM,      
        PC_SOFTPHONE_UNHOLD_LINE_REQ,      
        PC_SOFTPHONE_UNHOLD_LINE_CFM,      
        PC_SOFTPHONE_SWAP_CALL_IND,         
        PC_SOFTPHONE_CALL_STATUS_IND,       
        PC_SOFTPHONE_STATUS_IND,            
        PC_HOLD_LINE_REQ,
        PC_HOLD_LINE_CFM,
        PC_UNHOLD_LINE_REQ,
        PC_UNHOLD_LINE_CFM,
        PC_SWAP_CALL_REQ,
        PC_SWAP_CALL_CFM,
        PC_SWAP_CALL_IND,
        PC_JOIN_CONFERENCE_REQ,
        PC_JOIN_CONFERENCE_CFM,
        PC_DROP_LINE_REQ,
        PC_DROP_LINE_CFM,
        PC_PATCH_REQ,                     
        PC_PATCH_CFM,                     
        PC_PATCH_IND,                     
        PC_PATCH_RES,                     
        PC_PATCH_FINISH_IND,              
        PC_RINGER_MUTE_REQ,
        PC_RINGER_MUTE_CFM,
        PC_KEY_IND,
        PC_VOICE_RECOG_REQ,                
        PC_VOICE_RECOG_CFM,                
        PC_VOICE_RECOG_START_IND,          
        PC_VOICE_RECOG_STOP_IND,           
        PC_VOICE_RECOG_SESSION_START_REQ,  
        PC_VOICE_RECOG_SESSION_START_CFM,  
        PC_VOICE_RECOG_SESSION_STOP_REQ,   
        PC_VOICE_RECOG_SESSION_STOP_CFM,   
        PC_VOICE_RECOG_SESSION_STOP_IND,   
        PC_BS_SETTINGS_REQ,                
        PC_BS_SETTINGS_CFM,
        PC_GET_BS_SETTINGS_REQ,            
        PC_GET_BS_SETTINGS_CFM,            
        PC_BS_SETTINGS_IND,
        PC_CALL_BACK_RING_IND,
        PC_SOFTPHONE_DTMF_REQ,             
        PC_SOFTPHONE_DTMF_CFM,            
        /// <summary>
        /// ACK is 1 and PC_SOFTPHONE_DTMF_CFM is 92, so this is 93, one past the last real ID, and
        /// not itself an ID.
        /// </summary>
        TOTAL_NUM_OF_PC_MSG,
        
        /// <summary>
        /// Follows TOTAL_NUM_OF_PC_MSG, so it equals 94.
        /// </summary>
        UnKnown
    }

    /// <summary>
    /// As in the byte enums below, the first member is 0x01 and the rest count up: CORDED is 2 and
    /// BTHS is 3.
    /// </summary>
    public enum BASE_AUDIO : byte { SPEAKER = 0x01, CORDED, BTHS };
    public enum BASE_STATUS : byte { BS_IDLE = 0x01, BS_ACTIVE, BS_BUSY };
    public enum LINE_STATUS : byte { AVAILABLE = 0x01, NOT_AVAILABLE, NOT_PAIR, NOT_CONNECTED,BUSY };
    /// <summary>
    /// LINE_CONF, the sixth member, is 6.
    /// </summary>
    public enum CALL_STATUS : byte { LINE_FREE = 0x01, LINE_RINGING, LINE_CALLSETUP, LINE_CONNECTED, LINE_HELD, LINE_CONF };
    public enum VR_RESULT : byte { FAIL = 0x01, CONT, DIAL, REDIAL };
    public enum SP_TYPE : byte { CYVOTRA = 0x01, LYNC };
    public enum SP_AVAIL : byte { SP_NOT_AVAILABLE = 0x01, SP_AVAILABLE };
    public enum RING_STATUS : byte { RING_ON = 0x01, RING_OFF, RING_EXPIRE };
}
