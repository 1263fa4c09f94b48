// Stand-in for MindFusion.Scheduling.RecurrenceEnd (MindFusion scheduling library): how a
// Recurrence ends. Used by the program's OctopusCalendar.GetRecurrenceObject.

namespace MindFusion.Scheduling
{
	public enum RecurrenceEnd
	{
		Never,
		NumOccurrences,
		EndDate
	}
}
