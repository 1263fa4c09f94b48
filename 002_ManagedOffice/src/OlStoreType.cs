namespace ManagedOffice {
	/// <summary>
	/// The type of store.
	/// </summary>
	public enum OlStoreType {
		/// <summary>
		/// Store format for AddStoreEx; the values match the COM constants.
		/// </summary>
		olStoreDefault = 1,
		olStoreUnicode = 2,
		olStoreANSI = 3,
	}
}
