namespace ManagedOffice {
	/// <summary>
	/// Summary description for Documents.
	/// </summary>
	public interface Documents : Collection {
		/// <summary>
		/// Index is an object, so it can be a position or a document name.
		/// </summary>
		Document this[object index] {get;}

		/// <summary>
		/// Retrieve the WdDocument object at index 1
		/// </summary>
		Document GetFirst();

		/// <summary>
		/// Open a Word file (a Document) and return a Document with its object application
		/// </summary>
		Document Open(ref object FileName);

		/// <summary>
		/// Creates a new Word Document.
		/// </summary>
		Document Add();
	}
}
