namespace ManagedOffice
{
	/// <summary>
	/// A custom property of an item (UserProperties).
	/// </summary>
	public interface UserProperty : Common {
	}
}
