using System;

namespace ManagedOffice {
	/// <summary>
	/// Represents a Word document.
	/// </summary>

	public interface Document : IDisposable {
		Tables Tables{
			get;
		}


		void Select();


		void Save();


		/// <summary>
		/// SaveChanges goes by ref, as the COM signature for closing requires.
		/// </summary>
		void Close(ref object SaveChanges);


		MailMerge MailMerge{
			get;
		}

	}
}
