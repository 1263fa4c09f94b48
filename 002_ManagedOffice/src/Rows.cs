namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Rows.
	/// </summary>
	public interface Rows : Collection {
		Row Item(object index);
		/// <summary>
		/// BeforeRow goes by ref; Add() with no argument is the other overload.
		/// </summary>
		Row Add(ref object BeforeRow);
		Row Add();
	}
}
