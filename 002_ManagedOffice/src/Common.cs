using System;

namespace ManagedOffice {
	/// <summary>
	/// Implements some properties that every object needs.
	/// </summary>
	public interface Common : IDisposable {
		/// <summary>
		/// Every object exposes its owning application, session, parent and class.
		/// </summary>
		Application Application {
			get;
 		}
		NameSpace Session {
			get;
		}
		object Parent {
			get;
		}
		OlObjectClass Class {
			get;
		}
	}
}
