namespace ProspectorOffline
{
	/// <summary>
	/// Which grid GlobalFunctions.PowerSearch and PaintLinkCells are working on, so they know its
	/// columns.
	/// </summary>
	public enum dgViewTypes
	{
		messageManager,
		accountDelete,
		contactSearch,
		categoryAssignment,
		updates,
		editList,
		importList,
		allLinks,
		WebMail
	}
}
