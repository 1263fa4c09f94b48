// Stand-in for MindFusion.Scheduling.DaysOfWeek (MindFusion scheduling library): a set of week days.
// The bits are those of the Calendar table's DayOfWeekMask column (Sunday 1 ... Saturday 64), so
// OctopusCalendar.GetRecurrenceObject casts the stored mask.

using System;

namespace MindFusion.Scheduling
{
	[Flags]
	public enum DaysOfWeek
	{
		None = 0,
		Sunday = 0x1,
		Monday = 0x2,
		Tuesday = 0x4,
		Wednesday = 0x8,
		Thursday = 0x10,
		Friday = 0x20,
		Saturday = 0x40,
		WeekDays = Monday | Tuesday | Wednesday | Thursday | Friday,
		WeekendDays = Sunday | Saturday,
		EveryDay = WeekDays | WeekendDays
	}
}
