// Stand-in for Redemption's IRDOAppointmentItem interface (an Outlook appointment): the members the
// program calls through the interface. Implemented by RDOAppointmentItem.

using System;

namespace Redemption
{
	public interface IRDOAppointmentItem : IRDOMail
	{
		bool AllDayEvent { get; set; }
		string Location { get; set; }
		DateTime Start { get; set; }
		int Duration { get; set; }
		bool IsRecurring { get; }
		RDORecurrencePattern GetRecurrencePattern();
		void ClearRecurrencePattern();
	}
}
