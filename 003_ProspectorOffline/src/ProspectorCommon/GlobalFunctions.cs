using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ProspectorCommon
{
	/// <summary>
	/// Helpers shared by the program: the change-log texts sent to the server, recurrence
	/// maths of calendar series (Outlook's recurrence types), colour and duration texts, status
	/// names, time-zone offsets and e-mail lists. All members are static; the class is not
	/// sealed so the program's own GlobalFunctions can derive from it and reach them by its name.
	/// </summary>
	public class GlobalFunctions
	{
		#region Enums
		/// <summary>
		/// Accounting state of an order item ("Accounting Status"). Items at Processed or beyond
		/// have been exported and are locked.
		/// </summary>
		public enum Accounting_Status
		{
			No_Transaction = 0,
			Sent_to_Accounting = 2,
			Processed = 3
		}

		/// <summary>
		/// The user's accounting rights (settings.AccountingAccess); below ViewOnly there are none.
		/// </summary>
		public enum AccountingAccess
		{
			ViewOnly = 1
		}

		/// <summary>
		/// Kind of contact record; a prospect's account page opens on its first tab.
		/// </summary>
		public enum ContactType
		{
			Prospect = 0
		}
		#endregion

		/// <summary>
		/// Outlook's day-of-week mask bits (Sunday 1 … Saturday 64).
		/// </summary>
		private const int allDaysMask = 127;

		/// <summary>
		/// Bound on the number of dates a series walk looks at, so a series with no end (or an
		/// empty day mask) cannot loop for ever.
		/// </summary>
		private const int maxSeriesSteps = 100000;

		private const string lineBreak = "\r\n";

		private static readonly string[] m_orderStatusNames = { "Deleted", "Pipeline", "Won", "Lost" };
		private static readonly string[] m_caseStatusNames = { "Pending", "Open", "Closed-Resolved", "Closed-Unresolved" };

		private static readonly Regex m_emailPattern = new Regex(@"^[^@\s;,<>""]+@[^@\s;,<>""]+\.[^@\s;,<>""]+$", RegexOptions.IgnoreCase);

		public GlobalFunctions()
		{
		}

		#region Change-log texts
		/// <summary>
		/// The change-log text of an opportunity: one "Label: value" line per field.
		/// </summary>
		public static string GetOrderString(string ProspectSource, string SalesLocation, string UserName, string CustomerName,
			string ContactName, string CustomerLocation, int Status, string Reason, int Importance, string SalesCycleType,
			string SalesCycleItem, DateTime ContractDate, string Comments, string Distributor, string Representative)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "Lead Source", ProspectSource);
			AddLine(sb, "Sales Location", SalesLocation);
			AddLine(sb, "User", UserName);
			AddLine(sb, "Account", CustomerName);
			AddLine(sb, "Contact", ContactName);
			AddLine(sb, "Account Location", CustomerLocation);
			AddLine(sb, "Status", NameFromList(m_orderStatusNames, Status));
			AddLine(sb, "Reason", Reason);
			AddLine(sb, "Importance", Importance.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Sales Cycle", SalesCycleType);
			AddLine(sb, "Sales Cycle Step", SalesCycleItem);
			AddLine(sb, "Contract Date", DateText(ContractDate));
			AddLine(sb, "Distributor", Distributor);
			AddLine(sb, "Representative", Representative);
			AddLine(sb, "Comments", Comments);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of an interaction (prospect conversation).
		/// </summary>
		public static string GetInteractionString(string UserName, string Category, string ContactName, DateTime ConversationDate, string Conversation)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "User", UserName);
			AddLine(sb, "Category", Category);
			AddLine(sb, "Contact", ContactName);
			AddLine(sb, "Date", DateTimeText(ConversationDate));
			AddLine(sb, "Interaction", Conversation);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of a task.
		/// </summary>
		public static string GetTaskString(bool Completed, string ContactName, DateTime ScheduledDate, string Description,
			string SenderName, string UserName, bool SendEmail)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "Completed", YesNo(Completed));
			AddLine(sb, "Contact", ContactName);
			AddLine(sb, "Date", DateTimeText(ScheduledDate));
			AddLine(sb, "Description", Description);
			AddLine(sb, "Assigned By", SenderName);
			AddLine(sb, "Assigned To", UserName);
			AddLine(sb, "Send Email", YesNo(SendEmail));
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of an appointment.
		/// </summary>
		public static string GetCalendarString(string UserName, string ContactName, DateTime StartTime, int Duration, string Subject, string Location)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "User", UserName);
			AddLine(sb, "Contact", ContactName);
			AddLine(sb, "Start Time", DateTimeText(StartTime));
			AddLine(sb, "Duration", DurationString(Duration));
			AddLine(sb, "Subject", Subject);
			AddLine(sb, "Location", Location);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of a custom field value.
		/// </summary>
		public static string GetCFString(string FieldName, string FieldValue)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, FieldName, FieldValue);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of an attached e-mail.
		/// </summary>
		public static string GetEmailString(string Category, string Subject, DateTime Date, long FileLength, string Sender, string Recipient)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "Category", Category);
			AddLine(sb, "Subject", Subject);
			AddLine(sb, "Date", DateTimeText(Date));
			AddLine(sb, "Size", FileLength.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "From", Sender);
			AddLine(sb, "To", Recipient);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of an attached file.
		/// </summary>
		public static string GetAttachmentString(string FileName, string Category, long FileSize, long ZipFileSize, DateTime FileDate)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "File", FileName);
			AddLine(sb, "Category", Category);
			AddLine(sb, "Size", FileSize.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Zipped Size", ZipFileSize.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Date", DateTimeText(FileDate));
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of an opportunity product (order item).
		/// </summary>
		public static string GetOrderItemString(string SKU, decimal Quantity, string Measure, decimal UnitCost, decimal UnitListPrice,
			decimal UnitFinalPrice, DateTime ProductionDate, DateTime ShipDate, string Description)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "SKU", SKU);
			AddLine(sb, "Quantity", Quantity.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Measure", Measure);
			AddLine(sb, "Unit Cost", UnitCost.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Unit List Price", UnitListPrice.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Unit Final Price", UnitFinalPrice.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Production Date", DateText(ProductionDate));
			AddLine(sb, "Ship Date", DateText(ShipDate));
			AddLine(sb, "Description", Description);
			return sb.ToString();
		}

		/// <summary>
		/// The change-log text of a case.
		/// </summary>
		public static string GetCaseString(string CaseReason, string UserName, bool CustomerView, string CustomerName,
			string ContactName, string Location, int Status, int Importance, string CycleType, string CycleItem,
			string Comments, string Resolution)
		{
			StringBuilder sb = new StringBuilder();
			AddLine(sb, "Case Reason", CaseReason);
			AddLine(sb, "User", UserName);
			AddLine(sb, "Customer View", YesNo(CustomerView));
			AddLine(sb, "Account", CustomerName);
			AddLine(sb, "Contact", ContactName);
			AddLine(sb, "Account Location", Location);
			AddLine(sb, "Status", NameFromList(m_caseStatusNames, Status));
			AddLine(sb, "Importance", Importance.ToString(CultureInfo.InvariantCulture));
			AddLine(sb, "Case Cycle", CycleType);
			AddLine(sb, "Case Cycle Step", CycleItem);
			AddLine(sb, "Comments", Comments);
			AddLine(sb, "Resolution", Resolution);
			return sb.ToString();
		}

		private static void AddLine(StringBuilder sb, string label, string value)
		{
			if (sb.Length > 0)
				sb.Append(lineBreak);
			sb.Append(label);
			sb.Append(": ");
			sb.Append(value == null ? "" : value);
		}

		private static string NameFromList(string[] names, int value)
		{
			if (value >= 0 && value < names.Length)
				return names[value];
			return value.ToString(CultureInfo.InvariantCulture);
		}

		private static string YesNo(bool value)
		{
			return value ? "Yes" : "No";
		}

		private static string DateText(DateTime value)
		{
			return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		private static string DateTimeText(DateTime value)
		{
			return value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
		}
		#endregion

		#region Names, colours, durations, time zones, e-mail
		/// <summary>
		/// The colour a setting names: a known colour name ("LightBlue"), an HTML colour
		/// ("#A0C0E0") or an ARGB number. Anything else, "" included, gives defaultColor.
		/// </summary>
		public static Color NameToColor(string name, Color defaultColor)
		{
			if (name == null || name.Trim().Length == 0)
				return defaultColor;

			string colorName = name.Trim();
			Color color = Color.FromName(colorName);
			if (color.IsKnownColor)
				return color;

			try
			{
				if (colorName.StartsWith("#"))
					return ColorTranslator.FromHtml(colorName);

				int argb;
				if (int.TryParse(colorName, NumberStyles.Integer, CultureInfo.InvariantCulture, out argb))
					return Color.FromArgb(argb);
			}
			catch
			{
			}
			return defaultColor;
		}

		/// <summary>
		/// A duration in minutes as Outlook shows it: "30 minutes", "1 hour", "1.5 hours",
		/// "2 days", "1 week".
		/// </summary>
		public static string DurationString(int minutes)
		{
			if (minutes < 60)
				return Plural(minutes, "minute");
			if (minutes < 1440)
				return Plural(minutes / 60.0, "hour");
			if (minutes % 10080 == 0)
				return Plural(minutes / 10080, "week");
			return Plural(minutes / 1440.0, "day");
		}

		private static string Plural(double count, string unit)
		{
			string number = count.ToString("0.##", CultureInfo.InvariantCulture);
			return number + " " + unit + (count == 1 ? "" : "s");
		}

		/// <summary>
		/// The English name of an order item's accounting status (translated by the caller).
		/// </summary>
		public static string GetAccountingStatusName(int status)
		{
			if (status >= (int)Accounting_Status.Processed)
				return "Processed";
			if (status == (int)Accounting_Status.Sent_to_Accounting)
				return "Sent to Accounting";
			return "No Transaction";
		}

		/// <summary>
		/// The English name of an opportunity status.
		/// </summary>
		public static string GetOrderStatusName(OrderStatusType status)
		{
			return NameFromList(m_orderStatusNames, (int)status);
		}

		/// <summary>
		/// This computer's offset from UTC in minutes now (local time minus UTC; +60 in Paris in
		/// winter, -300 in New York).
		/// </summary>
		public static long GetUTCOffsetMinutes()
		{
			return (long)Math.Round(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes);
		}

		/// <summary>
		/// Minutes to add to a time written in the zone with offset otherUTCOffsetMinutes to show
		/// it in the zone with offset localUTCOffsetMinutes (both local minus UTC).
		/// </summary>
		public static long GetTimeZoneOffsetMinutes(long localUTCOffsetMinutes, long otherUTCOffsetMinutes)
		{
			return localUTCOffsetMinutes - otherUTCOffsetMinutes;
		}

		/// <summary>
		/// Cleans a list of e-mail addresses separated by ';' or ',' (blanks and line breaks
		/// trimmed, "Name &lt;address&gt;" reduced to the address). validList gets the valid
		/// addresses joined with ';'; the result is false when there is none.
		/// </summary>
		public static bool GetValidEmailList(string emailList, out string validList)
		{
			validList = "";
			if (emailList == null)
				return false;

			StringBuilder sb = new StringBuilder();
			foreach (string part in emailList.Split(new char[] { ';', ',', '\r', '\n' }))
			{
				string address = part.Trim();
				int open = address.LastIndexOf('<');
				int close = address.LastIndexOf('>');
				if (open >= 0 && close > open)
					address = address.Substring(open + 1, close - open - 1).Trim();

				if (address.Length == 0 || !m_emailPattern.IsMatch(address))
					continue;

				if (sb.Length > 0)
					sb.Append(";");
				sb.Append(address);
			}
			validList = sb.ToString();
			return validList.Length > 0;
		}
		#endregion

		#region Recurrence
		// Recurrence types are Outlook's: 0 daily, 1 weekly, 2 monthly, 3 monthly on the nth
		// weekday, 5 yearly, 6 yearly on the nth weekday. DayOfWeekMask uses Outlook's bits
		// (Sunday 1, Monday 2, … Saturday 64). Instance 1 to 4 is the nth match in the month and
		// 5 the last one. Interval counts days, weeks, months or years; for yearly types an
		// interval given in months (12, 24, …) is read as years. Dates are returned at midnight.

		/// <summary>
		/// The first date on or after start that the pattern produces (start's date when the
		/// pattern produces none).
		/// </summary>
		public static DateTime FirstRecurringDate(DateTime start, int recurrenceType, int dayOfWeekMask, int dayOfMonth,
			int monthOfYear, int interval, int instance)
		{
			foreach (DateTime date in SeriesDates(start, recurrenceType, dayOfWeekMask, dayOfMonth, monthOfYear, interval, instance))
			{
				return date;
			}
			return start.Date;
		}

		/// <summary>
		/// The date of the last of the given number of occurrences (the first for a count below 1).
		/// </summary>
		public static DateTime LastDateInRecurringSeries(DateTime start, int recurrenceType, int dayOfWeekMask, int dayOfMonth,
			int monthOfYear, int interval, int instance, int occurrences)
		{
			DateTime last = start.Date;
			int count = 0;
			foreach (DateTime date in SeriesDates(start, recurrenceType, dayOfWeekMask, dayOfMonth, monthOfYear, interval, instance))
			{
				last = date;
				count++;
				if (count >= occurrences)
					break;
			}
			return last;
		}

		/// <summary>
		/// How many occurrences fall from start up to and including the date of end.
		/// </summary>
		public static int OccurrencesInRecurringSeries(DateTime start, int recurrenceType, int dayOfWeekMask, int dayOfMonth,
			int monthOfYear, int interval, int instance, DateTime end)
		{
			int count = 0;
			foreach (DateTime date in SeriesDates(start, recurrenceType, dayOfWeekMask, dayOfMonth, monthOfYear, interval, instance))
			{
				if (date > end.Date)
					break;
				count++;
			}
			return count;
		}

		/// <summary>
		/// The dates (ArrayList of DateTime, ascending) of the series starting at recurrenceStart
		/// that fall between fromDate and toDate inclusive. With useOccurrences the series stops
		/// after occurrences dates, with useRecurrenceEnd after recurrenceEnd.
		/// </summary>
		public static ArrayList DatesInRecurringSeries(DateTime fromDate, DateTime toDate, DateTime recurrenceStart,
			int recurrenceType, int dayOfWeekMask, int dayOfMonth, int monthOfYear, int interval, int instance,
			int occurrences, bool useOccurrences, DateTime recurrenceEnd, bool useRecurrenceEnd)
		{
			ArrayList list = new ArrayList();
			int count = 0;
			foreach (DateTime date in SeriesDates(recurrenceStart, recurrenceType, dayOfWeekMask, dayOfMonth, monthOfYear, interval, instance))
			{
				count++;
				if (useOccurrences && count > occurrences)
					break;
				if (useRecurrenceEnd && date > recurrenceEnd.Date)
					break;
				if (date > toDate.Date)
					break;
				if (date >= fromDate.Date)
					list.Add(date);
			}
			return list;
		}

		/// <summary>
		/// Every date of the pattern from start on, in order, up to the step bound.
		/// </summary>
		private static IEnumerable SeriesDates(DateTime start, int recurrenceType, int dayOfWeekMask, int dayOfMonth,
			int monthOfYear, int interval, int instance)
		{
			DateTime first = start.Date;
			if (interval < 1)
				interval = 1;
			if (dayOfWeekMask == 0)
				dayOfWeekMask = DayMask(first.DayOfWeek);
			if (dayOfMonth < 1)
				dayOfMonth = first.Day;
			if (monthOfYear < 1 || monthOfYear > 12)
				monthOfYear = first.Month;
			int years = (interval >= 12 && interval % 12 == 0) ? interval / 12 : interval;

			switch (recurrenceType)
			{
				case 0:
					// Daily: every interval days, keeping only days in the mask (127 = all).
					for (int step = 0; step < maxSeriesSteps; step++)
					{
						DateTime date;
						if (!TryAddDays(first, (long)step * interval, out date))
							yield break;
						if ((dayOfWeekMask & DayMask(date.DayOfWeek)) != 0)
							yield return date;
					}
					break;

				case 1:
					// Weekly: the mask's days in every interval-th week, weeks starting on Sunday.
					DateTime weekStart = first.AddDays(-(int)first.DayOfWeek);
					for (int step = 0; step < maxSeriesSteps; step++)
					{
						for (int day = 0; day < 7; day++)
						{
							DateTime date;
							if (!TryAddDays(weekStart, (long)step * interval * 7 + day, out date))
								yield break;
							if (date >= first && (dayOfWeekMask & DayMask(date.DayOfWeek)) != 0)
								yield return date;
						}
					}
					break;

				case 2:
				case 3:
					// Monthly: day dayOfMonth (cut to the month's length), or the instance-th day
					// of the mask, of every interval-th month.
					for (int step = 0; step < maxSeriesSteps; step++)
					{
						DateTime month;
						if (!TryAddMonths(new DateTime(first.Year, first.Month, 1), (long)step * interval, out month))
							yield break;
						DateTime date = recurrenceType == 2
							? DayInMonth(month, dayOfMonth)
							: NthDayInMonth(month, dayOfWeekMask, instance);
						if (date >= first)
							yield return date;
					}
					break;

				case 5:
				case 6:
					// Yearly: day dayOfMonth of monthOfYear, or the instance-th day of the mask in
					// monthOfYear, of every interval-th year.
					for (int step = 0; step < maxSeriesSteps; step++)
					{
						long year = first.Year + (long)step * years;
						if (year > 9999)
							yield break;
						DateTime month = new DateTime((int)year, monthOfYear, 1);
						DateTime date = recurrenceType == 5
							? DayInMonth(month, dayOfMonth)
							: NthDayInMonth(month, dayOfWeekMask, instance);
						if (date >= first)
							yield return date;
					}
					break;

				default:
					yield return first;
					break;
			}
		}

		private static int DayMask(DayOfWeek day)
		{
			return 1 << (int)day;
		}

		private static DateTime DayInMonth(DateTime month, int day)
		{
			return new DateTime(month.Year, month.Month, Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)));
		}

		/// <summary>
		/// The instance-th day (1–4, 5 or more = last) of the month whose weekday is in the mask.
		/// </summary>
		private static DateTime NthDayInMonth(DateTime month, int dayOfWeekMask, int instance)
		{
			int days = DateTime.DaysInMonth(month.Year, month.Month);
			if ((dayOfWeekMask & allDaysMask) == 0)
				dayOfWeekMask = allDaysMask;

			if (instance >= 5)
			{
				for (int day = days; day >= 1; day--)
				{
					DateTime date = new DateTime(month.Year, month.Month, day);
					if ((dayOfWeekMask & DayMask(date.DayOfWeek)) != 0)
						return date;
				}
			}

			int wanted = Math.Max(1, instance);
			int found = 0;
			DateTime lastMatch = month;
			for (int day = 1; day <= days; day++)
			{
				DateTime date = new DateTime(month.Year, month.Month, day);
				if ((dayOfWeekMask & DayMask(date.DayOfWeek)) != 0)
				{
					lastMatch = date;
					found++;
					if (found == wanted)
						return date;
				}
			}
			return lastMatch;
		}

		private static bool TryAddDays(DateTime date, long days, out DateTime result)
		{
			result = date;
			if (days > (DateTime.MaxValue - date).TotalDays - 1)
				return false;
			result = date.AddDays(days);
			return true;
		}

		private static bool TryAddMonths(DateTime date, long months, out DateTime result)
		{
			result = date;
			long total = (long)date.Year * 12 + date.Month - 1 + months;
			if (total / 12 > 9999)
				return false;
			result = date.AddMonths((int)months);
			return true;
		}
		#endregion
	}
}
