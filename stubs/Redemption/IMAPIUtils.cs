// Stand-in for Redemption's IMAPIUtils interface (MAPI helper calls): the members the program calls
// through the interface. Implemented by MAPIUtils.

namespace Redemption
{
	public interface IMAPIUtils
	{
		string AuthKey { set; }
		void Cleanup();
		int GetIDsFromNames(object mapiObject, string guid, object id, bool create);
	}
}
