namespace ManagedOffice {
	/// <summary>
	/// Sensivility property.
	/// </summary>
	public enum OlSensitivity {
		/// <summary>The item has normal sensitivity.</summary>
		olNormal = 0,
		/// <summary>The item is marked Personal.</summary>
		olPersonal = 1,
		/// <summary>The item is marked Private.</summary>
		olPrivate = 2,
		/// <summary>The item is marked Confidential.</summary>
		olConfidential = 3,
	}
}
