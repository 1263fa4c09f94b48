// Stand-in for Redemption's RDORecurrencePattern (the series of a recurring Outlook appointment),
// kept with its appointment in the stand-in store. The series starts on PatternStartDate (the
// appointment's start date unless set) and ends after Occurrences dates or on PatternEndDate
// (setting one works out the other by walking the series), or never (NoEndDate). DayOfWeekMask:
// Sunday 1, Monday 2, ... Saturday 64. Instance: 1st..4th, 5 = last (month-nth and year-nth series).
// Yearly series step by Interval years (an Interval of 12 or more is taken as months).

using System;
using System.Collections.Generic;

namespace Redemption
{
	public class RDORecurrencePattern : IRDORecurrencePattern
	{
		static readonly DateTime NoEnd = new DateTime(4500, 8, 31);
		const int MaxDates = 10000;

		readonly RDOAppointmentItem	m_appt;
		internal rdoRecurrenceType	m_type = rdoRecurrenceType.olRecursWeekly;
		internal int				m_dayOfWeekMask;
		internal int				m_dayOfMonth;
		internal int				m_monthOfYear;
		internal int				m_interval = 1;
		internal int				m_instance;
		internal bool				m_noEndDate = true;
		internal DateTime?			m_patternStart;
		int							m_occurrences;
		DateTime					m_patternEnd = NoEnd;
		bool						m_endByCount;

		internal RDORecurrencePattern(RDOAppointmentItem appt)
		{
			m_appt = appt;
		}

		public rdoRecurrenceType RecurrenceType
		{
			get { return m_type; }
			set { m_type = value; }
		}

		public int DayOfWeekMask
		{
			get { return m_dayOfWeekMask != 0 ? m_dayOfWeekMask : 1 << (int)PatternStartDate.DayOfWeek; }
			set { m_dayOfWeekMask = value; }
		}

		public int DayOfMonth
		{
			get { return m_dayOfMonth != 0 ? m_dayOfMonth : PatternStartDate.Day; }
			set { m_dayOfMonth = value; }
		}

		/// <summary>Month of a yearly series (the start's month unless the store file says).</summary>
		public int MonthOfYear
		{
			get { return m_monthOfYear != 0 ? m_monthOfYear : PatternStartDate.Month; }
			set { m_monthOfYear = value; }
		}

		public int Interval
		{
			get { return m_interval; }
			set { m_interval = value; }
		}

		public int Instance
		{
			get { return m_instance; }
			set { m_instance = value; }
		}

		public bool NoEndDate
		{
			get { return m_noEndDate; }
			set { m_noEndDate = value; }
		}

		/// <summary>First day of the series at the appointment's start time.</summary>
		public DateTime StartTime
		{
			get { return PatternStartDate.Date + m_appt.Start.TimeOfDay; }
		}

		public DateTime PatternStartDate
		{
			get { return m_patternStart.HasValue ? m_patternStart.Value : m_appt.Start.Date; }
		}

		public int Occurrences
		{
			get
			{
				if (m_noEndDate) return 0;
				if (m_endByCount) return m_occurrences;
				int n = 0;
				foreach (DateTime d in Dates())
				{
					if (d > m_patternEnd) break;
					n++;
				}
				return n;
			}
			set
			{
				m_occurrences = value;
				m_endByCount = true;
				m_noEndDate = false;
			}
		}

		public DateTime PatternEndDate
		{
			get
			{
				if (m_noEndDate) return NoEnd;
				if (!m_endByCount) return m_patternEnd;
				DateTime last = PatternStartDate;
				int n = 0;
				foreach (DateTime d in Dates())
				{
					if (n++ >= m_occurrences) break;
					last = d;
				}
				return last;
			}
			set
			{
				m_patternEnd = value.Date;
				m_endByCount = false;
				m_noEndDate = false;
			}
		}

		/// <summary>The dates of the series in order, from the start date on.</summary>
		internal IEnumerable<DateTime> Dates()
		{
			DateTime start = PatternStartDate.Date;
			int interval = Math.Max(1, m_interval);
			int count = 0;
			switch (m_type)
			{
				case rdoRecurrenceType.olRecursDaily:
					for (DateTime d = start; count < MaxDates && d < NoEnd; )
					{
						if (m_dayOfWeekMask == 0x3e)
						{
							// every weekday
							if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) { count++; yield return d; }
							d = d.AddDays(1);
						}
						else
						{
							count++;
							yield return d;
							d = d.AddDays(interval);
						}
					}
					break;
				case rdoRecurrenceType.olRecursWeekly:
					DateTime week = start.AddDays(-(int)start.DayOfWeek);
					while (count < MaxDates && week < NoEnd)
					{
						for (int i = 0; i < 7; i++)
						{
							DateTime d = week.AddDays(i);
							if (d >= start && (DayOfWeekMask & (1 << i)) != 0) { count++; yield return d; }
						}
						week = week.AddDays(7 * interval);
					}
					break;
				case rdoRecurrenceType.olRecursMonthly:
				case rdoRecurrenceType.olRecursMonthNth:
				case rdoRecurrenceType.olRecursYearly:
				case rdoRecurrenceType.olRecursYearNth:
					bool yearly = m_type == rdoRecurrenceType.olRecursYearly || m_type == rdoRecurrenceType.olRecursYearNth;
					bool nth = m_type == rdoRecurrenceType.olRecursMonthNth || m_type == rdoRecurrenceType.olRecursYearNth;
					int stepMonths = yearly ? (interval >= 12 ? interval : interval * 12) : interval;
					DateTime month = yearly ? new DateTime(start.Year, MonthOfYear, 1) : new DateTime(start.Year, start.Month, 1);
					while (count < MaxDates && month < NoEnd)
					{
						DateTime d = nth ? NthDay(month) : new DateTime(month.Year, month.Month, Math.Min(DayOfMonth, DateTime.DaysInMonth(month.Year, month.Month)));
						if (d >= start) { count++; yield return d; }
						month = month.AddMonths(stepMonths);
					}
					break;
			}
		}

		/// <summary>The Instance-th day of the month that is in DayOfWeekMask (5 = the last one).</summary>
		DateTime NthDay(DateTime month)
		{
			List<DateTime> days = new List<DateTime>();
			for (DateTime d = month; d.Month == month.Month; d = d.AddDays(1))
				if ((DayOfWeekMask & (1 << (int)d.DayOfWeek)) != 0) days.Add(d);
			int instance = m_instance < 1 ? 1 : m_instance;
			if (instance >= 5 || instance > days.Count) return days[days.Count - 1];
			return days[instance - 1];
		}
	}
}
