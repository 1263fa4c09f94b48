// Stand-in for Redemption's IRDOStore interface (a MAPI message store): the members the program calls
// through the interface. Implemented by RDOStore.

namespace Redemption
{
	public interface IRDOStore
	{
		string EntryID { get; }
		TxStoreKind StoreKind { get; }
		RDOFolder IPMRootFolder { get; }
		object get_Fields(object propTag);
	}
}
