using System;

namespace ManagedOffice
{
	/// <summary>
	/// Enum to manage Window states while using OLE Automation.
	/// </summary>
	public enum OlWindowState {
		/// <summary>
		/// The window will be displayed covering the full Microsoft Outlook window.
		/// </summary>
		olMaximized = 0,
		/// <summary>
		/// The window will be minimized.
		/// </summary>
		olMinimized = 1,
		/// <summary>
		/// The window will be displayed as a separate window.
		/// </summary>
		olNormalWindow = 2,
	}
}
