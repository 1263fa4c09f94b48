/*
 * Indexes Explorer windows by int and adds new ones for a folder.
 */
namespace ManagedOffice
{
	/// <summary>
	/// Explorers collection.
	/// </summary>
	public interface Explorers : Collection {
		Explorer this[int index] {get;}

		Explorer Add(MAPIFolder folder, OlFolderDisplayMode mode);
	}
}
