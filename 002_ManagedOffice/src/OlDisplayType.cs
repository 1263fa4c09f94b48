namespace ManagedOffice {
	/// <summary>
	/// Summary description for OlDisplayType.
	/// </summary>
	public enum OlDisplayType {
		/// <summary>Normal.</summary>
		olUser = 0,
		/// <summary>Distribution list.</summary>
		olDistList = 1,
		/// <summary>Forum.</summary>
		olForum = 2,
		/// <summary>Automated account.</summary>
		olAgent = 3,
		/// <summary>Organization.</summary>
		olOrganization = 4,
		/// <summary>Private distribution list.</summary>
		olPrivateDistList = 5,
		/// <summary>Remote user.</summary>
		olRemoteUser = 6,
	}
}
