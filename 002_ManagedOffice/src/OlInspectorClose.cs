namespace ManagedOffice
{
	/// <summary>
	/// Summary description for OlInspectorClose.
	/// </summary>
	public enum OlInspectorClose {
		/// <summary>Save any changes.</summary>
		olSave = 0,
		/// <summary>Discard any changes.</summary>
		olDiscard = 1,
		/// <summary>Prompt the user.</summary>
		olPromptForSave = 2,
	}
}
