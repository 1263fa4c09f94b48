namespace ManagedOffice {
	/// <summary>
	/// Tracking state of a recipient, as read through Recipient.TrackingStatus; the values match
	/// the COM constants, so they must not be changed.
	/// </summary>
	public enum OlTrackingStatus {
		/// <summary>No status; tracking is not enabled for the item.</summary>
		olTrackingNone = 0,
		/// <summary>The item was delivered and opened.</summary>
		olTrackingDelivered = 1,
		/// <summary>Delivery failure occurred.</summary>
		olTrackingNotDelivered = 2,
		/// <summary>Delivery succeeded, but the recipient has not opened the item.</summary>
		olTrackingNotRead = 3,
		/// <summary>Recall failure occurred.</summary>
		olTrackingRecallFailure = 4,
		/// <summary>Recall succeeded.</summary>
		olTrackingRecallSuccess = 5,
		/// <summary>Recipient has opened the item.</summary>
		olTrackingRead = 6,
		/// <summary>Recipient has replied to the item.</summary>
		olTrackingReplied = 7,
	}
}
