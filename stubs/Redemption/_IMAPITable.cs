// Stand-in for Redemption's _IMAPITable interface (a MAPI contents table): the members the program
// calls through the interface. Implemented by MAPITable.

namespace Redemption
{
	public interface _IMAPITable
	{
		object Item { set; }
		object Columns { set; }
		int RowCount { get; }
		object GetRow();
	}
}
