namespace ManagedOffice
{
	/// <summary>
	/// The items held by a folder (MAPIFolder.Items).
	/// </summary>
	public interface Items : Collection {
	}
}
