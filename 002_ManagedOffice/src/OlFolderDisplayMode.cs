using System;

namespace ManagedOffice
{
	/// <summary>
	/// Enum to know how a folder is displayed
	/// </summary>
	public enum OlFolderDisplayMode {
		/// <summary>
		/// Display everything.
		/// </summary>
		olFolderDisplayNormal = 0,
		/// <summary> Display folders.</summary>
		olFolderDisplayFolderOnly = 1,
		/// <summary> remove all Microsoft Outlook obvious navigation tools, such as the Inbox, Calendar, and Contacts folder banners. </summary>
		olFolderDisplayNoNavigation = 2,
	}
}
