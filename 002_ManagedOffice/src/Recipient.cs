using System;

namespace ManagedOffice {
	/// <summary>
	/// Represents an individual name in a collection of names in a message
	/// </summary>
	public interface Recipient : Common{
		string Address{
			get;
		}
		AddressEntry AddressEntry{
			get;
			set;
		}
		string AutoResponse{
			get;
			set;
		}
		void Delete();
		OlDisplayType DisplayType{
			get;
		}
		string EntryID{
			get;
		}
		/// <summary>
		/// Returns free/busy text covering the given number of minutes per character.
		/// </summary>
		string FreeBusy(DateTime Start
			,int MinPerChar
			,object CompleteFormat);
		int Index{
			get;
		}
		OlResponseStatus MeetingResponseStatus{
			get;
		}
		string Name{
			get;
		}
		/// <summary>
		/// Tries to match the name against the address book; Resolved reports the outcome.
		/// </summary>
		bool Resolve();
		bool Resolved{
			get;
		}
		OlTrackingStatus TrackingStatus{
			get;
			set;
		}
		DateTime TrackingStatusTime{
			get;
			set;
		}
		/// <summary>
		/// Recipient type as a raw int.
		/// </summary>
		int Type{
			get;
			set;
		}

		
	}
}
