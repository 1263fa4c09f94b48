using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The recurrence text that the appointment, account, contact and opportunity views show for
	/// a Calendar row, and the browser view's local search page.
	/// </summary>
	[Collection("Program")]
	public class RecurrenceTextAndBrowserTests
	{
		/// <summary>An empty Calendar table of the program's schema.</summary>
		private static DataTable Calendar()
		{
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			return ds.Tables["Calendar"];
		}

		private static string Describe(DataRow row)
		{
			return OctopusCalendar.GetRecurrenceObject(row).ToString();
		}

		[Fact]
		public void ACalendarRowsRecurrenceIsDescribedInWords()
		{
			DataTable calendar = Calendar();
			DateTime start = new DateTime(2027, 1, 4);
			DateTime end = new DateTime(2027, 6, 30);
			DataRow weekly = calendar.Rows.Add();
			weekly["Recurrence Type"] = (int)enumRecurrenceTypes.Weekly;
			weekly["DayOfWeekMask"] = 2 | 8;
			weekly["Interval"] = 2;
			weekly["Recurrence Start Date"] = start;
			weekly["Occurrences"] = 10;
			DataRow monthly = calendar.Rows.Add();
			monthly["Recurrence Type"] = (int)enumRecurrenceTypes.Monthly;
			monthly["DayOfMonth"] = 15;
			monthly["Interval"] = 1;
			monthly["Recurrence Start Date"] = start;
			monthly["Recurrence End Date"] = end;
			DataRow yearly = calendar.Rows.Add();
			yearly["Recurrence Type"] = (int)enumRecurrenceTypes.Yearly;
			yearly["MonthOfYear"] = 3;
			yearly["DayOfMonth"] = 15;
			yearly["Interval"] = 12;
			yearly["Recurrence Start Date"] = start;

			string from = ", from " + start.ToShortDateString();
			Assert.Equal("every 2 weeks on Monday, Wednesday" + from + ", for 10 occurrences", Describe(weekly));
			Assert.Equal("day 15 of every month" + from + " until " + end.ToShortDateString(), Describe(monthly));
			Assert.Equal("every year on March 15" + from + ", no end date", Describe(yearly));
		}

		/// <summary>
		/// The recurrence dialog hands back its own one-row table (long columns, a yearly interval
		/// in years, both ends possible), which NewAppointment describes the same way: an nth-day
		/// pattern names its instance, a yearly interval counts years whether given in Outlook's
		/// months or in years, and an end date goes before a count.
		/// </summary>
		[Fact]
		public void TheRecurrenceDialogsTableIsDescribedLikeACalendarRow()
		{
			DataTable dialog = new DataTable();
			dialog.Columns.Add("Recurrence Start Date", typeof(DateTime));
			dialog.Columns.Add("Recurrence End Date", typeof(DateTime));
			dialog.Columns.Add("Occurrences", typeof(long));
			dialog.Columns.Add("StartTime", typeof(DateTime));
			dialog.Columns.Add("Duration", typeof(long));
			dialog.Columns.Add("Recurrence Type", typeof(long));
			dialog.Columns.Add("Interval", typeof(long));
			dialog.Columns.Add("Instance", typeof(long));
			dialog.Columns.Add("DayOfWeekMask", typeof(long));
			dialog.Columns.Add("DayOfMonth", typeof(long));
			dialog.Columns.Add("MonthOfYear", typeof(long));
			DateTime start = new DateTime(2027, 1, 12);
			DateTime end = new DateTime(2027, 12, 31);

			DataRow monthNth = dialog.Rows.Add(start, end, 5L, start, 60L, (long)enumRecurrenceTypes.MonthNth, 1L, 2L, 4L, null, null);
			DataRow yearInYears = dialog.Rows.Add(start, null, null, start, 60L, (long)enumRecurrenceTypes.Yearly, 1L, null, null, 15L, 3L);
			DataTable calendar = Calendar();
			DataRow yearInMonths = calendar.Rows.Add();
			yearInMonths["Recurrence Type"] = (int)enumRecurrenceTypes.YearNth;
			yearInMonths["Instance"] = 5;
			yearInMonths["DayOfWeekMask"] = 32;
			yearInMonths["MonthOfYear"] = 11;
			yearInMonths["Interval"] = 24;

			Assert.Equal("the second Tuesday of every month, from " + start.ToShortDateString() + " until " + end.ToShortDateString(), Describe(monthNth));
			Assert.Equal("every year on March 15, from " + start.ToShortDateString() + ", no end date", Describe(yearInYears));
			Assert.Equal("the last Friday of November every 2 years, no end date", Describe(yearInMonths));
		}

		/// <summary>
		/// Help > Search shows the browser view on the search page that ships beside the program.
		/// </summary>
		[Fact]
		public void TheSearchMenuShowsTheLocalSearchPageInTheBrowserView()
		{
			string page = Path.Combine(TestSupport.StartupPath, "GoogleSearch.htm");
			bool laid = LayProgramFile("GoogleSearch.htm");
			try
			{
				using (Prospector prospector = TestSupport.NewProspector())
				{
					TestSupport.Call(prospector, "toolStripMenuItem1_Click", prospector, EventArgs.Empty);

					Control browser = TestSupport.Get<Control>(prospector, "frmMain1");
					Assert.Equal("Browser", TestSupport.Get<object>(prospector, "m_SelectedControl").ToString());
					string shown = DialogWatcher.AllText(browser);
					Assert.Contains(Application.StartupPath + "\\GoogleSearch.htm", shown);
					Assert.Contains(File.ReadAllText(page).Trim(), shown);
				}
			}
			finally
			{
				if (laid)
					File.Delete(page);
			}
		}

		/// <summary>
		/// Lays a file that the build puts beside the program beside the test host too (the
		/// program's folder during tests); true when this call laid it.
		/// </summary>
		private static bool LayProgramFile(string name)
		{
			string target = Path.Combine(TestSupport.StartupPath, name);
			if (File.Exists(target))
				return false;
			string built = Path.GetDirectoryName(new Uri(typeof(TestSupport).Assembly.CodeBase).LocalPath);
			File.Copy(Path.Combine(built, name), target);
			return true;
		}
	}
}
