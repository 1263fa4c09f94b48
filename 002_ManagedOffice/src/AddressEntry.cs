namespace ManagedOffice
{
	/// <summary>
	/// The address book entry of a recipient (Recipient.AddressEntry).
	/// </summary>
	public interface AddressEntry : Common {
	}
}
