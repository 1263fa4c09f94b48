using System;

namespace ManagedOffice
{
	/// <summary>
	/// Represents a shortcut to an Outlook Bar shortcut
	/// </summary>
	public interface Link : Common {
		/// <summary>
		/// Name of the shortcut, its object class, and the item it points to.
		/// </summary>
		string Name{
			get;
		}
		OlObjectClass Type{
			get;
		}
		object Item{
			get;
		}
	}
}
