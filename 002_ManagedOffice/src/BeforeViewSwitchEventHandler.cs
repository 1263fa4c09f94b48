namespace ManagedOffice {
	/// <summary>
	/// Event to be raised before the switch of the view
	/// </summary>
	public delegate void BeforeViewSwitchEventHandler(object sender, BeforeViewSwitchEventArgs e);
}
