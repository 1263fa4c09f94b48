using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum that sets the interline spacing.
	/// </summary>
	public enum WdLineSpacing {
		/// <summary>Single spacing.</summary>
		wdLineSpaceSingle = 0,
		/// <summary>1.5 lines.</summary>
		wdLineSpace1pt5 = 1,
		/// <summary>Double spacing.</summary>
		wdLineSpaceDouble = 2,
		/// <summary>At least a specified spacing.</summary>
		wdLineSpaceAtLeast = 3,
		/// <summary>Exactly a specified spacing.</summary>
		wdLineSpaceExactly = 4,
		/// <summary>Multiple spacing.</summary>
		wdLineSpaceMultiple = 5,
	}
}
