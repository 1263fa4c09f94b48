// Stand-in for Redemption's AddressEntry (an address-book entry, here one <Entry> of the stand-in
// store's <AddressBook>). Fields[tag] gives its MAPI properties: PR_DISPLAY_NAME (0x3001001F),
// PR_ADDRTYPE (0x3002001F), PR_EMAIL_ADDRESS (0x3003001F) and PR_SMTP_ADDRESS (0x39FE001F); a
// property it lacks reads as null.

using System.Collections;

namespace Redemption
{
	public class AddressEntry
	{
		readonly Hashtable m_fields = new Hashtable();

		internal AddressEntry(string name, string type, string address, string smtp)
		{
			m_fields[0x3001001F] = name;
			m_fields[0x3002001F] = type;
			m_fields[0x3003001F] = address;
			if (smtp != null && smtp != "") m_fields[0x39FE001F] = smtp;
		}

		/// <summary>The entry's properties by tag.</summary>
		public Hashtable Fields
		{
			get { return m_fields; }
		}
	}
}
