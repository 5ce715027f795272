/*
 * Runs a voice-command dialog for a softphone: each listening round starts a background thread
 * that launches an external recognizer, reads its ranked results from a file, and marshals them
 * back to the UI thread. StartVoiceRecord sets the mode in m_CurrentType and picks the dictionary;
 * VoiceCallBack then routes the results through HandleVoiceDataList to a mode-specific handler.
 * The handlers either raise a public delegate and return to Idle, or play a prompt through
 * PlaySoundAndStartVR and start the next round in a new mode. Session state (contact candidates,
 * current contact, retry count, hint text) lives in fields shared by these handlers and is cleared
 * by ControlVR(Idle).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VelvoNix;
using BranoRo;
namespace VelvoNix.VRControl
{
    using Properties = BranoRo.Properties;

    public partial class VR_Form : UserControl
    {
        /// <summary>
        /// Per-mode minimum score for the top result, chosen by Score_Abs_Threshold. These defaults
        /// are replaced by values from VR_Score.xml when that file loads.
        /// </summary>
        private double score_abs_threshold_ring = 1.5;
        private double score_abs_threshold_type = 1.0;
        private double score_abs_threshold_name = 1.0;
        private double score_abs_threshold_idle = 1.0;
        /// <summary>
        /// Minimum lead the top name must have over the runner-up for HandlePhoneCallData to accept
        /// it without asking the user to choose.
        /// </summary>
        private double score_rel_threshold_idle = 0.3;
     
        /// <summary>
        /// Filled on the recognizer thread in VoiceIdentify and read on the UI thread in
        /// VoiceCallBack after Invoke. Entries keep the order of the result file, and index 0 is
        /// treated as the best match.
        /// </summary>
        private List<VoiceData> m_voiceDataList;
        private VR_TYPE m_CurrentType;
        private List<Contact> m_contactList = new List<Contact>();
        private Thread m_vrThread;
        /// <summary>
        /// One-shot delay in milliseconds that the next VoiceIdentify sleeps before listening; it
        /// is reset to 0 once used.
        /// </summary>
        private int m_waitTime;
        /// <summary>
        /// Counts not-recognized prompts in a row; PlaySoundAndStartVR raises it and
        /// ControlVR(Idle) clears it.
        /// </summary>
        private int m_NotReconTime;
        private string m_CurrentContact = String.Empty;
        /// <summary>
        /// Spoken hint list for the current choice prompt, built when that prompt is built and
        /// reused by CommandList when the user asks what they can say.
        /// </summary>
        private string m_whatcanisayTips = String.Empty;
        public VR_Form()
        {
            this.InitializeComponent(); 
            m_voiceDataList = new List<VoiceData>();
            m_waitTime = 0;
            m_CurrentType = VR_TYPE.Idle;
            m_CurrentContact = String.Empty;
            m_contactList.Clear();
            // If the score file is missing, it is created from the current defaults. Otherwise its
            // values override them. A failed write or read leaves the defaults in force without
            // any message.
            string path = Path.Combine(ConstVariable.GetWorkFolder(),"VR_Score.xml");
            if (!File.Exists(path))
            {
                ScoreXML XmlEntity = new ScoreXML();
                XmlEntity.score_abs_threshold_ring = score_abs_threshold_ring;
                XmlEntity.score_abs_threshold_type = score_abs_threshold_type;
                XmlEntity.score_abs_threshold_name = score_abs_threshold_name;
                XmlEntity.score_abs_threshold_idle = score_abs_threshold_idle;
                XmlEntity.score_rel_threshold_idle = score_rel_threshold_idle;
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(XmlEntity.GetType());
                try
                {
                    //文件流
                    using (Stream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        xmlSerializer.Serialize(fs, XmlEntity);
                    }
                }
                catch (Exception ex)
                {
                }
          
            }
            else
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer newSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ScoreXML));
                    using (Stream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        ScoreXML XmlObject = (ScoreXML)newSerializer.Deserialize(fs);
                        score_abs_threshold_ring = XmlObject.score_abs_threshold_ring;
                        score_abs_threshold_type = XmlObject.score_abs_threshold_type;
                        score_abs_threshold_name = XmlObject.score_abs_threshold_name;
                        score_abs_threshold_idle = XmlObject.score_abs_threshold_idle;
                        score_rel_threshold_idle = XmlObject.score_rel_threshold_idle;
                    }
                }
                catch
                {
                }
            
            }
        }
        /// <summary>
        /// The mode is stored before the thread starts so that VoiceIdentify and VoiceCallBack see
        /// the right type. Idle, or any unlisted type, only resets state and starts no thread.
        /// </summary>
        public void StartVoiceRecord(VR_TYPE vrType)
        {
            this.ControlVR(vrType);
            ThreadStart pThreadStart = null ;
            switch (vrType)
            {
                case VR_TYPE.IncomingCommand:
                    pThreadStart = new ThreadStart(this.IncomingCommandVoice);
                    break;
                case VR_TYPE.PhoneBookTypeCommand:
                    pThreadStart = new ThreadStart(this.PhoneBookTypeCommandVoice);
                    break;
                case VR_TYPE.ItemChoiceCommand:
                    pThreadStart = new ThreadStart(this.ItemChoiceCommand);
                    break;
                case VR_TYPE.PhoneBook:
                    pThreadStart = new ThreadStart(this.PhoneBookCommand);
                    break;
                case VR_TYPE.Idle:
                    break;
                default:
                    break;
            }
            if (pThreadStart != null)
            {
                // Only one recognizer thread runs at a time. A live one is aborted, which runs its
                // finally block and kills its recognizer process, before the replacement starts.
                if (m_vrThread != null && m_vrThread.IsAlive)
                {
                    try
                    {
                        m_vrThread.Abort();
                    }
                    catch { }
                }
                m_vrThread = new Thread(pThreadStart);
                m_vrThread.Start();
            }
        }
        /// <summary>
        /// Control the VR fucntionality
        /// </summary>
        /// <param name="vrType"></param>
        private void ControlVR(VR_TYPE vrType)
        {
            // Going Idle ends the session: the candidate list and retry count are cleared so the
            // next command starts fresh. Other modes keep both.
            if (vrType == VR_TYPE.Idle)
            {
                m_CurrentType = VR_TYPE.Idle;                
                m_contactList.Clear();
                m_NotReconTime = 0;
            }
            else
            {
                m_CurrentType = vrType;
            }
  
        }
      
        /// <summary>
        /// Thread entry point for PhoneBook mode. Each of these four entry points only chooses
        /// which dictionary VoiceIdentify listens with.
        /// </summary>
        void PhoneBookCommand()
        {
            VoiceIdentify(ConstVariable.GetPhoneBookDictionary());
        }

        void ItemChoiceCommand()
        {
            VoiceIdentify(ConstVariable.GetItemChoiceDictionary());
        }
        void IncomingCommandVoice()
        {
            this.VoiceIdentify(ConstVariable.GetIncomingCmdDictionary());
        }
        void PhoneBookTypeCommandVoice()
        {
            this.VoiceIdentify(ConstVariable.GetPhoneBookTypeChoiceDictionary());
        }
        /// <summary>
        /// Voice Identify 
        /// </summary>
        private void VoiceIdentify(String dictionary)
        {
            // The delay comes first and the playback wait second, so a prompt started just before
            // this thread has time to register as playing before the loop checks it.
            if (m_waitTime > 0)
            {
                Thread.Sleep(m_waitTime);
                m_waitTime = 0;
            }
            while (Voice.IsSoundPlayBackRunning)
            {
                Thread.Sleep(200);
            }
            // A control removed from its parent skips recognition entirely, and no callback is
            // raised.
            if (this.Parent == null) return ;
                ProcessStartInfo start = new ProcessStartInfo(ConstVariable.GetVRExeFilePath());
                // The recognizer receives the result-file path and the dictionary, both quoted,
                // and runs in the dictionary folder with no visible window.
                start.Arguments = String.Format("\"{0}\" \"{1}\"", ConstVariable.GetVRResultFilePath(), dictionary);
                start.UseShellExecute = true;
                start.CreateNoWindow = true;
                start.WorkingDirectory = ConstVariable.GetDictionaryFolder();
                start.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // Cleared before the run, so a timeout or a non-zero exit code leaves the list
                // empty and VoiceCallBack treats the round as not recognized.
                m_voiceDataList.Clear();
                Process process = null;
                try
                {
                    process = Process.Start(start);
                    // The recognizer gets 10 seconds. After that the result file is not read, and
                    // finally kills the process.
                    if (process.WaitForExit(10000))
                    {
                        if (process.ExitCode == 0)
                        { 
                            using (StreamReader sr = new StreamReader(ConstVariable.GetVRResultFilePath()))
                            {
                                String line = sr.ReadLine();
                                while (line != null)
                                {
                                    // In PhoneBook mode each line is also mapped to a phone-book
                                    // name, as done in the VoiceData constructor. Lines that parse
                                    // to an empty value are dropped.
                                    VoiceData vData = new VoiceData(line,m_CurrentType == VR_TYPE.PhoneBook);
                                    if (!String.IsNullOrEmpty(vData.VoiceValue))
                                    {
                                        m_voiceDataList.Add(vData);
                                    }
                                    //deal dictionary's problem, i.e. don't have some names in the dictionary
                                    if (m_voiceDataList.Count > 1 && Properties.Resources.VRPhoneBookDictionary.IndexOf(vData.VoiceValue, StringComparison.InvariantCultureIgnoreCase) > -1)
                                    {
                                        // Only entries after the first can be dropped here,
                                        // because the count must already exceed one. An entry
                                        // whose text appears anywhere inside the phone-book
                                        // dictionary resource is taken back out.
                                        m_voiceDataList.Remove(vData);
                                    }
                                    line = sr.ReadLine();
                                }
                            }
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a missing executable or an unreadable result
                    // file, is reported in a dialog; the list stays as far as it was filled.
                    MessageBox.Show(ex.Message, "Softphone Call Manager v3", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (process != null)
                    {
                        try
                        {
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }
                        }
                        catch { }
                        // Kill may throw if the process exits in the meantime; that error is
                        // ignored so Dispose still runs.
                        process.Dispose();
                    }
                }
                // Invoke blocks this thread until VoiceCallBack has run on the UI thread, so every
                // handler and delegate below runs on the UI thread. A ThreadAbortException is
                // raised again when its catch block ends, so an aborted round never reaches this
                // call.
                if (this.Parent != null)
                {
                    try
                    {
                        this.Invoke(new MethodInvoker(this.VoiceCallBack));
                    }
                    catch
                    {
                    }
                }
        }
        

        /// <summary>
        /// With no results, an incoming-call round is cancelled outright, while the other modes
        /// re-prompt through NotRecognize.
        /// </summary>
        private void VoiceCallBack()
        {
            if (m_voiceDataList.Count > 0)
            {
                this.HandleVoiceDataList();
            }
            else
            {
                if (m_CurrentType == VR_TYPE.IncomingCommand)
                {
                    if (OnCancelIncoming != null)
                        OnCancelIncoming();
                }
                else
                {
                    this.NotRecognize();
                }
            }
        }
        /// <summary>
        /// not at the root directory. first play the notrecognize voice and retry the voice record.
        /// if the voice record is not confidence if the top one voice result
        /// </summary>
        private void NotRecognize()
        {
            // Retry trace: the first failure plays the prompt and the count goes from 0 to 1; the
            // second failure plays it again and the count goes to 2; the third failure finds 2,
            // raises the cancel delegate and goes Idle.
            if (m_NotReconTime == 2)
            {
                if (OnCancelNotRecognized != null)
                    OnCancelNotRecognized();
                this.ControlVR(VR_TYPE.Idle);
            }
            else
            {
                    // The same mode is listened to again after the not-recognized prompt.
                    this.PlaySoundAndStartVR(Voice.NotRecognize, m_CurrentType);
            }
        }
        
        private void PlaySoundAndStartVR(String soundString, VR_TYPE type)
        {
           
            // Any prompt other than the not-recognized one resets the retry count, so only
            // failures in a row lead to cancelling.
            if (soundString.Equals(Voice.NotRecognize, StringComparison.InvariantCultureIgnoreCase))
            {
                m_NotReconTime++;
            }
            else
            {
                m_NotReconTime = 0;
            }
            // An empty prompt plays nothing and sets no delay, and listening restarts at once.
            // This happens, for example, with an empty CommandList in Idle or IncomingCommand
            // mode.
            if (OnPlaySound != null && !String.IsNullOrEmpty(soundString))
            {
                // The notify sound is appended after the prompt, and m_waitTime makes the next
                // recognizer thread pause 500 ms before it waits for playback to end.
                soundString = soundString + "\n" + Voice.VRNotify;
                m_waitTime = 500;
                OnPlaySound(soundString);
            }
            this.StartVoiceRecord(type);
        }
        /// <summary>
        /// Handle voice result, such as answer, phonecall and so on
        /// </summary>
        private void HandleVoiceDataList()
        {
            // Example: in IncomingCommand mode the threshold defaults to 1.5, so a top rank of 1.2
            // cancels the incoming flow. The same top rank in PhoneBook mode (threshold 1.0)
            // passes on to the checks below.
            if (m_voiceDataList[0].VoiceRank < this.Score_Abs_Threshold
                || m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrNota, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (m_CurrentType == VR_TYPE.IncomingCommand)
                {
                    if (OnCancelIncoming != null)
                        OnCancelIncoming();
                }
                else
                {
                    this.NotRecognize();
                }
                return;
            }
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrWhatCanISay) > -1
                ||
                m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrWhatCanISay.Replace("_", " ")) > -1)
            {
                this.PlaySoundAndStartVR(this.CommandList, m_CurrentType);
                return;
            }
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrCancel, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (m_CurrentType == VR_TYPE.IncomingCommand)
                {
                    if (OnCancelIncoming != null)
                        OnCancelIncoming();
                }
                else if (OnCancelOutgoing != null)
                {
                    OnCancelOutgoing();
                }
                this.ControlVR(VR_TYPE.Idle);
                return;
            }

            // PhoneBook mode is the top-level command mode, so its results go to HandleIdleData.
            // Idle leaves results unhandled.
            switch (m_CurrentType)
            {
                case VR_TYPE.IncomingCommand:
                    this.HandleIncomingData();
                    break;
                case VR_TYPE.ItemChoiceCommand:
                    this.HandleItemChoiceData();
                    break;
                case VR_TYPE.PhoneBookTypeCommand:
                    this.HandleTypeChoiceData();
                    break;
                case VR_TYPE.PhoneBook:
                    this.HandleIdleData();
                    break;
                case VR_TYPE.Idle:
                    break;
                default:
                    break;
            }
            
        }
        #region group of Handle data voice 
        #region delegate
      
            /// <summary>
            /// Callback fields are public and may be null. Every call site checks for null first,
            /// except GetTypesFromContactName in HandleTypeChoiceData.
            /// </summary>
            public  delegate void NoPhoneRecordInContact(string contactName);
            public NoPhoneRecordInContact NoPhoneRecord;

            public delegate void IdleMethod();
            public IdleMethod OnPcMode;
            public IdleMethod OnPhoneMode;
            public IdleMethod OnRedial;
            
            public IdleMethod OnCancelIncoming;
            public IdleMethod OnCancelOutgoing;
            public IdleMethod OnCancelNotRecognized;
            public IdleMethod OnSayCallerName;
       
            public delegate void IncomingCallMethod();
            public IncomingCallMethod OnAnswer; 
            public IncomingCallMethod OnMute;
            public IncomingCallMethod OnReject;
            
            public delegate void PhoneCallMethod(String contactName, String numberType);
            public PhoneCallMethod OnPhoneCall;
            
            public delegate void PlaySoundFromString(string text);
            public PlaySoundFromString OnPlaySound;


            /// <summary>
            /// Must return the number types stored for a contact. An empty list means the contact
            /// has no number, and the returned strings are compared with the type words from the
            /// resources.
            /// </summary>
            public delegate List<string> GetContactTypes(string contactName);
            public GetContactTypes GetTypesFromContactName;

            /// <summary>
            /// Receives the candidate names offered to the user, or the single chosen name.
            /// </summary>
            public delegate void VR_ReturnNames(String[] names);
            public VR_ReturnNames OnNamesReturnFromVREngine;
        #endregion
        /// <summary>
        /// Branches are tried in order and the first match wins, so a result containing both the
        /// answer and reject words answers. Every outcome, including no match, ends the session.
        /// </summary>
        void HandleIncomingData()
        {
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrAnswer, StringComparison.InvariantCultureIgnoreCase) > -1
                ||
                m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrYes, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnAnswer != null)
                    OnAnswer();
            }
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrMute, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnMute != null)
                    OnMute();
            }
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrReject, StringComparison.InvariantCultureIgnoreCase) > -1
               ||
               m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrIgnore, StringComparison.InvariantCultureIgnoreCase) > -1
               ||
               m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrDecline, StringComparison.InvariantCultureIgnoreCase) > -1
               ||
               m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrNo, StringComparison.InvariantCultureIgnoreCase) > -1
               )
            {
                if (OnReject != null)
                    OnReject();
            }
            
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrWhosCalling, StringComparison.InvariantCultureIgnoreCase) > -1
               || m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrWhoIsCalling, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnSayCallerName != null)
                    OnSayCallerName();
            }

            this.ControlVR(VR_TYPE.Idle);
        }

        void HandleItemChoiceData()
        {
            // Later checks override earlier ones, and a result that matches no number word keeps
            // index 0, the first candidate. The digit "2" is accepted as well as the word for two.
            int index = 0;
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrOne, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                index = 0;
            }
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrTwo, StringComparison.InvariantCultureIgnoreCase) > -1
                 || m_voiceDataList[0].VoiceValue.IndexOf("2") > -1)
            {
                index = 1;
            }
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrThree, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                index = 2;
            }
            // Example: with two candidates, saying "three" gives index 2, which is not below 2, so
            // the user is asked again.
            if (index < m_contactList.Count)
            {
                m_CurrentContact = m_contactList[index].Name;
                this.HandleNumberTypeViaContactName(m_CurrentContact);
            }
            else
            {
                this.NotRecognize();
            }
        }
        void HandleTypeChoiceData()
        {
            // The whole spoken value must equal one of the contact's stored types, ignoring case,
            // and that spoken text is what gets passed to OnPhoneCall.
            string numberType = m_voiceDataList[0].VoiceValue;
            List<string> types = GetTypesFromContactName(m_CurrentContact);
            bool haveType = false;
            for (int i = 0; i < types.Count; i++)
            {
                if(types[i].Equals(numberType, StringComparison.InvariantCultureIgnoreCase))
                {
                     haveType = true;
                }
            }
            if (haveType)
            {
               
                    if (OnPhoneCall != null)
                        OnPhoneCall(m_CurrentContact, numberType);
                    this.ControlVR(VR_TYPE.Idle);
               
            }
            else
            {
                this.NotRecognize();
            }
        }
        void HandleIdleData()
        {
            // Mode switches and redial are checked before names, so a result containing those
            // words is never taken as a contact name.
            if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrPCMode, StringComparison.InvariantCultureIgnoreCase) > -1
                    || m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrComputerMode, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnPcMode != null)
                    OnPcMode();
                this.ControlVR(VR_TYPE.Idle);
              
            }
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrPhoneMode, StringComparison.InvariantCultureIgnoreCase) > -1
                    || m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrLandlineMode, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnPhoneMode != null)
                    OnPhoneMode();
                this.ControlVR(VR_TYPE.Idle);
              
            }
            else if (m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrRedial, StringComparison.InvariantCultureIgnoreCase) > -1
                    || m_voiceDataList[0].VoiceValue.IndexOf(Properties.Resources.VRStrRedialLastNumber, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                if (OnRedial != null)
                    OnRedial();
                this.ControlVR(VR_TYPE.Idle);
                
            }
            else
            {
                this.HandlePhoneCallData();
            }
            
        }
       
        private void HandlePhoneCallData()
        {
            // A single result, or a lead over the runner-up above score_rel_threshold_idle, is
            // accepted directly. Example: ranks 2.1 and 1.7 differ by 0.4, which is above the
            // default 0.3, so the top name is called without asking.
            if (m_voiceDataList.Count == 1)
            {
                this.ChooseTypesFromCallerName(m_voiceDataList[0].VoiceValue);
            }
            else if(m_voiceDataList[0].VoiceRank -  m_voiceDataList[1].VoiceRank > score_rel_threshold_idle)
            {
                this.ChooseTypesFromCallerName(m_voiceDataList[0].VoiceValue);
            }
            else
            {
                m_contactList.Clear();
                StringBuilder othernames = new StringBuilder();
                // The test is whether the value occurs inside this string, so any value that is a
                // substring of it is skipped, not only whole command words.
                String ignoreString = "*nota redial_last_number p_c_mode phone_mode what_can_i_say cancel";
                foreach (VoiceData voicedata in m_voiceDataList)
                {
                    if (ignoreString.IndexOf(voicedata.VoiceValue,StringComparison.InvariantCultureIgnoreCase) < 0 )
                    {
                        String numberType = string.Empty ;
                        string name = this.GetNameFromPhoneCallVoiceValue(voicedata.VoiceValue,ref numberType);
                        // Duplicates are detected by substring search in the joined names, so a
                        // name contained in an earlier candidate's text is skipped as well.
                        if (!name.Equals(Properties.Resources.VRStrWhatCanISay.Replace("_", " ")) && !othernames.ToString().Contains(name))
                        {
                            int rank = this.GetCallRank(name);
                            m_contactList.Add(new Contact(name, rank, voicedata.VoiceRank));
                            othernames.Append(name);
                        }
                    }
                }
               
                // Only one distinct name survived, so the choice step is skipped.
                if (m_contactList.Count == 1)
                {
                    m_CurrentContact = m_contactList[0].Name;
                    this.HandleNumberTypeViaContactName(m_CurrentContact);
                }
                else
                {
                    // Candidates are ordered by call count and then recognition score, and at most
                    // three are offered.
                    m_contactList.Sort(SortContact);
                    if (m_contactList.Count > 3)
                    {
                        m_contactList.RemoveRange(3, m_contactList.Count - 3);
                    }
                    string tempString = string.Empty ;
                    // If no candidates are left, tempString stays empty and listening restarts in
                    // item-choice mode without a prompt. Any choice there then fails the index
                    // check in HandleItemChoiceData.
                    if (m_contactList.Count >2)
                    {
                        tempString = Voice.ThreeMultipleNames
                            + "\n" + Voice.Say_Call_One_For + "\n" + ConstVariable.ToVRName(m_contactList[0].Name)
                            + "\n" + Voice.Say_Call_Two_For + "\n" + ConstVariable.ToVRName(m_contactList[1].Name)
                            + "\n" + Voice.Say_Call_Three + "\n" + ConstVariable.ToVRName(m_contactList[2].Name);
                        this.m_whatcanisayTips = Voice.One + "\n!\n" + Voice.Two + "\n!\n" + Voice.Three;
                    }
                    else if (m_contactList.Count >1)
                    {
                        tempString = Voice.TwoMultipleNames
                        + "\n" + Voice.Say_Call_One_For + "\n" + ConstVariable.ToVRName(m_contactList[0].Name)
                        + "\n" + Voice.Say_Call_Two + "\n" + ConstVariable.ToVRName(m_contactList[1].Name) ;
                        this.m_whatcanisayTips = Voice.One + "\n!\n" + Voice.Two;
                    }
 
                    if (OnNamesReturnFromVREngine != null)
                    {
                        List<String> s = new List<string>();
                        foreach (Contact c in m_contactList)
                        {
                            s.Add(c.Name);
                        }
                        OnNamesReturnFromVREngine(s.ToArray());
                    }
                  
                    // The candidate prompt switches the mode to ItemChoiceCommand. Because this
                    // prompt is not the not-recognized one, the retry count is reset.
                    this.PlaySoundAndStartVR(tempString, VR_TYPE.ItemChoiceCommand);
                }
            }
        }
        /// <summary>
        /// A type spoken with the name, such as "mobile", places the call at once. Otherwise the
        /// contact's stored types decide what happens next.
        /// </summary>
        private void ChooseTypesFromCallerName(string voiceValue)
        {
            string numberType = string.Empty ;
            m_CurrentContact = GetNameFromPhoneCallVoiceValue(voiceValue,ref numberType);

            if (String.IsNullOrEmpty(numberType))
            {
                this.HandleNumberTypeViaContactName(m_CurrentContact);
            }
            else
            {
            if (OnPhoneCall  != null)
                OnPhoneCall(m_CurrentContact, numberType);
            this.ControlVR(VR_TYPE.Idle);
            }
        }
        /// <param name="phoneCallVoiceValue">such as first_last_mobile</param>
        private string GetNameFromPhoneCallVoiceValue(string phoneCallVoiceValue,ref string numberType)
        {
            // Example: "first_last_mobile" becomes "first last mobile". If it ends with the mobile
            // type word, numberType is the text after the last space and the name is "first last".
            // A value with no type ending is returned whole, and numberType stays empty.
            string name = string.Empty;
            numberType = string.Empty ;
            phoneCallVoiceValue = phoneCallVoiceValue.Replace("_", " ");
            //if contained the type in the additinal recogiton
            if (phoneCallVoiceValue.EndsWith(Properties.Resources.VRStrMobile)
                || phoneCallVoiceValue.EndsWith(Properties.Resources.VRStrHome)
                || phoneCallVoiceValue.EndsWith(Properties.Resources.VRStrOther)
                || phoneCallVoiceValue.EndsWith(Properties.Resources.VRStrOffice))
            {
                numberType = phoneCallVoiceValue.Substring(phoneCallVoiceValue.LastIndexOf(" ") + 1);
                name = phoneCallVoiceValue.Substring(0, phoneCallVoiceValue.LastIndexOf(" "));
            }
            else
            {
                name = phoneCallVoiceValue;
            }
            return name;
        }
        /// <summary>
        /// If no type lookup is attached, nothing happens and the mode stays as it was, with no
        /// listening restarted.
        /// </summary>
        private void HandleNumberTypeViaContactName(string contactName)
        {
            if (GetTypesFromContactName !=null)
            {
                // This queries m_CurrentContact, not contactName; every caller sets the two to
                // the same value first.
                List<string> types = GetTypesFromContactName(m_CurrentContact);
                if (types.Count > 0)
                {
                    if(OnNamesReturnFromVREngine != null)
                        OnNamesReturnFromVREngine(new String[] { contactName });
                    if (types.Count == 1)
                    {
                        if (OnPhoneCall != null)
                            OnPhoneCall(m_CurrentContact, types[0]);
                        // The call is placed: the session ends, as for a spoken type.
                        this.ControlVR(VR_TYPE.Idle);
                    }
                    else
                    {
                        // Example: types [mobile, home] produce the mobile phrase, then "Or", then
                        // the home phrase, each followed by "\n!\n". Types other than the four
                        // known words add nothing to the prompt or the hints.
                        StringBuilder sb = new StringBuilder();
                        m_whatcanisayTips = string.Empty;
                        

                        for (int i = 0; i < types.Count ; i++)
                        {
                            if (i == (types.Count -1) && i!=0)
                            {
                                sb.Append(Voice.Or);
                                sb.Append("\n");
                            }

                            if (types[i].Equals(Properties.Resources.VRStrMobile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sb.Append(Voice.Call_Mobile);
                                sb.Append("\n!\n");
                                m_whatcanisayTips += (Voice.Call_Mobile + "\n!\n");
                            }
                            if (types[i].Equals(Properties.Resources.VRStrOffice, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sb.Append(Voice.Call_Office);
                                sb.Append("\n!\n");
                                m_whatcanisayTips += (Voice.Call_Office + "\n!\n");
                            }
                            if (types[i].Equals(Properties.Resources.VRStrHome, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sb.Append(Voice.Call_Home);
                                sb.Append("\n!\n");
                                m_whatcanisayTips += (Voice.Call_Home + "\n!\n");
                            }
                            if (types[i].Equals(Properties.Resources.VRStrOther, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sb.Append(Voice.Call_Other);
                                sb.Append("\n!\n");
                                m_whatcanisayTips += (Voice.Call_Other + "\n!\n");
                            }
                        }

                        String playString = ConstVariable.ToVRName(m_CurrentContact)
                            + "\n" + Voice.ChooseItem
                            + "\n" + sb.ToString();
                        // The type prompt starts PhoneBookTypeCommand mode, whose answer is
                        // checked in HandleTypeChoiceData.
                        this.PlaySoundAndStartVR(playString, VR_TYPE.PhoneBookTypeCommand );
                    }

                }
                else
                {
                    // A contact with no stored number is reported and the session ends.
                    if ( NoPhoneRecord != null )
                        NoPhoneRecord(m_CurrentContact);
                    this.ControlVR(VR_TYPE.Idle);
                }
            }
        }
        /// <summary>
        /// Comparison used by List.Sort, ordering contacts in descending order.
        /// </summary>
        private static int SortContact(Contact Contact1, Contact Contact2)
        {

           if (Contact2.CallRank.CompareTo(Contact1.CallRank) != 0)
           {
               // from big to smaller
               return Contact2.CallRank.CompareTo(Contact1.CallRank);
           }
           else
           {
               //called the same times, from big to smaller
               return Contact2.VRRank.CompareTo(Contact1.VRRank);
           }
        }
        /// <summary>
        /// The call-history count from MDBController is the main sort key for candidates.
        /// </summary>
        private int GetCallRank(string contactName)
        {
            return MDBController.GetCallRank(contactName);
        }
        #endregion
        /// <summary>
        /// Aborting the thread also kills any running recognizer process through its finally block.
        /// The state then returns to Idle without any callback.
        /// </summary>
        public void Stop()
        {
            if (m_vrThread != null && m_vrThread.IsAlive)
            {
                try
                {
                m_vrThread.Abort();
                }
                catch { }
            }
            this.ControlVR(VR_TYPE.Idle);
        }
        /// <summary>
        /// Consumed once by the next VoiceIdentify, for example to let an outside sound start
        /// before listening.
        /// </summary>
        public int DelayStartTime { set { m_waitTime = value; } }

        /// <summary>
        /// The spoken help for the current mode. It is empty for Idle and IncomingCommand, so
        /// asking for help there just restarts listening. The choice modes include the hints built
        /// with their last prompt.
        /// </summary>
        private String CommandList
        {
            get
            {
                string _list = String.Empty;
                switch (m_CurrentType)
                {
                    case VR_TYPE.Idle:
                        _list = String.Empty;
                        break;
                    case VR_TYPE.IncomingCommand:
                        _list = String.Empty;
                        break;
                    case VR_TYPE.ItemChoiceCommand:
                        _list = Voice.YouCanSay1 + "\n" + m_whatcanisayTips + "\n" + Voice.Or + "\n" + Voice.Cancel;
                        break;
                    case VR_TYPE.PhoneBook:
                        _list = Voice.YouCanSay + "\n" + Voice.Or + "\n" + Voice.Cancel;
                        break;
                    case VR_TYPE.PhoneBookTypeCommand:
                        _list = Voice.YouCanSay1 + "\n" + m_whatcanisayTips + Voice.Or + "\n!\n" + Voice.Cancel;
                        break;
                    default:
                        break;
                }
                return _list;
            }
        }
        /// <summary>
        /// Thresholds map by mode: ring for incoming calls, name for item choice, idle for the
        /// top-level PhoneBook mode, and type for number-type choice. Any other mode uses 0.
        /// </summary>
        private double Score_Abs_Threshold
        {
            get
            {
                switch (m_CurrentType)
                {
                    case VR_TYPE.IncomingCommand:
                        return score_abs_threshold_ring;
                    case VR_TYPE.ItemChoiceCommand:
                        return  score_abs_threshold_name;
                    case VR_TYPE.PhoneBook:
                        return  score_abs_threshold_idle;
                    case VR_TYPE.PhoneBookTypeCommand:
                        return score_abs_threshold_type;
                    default:
                        return 0;
                }
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts an incoming-call listening round by hand, without a real call.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.StartVoiceRecord(VR_TYPE.IncomingCommand);
            return;
        }
    }

    /// <summary>
    /// One parsed recognizer result line: the recognized value and its score.
    /// </summary>
    public class VoiceData
    {
        public string VoiceValue;
        public double VoiceRank;

        public VoiceData(string value, bool runMapping)
        {
            VoiceValue = String.Empty;
            VoiceRank = -1;

            // A line must split into exactly two parts on the literal "[!*@]" separator. Otherwise
            // VoiceValue stays empty and the line is dropped by VoiceIdentify.
            String[] array = value.Split(new String[] { "[!*@]" }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length.Equals(2))
            {
                // The longer prefixes are removed first; if "appeler_" were removed first,
                // "appeler_la_x" would leave "la_x".
                VoiceValue = array[0].Replace("appeler_la_", String.Empty).Replace("appeler_le_",String.Empty).Replace("appeler_", String.Empty);
                if (runMapping)
                {
                    // The lookup uses the raw value with underscores turned into spaces, prefixes
                    // included. A hit replaces VoiceValue with the PhoneBookList entry at the same
                    // index, so the two lists are used as parallel lists.
                    var v = array[0].Replace("_"," ");
                    int index = ConstVariable.VRNameList.IndexOf(v);
                    if (index > -1)
                    {
                        VoiceValue = ConstVariable.PhoneBookList[index];
                    }
                }
                // An unparsable score leaves VoiceRank at 0, because TryParse sets its out value
                // on failure. Parsing uses the current culture.
                Double.TryParse(array[1], out VoiceRank);
            }
        }
    }

     /// <summary>
     /// Immutable candidate: the name, its call count as the main sort key, and its recognition
     /// score as the tie-breaker.
     /// </summary>
     class Contact
     {
         public  Contact(string name, int callRank, double vrRank)
         {
             _callRank = callRank;
             _name = name;
             _vrRank = vrRank;
         }

         private string _name;
         public string Name { get { return _name; } }

         private int _callRank;
         public int CallRank { get { return _callRank; } }

         private double _vrRank;
         public double VRRank { get { return _vrRank; } }

     }
}
