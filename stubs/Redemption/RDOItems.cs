// Stand-in for Redemption's RDOItems (the items of an Outlook/MAPI folder) over the stand-in store.
// Add makes a new item of the given message class ("IPM.Contact", "IPM.Appointment", "IPM.Task",
// "IPM.Note"); it belongs to the folder once it is saved. The indexer is 1-based, as in MAPI.

using System;

namespace Redemption
{
	public class RDOItems : IRDOItems
	{
		internal readonly RDOFolder m_folder;

		internal RDOItems(RDOFolder folder)
		{
			m_folder = folder;
		}

		public int Count
		{
			get { return m_folder.m_items.Count; }
		}

		public object Add(object type)
		{
			string msgClass = type as string;
			if (msgClass == null || msgClass.Trim() == "")
				msgClass = OutlookStore.DefaultClass(m_folder.m_itemType);
			return RDOMail.Create(m_folder.m_store, m_folder, msgClass);
		}

		public object GetFirst()
		{
			return m_folder.m_items.Count > 0 ? m_folder.m_items[0] : null;
		}

		public object this[object index]
		{
			get
			{
				int i = Convert.ToInt32(index);
				if (i < 1 || i > m_folder.m_items.Count) throw new IndexOutOfRangeException();
				return m_folder.m_items[i - 1];
			}
		}
	}
}
