using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum for the status of the object
	/// </summary>
	public enum OlRemoteStatus {
		/// <summary>The remote control is not active..</summary>
		olRemoteStatusNone = 0,
		/// <summary>This message has not been marked for download.</summary>
		olUnMarked = 1,
		/// <summary>The message is marked fo download.</summary>
		olMarkedForDownload = 2,
		/// <summary>The message has been marked for transfer in a copy operation</summary>
		olMarkedForCopy = 3,
		/// <summary>The message has been marked for deletion</summary>
		olMarkedForDelete = 4,
	}
}
