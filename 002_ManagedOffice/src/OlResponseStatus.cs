using System;

namespace ManagedOffice {
	/// <summary>
	/// Enum for the ResponseStatus of a meeting.
	/// </summary>
	public enum OlResponseStatus {
		/// <summary>No response status is set.</summary>
		olResponseNone = 0,
		/// <summary>User is the meeting organizer.</summary>
		olResponseOrganized = 1,
		/// <summary>Attendee has accepted the meeting.</summary>
		olResponseAccepted = 3,
		/// <summary>Attendee has tentatively accepted the meeting.</summary>
		olResponseTentative = 2,
		/// <summary>Attendee has declined the meeting.</summary>
		olResponseDeclined = 4,
		/// <summary>Attendee has not responded to a meeting invitation.</summary>
		olResponseNotResponded = 5,
	}
}
