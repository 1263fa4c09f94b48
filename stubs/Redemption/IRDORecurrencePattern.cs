// Stand-in for Redemption's IRDORecurrencePattern interface (the series of a recurring Outlook
// appointment): the members the program calls through the interface. Implemented by
// RDORecurrencePattern.

using System;

namespace Redemption
{
	public interface IRDORecurrencePattern
	{
		rdoRecurrenceType RecurrenceType { get; set; }
		int DayOfWeekMask { get; set; }
		int DayOfMonth { get; set; }
		int Interval { get; set; }
		int Instance { get; set; }
		int Occurrences { get; set; }
		bool NoEndDate { get; set; }
		DateTime StartTime { get; }
		DateTime PatternStartDate { get; }
		DateTime PatternEndDate { get; set; }
	}
}
