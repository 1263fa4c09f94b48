// Stand-in for Redemption's SafeRecipient (one recipient of a safe item). Resolve looks its name up
// in the stand-in store's address book (<AddressBook> in the store file) by display name or by
// Exchange address; a name that is itself an SMTP address resolves to itself. Once resolved,
// AddressEntry holds the entry; unresolved, AddressEntry is null.

using System;

namespace Redemption
{
	public class SafeRecipient
	{
		readonly OutlookStore	m_store;
		readonly string			m_name;
		AddressEntry			m_entry;

		internal SafeRecipient(OutlookStore store, string name)
		{
			m_store = store;
			m_name = name == null ? "" : name.Trim();
		}

		public AddressEntry AddressEntry
		{
			get { return m_entry; }
		}

		/// <summary>Resolves the name; showDialog is not used (the stand-in never shows one).</summary>
		public bool Resolve(bool showDialog)
		{
			if (m_name == "") return false;
			foreach (string[] a in m_store.m_addressBook)
			{
				if (string.Compare(a[0], m_name, true) == 0 || string.Compare(a[1], m_name, true) == 0)
				{
					m_entry = new AddressEntry(a[0], "EX", a[1], a[2]);
					return true;
				}
			}
			if (m_name.IndexOf('@') > 0 && !m_name.StartsWith("/"))
			{
				m_entry = new AddressEntry(m_name, "SMTP", m_name, m_name);
				return true;
			}
			return false;
		}
	}
}
