/*
 * Drives Outlook over COM. One method creates an Outlook.Application and returns the contact items
 * of the default Contacts folder. The other checks whether an Outlook automation class is
 * registered on the machine. GetContacts does no such check itself: when activation or folder
 * access throws, it reports failure only through its ref flag and a null result.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace VelvoNix
{
    /*
    * Outlook Controller Class
    */

    class OutlookController
    {

        /// <summary>
        /// Open outlook application and get outlook contacts list.
        /// </summary>
        /// <param name="isGetContactSuccessful"></param>
        /// <returns></returns>
        public Outlook.Items GetContacts(ref bool isGetContactSuccessful)
        {
            try
            {
                Outlook.Application appOutLook = new Outlook.Application();
                //use contact
                Outlook.MAPIFolder mf = appOutLook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                Outlook.Items olItems = mf.Items;

                // Restrict returns a filtered collection that keeps only items whose message class
                // is exactly IPM.Contact, so other item types in the folder are left out.
                olItems = olItems.Restrict(
                    "[MessageClass]='IPM.Contact'");

                isGetContactSuccessful = true;
                return olItems;
            }
            catch (Exception)
            {
                // Any COM or automation failure ends here, so callers must test the flag or the
                // null before using the items.
                isGetContactSuccessful = false;
                return null;
            }
        }

        /// <summary>
        /// Detect whether the machine has installed Microsoft Outlook.
        /// </summary>
        /// <returns></returns>
        public bool IsOutlookInstalled()
        {
            // The version-independent ProgID is tried first, and the false argument makes a
            // missing registration return null instead of throwing. Only then does the method look
            // in the Office registry key.
            Type outlookAppType = Type.GetTypeFromProgID("Outlook.Application", false);
            if (outlookAppType == null)
            {
                Microsoft.Win32.RegistryKey microsoftKey = null;
                try
                {
                    microsoftKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);

                    if (microsoftKey != null)
                    {
                        double dNewVersion = 0;
                        double dTemp = 0;

                        // Each subkey name is parsed as a number and the largest is kept. For
                        // subkeys 14.0, 16.0 and Common the result is 16, because Common fails to
                        // parse and counts as 0.
                        string[] lstVersion = microsoftKey.GetSubKeyNames();
                        for (int i = 0; i < lstVersion.Length; i++)
                        {
                            dTemp = 0;
                            try
                            {
                                // Key names that do not parse as a number are skipped.
                                // Key names such as "16.0" use a period whatever the locale.
                                dTemp = Convert.ToDouble(lstVersion[i], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch { }

                            if (dTemp > dNewVersion)
                            {
                                dNewVersion = dTemp;
                            }
                        }

                        microsoftKey.Close();
                        microsoftKey = null;

                        if (dNewVersion != 0)//有版本信息
                        {
                            // A dNewVersion of 16 prints as 16, giving the ProgID
                            // Outlook.Application.16. The Replace turns a comma decimal separator
                            // from the current culture into a period, so 14.5 printed as 14,5
                            // becomes Outlook.Application.14.5.
                            outlookAppType = Type.GetTypeFromProgID("Outlook.Application." + dNewVersion.ToString().Replace(",", "."), false);
                        }
                    }
                }
                catch
                {
                    // Closes the key here because an exception skipped the Close on the normal
                    // path.
                    if (microsoftKey != null)
                    {
                        microsoftKey.Close();
                        microsoftKey = null;
                    }
                }
            }

            // True when either ProgID lookup found a registered type.
            return outlookAppType != null;           
        }
    }
}
