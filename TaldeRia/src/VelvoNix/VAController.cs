/*
 * Turns a list of entries into sequential audio playback on a chosen DirectSound device. An entry
 * that names an existing file is played as is; any other entry is passed as text to an external
 * text-to-speech program, and the wave file it writes is played instead. Prepare must run before
 * any playback to create the device and buffer description. A background thread walks the shared
 * file list, spaces the clips with sleeps, and marshals each actual playback onto the UI thread
 * through the control given to the constructor. Voice.IsSoundPlayBackRunning is raised when a list
 * starts and cleared when the thread ends.
 */
using BranoRo;
using Microsoft.DirectX.DirectSound;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Device = Microsoft.DirectX.DirectSound.Device;

namespace VelvoNix
{
    public class VAController
    {
        /// <summary>
        /// Callback type that lets Play hand PlaySound to m_mainFrm.Invoke, so the buffer is built
        /// and started on the control's thread.
        /// </summary>
        private delegate void PlayMusicFile();

        private Device                  m_device;
        private BufferDescription       m_buffer;
        private SecondaryBuffer         m_player;

        /// <summary>
        /// Text handed from TranslateToWaveFileFromString to TranslateToWaveFile. Play and the
        /// thread started by Prepare can both write it.
        /// </summary>
        private string                  m_stringData;
        private List<string>            m_FileList;
        /// <summary>
        /// Set by Play before it invokes PlaySound, which reads it on the UI thread. It is empty
        /// when an entry yields nothing playable.
        /// </summary>
        private string                  m_currentFile;
        private Control                 m_mainFrm;

        private Thread                  m_working;
        /// <summary>
        /// Polled by Play between steps. StopPlaySound sets it, and PlaySoundFromFileList clears it
        /// before each new thread starts.
        /// </summary>
        private bool                    m_stopPlayThread;

        public VAController(Control c)
        {
            m_mainFrm = c;
            m_FileList = new List<string>();
        }

        /// <summary>
        /// Returns false without running the converter for null or empty text. Exceptions are
        /// swallowed and also give false.
        /// </summary>
        public bool TranslateToWaveFileFromString(string aString)
        {
            bool successTranslate = false;
            if (!String.IsNullOrEmpty(aString))
            {
                try
                {
                    m_stringData = aString;
                    successTranslate = TranslateToWaveFile();
                }
                catch { }
            }
            return successTranslate;
        }

