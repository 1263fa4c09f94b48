// Stand-in for Redemption's RDOStore (a MAPI message store): the stand-in XML store. Its kind comes
// from the file's kind attribute (PstUnicode, PstAnsi, or Exchange for a server mailbox, which
// answers the Unicode question through its support mask, tag 0x340D0003).

using System;

namespace Redemption
{
	public class RDOStore : IRDOStore
	{
		const int STORE_UNICODE_OK = 0x00040000;
		readonly OutlookStore m_store;

		internal RDOStore(OutlookStore store)
		{
			m_store = store;
		}

		public string EntryID
		{
			get { return m_store.m_entryID; }
		}

		public TxStoreKind StoreKind
		{
			get
			{
				switch (m_store.m_kind)
				{
					case "PstAnsi": return TxStoreKind.skPstAnsi;
					case "PstUnicode": return TxStoreKind.skPstUnicode;
					default: return TxStoreKind.skPrimaryExchangeMailbox;
				}
			}
		}

		public RDOFolder IPMRootFolder
		{
			get { return m_store.m_ipmRoot; }
		}

		/// <summary>PR_STORE_SUPPORT_MASK / PR_STORE_UNICODE_MASK (0x340D0003, 0x340F0003), PR_ENTRYID,
		/// PR_DISPLAY_NAME; null for anything else.</summary>
		public object get_Fields(object propTag)
		{
			int tag = Convert.ToInt32(propTag);
			switch ((tag >> 16) & 0xFFFF)
			{
				case 0x340D:
				case 0x340F:
					return m_store.IsAnsi ? 0 : STORE_UNICODE_OK;
				case 0x0FFF: return OutlookStore.EntryIDBytes(m_store.m_entryID);
				case 0x3001: return m_store.m_name;
				default: return null;
			}
		}
	}
}
