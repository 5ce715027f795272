/*
 * Provides a base user control for a softphone or messaging integration, plus static helpers and
 * registry probes. The control holds call state (IMControlStatus, PendingMessage, CallPstnStatus,
 * MessageBoard) and public delegate fields for notifications, and its virtual call operations do
 * nothing here, so subclasses supply the behaviour. Static helpers pause running media players and
 * bring a call manager window forward through User32 messages. The instance methods read
 * HKEY_LOCAL_MACHINE to detect installed clients, checking the native view and then Wow6432Node,
 * and they treat a missing key or an empty value as not installed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using Microsoft.Win32;
namespace VelvoNix
{
    public partial class IMControl : UserControl
    {
        /// <summary>
        /// These are the states reported through IMControlStatus. Because that property is an auto
        /// property, it starts as IDLE (the first member, value 0) until something sets it.
        /// </summary>
        public enum ControlStatus
        {
            IDLE,
            RINGING,
            CALING,
            ONCALL,
            ONHOLD,
            LOGOUT,
            NOT_INSTALL,
            INVALID
        }

        /// <summary>
        /// Every notification takes only the sender. This class never invokes these fields itself.
        /// They are public delegate fields rather than events, so any holder can replace the
        /// subscribers with = or invoke them directly, and invoking one that is null throws.
        /// </summary>
        public delegate void NotificationMethod(object sender);
        
        public NotificationMethod OnOutgoingCallRouting;

        public NotificationMethod OnIncomingCallRinging;

        public NotificationMethod OnIncomingCallRefused;

        public NotificationMethod OnIncomingCallExpired;

        public NotificationMethod OnCallStarted;

        public NotificationMethod OnCallEnded;

        public NotificationMethod OnMute;

        public NotificationMethod OnReady;

        public NotificationMethod OnLogout;

        public NotificationMethod OnControlClick;

        public NotificationMethod OnImControlAvailable;

        public NotificationMethod OnMessageUpdate;

        /// <summary>
        /// Declares SendMessage with int wParam and lParam. The two static helpers below use it to
        /// post commands to other processes' windows.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(
            IntPtr hWnd,
            int Msg,
            int wParam,
            int lParam);
        /// <summary>
        /// With lpClassName null, FindWindow matches a top-level window only by its exact title,
        /// and it returns IntPtr.Zero when no window has that title.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr FindWindow(
           string lpClassName,
           string lpWindowName);

        /// <summary>
        /// This is a virtual auto property, so an override can add side effects when the status
        /// changes. The base version only stores the value.
        /// </summary>
        virtual public ControlStatus IMControlStatus
        {
            get;
            set;
        }

        virtual public string PendingMessage
        {
            get;
            set;
        }

        virtual public string CallPstnStatus
        {
            get;
            set;
        }
        virtual public string MessageBoard
        {
            get;
            set;
        }

        private bool m_isVisualAlert;

        /// <summary>
        /// Setting this only stores the flag. Nothing here redraws anything, so the alert display
        /// changes only where RefreshVisualAlert is overridden.
        /// </summary>
        public bool CanVisualAlert
        {
            get { return m_isVisualAlert; }
            set 
            {                
                m_isVisualAlert = value;   
            }
        }
        /// <summary>
        /// Take a call
        /// </summary>
        virtual public void Take()
        {
        }



        /// <summary>
        /// Drop a current call
        /// </summary>
        virtual public void Drop()
        {

        }


        /// <summary>
        /// Mute a current call
        /// </summary>
        virtual public void Mute()
        {
        }


        /// <summary>
        /// Hold a current call
        /// </summary>
        virtual public void Hold()
        {
        }

        /// <summary>
        /// Make a call
        /// </summary>
        /// <param name="number"></param>
        virtual public void Call(string number, string username, string type)
        {
        }

        /// <summary>
        /// Retrigger the sound preview
        /// </summary>
        virtual public void ReTriggerPlayBack()
        {
        }

        /// <summary>
        /// Synchronize call status
        /// </summary>
        /// <returns></returns>
        virtual public bool SynchronizeCallStatus()
        {           
            // The base version reports success without checking anything. Callers get true unless
            // a subclass overrides this.
            return true;
        }

        /// <summary>
        /// Back to call from HBTO Screen
        /// </summary>
        virtual public void ResumeCall()
        {

        }

        /// <summary>
        /// This is empty in the base control. It pairs with CanVisualAlert and must be overridden
        /// to react to that flag.
        /// </summary>
        virtual public void RefreshVisualAlert()
        {
            
        }

        /// <summary>
        /// Show the message screen
        /// </summary>
        virtual public void StartIM()
        {

        }

        /// <summary>
        /// Fire the Dial to PBX in case initiated via Popup form
        /// </summary>
        /// <param name="number"></param>
        virtual public void SendDTMF(string number)
        {

        }

        /// <summary>
        /// Whether the call ended because it was rejected
        /// </summary>
        virtual public bool IsCallEndedByReject
        {
            get
            {
                // With the base value, a call end is never treated as a rejection unless a
                // subclass overrides this.
                return false;
            }
        }

        public IMControl()
        {
            // The designer setup only sets size, colours and the name. It creates no child
            // controls, so the components container stays null.
            InitializeComponent();
        }



        /// <summary>
        /// Sends the same message to the main window of every process named wmplayer. The loop does
        /// nothing when none is running, and one player instance per process is handled.
        /// </summary>
        public static void StopWindowMediaPlayer()
        {
            IntPtr playerWindow = IntPtr.Zero;

            Process[] current = Process.GetProcessesByName("wmplayer");
            foreach (Process instance in current)
            {
                playerWindow = instance.MainWindowHandle;
                SendMessage(playerWindow, 0x0319, 0, 0x002F0000);
            }
        }

        /// <summary>
        /// Tries the first window title and falls back to the second only when the first is not
        /// found. The message goes to at most one window, and nothing happens when neither title
        /// exists.
        /// </summary>
        public static void ShowWelrelix()
        {
            IntPtr handle = FindWindow(null, "VALDARIX Softphone Call Manager");
            if (handle != IntPtr.Zero)
            {
                SendMessage(handle, WM_ACTIVEWINDOW, 0, 0);
            }
            else
            {
                handle = FindWindow(null, "Softphone Call Manager");
                if (handle != IntPtr.Zero)
                {
                    SendMessage(handle, WM_ACTIVEWINDOW, 0, 0);
                }
            }
        }
        /// <summary>
        /// This constant is used only by ShowWelrelix and is sent with zero parameters.
        /// </summary>
        const int WM_ACTIVEWINDOW = 0xfa0;

        /// <summary>
        /// This is one COM object shared by every IMControl instance and every thread. It is
        /// created on the first StopiTune call that finds an iTunes process, and then reused.
        /// </summary>
        private static iTunesLib.iTunesApp iTuneControl = null;
        public static void StopiTune()
        {
            Process[] current = Process.GetProcessesByName("iTunes");
            // Checking the process list first means the COM object is never created while no
            // iTunes process is running.
            if (current.Length > 0)
            {
                if (iTuneControl == null)
                {
                    iTuneControl = new iTunesLib.iTunesApp();
                }
                // PlayPause toggles playback, so it is called only in the playing state. Calling
                // it unconditionally would start playback that was paused.
                if (iTuneControl.PlayerState == iTunesLib.ITPlayerState.ITPlayerStatePlaying)
                {
                    iTuneControl.PlayPause();
                }
            }
        }

        public bool IsCyvotraInstalled()
        {
            String cyvotraPath = String.Empty;
            // The path found is thrown away. This overload exists only for callers that need the
            // yes or no answer.
            return IsCyvotraInstalled(ref cyvotraPath);
        }

        /// <summary>
        /// The native registry view is read first, then the 32-bit Wow6432Node view, and the first
        /// non-empty CyvotraPath wins. cyvotraPath is left unchanged when neither view has one.
        /// </summary>
        public bool IsCyvotraInstalled(ref string cyvotraPath)
        {
            bool isCyvotraInstalled = false;
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Cyvotra\\Phone");
            if (key != null)
            {
                // The "as String" cast turns a value of another registry type into null. A missing
                // key, a non-string value and an empty string all count as not installed, and the
                // fallback view is then tried.
                String value = key.GetValue("CyvotraPath") as String;
                // The key is closed as soon as the value is read, so no handle stays open
                // whichever branch follows.
                key.Close();
                if (!String.IsNullOrEmpty(value))
                {
                    cyvotraPath = value;
                    isCyvotraInstalled = true;
                }
            }

            if (!isCyvotraInstalled)
            {
                RegistryKey wow64Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Cyvotra\\Phone");
                if (wow64Key != null)
                {
                    String wow64Value = wow64Key.GetValue("CyvotraPath") as String;
                    wow64Key.Close();
                    if (!String.IsNullOrEmpty(wow64Value))
                    {
                        cyvotraPath = wow64Value;
                        isCyvotraInstalled = true;
                    }
                }
            }

            return isCyvotraInstalled;
        }

        /// <summary>
        /// Returns true on the first of four non-empty findings, in order: Communicator ProcessName
        /// in the native view, then in Wow6432Node, then Lync.exe App Paths Path in the native
        /// view, then in Wow6432Node. Later checks are skipped once one succeeds.
        /// </summary>
        public bool IsLyncInstalled()
        {
            bool isLyncInstalled = false;

            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\IM Providers\\Communicator");
            if (key != null)
            {
                String value = key.GetValue("ProcessName") as String;
                key.Close();
                if (!String.IsNullOrEmpty(value))
                {
                    isLyncInstalled = true;                     
                }
            }

            if (!isLyncInstalled)
            {
                RegistryKey wow64Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\IM Providers\\Communicator");
                if (wow64Key != null)
                {
                    String wow64Value = wow64Key.GetValue("ProcessName") as String;
                    wow64Key.Close();
                    if (!String.IsNullOrEmpty(wow64Value))
                    {                        
                        isLyncInstalled = true;
                    }
                }
            }

            if (!isLyncInstalled)
            {
                RegistryKey lyncKey = null;
                try
                {
                    using (RegistryKey HKLM = Registry.LocalMachine)
                    {
                        string path = string.Empty;
                        string regPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";
                        lyncKey = HKLM.OpenSubKey(regPath, false);
                        if (lyncKey != null)
                        {
                            // Convert.ToString on a missing value (null) gives an empty string, so
                            // an App Paths key without a Path value still counts as not installed.
                            path = Convert.ToString(lyncKey.GetValue("Path"));
                        }
                        if (!string.IsNullOrEmpty(path))
                        {
                            isLyncInstalled = true;
                        }
                        if (!isLyncInstalled)
                        {
                            regPath = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";
                            // The key from the first lookup is closed before the variable is
                            // reused. Without this, that handle would stay open, because the
                            // finally block closes only the last key assigned.
                            if (lyncKey != null)
                            {
                                lyncKey.Close();
                            }
                            lyncKey = HKLM.OpenSubKey(regPath, false);
                            if (lyncKey != null)
                            {
                                path = Convert.ToString(lyncKey.GetValue("Path"));
                            }
                            if (!string.IsNullOrEmpty(path))
                            {
                                isLyncInstalled = true;
                            }
                        }
                    }
                }
                finally
                {
                    // This runs even if an OpenSubKey call throws, so whichever App Paths key is
                    // still open gets closed.
                    if (lyncKey != null)
                    {
                        lyncKey.Close();
                        lyncKey = null;
                    }
                }
            }

            return isLyncInstalled;
        }

        /// <summary>
        /// Unlike IsLyncInstalled, where the Communicator entry alone is enough, this needs both
        /// entries. The Communicator ProcessName must be present in either view, and the Lync.exe
        /// App Paths Path must also be present in either view. For example, with ProcessName set
        /// only under Wow6432Node and Path set only in the native view, the result is true. With no
        /// ProcessName, it returns false without reading App Paths.
        /// </summary>
        public bool IsBothTwoVersionInstalled()
        {
            bool isBothInstalled = false;

            bool lyncIsInstalled = false;
            bool oldVersionIsInstalled = false;

            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\IM Providers\\Communicator");
            if (key != null)
            {
                String value = key.GetValue("ProcessName") as String;
                key.Close();
                if (!String.IsNullOrEmpty(value))
                {
                    oldVersionIsInstalled = true;                    
                }
            }

            if (!oldVersionIsInstalled)
            {
                RegistryKey wow64Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\IM Providers\\Communicator");
                if (wow64Key != null)
                {
                    String wow64Value = wow64Key.GetValue("ProcessName") as String;
                    wow64Key.Close();
                    if (!String.IsNullOrEmpty(wow64Value))
                    {
                        oldVersionIsInstalled = true;                        
                    }
                }
            }

            // The App Paths lookup runs only after the Communicator entry is found, because the
            // result is false without it in any case.
            if (oldVersionIsInstalled)
            {
                RegistryKey lyncKey = null;
                try
                {
                    using (RegistryKey HKLM = Registry.LocalMachine)
                    {
                        string path = string.Empty;
                        string regPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";
                        lyncKey = HKLM.OpenSubKey(regPath, false);
                        if (lyncKey != null)
                        {
                            path = Convert.ToString(lyncKey.GetValue("Path"));
                        }
                        if (!string.IsNullOrEmpty(path))
                        {
                            lyncIsInstalled = true;
                        }
                        if (!lyncIsInstalled)
                        {
                            regPath = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Lync.exe";
                            if (lyncKey != null)
                            {
                                lyncKey.Close();
                            }
                            lyncKey = HKLM.OpenSubKey(regPath, false);
                            if (lyncKey != null)
                            {
                                path = Convert.ToString(lyncKey.GetValue("Path"));
                            }
                            if (!string.IsNullOrEmpty(path))
                            {
                                lyncIsInstalled = true;
                            }
                        }
                    }
                }
                finally
                {
                    if (lyncKey != null)
                    {
                        lyncKey.Close();
                        lyncKey = null;
                    }
                }
            }

            // Both flags must be true. lyncIsInstalled can only become true inside the branch
            // above, so this is the final AND of the two checks.
            if (oldVersionIsInstalled)
            {
                if (lyncIsInstalled)
                {
                    isBothInstalled = true;
                }
            }

            return isBothInstalled;
        }
    }
}
