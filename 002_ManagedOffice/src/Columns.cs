namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Columns.
	/// </summary>
	public interface Columns : Collection{
		/// <summary>
		/// Index is passed as object, so it can be a number or a name.
		/// </summary>
		Column Item(object index);
	}
}
