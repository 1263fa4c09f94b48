namespace ManagedOffice
{
	/// <summary>
	/// A file or an item attached to an Outlook item (Attachments.Add).
	/// </summary>
	public interface Attachment : Common {
	}
}
