using System;

namespace ManagedOffice
{
	/// <summary>
	/// Collection of Link.
	/// </summary>
	public interface Links : Collection {
		Link this[object Index]{
			get;
		}
		/// <summary>
		/// Remove(object) hides Collection.Remove(int) for name-based removal.
		/// </summary>
		Link Add(object Item);
		void Remove(object Index);
	}
}
