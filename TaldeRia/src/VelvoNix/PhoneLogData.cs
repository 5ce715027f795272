namespace VelvoNix
{
	/// <summary>
	/// This class is used as a common structure between DA and BO
	/// </summary>
	public class PhoneLogData
	{
		/// <summary>
		/// Public fields with no validation; the date is kept as a string, in whatever format the
		/// storage layer writes.
		/// </summary>
		public int ID;
		public string DateTime;
		public string Name;
		public string PhoneNumber;
		public string NumberType;
		public int LineId;
		public string LineIdName;
		public bool IsOutgoingCall;
		public bool IsMissedCall;
		/// <summary>
		/// Outgoing, missed and incoming are separate flags, and nothing here enforces that only
		/// one is set.
		/// </summary>
		public bool IsIncomingCall;
		public bool IsNewContact;
		public bool IsViewed;

		public PhoneLogData()
		{
		}
	}
}
