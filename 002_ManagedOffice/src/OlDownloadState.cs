using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum to define the download state for an object
	/// </summary>
	public enum OlDownloadState {
		/// <summary>Headers only are downloaded.</summary>
		olHeaderOnly = 0,
		/// <summary>Full item, with attachments, are downloaded.</summary>
		olFullItem = 1,
	}
}
