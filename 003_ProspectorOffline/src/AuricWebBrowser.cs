namespace ProspectorOffline
{
	/// <summary>
	/// The help and web-page window of the program (help pages, "what gets synced", the
	/// forgotten-password page): the same plain browser window as JaltelinWebBrowser.
	/// </summary>
	public class AuricWebBrowser : JaltelinWebBrowser
	{
		public AuricWebBrowser(string url)
			: base(url)
		{
			this.Name = "AuricWebBrowser";
		}
	}
}
