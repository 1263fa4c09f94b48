// Stand-in for Redemption's IRDOItems interface (the items of an Outlook/MAPI folder): the members
// the program calls through the interface. Implemented by RDOItems.

namespace Redemption
{
	public interface IRDOItems
	{
		int Count { get; }
		object Add(object type);
		object GetFirst();
	}
}
