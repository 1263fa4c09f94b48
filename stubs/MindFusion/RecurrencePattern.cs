// Stand-in for MindFusion.Scheduling.RecurrencePattern (MindFusion scheduling library): the unit in
// which a Recurrence repeats. Used by the program's OctopusCalendar.GetRecurrenceObject.

namespace MindFusion.Scheduling
{
	public enum RecurrencePattern
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}
}
