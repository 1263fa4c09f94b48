// Stand-in for Redemption's RDOFolder2 (a folder with the extra calls of the later interface). The
// stand-in store makes every folder an RDOFolder2, so a cast from RDOFolder always works.

using System;

namespace Redemption
{
	public class RDOFolder2 : RDOFolder
	{
		internal RDOFolder2(OutlookStore store, RDOFolder parent, string name, int itemType)
			: base(store, parent, name, itemType)
		{
		}

		/// <summary>Makes this folder the store's default folder of the given rdoDefaultFolders kind.</summary>
		public void SetAsDefaultFolder(int folderType)
		{
			string name = Enum.GetName(typeof(rdoDefaultFolders), folderType);
			if (name == null) throw new ArgumentException("folderType");
			if (name.StartsWith("olFolder")) name = name.Substring(8);
			RDOFolder old = m_store.FindDefault(name);
			if (old != null) old.m_default = null;
			m_default = name;
			m_store.Save();
		}
	}
}
