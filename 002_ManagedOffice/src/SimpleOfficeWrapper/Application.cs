using System;

namespace SimpleOfficeWrapper
{
	/// <summary>
	/// This interface represents a simplified version of Microsoft Office Application.
	/// </summary>
	public interface Application : IDisposable
	{
		/// <summary>
		/// Returns the active explorer of the wrapped application.
		/// </summary>
		Explorer ActiveExplorer();
		void Quit();
		string Name {get;}
	}
}
