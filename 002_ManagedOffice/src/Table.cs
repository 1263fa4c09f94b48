using System;

namespace ManagedOffice {
	/// <summary>
	/// Represents a table in a word document
	/// </summary>
	public interface Table : IDisposable {
		int Count {get;}
		/// <summary>
		/// Cell at the given row and column.
		/// </summary>
		Cell Cell(int Row,int Column);
		Rows Rows{
			get;
		}
		Columns Columns{
			get;
		}
		Range Range{
			get;
		}
	}
}
