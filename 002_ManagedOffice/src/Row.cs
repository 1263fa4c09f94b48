using System;

namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Row.
	/// </summary>
	public interface Row : IDisposable {
		/// <summary>
		/// Count as reported by the row, next to its text Range.
		/// </summary>
		int Count {get;}
		Range Range{
			get;
		}
	}
}
