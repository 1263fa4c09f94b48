namespace ManagedOffice
{
	/// <summary>
	/// A MailItem object represents a standard e-mail message
	/// </summary>
	public interface MailItem : Item {
		/// <summary>
		/// Both return a new MailItem built from this one.
		/// </summary>
		MailItem Forward();
		MailItem Reply();
	}
}
