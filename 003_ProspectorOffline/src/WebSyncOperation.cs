namespace ProspectorOffline
{
	/// <summary>
	/// What the web-mail credentials dialog is opened for.
	/// </summary>
	public enum WebSyncOperation
	{
		RegisterWebMail
	}
}
