using System;
namespace ManagedOffice
{
	/// <summary>
	/// Summary description for Cell.
	/// </summary>
	public interface Cell : IDisposable {
		/// <summary>
		/// Text range covered by this cell; it is IDisposable, so release it when done.
		/// </summary>
		Range Range{
			get;
		}
	}
}
