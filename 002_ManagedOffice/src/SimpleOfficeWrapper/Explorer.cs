using System;

namespace SimpleOfficeWrapper
{
	/// <summary>
	/// Summary description for Explorer.
	/// </summary>
	public interface Explorer : IDisposable
	{
		/// <summary>
		/// Close, Display and Activate act on the explorer window.
		/// </summary>
		void Close();
		void Display();
		void Activate();
		String Caption {get;}
	}
}
