namespace ManagedOffice {
	/// <summary>
	/// Event that fires before the user switch the Folder
	/// </summary>
	public delegate void BeforeFolderSwitchEventHandler(object sender, BeforeFolderSwitchEventArgs e);
}
