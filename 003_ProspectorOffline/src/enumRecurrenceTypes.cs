namespace ProspectorOffline
{
	/// <summary>
	/// The "Recurrence Type" of an appointment, with Outlook's numbers.
	/// </summary>
	public enum enumRecurrenceTypes
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		MonthNth = 3,
		Yearly = 5,
		YearNth = 6
	}
}
