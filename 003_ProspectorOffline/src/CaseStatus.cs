namespace ProspectorOffline
{
	/// <summary>
	/// The "Status" of a case. Imports write 1 for an open case and 2 for a resolved one.
	/// </summary>
	public enum CaseStatus
	{
		Pending = 0,
		Open = 1,
		ClosedResolved = 2,
		ClosedUnresolved = 3
	}
}
