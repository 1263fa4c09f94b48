using System;
using System.Runtime;

namespace ManagedOffice
{
	/// <summary>
	/// Range of text.
	/// </summary>
	public interface Range : IDisposable {
		void InsertAfter(string Text);
		/// <summary>
		/// Bold is an int, not a bool, so it can hold more than two states.
		/// </summary>
		int Bold{
			get;
			set;
		}
		Paragraphs Paragraphs{
			get;
		}
	}
}
