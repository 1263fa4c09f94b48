namespace ManagedOffice
{
	/// <summary>
	/// An Outlook item: the base of the item kinds such as MailItem.
	/// </summary>
	public interface Item : Common {
	}
}
