using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum to update User Properties
	/// </summary>
	public enum OlUserPropertyType {
		/// <summary>Text.</summary>
		olText = 1,
		/// <summary>Number.</summary>
		olNumber = 3,
		/// <summary>Yes (True)/No (False)</summary>
		olYesNo = 6,
		/// <summary>Date.</summary>
		olDateTime = 5,
		/// <summary>Duration (amount of time).</summary>
		olDuration = 7,
		/// <summary>Currency.</summary>
		olCurrency = 14,
		/// <summary>Percentage value (0-100).</summary>
		olPercent = 12,
		/// <summary>Keyword.</summary>
		olKeywords = 11,
		/// <summary>Formula.</summary>
		olFormula = 18,
		/// <summary>Combination.</summary>
		olCombination = 19,
		/// <summary>Outlook internal.</summary>
		olOutlookInternal = 0,

	}
}
