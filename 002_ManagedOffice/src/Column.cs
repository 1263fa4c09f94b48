using System;

namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Column.
	/// </summary>
	public interface Column : IDisposable {
		/// <summary>
		/// Count as reported by the column, next to its text Range.
		/// </summary>
		int Count {get;}
		Range Range{
			get;
		}
	}
}
