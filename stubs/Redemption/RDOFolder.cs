// Stand-in for Redemption's RDOFolder (an Outlook/MAPI folder) over the stand-in's XML store
// (OutlookStore.cs): name, kind of items (DefaultItemType, the Outlook item-type code: 0 mail,
// 1 appointment, 2 contact, 3 task, 4 journal, 5 note), items, subfolders and parent. Changes are
// written to the store file at once.

using System;
using System.Collections.Generic;

namespace Redemption
{
	public class RDOFolder : IRDOFolder
	{
		internal OutlookStore		m_store;
		internal RDOFolder			m_parent;
		internal string				m_name;
		internal string				m_entryID;
		internal string				m_default;		// rdoDefaultFolders name without "olFolder", or null
		internal int				m_itemType;
		internal List<RDOFolder>	m_children = new List<RDOFolder>();
		internal List<RDOMail>		m_items = new List<RDOMail>();

		internal RDOFolder(OutlookStore store, RDOFolder parent, string name, int itemType)
		{
			m_store = store;
			m_parent = parent;
			m_name = name;
			m_itemType = itemType;
			m_entryID = OutlookStore.NewEntryID();
			if (parent != null) parent.m_children.Add(this);
		}

		public string EntryID
		{
			get { return m_entryID; }
		}

		public string StoreID
		{
			get { return m_store.m_entryID; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public int DefaultItemType
		{
			get { return m_itemType; }
		}

		public RDOItems Items
		{
			get { return new RDOItems(this); }
		}

		public RDOFolders Folders
		{
			get { return new RDOFolders(this); }
		}

		public RDOFolder Parent
		{
			get { return m_parent; }
		}

		/// <summary>PR_SUBFOLDERS (0x360A000B), PR_DISPLAY_NAME (0x3001001F/E), PR_ENTRYID (0x0FFF0102),
		/// PR_CONTENT_COUNT (0x36020003); null for anything else.</summary>
		public object get_Fields(object propTag)
		{
			int tag = Convert.ToInt32(propTag);
			switch ((tag >> 16) & 0xFFFF)
			{
				case 0x360A: return m_children.Count > 0;
				case 0x3001: return m_name;
				case 0x0FFF: return OutlookStore.EntryIDBytes(m_entryID);
				case 0x3602: return m_items.Count;
				default: return null;
			}
		}

		public void Save()
		{
			m_store.Save();
		}

		/// <summary>Deletes the folder with its items and subfolders.</summary>
		public void Delete()
		{
			if (m_parent == null || this == m_store.m_ipmRoot)
				throw new System.Runtime.InteropServices.COMException("The folder cannot be deleted", unchecked((int)0x80070005));
			m_parent.m_children.Remove(this);
			m_parent = null;
			m_store.Save();
		}

		public void MoveTo(RDOFolder destFolder)
		{
			if (destFolder == null || destFolder.m_store != m_store)
				throw new ArgumentException("destFolder");
			for (RDOFolder f = destFolder; f != null; f = f.m_parent)
				if (f == this) throw new InvalidOperationException("A folder cannot be moved into itself");
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = destFolder;
			destFolder.m_children.Add(this);
			m_store.Save();
		}
	}
}
