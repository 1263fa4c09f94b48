using System;

namespace ManagedOffice
{
	/// <summary>
	/// Enum to select the destination of the Mailmerge.
	/// </summary>
	public enum WdMailMergeDestination {
		/// <summary>Merge results to a new document.</summary>
		wdSendToNewDocument = 0,
		/// <summary>Merge results to the printer.</summary>
		wdSendToPrinter = 1,
		/// <summary>Merge results with the mail merge fields to e-mail.</summary>
		wdSendToEmail = 2,
		/// <summary>Merge results with the mail merge fields to a fax.</summary>
		wdSendToFax = 3,
	}
}
