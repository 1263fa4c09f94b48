namespace ManagedOffice
{
	/// <summary>
	/// Collection of Folders
	/// </summary>
	public interface Folders : Collection {
		/// <summary>
		/// Index as object, either a position or a folder name.
		/// </summary>
		MAPIFolder this[object index] {get;}
		MAPIFolder GetFirst();
	}
}
