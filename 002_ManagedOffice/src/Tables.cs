namespace ManagedOffice
{
	/// <summary>
	/// Represents a collection of tables in a Word document.
	/// </summary>
	public interface Tables : Collection {
		Table Item(object index);
		Table GetFirst();

		/// <summary>
		/// All three go by ref; the range is where the table is inserted.
		/// </summary>
		Table Add(ref object tableLocation, ref object numRows, ref object numColumns);
	}
}
