// Stand-in for Redemption's SafeRecipients (the recipients collection of a safe item): Add makes a
// recipient by name, to be resolved against the stand-in store's address book.

using System.Collections.Generic;

namespace Redemption
{
	public class SafeRecipients
	{
		readonly OutlookStore m_store;
		readonly List<SafeRecipient> m_list = new List<SafeRecipient>();

		internal SafeRecipients(OutlookStore store)
		{
			m_store = store;
		}

		public SafeRecipient Add(string name)
		{
			SafeRecipient r = new SafeRecipient(m_store, name);
			m_list.Add(r);
			return r;
		}
	}
}