        public bool Prepare()
        {
            bool success = false;
            // Runs a speech conversion of a fixed word on its own thread, in parallel with the
            // device setup below. Its result is not awaited.
            ThreadStart job = new ThreadStart(InitTTS);
            Thread working = new Thread(job);
            working.Start();
            ReleaseDevice();
            try
            {
                Guid device_guid = Guid.Empty;
                Guid backup_guid = Guid.Empty;
                Microsoft.DirectX.DirectSound.DevicesCollection dc = new Microsoft.DirectX.DirectSound.DevicesCollection();
                int count = 0;
                // Picks the first device whose description contains the preferred name. Failing
                // that, the last device whose description has both "USB Audio" and "Headphones" is
                // kept as the backup.
                foreach (Microsoft.DirectX.DirectSound.DeviceInformation di in dc)
                {
                    count++;
                    if (di.Description.IndexOf("VALDARIX USB Audio", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        device_guid = new Guid(di.DriverGuid.ToByteArray());
                        break;
                    }
                    else if (di.Description.IndexOf("USB Audio", StringComparison.InvariantCultureIgnoreCase) >= 0 &&
                        di.Description.IndexOf("Headphones", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        backup_guid = new Guid(di.DriverGuid.ToByteArray());
                }

                if (device_guid.Equals(Guid.Empty))
                    device_guid = backup_guid;

                // With exactly two enumerated entries, the default device is used and the name
                // match is ignored. Otherwise the guid found above is used, which stays Guid.Empty
                // if nothing matched.
                if (count == 2)
                    m_device = new Device();
                else
                    m_device = new Device(device_guid);

                m_device.SetCooperativeLevel(m_mainFrm, CooperativeLevel.Normal);
                m_buffer = new BufferDescription();
                // GlobalFocus lets the buffers keep playing when the window is not focused. Volume
                // and pan control are requested for every SecondaryBuffer made from this
                // description.
                m_buffer.GlobalFocus = true;
                m_buffer.ControlVolume = true;
                m_buffer.ControlPan = true;

                success = true;
            }
            catch
            {}
            return success;
        }

        /// <summary>
        /// Disposes the device and buffer description so Prepare can build them again. A buffer
        /// that is still playing is left to StopPlay.
        /// </summary>
        public void ReleaseDevice()
        {
            if (m_device != null)
            {
                m_device.Dispose();
                m_device = null;
            }

            if (m_buffer != null)
            {
                m_buffer.Dispose();
                m_buffer = null;
            }
        }

        public bool IsPlaying()
        {
            return (m_working != null && m_working.IsAlive);
        }

        public void PlaySoundFromFileList(List<string> list)
        {
            // Ignored while a playback thread is still alive: it is still reading m_FileList.
            if (IsPlaying())
                return;
            Voice.IsSoundPlayBackRunning = true;
            m_FileList.Clear();
            foreach (string ele in list)
            {
                m_FileList.Add(ele);
            }

            ThreadStart job = new ThreadStart(Play);
            m_working = new Thread(job);
            m_stopPlayThread = false;
            m_working.Start();
        }

        /// <summary>
        /// Sets the stop flag first so the thread leaves at its next check, then disposes the
        /// current buffer. The thread gets up to 3000 ms to finish before it is aborted.
        /// </summary>
        public void StopPlaySound()
        {
            m_stopPlayThread = true;
            StopPlay();
            if (m_working != null && m_working.IsAlive)
            {
                try {
                    if (!m_working.Join(3000))
                        m_working.Abort();
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Converts a fixed word to speech. Only the thread started in Prepare runs it.
        /// </summary>
        private void InitTTS()
        {
            TranslateToWaveFileFromString("Hello");
        }

        private void StopPlay()
        {
            if (m_player != null)
            {
                m_player.Dispose();
            }
            m_player = null;
        }

        /// <summary>
        /// sleep_time starts at -1, so the first entry plays without a gap. Each later entry waits
        /// sleep_m before it plays: 200 ms for an existing file, or 300 ms minus the time
        /// conversion took. For example, a 120 ms conversion leaves 180 ms, and one of 300 ms or
        /// more leaves 0.
        /// </summary>
        private void Play()
        {
            int sleep_time = -1;
            int sleep_m = -1;
            try
            {
                foreach (string entry in m_FileList)
                {
                    if (m_stopPlayThread)
                        break;

                    m_currentFile = String.Empty;
                    if (File.Exists(entry))
                    {
                        m_currentFile = entry;
                        sleep_m = 200;
                    }
                    else
                    {
                        DateTime before = DateTime.Now;
                        if (TranslateToWaveFileFromString(entry))
                            m_currentFile = ConstVariable.GetTTS_WaveFilePath();

                        DateTime after = DateTime.Now;
                        int l = (int)(after - before).TotalMilliseconds;
                        sleep_m = 300 - l;
                        sleep_m = sleep_m > 0 ? sleep_m : 0;
                    }

                    if (m_stopPlayThread)
                        break;

                    if (sleep_time > 0 && sleep_m > 0)
                    {
                        try {
                            if (m_mainFrm.IsHandleCreated)
                            {
                                if (m_stopPlayThread)
                                    break;

                                Thread.Sleep(sleep_m);
                            }
                        }
                        catch {  
                            break;
                        }
                    }

                    if (m_stopPlayThread)
                        break;

                    if (!String.IsNullOrEmpty(m_currentFile))
                    {
                        // The thread sleeps this long after starting the clip, keeping the next
                        // entry from cutting it off. The value is the clip's length plus 10, which
                        // needs GetSoundLength to report milliseconds.
                        sleep_time = Voice.GetSoundLength(m_currentFile) + 10;

                        if (m_stopPlayThread)
                            break;

                        try
                        {
                            m_mainFrm.Invoke(new PlayMusicFile(PlaySound));

                            // Reaching the notify clip clears the running flag right after it
                            // starts, before its sleep ends. The finally block clears it again
                            // however the loop exits.
                            if (m_currentFile.Equals(Voice.VRNotify, StringComparison.InvariantCultureIgnoreCase))
                                Voice.IsSoundPlayBackRunning = false;

                            if (m_stopPlayThread)
                                break;
                            
                            Thread.Sleep(sleep_time); 
                        }
                        catch
                        { 
                            break;
                        }
                    }
                }
            }
            finally
            {
                Voice.IsSoundPlayBackRunning = false;
            }
        }

        private void PlaySound()
        {
            StopPlay();
            // Disposes the previous buffer first, so only one clip plays at a time. Needs Prepare
            // to have set m_device and m_buffer.
            m_player = new SecondaryBuffer(m_currentFile, m_buffer, m_device);
            m_player.Play(0, BufferPlayFlags.Default);
        }

        private bool TranslateToWaveFile()
        {
            bool success = false;

            ProcessStartInfo start_info = new ProcessStartInfo(ConstVariable.GetTTSExeFilePath());
            // Wraps the text in quotes after removing any quotes it contains, so the program gets
            // it as one argument.
            start_info.Arguments = string.Format("\"{0}\"", m_stringData.Replace("\"", string.Empty));
            start_info.WorkingDirectory = ConstVariable.GetTTSFolder();
            start_info.UseShellExecute = true;
            start_info.CreateNoWindow = true;
            start_info.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                using (Process p_tts = Process.Start(start_info))
                {
                    // Success means the program exited with code 0 within 3000 ms. On timeout the
                    // process is killed and false is returned.
                    if (p_tts.WaitForExit(3000))
                        success = (p_tts.ExitCode == 0);
                    else
                        p_tts.Kill();
                }
            }
            catch
            { }
            return success;
        }

        public void PlaySayCommand()
        {
            if (IsPlaying())
                return;

            List<string> list = new List<string>();
            list.Add(Voice.SayCommand);
            list.Add(Voice.VRNotify);
            PlaySoundFromFileList(list);
        }

        /// <summary>
        /// The list is the call-from clip, then value (played as a file if it exists, otherwise
        /// spoken), then at most one clip for the phone type. For example, a type equal to
        /// PhoneNodeMobile in any case gives three entries ending with Voice.Mobile. An unknown or
        /// empty type gives two.
        /// </summary>
        public void PlayCallFrom(string value, string type)
        {
            List<string> list = new List<string>();
            list.Add(Voice.CallFromVoice);
            list.Add(value);
            if (!String.IsNullOrEmpty(type))
            {
                if (type.Equals(BranoRo.Properties.Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase)) { list.Add(Voice.Office); }
                else if (type.Equals(BranoRo.Properties.Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase)) { list.Add(Voice.Other); }
                else if (type.Equals(BranoRo.Properties.Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase)) { list.Add(Voice.Mobile); }
                else if (type.Equals(BranoRo.Properties.Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase)) { list.Add(Voice.Home); }
            }
            PlaySoundFromFileList(list);
        }

        public void PlayVRNotify()
        {
            List<string> list = new List<string>();
            list.Add(Voice.VRNotify);
            PlaySoundFromFileList(list);
        }

        public void PlayVoice(string value)
        {
            if (IsPlaying())
                return;
            // Each non-empty line becomes one entry, and empty lines from repeated newlines are
            // dropped.
            string[] lines = value.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            List<string> list = new List<string>();
            foreach (string ele in lines)
            {
                list.Add(ele);
            }
            PlaySoundFromFileList(list);
        }
    }
}
