// Stand-in for MindFusion.Scheduling.Recurrence (MindFusion scheduling library): a recurrence
// pattern that the program builds in OctopusCalendar.GetRecurrenceObject and shows through
// ToString() (appointment dialog, account, contact and opportunity calendar grids). Only the
// pattern and its description are kept; no occurrences are computed here.

using System;
using System.Collections.Generic;
using System.Globalization;

namespace MindFusion.Scheduling
{
	public class Recurrence
	{
		private static readonly string[] m_instanceNames = { "first", "second", "third", "fourth", "last" };

		public Recurrence()
		{
			Interval = 1;
		}

		public RecurrencePattern Pattern { get; set; }

		/// <summary>Repeat every Interval days, weeks, months or years.</summary>
		public int Interval { get; set; }

		/// <summary>The days of a weekly pattern, the day kind of a daily pattern or of an
		/// "Instance" pattern (a single day, any day, a week day or a weekend day).</summary>
		public DaysOfWeek Days { get; set; }

		/// <summary>0 for a monthly or yearly pattern by date, 1 to 4 for the first to fourth
		/// matching day of the month, 5 for the last one.</summary>
		public int Instance { get; set; }

		/// <summary>The day of the month of a monthly or yearly pattern by date.</summary>
		public int DayOfMonth { get; set; }

		/// <summary>The month (1 to 12) of a yearly pattern.</summary>
		public int Month { get; set; }

		public DateTime StartDate { get; set; }

		public RecurrenceEnd RecurrenceEnd { get; set; }

		public DateTime EndDate { get; set; }

		public int Occurrences { get; set; }

		/// <summary>
		/// The pattern in words, then its start and end, e.g. "every 2 weeks on Monday,
		/// Wednesday, from 1/5/2026 until 3/2/2026" or "day 15 of every month, for 10 occurrences".
		/// </summary>
		public override string ToString()
		{
			string text = DescribePattern();
			if (StartDate != DateTime.MinValue)
			{
				text += ", from " + StartDate.ToShortDateString();
			}
			switch (RecurrenceEnd)
			{
				case RecurrenceEnd.EndDate:
					text += " until " + EndDate.ToShortDateString();
					break;
				case RecurrenceEnd.NumOccurrences:
					text += ", for " + Occurrences + (Occurrences == 1 ? " occurrence" : " occurrences");
					break;
				default:
					text += ", no end date";
					break;
			}
			return text;
		}

		private string DescribePattern()
		{
			switch (Pattern)
			{
				case RecurrencePattern.Daily:
					if (Days == DaysOfWeek.WeekDays)
					{
						return "every weekday";
					}
					return Every("day", "days");
				case RecurrencePattern.Weekly:
					return Every("week", "weeks") + " on " + DayList(Days);
				case RecurrencePattern.Monthly:
					if (Instance > 0)
					{
						return NthDay() + " of " + Every("month", "months");
					}
					return "day " + DayOfMonth + " of " + Every("month", "months");
				default:
					string month = CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(Month < 1 || Month > 12 ? 1 : Month);
					if (Instance > 0)
					{
						return NthDay() + " of " + month + " " + Every("year", "years");
					}
					return Every("year", "years") + " on " + month + " " + DayOfMonth;
			}
		}

		/// <summary>"every month" for an interval of 1, "every 3 months" otherwise.</summary>
		private string Every(string unit, string units)
		{
			return Interval > 1 ? "every " + Interval + " " + units : "every " + unit;
		}

		/// <summary>"the second Tuesday", "the last weekday", ...</summary>
		private string NthDay()
		{
			string day;
			if (Days == DaysOfWeek.EveryDay)
			{
				day = "day";
			}
			else if (Days == DaysOfWeek.WeekDays)
			{
				day = "weekday";
			}
			else if (Days == DaysOfWeek.WeekendDays)
			{
				day = "weekend day";
			}
			else
			{
				day = DayList(Days);
			}
			int index = Math.Min(Math.Max(Instance, 1), m_instanceNames.Length) - 1;
			return "the " + m_instanceNames[index] + " " + day;
		}

		/// <summary>The days of a set from Sunday to Saturday, e.g. "Monday, Wednesday".</summary>
		private static string DayList(DaysOfWeek days)
		{
			List<string> names = new List<string>();
			for (int i = 0; i < 7; i++)
			{
				if (((int)days & (1 << i)) != 0)
				{
					names.Add(((DayOfWeek)i).ToString());
				}
			}
			return String.Join(", ", names.ToArray());
		}
	}
}
