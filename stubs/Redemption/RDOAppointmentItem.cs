// Stand-in for Redemption's RDOAppointmentItem (an Outlook appointment, message class
// IPM.Appointment) in the stand-in store: start (local time), duration in minutes, location,
// all-day flag and, for a series, its recurrence pattern (the <Recurrence> element of the item in
// the store file). End is Start + Duration. GetRecurrencePattern makes the item recurring (a weekly
// series on the start's weekday until the pattern is changed); ClearRecurrencePattern makes it single.

using System;

namespace Redemption
{
	public class RDOAppointmentItem : RDOMail, IRDOAppointmentItem
	{
		internal RDORecurrencePattern m_pattern;

		internal RDOAppointmentItem(OutlookStore store, RDOFolder folder, string msgClass)
			: base(store, folder, msgClass)
		{
		}

		internal override object GetTagValue(string name)
		{
			switch (name)
			{
				case "End":
					object start = GetProp("Start");
					if (start == null) return null;
					return ((DateTime)start).AddMinutes(Duration);
				case "IsRecurring":
					return m_pattern != null;
				case "AllDayEvent":
					return AllDayEvent;
				default:
					return base.GetTagValue(name);
			}
		}

		public bool AllDayEvent
		{
			get { object b = GetProp("AllDayEvent"); return b != null && (bool)b; }
			set { SetProp("AllDayEvent", value); }
		}

		public string Location
		{
			get { return Str("Location"); }
			set { SetProp("Location", value); }
		}

		public DateTime Start
		{
			get { object d = GetProp("Start"); return d == null ? DateTime.MinValue : (DateTime)d; }
			set
			{
				SetProp("Start", value);
				// a series starts with its appointment
				if (m_pattern != null) m_pattern.m_patternStart = null;
			}
		}

		public int Duration
		{
			get { object d = GetProp("Duration"); return d == null ? 0 : (int)d; }
			set { SetProp("Duration", value); }
		}

		public bool IsRecurring
		{
			get { return m_pattern != null; }
		}

		public RDORecurrencePattern GetRecurrencePattern()
		{
			if (m_pattern == null) m_pattern = new RDORecurrencePattern(this);
			return m_pattern;
		}

		public void ClearRecurrencePattern()
		{
			m_pattern = null;
		}
	}
}
