namespace ProspectorOffline
{
	/// <summary>
	/// The day choices of a recurrence ("day", "weekday", "weekend day"). The values are the row
	/// IDs of those choices in AppointmentRecurrence's day-of-week table.
	/// </summary>
	public enum dailyRecurrences
	{
		EveryDay = 1,
		EveryWeekDay = 2,
		Weekend = 3
	}
}
