// Stand-in for Redemption's rdoRecurrenceType enum (kind of an appointment series). The values are
// the ones the program stores in the Calendar table's "Recurrence Type" column (0, 1, 2, 3, 5, 6).

namespace Redemption
{
	public enum rdoRecurrenceType
	{
		olRecursDaily = 0,
		olRecursWeekly = 1,
		olRecursMonthly = 2,
		olRecursMonthNth = 3,
		olRecursYearly = 5,
		olRecursYearNth = 6
	}
}
