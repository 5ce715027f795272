/*
 * Declares enums for phone-log filtering and for panel kinds and states.
 */
using System.Collections.Concurrent;
using System.IO.Ports;
using UsbLibrary;
using System.Net.Sockets;
using System.Security.Cryptography;
using VelvoNix.VRControl;

namespace VelvoNix
{
    /// <summary>
    /// IN is 0, so an unset PhoneLogMode is IN, not ALL.
    /// </summary>
    public enum PhoneLogMode : byte { ALL=0x03,IN=0x00,OUT=0x01, MISSED=0x02 }
    public enum PanelType { MessagePanel, 
        ImportPanel,
        ImportCSVPanel,
        EditPanel,
        PhoneBookViewPanel}
    public enum PanelState { Hide = 0, MessagePanelNoneButton, MessagePanelOKButton,AskIfImportFromOutlook,AskIfDeleteContact,AskIfCoverConflictNode,ShowImportingOutlook,ShowAddPanel,ShowUpdatePanel }
}
