using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace BranoRo
{
    /// <summary>
    /// File locations under the per-user work folder, the software version and the phone number and
    /// voice-name helpers. A folder is created when its path is first asked for.
    /// </summary>
    public static class ConstVariable
    {
        public const string SoftwareVersion = "3.0";

        /// <summary>
        /// Parallel lists: VRNameList[i] is the grammar phrase of the contact named PhoneBookList[i].
        /// </summary>
        public static List<string> VRNameList = new List<string>();
        public static List<string> PhoneBookList = new List<string>();

        static string CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetWorkFolder() => CreateFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaldeRia"));
        public static string GetTTSFolder() => CreateFolder(Path.Combine(GetWorkFolder(), "TTS"));
        public static string GetDictionaryFolder() => CreateFolder(Path.Combine(GetWorkFolder(), "Dictionary"));

        public static string GetSettingPath() => Path.Combine(GetWorkFolder(), "Setting.xml");
        public static string GetDatabasePath() => Path.Combine(GetWorkFolder(), "PhoneBook.db");
        public static string GetRingerFilePath() => Path.Combine(GetWorkFolder(), "Ringer.wav");

        public static string GetTTSExeFilePath() => Path.Combine(GetTTSFolder(), "tts.exe");
        public static string GetTTS_WaveFilePath() => Path.Combine(GetTTSFolder(), "tts.wav");
        public static string Get_sfsAllTTS() => Path.Combine(GetTTSFolder(), "sfsAllTTS");
        public static string Get_tts_fr_ca_cid_v1_0() => Path.Combine(GetTTSFolder(), "tts_fr_ca_cid_v1_0");

        public static string GetVR_BuildListName() => "BuildList_vc9";
        public static string GetVR_BuildList_ExeFilePath() => Path.Combine(GetDictionaryFolder(), GetVR_BuildListName() + ".exe");
        public static string GetVRExeFilePath() => Path.Combine(GetDictionaryFolder(), "RecogPipe_vc9.exe");
        public static string GetVRResultFilePath() => Path.Combine(GetDictionaryFolder(), "Result.txt");
        public static string Get_sfsVerify_FilePath() => Path.Combine(GetDictionaryFolder(), "sfsVerify");
        public static string Get_sfsAll_FilePath() => Path.Combine(GetDictionaryFolder(), "sfsAll");
        public static string Get_sfsAllNoFS_FilePath() => Path.Combine(GetDictionaryFolder(), "sfsAllNoFS");
        public static string Get_sfsRecog_FilePath() => Path.Combine(GetDictionaryFolder(), "sfsRecog");
        public static string Get_sfsRecogNoFS_FilePath() => Path.Combine(GetDictionaryFolder(), "sfsRecogNoFS");
        public static string Get_lts_fr_3_12_2_FilePath() => Path.Combine(GetDictionaryFolder(), "lts_fr_3_12_2");
        public static string Get_nn_fr_mfcc_8k_15_big_250_v2_3_FilePath() => Path.Combine(GetDictionaryFolder(), "nn_fr_mfcc_8k_15_big_250_v2_3");
        public static string GetItemChoiceDictionary() => Path.Combine(GetDictionaryFolder(), "ItemChoice.dic");
        public static string GetIncomingCmdDictionary() => Path.Combine(GetDictionaryFolder(), "Incoming.dic");
        public static string GetPhoneBookTypeChoiceDictionary() => Path.Combine(GetDictionaryFolder(), "PhoneChoice.dic");
        public static string GetPhoneBookDictionary() => Path.Combine(GetDictionaryFolder(), "PhoneBook.dic");
        public static string GetPhoneBookTxt() => Path.Combine(GetDictionaryFolder(), "PhoneBook.txt");

        /// <summary>
        /// Keeps only the characters a phone number holds (digits and + * # P p), so a trailing
        /// "\n", spaces and dashes are dropped.
        /// </summary>
        public static string FormatNumber(string number)
        {
            return Regex.Replace(number, "[^0123456789+*#Pp]", string.Empty);
        }

        /// <summary>
        /// The name as spoken and recognized: every run of characters other than letters and digits
        /// (underscores, commas, dashes...) becomes one space, so "Dupont_Jean-Paul" gives
        /// "Dupont Jean Paul", the form VoiceData looks up after turning "_" into " ".
        /// </summary>
        public static string ToVRName(string name)
        {
            return Regex.Replace(name, @"[^\p{L}\p{N}]+", " ").Trim();
        }

        /// <summary>
        /// Adds the contact to both lists and returns its phone-book text line, "voice name," like the
        /// header lines of that file.
        /// </summary>
        public static string ConstructStringForVR(string name)
        {
            string vrName = ToVRName(name);
            // The rebuild thread and a reload on the UI thread may both be adding: the pair goes in together.
            lock (VRNameList)
            {
                VRNameList.Add(vrName);
                PhoneBookList.Add(name);
            }
            return vrName + ",";
        }
    }
}
