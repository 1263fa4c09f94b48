// Stand-in for Redemption's SafeContactItem (COM ProgID "Octopus2.SafeContactItem"): a contact seen
// through Redemption's "safe" wrapper, used here to resolve a contact's Exchange ("EX") e-mail
// addresses: Item takes the contact (an RDOContactItem), EmailNDisplayName give its e-mail names and
// Recipients.Add(name).Resolve looks the name up in the store's address book.

using System;
using System.Runtime.InteropServices;

namespace Redemption
{
	[ProgId("Octopus2.SafeContactItem")]
	public class SafeContactItem
	{
		string			m_authKey;
		RDOContactItem	m_item;
		SafeRecipients	m_recipients;

		public SafeContactItem()
		{
		}

		/// <summary>The unlock key; kept, the stand-in does not check it.</summary>
		public string AuthKey
		{
			set { m_authKey = value; }
		}

		public object Item
		{
			set
			{
				m_item = value as RDOContactItem;
				if (m_item == null) throw new ArgumentException("Item must be a contact");
				m_recipients = new SafeRecipients(m_item.m_store);
			}
		}

		public SafeRecipients Recipients
		{
			get { return m_recipients; }
		}

		public string Email1DisplayName
		{
			get { return m_item.Email1DisplayName; }
		}

		public string Email2DisplayName
		{
			get { return m_item.Email2DisplayName; }
		}

		public string Email3DisplayName
		{
			get { return m_item.Email3DisplayName; }
		}
	}
}
