/*
 * Builds full paths to prompt wave files kept in a "Voice" folder and estimates how long they take
 * to play, using the Windows MCI API in winmm.dll. The VoicePath setter must run before any prompt
 * property is read, because every property combines m_voicePath, and Path.Combine throws when that
 * field is still null. GetPlayDuration takes newline-separated file paths and totals
 * GetSoundLength for each existing file plus fixed gaps, which gives a time budget for a sequence
 * of prompts.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace BranoRo
{
    public class Voice
    {
        #region PlaySoundMethod
        /// <summary>
        /// Sends a text MCI command. When returnValue is given, the reply is written into it, up to
        /// returnLength characters. The numeric result code is ignored by every caller here.
        /// </summary>
        [DllImport("winmm.dll")]
        static extern uint mciSendString(string command, StringBuilder returnValue, int returnLength, IntPtr winHandle);

        public static bool IsSoundPlayBackRunning;

        static string VoiceLocation => m_voicePath;
        //full path
        static string m_voicePath;
        public static string VoicePath
        {
            set
            {

                // Expects a file path, not a folder. GetDirectoryName drops the last segment, so
                // "C:\app\run.exe" becomes "C:\app\Voice". Only the folder part is kept, and there
                // is no getter.
                m_voicePath = Path.Combine(Path.GetDirectoryName(value), "Voice");
            }
        }

        /// <summary>
        /// Returns the clip length in milliseconds, which is MCI's default time format for
        /// waveaudio. Any failure, unparsable reply or zero length yields 1000.
        /// </summary>
        public static int GetSoundLength(string fileName)
        {
            int length = 0;
            try
            {
                var returnValue = new StringBuilder(32);

                // The open, status and close calls share the fixed alias "wave", so they must run
                // in this order. The close frees the alias for the next call.
                mciSendString($"open \"{fileName}\" type waveaudio alias wave", null, 0, IntPtr.Zero);
                mciSendString("status wave length", returnValue, returnValue.Capacity, IntPtr.Zero);
                mciSendString("close wave", null, 0, IntPtr.Zero);

                // A failed parse leaves length at 0, which the check below turns into 1000.
                int.TryParse(returnValue.ToString(), out length);
            }
            catch
            {
                length = 1000;
            }

            length = length > 0 ? length : 1000;
            return length;
        }
        /// <summary>
        /// Sums the lengths of all files in a newline-separated list. Example: files of 1500 ms and
        /// 800 ms plus one missing path give 1700 + 1000 + 1300 = 4000. An empty string gives 0.
        /// </summary>
        public static int GetPlayDuration(string values)
        {
            int length = 0;
            var arr = values.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in arr)
            {
                if (File.Exists(item))
                {
                    // Adds a 200 ms gap after each existing clip.
                    length += GetSoundLength(item) + 200;
                }
                else
                {
                    // A missing file still costs 1300 ms, the same as a 1000 ms fallback length
                    // plus a 300 ms gap.
                    length += 1300;
                }
            }

            return length;
        }
        #region MyRegion

        /// <summary>
        /// Each property builds its path again on every read from the current VoiceLocation and
        /// does not check that the file exists.
        /// </summary>
        public static string CallFromVoice => Path.Combine(VoiceLocation, "F_m12_call from.wav");
        public static string NotRecognize => Path.Combine(VoiceLocation, "F_3_02_i didnt catch that, please try again.wav");
        public static string YouCanSay => Path.Combine(VoiceLocation, "F_6_04_UcanSAY.wav");
        public static string YouCanSay1 => Path.Combine(VoiceLocation, "F_6_04_UcanSAY_1.wav");
        public static string ChooseItem => Path.Combine(VoiceLocation, "F_a30_choose name num type.wav");
        public static string Call_Home => Path.Combine(VoiceLocation, "F_a1_home.wav");
        public static string Call_Other => Path.Combine(VoiceLocation, "F_a5_other.wav");
        public static string Call_Mobile => Path.Combine(VoiceLocation, "F_a4_mobile.wav");
        public static string Or => Path.Combine(VoiceLocation, "F_a6_or.wav");
        public static string Cancel => Path.Combine(VoiceLocation, "F_31_05_CANCEL.wav");

        public static string Redial => Path.Combine(VoiceLocation, "F_a49_redial last number.wav");
        public static string RedialEmpty => Path.Combine(VoiceLocation, "F_a51_no redial history.wav");

        public static string PcMode => Path.Combine(VoiceLocation, "F_a20_pc mode.wav");
        public static string ChangeToPcMode => Path.Combine(VoiceLocation, "F_a24_change to pc mode.wav");

        public static string PhoneMode => Path.Combine(VoiceLocation, "F_a22_phone mode.wav");
        public static string ChangeToPhoneMode => Path.Combine(VoiceLocation, "F_a26_change to phone mode.wav");

        public static string Say_Call_One_For => Path.Combine(VoiceLocation, "F_a26_say 1 to call.wav");
        public static string Say_Call_Two_For => Path.Combine(VoiceLocation, "F_a27_say 2 to call.wav");
        public static string Say_Call_Three => Path.Combine(VoiceLocation, "F_a28_say 3 to call.wav");

        public static string PhoneCall => Path.Combine(VoiceLocation, "F_a7_phone_call.wav");
        public static string PhoneCalling => Path.Combine(VoiceLocation, "F_a11_phone_calling.wav");


        public static string MultipleNames => Path.Combine(VoiceLocation, "F_a15_multiple_names.wav");
        public static string VRNotify => Path.Combine(VoiceLocation, "F_VRNotify.wav");
        public static string SayCommand => Path.Combine(VoiceLocation, "F_1_01_say_a_command.wav");
        public static string CancelVoiceCommand => Path.Combine(VoiceLocation, "F_a63_cancelled voice command.wav");


        public static string Say_Call_Two => Path.Combine(VoiceLocation, "F_a27_say call 2.wav");
        public static string Two => Path.Combine(VoiceLocation, "F_Two.wav");
        public static string TwoMultipleNames => Path.Combine(VoiceLocation, "F_two multiple names.wav");
        public static string ThreeMultipleNames => Path.Combine(VoiceLocation, "F_three multiple names.wav");
        public static string Three => Path.Combine(VoiceLocation, "F_Three.wav");
        public static string One => Path.Combine(VoiceLocation, "F_One.wav");

        public static string VR_Cancel_NotRecognize1 => Path.Combine(VoiceLocation, "F_a65_i.wav");
        public static string VR_Cancel_NotRecognize2 => Path.Combine(VoiceLocation, "F_a66_i.wav");
        public static string VR_Cancel_NotRecognize3 => Path.Combine(VoiceLocation, "F_a67_i.wav");

        public static string Call_Office => Path.Combine(VoiceLocation, "F_a2_work.wav");
        public static string CallConnected => Path.Combine(VoiceLocation, "F_a45_call connected.wav");
        public static string CallRejected => Path.Combine(VoiceLocation, "F_a49_call rejected.wav");

        public static string Office => Path.Combine(VoiceLocation, "F_office.wav");
        public static string Home => Path.Combine(VoiceLocation, "F_home.wav");
        public static string Other => Path.Combine(VoiceLocation, "F_other.wav");
        public static string Mobile => Path.Combine(VoiceLocation, "F_mobile.wav");

        #endregion
        #endregion
    }
}
