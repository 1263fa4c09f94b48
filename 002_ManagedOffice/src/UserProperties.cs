using System;

namespace ManagedOffice
{
	/// <summary>
	/// Summary description for UserProperties.
	/// </summary>
	public interface UserProperties : Collection{
		UserProperty this[object index]{
			get;
		}
		/// <summary>
		/// Adds a custom property with the given name and type.
		/// </summary>
		UserProperty Add(string Name,OlUserPropertyType Type ,object AddToFolderFields, object DisplayFormat);
	}
}
