using System;

namespace ManagedOffice {
	/// <summary>
	/// Summary description for ItemProperties.
	/// </summary>
	public interface ItemProperties : Collection {
		/// <summary>
		/// Index as object, either a position or a property name.
		/// </summary>
		ItemProperty this[object Index]{get;}
		/// <summary>
		/// Optional arguments are objects, so the missing value can be passed in their place.
		/// </summary>
		ItemProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat);
	}
}
