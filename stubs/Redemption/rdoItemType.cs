// Stand-in for Redemption's rdoItemType enum (the kind of item a folder holds, as in a folder's
// DefaultItemType). The values are Outlook's item-type codes, which the program also stores in its
// Folders table's Type column (2 = contacts).

namespace Redemption
{
	public enum rdoItemType
	{
		olMailItem = 0,
		olAppointmentItem = 1,
		olContactItem = 2,
		olTaskItem = 3,
		olJournalItem = 4,
		olNoteItem = 5
	}
}
