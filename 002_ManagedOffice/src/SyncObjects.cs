using System;

namespace ManagedOffice
{
	/// <summary>
	/// Collection of SynObject.
	/// </summary>
	public interface SyncObjects : Collection {
		SyncObject this[object Index]{
			get;
		}
		/// <summary>
		/// Sync object for application folders.
		/// </summary>
		SyncObject AppFolders{
			get;
		}

	}
}
