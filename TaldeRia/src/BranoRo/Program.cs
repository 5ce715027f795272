/*
 * Prepares and launches the application. Two command-line switches are handled first and each
 * exits at once, and a launch with no arguments defers to an already running copy. Otherwise the
 * settings XML is created or brought up to the current software version, and the database, ringer
 * and speech files embedded as resources are written to disk wherever they are missing. Last, the
 * main form runs, placed at a start position when exactly two integer arguments are given.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UsbLibrary;
using Microsoft.Win32;
using Microsoft.DirectX.DirectSound;
using Devices = Microsoft.DirectX.DirectSound.Device;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model;
using CYVOTRA4COMLib;
using iTunesLib;
using Application = System.Windows.Forms.Application;

namespace BranoRo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is checked for a switch, and case is ignored, so
            // "-CleanStartup" matches too.
            if ((args.Length > 0) && (args[0].Equals("-cleanstartup", StringComparison.InvariantCultureIgnoreCase)))
            {
                CleanStartUp();
                return;
            }

            if ((args.Length > 0) && (args[0].Equals("-version", StringComparison.InvariantCultureIgnoreCase)))
            {
                MessageBox.Show(ConstVariable.SoftwareVersion);
                return;
            }

            // This check runs only with no arguments, so a launch carrying position arguments
            // still starts another instance. A count above one means more than one process with
            // this name is running.
            if ((args.Length == 0) && Process.GetProcessesByName("TaldeRia").Length > 1)
            {
                VelvoNix.IMControl.ShowWelrelix();

                return;
            }

            //Look For File.
            string db_path = ConstVariable.GetDatabasePath();
            string strConfigPath = ConstVariable.GetSettingPath();

            string ringerPath = ConstVariable.GetRingerFilePath();

            // If the write fails, the file is deleted so that a partly written ringer is not taken
            // as present on the next start.
            if (!File.Exists(ringerPath))
            {
                if (!DeployFile(ringerPath, BranoRo.Properties.Resources.Ringer))
                {
                    try
                    {
                        File.Delete(ringerPath);
                    }
                    catch
                    {
                    }
                }
            }
            // On first run the settings file records the current version, and the program item is
            // 1 when a "Lync" folder sits beside the executable and 0 otherwise.
            if (!File.Exists(strConfigPath))
            {
                using (StreamWriter objXml = new StreamWriter(strConfigPath))
                {
                    if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Lync")))
                    {
                        objXml.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><Content><m_softphoneProgramItem>1</m_softphoneProgramItem><SoftwareVersion>" + ConstVariable.SoftwareVersion + "</SoftwareVersion></Content>");
                    }
                    else
                    {
                        objXml.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><Content><m_softphoneProgramItem>0</m_softphoneProgramItem><SoftwareVersion>" + ConstVariable.SoftwareVersion + "</SoftwareVersion></Content>");
                    }
                }
            }
            else
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(strConfigPath);

                XmlNode versionNode = xDoc.SelectSingleNode("Content/SoftwareVersion");
                // A file without a version node gets one holding "0", so the comparison below sees
                // a version change and refreshes the program item.
                if (versionNode == null)
                {
                    versionNode = xDoc.CreateNode(XmlNodeType.Element, "SoftwareVersion", string.Empty);
                    versionNode.InnerText = "0";
                    xDoc.SelectSingleNode("Content").AppendChild(versionNode);
                }

                // The file is saved only when the stored version differs. When it does, the Lync
                // folder is checked again, but only if the program item node already exists.
                if (!versionNode.InnerText.Equals(ConstVariable.SoftwareVersion))
                {
                    versionNode.InnerText = ConstVariable.SoftwareVersion;

                    XmlNode programNode = xDoc.SelectSingleNode("Content/m_softphoneProgramItem");
                    if (programNode != null)
                    {
                        if (Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Lync")))
                        {
                            programNode.InnerText = "1";
                        }
                        else
                        {
                            programNode.InnerText = "0";
                        }
                    }

                    xDoc.Save(strConfigPath);
                }
            }
            if (!File.Exists(db_path))
            {
                if (!DeployFile(db_path, BranoRo.Properties.Resources.PhoneBook))
                {
                    // A folder that is missing or denied fails the delete too; startup goes on.
                    try
                    {
                        File.Delete(db_path);
                    }
                    catch
                    {
                    }
                }
            }
            // The results are ignored here because DeployFile never overwrites a file, so later
            // starts skip files that already exist.
            DeployFile(ConstVariable.GetTTSExeFilePath(), BranoRo.Properties.Resources.tts);
            DeployFile(ConstVariable.Get_sfsAllTTS(), BranoRo.Properties.Resources.sfsAllTTS);
            DeployFile(ConstVariable.Get_tts_fr_ca_cid_v1_0(), BranoRo.Properties.Resources.tts_fr_ca_cid_v1_0);
            DeployFile(ConstVariable.GetVR_BuildList_ExeFilePath(), BranoRo.Properties.Resources.BuildList_vc9);
            DeployFile(ConstVariable.GetVRExeFilePath(), BranoRo.Properties.Resources.RecogPipe_vc9);
            DeployFile(ConstVariable.Get_sfsVerify_FilePath(), BranoRo.Properties.Resources.sfsVerify);
            DeployFile(ConstVariable.Get_sfsAll_FilePath(), BranoRo.Properties.Resources.sfsAll);
            DeployFile(ConstVariable.Get_sfsAllNoFS_FilePath(), BranoRo.Properties.Resources.sfsAllNoFS);
            DeployFile(ConstVariable.Get_sfsRecog_FilePath(), BranoRo.Properties.Resources.sfsRecog);
            DeployFile(ConstVariable.Get_sfsRecogNoFS_FilePath(), BranoRo.Properties.Resources.sfsRecogNoFS);
            DeployFile(ConstVariable.Get_lts_fr_3_12_2_FilePath(), BranoRo.Properties.Resources.lts_fr_3_12_2);
            DeployFile(ConstVariable.Get_nn_fr_mfcc_8k_15_big_250_v2_3_FilePath(), BranoRo.Properties.Resources.nn_fr_mfcc_8k_15_big_250_v2_3);
            DeployFile(ConstVariable.GetItemChoiceDictionary(), BranoRo.Properties.Resources.ItemChoice);
            DeployFile(ConstVariable.GetIncomingCmdDictionary(), BranoRo.Properties.Resources.Incoming);
            DeployFile(ConstVariable.GetPhoneBookTypeChoiceDictionary(), BranoRo.Properties.Resources.PhoneChoice);
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mf = new MainForm();
            // Exactly two arguments are read as X and Y, for example "100 200" gives
            // SetInitPosition(100, 200). If either fails to parse, the exception is swallowed and
            // the form keeps its default position.
            if (args.Length == 2)
            {
                try
                {
                    int newX = int.Parse(args[0]);
                    int newY = int.Parse(args[1]);
                    mf.SetInitPosition(newX, newY);
                }
                catch
                {
                }
            }
            Application.Run(mf);
        }

        /// <summary>
        /// Returns true at once if the file exists, so existing content is never replaced.
        /// Otherwise it writes the whole array and returns false on any exception, which can leave
        /// a partial file behind for the caller to delete.
        /// </summary>
        private static bool DeployFile(string fullFilePath, byte[] data)
        {
            if (File.Exists(fullFilePath))
            {
                return true;
            }

            try
            {
                using (FileStream fs = new FileStream(fullFilePath, FileMode.Create,
                 FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    fs.Write(data, 0, data.Length);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the shortcut named after the product from the current user's Startup folder. A
        /// missing or locked shortcut is ignored.
        /// </summary>
        private static void CleanStartUp()
        {
            string startpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Application.ProductName + ".lnk");
            if (File.Exists(startpath))
            {
                try
                {
                    File.Delete(startpath);
                }
                catch
                { }
            }
        }
    }
}
