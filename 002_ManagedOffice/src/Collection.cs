using System.Collections;

namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Collection.
	/// </summary>
	public interface Collection : Common, System.Collections.IEnumerable {
		/// <summary>
		/// Count of elements; Remove takes an integer index into this collection.
		/// </summary>
		int Count {get;}
		void Remove(int index);
	}
}
