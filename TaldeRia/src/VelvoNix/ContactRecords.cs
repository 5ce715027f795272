/*
 * Holds contact records in two plain shapes. One keeps a first and last name with mobile,
 * business, home and other phone numbers as public fields. The other keeps a single contact name,
 * the same four kinds of number and an ID as properties.
 */
using System.Windows.Forms;

namespace VelvoNix
{
    /// <summary>
    /// Each field starts null, so a caller must check fields that were never filled.
    /// </summary>
    class CSV_ITEM
    {
        public string FirstName;
        public string LastName;
        public string MobileTelephoneNumber;
        public string BusinessTelephoneNumber;
        public string HomeTelephoneNumber;
        public string OtherTelephoneNumber;
    }


    /// <summary>
    /// Every backing field starts as an empty string, so an unset property reads "" rather than
    /// null, unless null is assigned later.
    /// </summary>
    class ContactClass
    {
        
        private string contactName = string.Empty;

        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
        private string telHome = string.Empty;

        public string TelHome
        {
            get { return telHome; }
            set { telHome = value; }
        }
        private string telWork = string.Empty;

        public string TelWork
        {
            get { return telWork; }
            set { telWork = value; }
        }
        private string telMobile = string.Empty;

        public string TelMobile
        {
            get { return telMobile; }
            set { telMobile = value; }
        }
        private string telOther = string.Empty;

        public string TelOther
        {
            get { return telOther; }
            set { telOther = value; }
        }
        private string id = string.Empty;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
