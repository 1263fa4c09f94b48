namespace ProspectorOffline
{
	/// <summary>
	/// The "Type" of a folder. Folders read from Outlook store its default item type, so the
	/// Outlook kinds keep Outlook's numbers (contacts 2); the program's own kinds follow them.
	/// </summary>
	public enum ProspectorFolderTypes
	{
		Mail = 0,
		Appointment = 1,
		Contact = 2,
		Task = 3,
		Journal = 4,
		Note = 5,
		DocumentFile = 8,
		SmartFolders = 9
	}
}
