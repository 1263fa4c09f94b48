// Stand-in for Redemption's RDOFolders (the subfolders of a folder): enumerable, and Add makes a
// new subfolder in the stand-in store.

using System;
using System.Collections;

namespace Redemption
{
	public class RDOFolders : IEnumerable
	{
		readonly RDOFolder m_folder;

		internal RDOFolders(RDOFolder folder)
		{
			m_folder = folder;
		}

		/// <summary>Adds a subfolder. folderType is a container class ("IPF.Contact", "IPF.Appointment",
		/// "IPF.Task", "IPF.Note", ...), an Outlook item-type code, or missing (the parent's kind).</summary>
		public RDOFolder Add(string name, object folderType)
		{
			foreach (RDOFolder f in m_folder.m_children)
				if (string.Compare(f.m_name, name, true) == 0)
					throw new System.Runtime.InteropServices.COMException("A folder named " + name + " already exists", unchecked((int)0x80040604));
			int itemType = m_folder.m_itemType;
			if (folderType is string)
			{
				switch ((string)folderType)
				{
					case "IPF.Appointment": itemType = 1; break;
					case "IPF.Contact": itemType = 2; break;
					case "IPF.Task": itemType = 3; break;
					case "IPF.Journal": itemType = 4; break;
					case "IPF.StickyNote": itemType = 5; break;
					default: itemType = 0; break;
				}
			}
			else if (folderType is int)
			{
				itemType = (int)folderType;
			}
			RDOFolder folder = new RDOFolder2(m_folder.m_store, m_folder, name, itemType);
			m_folder.m_store.Save();
			return folder;
		}

		public int Count
		{
			get { return m_folder.m_children.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return new ArrayList(m_folder.m_children).GetEnumerator();
		}
	}
}
