// Stand-in for Redemption's MAPIUtils (COM ProgID "Octopus2.MAPIUtils"): MAPI helper calls on the
// stand-in store. GetIDsFromNames gives the property tag (id in the high word, no type) of a named
// property (a string name such as "Keywords", or a numeric id) in the store of the given item.

using System;
using System.Runtime.InteropServices;

namespace Redemption
{
	[ProgId("Octopus2.MAPIUtils")]
	public class MAPIUtils : IMAPIUtils
	{
		string m_authKey;

		public MAPIUtils()
		{
		}

		/// <summary>The unlock key; kept, the stand-in does not check it.</summary>
		public string AuthKey
		{
			set { m_authKey = value; }
		}

		/// <summary>Frees cached MAPI objects; the stand-in holds none.</summary>
		public void Cleanup()
		{
		}

		public int GetIDsFromNames(object mapiObject, string guid, object id, bool create)
		{
			RDOMail item = mapiObject as RDOMail;
			if (item == null) throw new ArgumentException("mapiObject must be an item's MAPIOBJECT");
			return item.m_store.NamedID(MapiProps.NamedKey(guid, id)) << 16;
		}
	}
}
