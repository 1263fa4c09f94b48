/*
 * Drives the appointment dialog NewAppointment and its recurrence dialog AppointmentRecurrence
 * through their private handlers and controls, then checks the Calendar table they write to.
 * Create saves an appointment made by alice with the named attendees. Open shows a dialog over a
 * row, Select picks an attendee in its grid, and Update presses Update and returns any messages
 * that appear. Tests that change a saved appointment start from Create and reopen its row with
 * isNew false. xUnit builds a new instance of the class for each test, so each test starts from a
 * fresh holder.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The appointment dialog (NewAppointment): its attendees, each with a Calendar row of the
	/// organizer's group, the recurrence dialog it opens, and the checks made before it saves.
	/// </summary>
	[Collection("Program")]
	public class AppointmentTests
	{
		/// <summary>
		/// Built anew for each test, because xUnit makes one instance per test. alice, bob and
		/// carol get user IDs 1 to 3, and dave gets 4.
		/// </summary>
		private Prospector.dataSetHolderType m_holder = Holder();
		// A Monday, 09:00, to come.
		private DateTime m_start = NextMonday().AddHours(9);

		/// <summary>
		/// Looked up by name on every read, so it sees the rows that any dialog added to the
		/// holder's data set.
		/// </summary>
		private DataTable Calendar
		{
			get { return m_holder.dataSetProspector.Tables["Calendar"]; }
		}

		/// <summary>
		/// The creator's own row plus one row per attendee gives Users IDs 1 (alice), 2 (bob) and 3
		/// (carol). Each row points at the creator's row through Organizer ID and carries the same
		/// subject and start.
		/// </summary>
		[Fact]
		public void AnAppointmentWithTwoAttendeesGivesEachACalendarRowOrganizedByTheCreator()
		{
			DataRow row = Create("bob", "carol");

			DataRow[] rows = Calendar.Select("", "Users ID");
			Assert.Equal(new long[] { 1, 2, 3 }, rows.Select(r => (long)r["Users ID"]));
			Assert.All(rows, r => Assert.Equal((long)row["ID"], (long)r["Organizer ID"]));
			Assert.All(rows, r => Assert.Equal("Kickoff", r["Subject"]));
			Assert.All(rows, r => Assert.Equal(row["Start Time"], r["Start Time"]));
		}

		[Fact]
		public void EditingAndMakingAnotherAttendeeOrganizerUpdatesEveryRowOfTheGroup()
		{
			DataRow row = Create("bob", "carol");
			NewAppointment dialog = Open(row, false);
			TestSupport.Get<TextBox>(dialog, "textBox_Location").Text = "Room 1";
			// With bob selected, Make Organizer and Update give all three rows bob's row ID as
			// Organizer ID, along with the location typed into the creator's copy.
			Select(dialog, "bob");
			TestSupport.Call(dialog, "button_MakeOrganizer_Click", null, EventArgs.Empty);
			Assert.Equal("", Update(dialog));

			// Bob's row is found by his user ID, 2, and its ID is what every Organizer ID must now
			// match.
			long bobRow = (long)Calendar.Select("[Users ID] = 2")[0]["ID"];
			Assert.Equal(3, Calendar.Select().Length);
			Assert.All(Calendar.Select(), r => Assert.Equal("Room 1", r["Location"]));
			Assert.All(Calendar.Select(), r => Assert.Equal(bobRow, (long)r["Organizer ID"]));
			// The creator's copy is now read-only.
			dialog = Open(row, false);
			Assert.False(TestSupport.Get<TextBox>(dialog, "textBox_Subject").Enabled);
			dialog.Dispose();
		}

		/// <summary>
		/// Deleting carol from the attendee grid removes only her row, so the rows of users 1 and 2
		/// stay.
		/// </summary>
		[Fact]
		public void DeletingAnAttendeeDeletesItsCalendarRow()
		{
			DataRow row = Create("bob", "carol");
			NewAppointment dialog = Open(row, false);
			Select(dialog, "carol");
			TestSupport.Call(dialog, "button_Delete_Click", null, EventArgs.Empty);
			Assert.Equal("", Update(dialog));

			Assert.Equal(new long[] { 1, 2 }, Calendar.Select("", "Users ID").Select(r => (long)r["Users ID"]));
		}

		/// <summary>
		/// The handler answers the confirmation with Yes. Exactly one dialog seen means one
		/// question was asked; after it the dialog closes with OK and every row of the group is
		/// gone.
		/// </summary>
		[Fact]
		public void DeletingTheAppointmentAsksThenDeletesTheRowsOfEveryAttendee()
		{
			DataRow row = Create("bob", "carol");
			NewAppointment dialog = Open(row, false);
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				if (form.GetType().Name != "MessageBoxForm")
					return false;
				form.DialogResult = DialogResult.Yes;
				return true;
			}))
			{
				TestSupport.Call(dialog, "button1_Click_1", null, EventArgs.Empty);
				Assert.Single(w.Dialogs);
			}
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Empty(Calendar.Select());
			dialog.Dispose();
		}

		[Fact]
		public void AWeeklyRecurrenceAgreesInTheDialogTheTextAndTheCalendarRows()
		{
			DataRow row = Create("bob");
			NewAppointment dialog = Open(row, false);
			string endDate = null;
			string startTime = null;
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				if (!(form is AppointmentRecurrence))
					return false;
				startTime = TestSupport.Get<ComboBox>(form, "startTimeCB").Text;
				TestSupport.Get<RadioButton>(form, "weeklyRB").Checked = true;
				TestSupport.Get<NumericUpDown>(form, "weeklyIntervalNB").Value = 2;
				// Only Monday and Wednesday are ticked and every other day is cleared, so the
				// stored mask is 2 for Monday plus 8 for Wednesday.
				foreach (string day in new[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" })
					TestSupport.Get<CheckBox>(form, "weekly" + day + "Chk").Checked = day == "Mon" || day == "Wed";
				TestSupport.Get<RadioButton>(form, "occurrencesRB").Checked = true;
				TestSupport.Get<NumericUpDown>(form, "occurrencesNB").Value = 5;
				TestSupport.Call(form, "okBTN_Click", null, EventArgs.Empty);
				// Read after OK, so it holds the end date the dialog derived from the count of
				// five.
				endDate = TestSupport.Get<DateTimePicker>(form, "recurrenceEndDate").Value.ToShortDateString();
				return true;
			}))
			{
				// The watcher's handler fills in the recurrence dialog when this button opens it.
				TestSupport.Call(dialog, "recurrenceButton_Click", null, EventArgs.Empty);
			}
			// From the Monday of the start; the 5th occurrence is Monday four weeks on (Mon, Wed, Mon, Wed, Mon).
			DateTime start = m_start;
			// The recurrence dialog starts from the appointment's own start time, 09:00.
			Assert.Equal(start.ToShortTimeString(), startTime);
			// m_start is always a Monday, so the series starts on that date at midnight.
			DateTime first = start.Date;
			string text = "every 2 weeks on Monday, Wednesday, from " + first.ToShortDateString() + ", for 5 occurrences";
			Assert.Equal(text, TestSupport.Get<RichTextBox>(dialog, "recurrenceRTB").Text);
			Assert.Equal("", Update(dialog));

			// The creator's row and bob's row each carry the same stored pattern.
			Assert.All(Calendar.Select(), r =>
			{
				Assert.Equal(1, Convert.ToInt32(r["Recurrence Type"]));
				Assert.Equal(2, Convert.ToInt32(r["Interval"]));
				Assert.Equal(2 | 8, Convert.ToInt32(r["DayOfWeekMask"]));
				Assert.Equal(5, Convert.ToInt32(r["Occurrences"]));
				Assert.Equal(first, ((DateTime)r["Recurrence Start Date"]).Date);
			});
			// Five occurrences fall in weeks 0, 2 and 4, so the fifth is first plus 28 days, the
			// date the dialog computed.
			Assert.Equal(first.AddDays(28).ToShortDateString(), endDate);

			// Reopened, the dialog and the text show the stored pattern.
			dialog = Open(row, false);
			Assert.Equal(text, TestSupport.Get<RichTextBox>(dialog, "recurrenceRTB").Text);
			DataRow stored = row;
			// A second recurrence dialog over the saved row, with the same start and a 30-minute
			// end, must load the stored pattern back into its controls.
			AppointmentRecurrence again = new AppointmentRecurrence(ref stored, null, start, start.AddMinutes(30), m_holder);
			again.Show();
			Application.DoEvents();
			Assert.True(TestSupport.Get<RadioButton>(again, "weeklyRB").Checked);
			Assert.Equal(2, TestSupport.Get<NumericUpDown>(again, "weeklyIntervalNB").Value);
			Assert.True(TestSupport.Get<CheckBox>(again, "weeklyWedChk").Checked);
			Assert.False(TestSupport.Get<CheckBox>(again, "weeklyFriChk").Checked);
			Assert.Equal(5, TestSupport.Get<NumericUpDown>(again, "occurrencesNB").Value);
			again.Dispose();
			dialog.Dispose();
		}

		/// <summary>
		/// bob already has Create's appointment at this start, so a new row of bob's at the same
		/// start conflicts with it.
		/// </summary>
		[Fact]
		public void AConflictingAppointmentIsReportedWhenTheCheckIsOnAndSavedWhenItIsOff()
		{
			DataRow first = Create("bob");
			DataRow other = NewRow((DateTime)first["Start Time"], 2);
			NewAppointment dialog = Open(other, true);
			// A dialog opened for a new row starts with the conflict check ticked.
			Assert.True(TestSupport.Get<CheckBox>(dialog, "checkBox_CheckConflicts").Checked);
			Assert.Contains("bob has a conflict with this appointment.", Update(dialog));
			// m_CancelClose set keeps the dialog open, and the subject still at "" shows nothing
			// was written to the row.
			Assert.True(TestSupport.Get<bool>(dialog, "m_CancelClose"));
			Assert.Equal("", other["Subject"]);

			// With the check off, the same open dialog saves on the next Update.
			TestSupport.Get<CheckBox>(dialog, "checkBox_CheckConflicts").Checked = false;
			TestSupport.Get<TextBox>(dialog, "textBox_Subject").Text = "Overlap";
			Assert.Equal("", Update(dialog));
			Assert.Equal("Overlap", other["Subject"]);
			// Bob has both appointments now, and no attendee row was added twice.
			Assert.Equal(2, Calendar.Select("[Users ID] = 2").Length);
			Assert.Equal(3, Calendar.Select().Length);
		}

		/// <summary>
		/// dave, user 4, is in Master Users but not in Users. The refusal keeps the dialog open,
		/// writes no subject and adds no attendee rows.
		/// </summary>
		[Fact]
		public void AnOrganizerOutsideTheUsersPermittedListCannotUpdate()
		{
			DataRow row = NewRow(m_start, 4);
			NewAppointment dialog = Open(row, true);
			TestSupport.Get<TextBox>(dialog, "textBox_Subject").Text = "Secret";
			Assert.Contains("You do not have permission to schedule appointments with dave as the organizer.", Update(dialog));
			Assert.True(TestSupport.Get<bool>(dialog, "m_CancelClose"));
			Assert.Equal("", row["Subject"]);
			Assert.Single(Calendar.Select());
			dialog.Dispose();
		}

		/// <summary>
		/// Goes through the calendar window: newButton_Click opens NewCalendarItem, whose
		/// appointment button opens NewAppointment for a new row.
		/// </summary>
		[Fact]
		public void ARejectedUpdateKeepsANewPersonalAppointmentOpenAndACorrectOneSavesIt()
		{
			OctopusCalendar calendar = new OctopusCalendar();
			TestSupport.Set(calendar, "m_dataSetHolder", m_holder);
			// The calendar window's own table of appointments. It must hold nothing while the
			// rejected dialog is open, and the saved row afterwards.
			DataTable shown = TestSupport.Get<MasterCalendarDS>(calendar, "masterCalendarDS1").MasterCalendar;
			// Update is pressed from timer ticks, as a click comes, through the dialog's message loop.
			Timer press = new Timer();
			int presses = 0;
			bool openAfterRejection = false;
			int shownAfterRejection = -1;
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				// BeginInvoke posts the click to the message queue, so it runs after this handler
				// returns, once the chooser's loop is running.
				if (form is NewCalendarItem)
					form.BeginInvoke((MethodInvoker)TestSupport.Get<Button>(form, "appointmentButton").PerformClick);
				if (!(form is NewAppointment))
					return form is NewCalendarItem;
				// End 21:00 before start 22:00, Update; then end 23:00 and Update again.
				TestSupport.Get<TextBox>(form, "textBox_Subject").Text = "Review";
				TestSupport.Get<TextBox>(form, "textBox_StartTime").Text = DateTime.Today.AddHours(22).ToString();
				TestSupport.Get<TextBox>(form, "textBox_EndTime").Text = DateTime.Today.AddHours(21).ToString();
				// Each tick stops the timer first, so no further tick fires while PerformClick
				// runs the Update handler and its message box.
				press.Tick += delegate
				{
					press.Stop();
					// The second tick records what the rejection left (dialog visibility and shown
					// row count), then sets the end to 23:00 before pressing again.
					if (++presses == 2)
					{
						openAfterRejection = form.Visible;
						shownAfterRejection = shown.Rows.Count;
						TestSupport.Get<TextBox>(form, "textBox_EndTime").Text = DateTime.Today.AddHours(23).ToString();
					}
					TestSupport.Get<Button>(form, "updateBTN").PerformClick();
					// The timer is restarted only after the first press, which gives exactly two
					// presses.
					if (presses == 1)
						press.Start();
				};
				press.Start();
				return true;
			}))
			{
				TestSupport.Call(calendar, "newButton_Click", null, EventArgs.Empty);
				// The message from the first press, where 21:00 ends before the 22:00 start.
				Assert.Contains("End time cannot be before start time.", w.All);
			}
			press.Dispose();
			Assert.True(openAfterRejection);
			Assert.Equal(0, shownAfterRejection);
			DataRow saved = Assert.Single(Calendar.Select());
			Assert.Equal("Review", saved["Subject"]);
			// 23:00 minus 22:00 gives the saved duration of 60 minutes.
			Assert.Equal(60, Convert.ToInt32(saved["Duration"]));
			Assert.Equal("Review", Assert.Single(shown.Select())["Subject"]);
			calendar.Dispose();
		}

		/// <summary>
		/// Starts from tomorrow, so on a Monday it returns the Monday a week later, never today.
		/// The result is always 1 to 7 days ahead, at midnight.
		/// </summary>
		private static DateTime NextMonday()
		{
			DateTime day = DateTime.Today.AddDays(1);
			while (day.DayOfWeek != DayOfWeek.Monday)
				day = day.AddDays(1);
			return day;
		}

		/// <summary>Alice (user 1) creates an appointment with the given attendees.</summary>
		private DataRow Create(params string[] attendees)
		{
			// Alice, user 1, is the creator. Each name is chosen in the combo by its row index in
			// m_AttendeeUserTable, which relies on the combo listing that table in row order.
			DataRow row = NewRow(m_start, 1);
			NewAppointment dialog = Open(row, true);
			TestSupport.Get<TextBox>(dialog, "textBox_Subject").Text = "Kickoff";
			ComboBox choice = TestSupport.Get<ComboBox>(dialog, "comboBox_Attendees");
			DataTable users = TestSupport.Get<DataTable>(dialog, "m_AttendeeUserTable");
			foreach (string name in attendees)
			{
				// Select(...)[0] throws IndexOutOfRangeException for a name that is not in the
				// table.
				choice.SelectedIndex = users.Rows.IndexOf(users.Select("[User Name] = '" + name + "'")[0]);
				TestSupport.Call(dialog, "button_Add_Click", null, EventArgs.Empty);
			}
			// A message on Update fails the calling test here, before it checks anything else.
			Assert.Equal("", Update(dialog));
			return row;
		}

		private DataRow NewRow(DateTime start, long userID)
		{
			// Licenses ID 10 matches the license in Holder's settings. Subject starts as "", so a
			// refused Update can be seen to have written nothing.
			return TestSupport.AddRow(m_holder.dataSetProspector, "Calendar", "Licenses ID", 10L, "Customers ID", 1L, "Users ID", userID,
				"Start Time", start, "Duration", 30, "Subject", "", "Location", "", "All Day Event", false, "Send Email", false);
		}

		private NewAppointment Open(DataRow row, bool isNew)
		{
			// Show and then DoEvents let the form's load run and fill the controls before the test
			// reads them.
			NewAppointment dialog = new NewAppointment(ref row, isNew, m_holder);
			dialog.Show();
			Application.DoEvents();
			return dialog;
		}

		/// <summary>Selects an attendee in the dialog's grid.</summary>
		private static void Select(NewAppointment dialog, string user)
		{
			DataView attendees = TestSupport.Get<DataView>(dialog, "dataView1");
			// If the user is not listed, no row is selected; if two rows carry the user, the last
			// one wins.
			for (int i = 0; i < attendees.Count; i++)
			{
				if ((string)attendees[i]["User"] == user)
					TestSupport.Get<DataGrid>(dialog, "dataGrid1").CurrentRowIndex = i;
			}
		}

		/// <summary>Presses Update and returns the messages it shows; the dialog is closed.</summary>
		private static string Update(NewAppointment dialog)
		{
			// A watcher with no handler records every dialog that opens while Update runs.
			using (DialogWatcher w = new DialogWatcher())
			{
				TestSupport.Call(dialog, "button1_Click", null, EventArgs.Empty);
				// When messages appear, the dialog is returned undisposed, so a test can change it
				// and press Update again.
				if (w.Dialogs.Count > 0)
					return w.All;
			}
			dialog.Dispose();
			return "";
		}

		/// <summary>Users alice, bob and carol; dave is known but outside the user's permitted list.</summary>
		private static Prospector.dataSetHolderType Holder()
		{
			Prospector.dataSetHolderType h = new Prospector.dataSetHolderType();
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			h.dataSetProspector = ds;
			StoredSettings ss = new StoredSettings();
			StoredSettings.settingsRow s = ss.settings.NewsettingsRow();
			// Each bool, string, long and int column gets false, "" or 0; columns of other types
			// keep what the new row has.
			foreach (DataColumn c in ss.settings.Columns)
			{
				if (c.DataType == typeof(bool)) s[c] = false;
				else if (c.DataType == typeof(string)) s[c] = "";
				else if (c.DataType == typeof(long) || c.DataType == typeof(int)) s[c] = 0;
			}
			// User 1 (alice) is logged in, and license 10 is the one NewRow uses.
			s.UserID = 1;
			s.LicenseID = 10;
			ss.settings.AddsettingsRow(s);
			h.settings = s;
			QualaDorDS q = new QualaDorDS();
			QualaDorDS.QualaDorRow qr = q.QualaDor.NewQualaDorRow();
			qr.Registered = true;
			qr.UserType = 2;
			q.QualaDor.AddQualaDorRow(qr);
			h.qualaDor = qr;
			string[] names = { "alice", "bob", "carol", "dave" };
			for (int i = 0; i < names.Length; i++)
			{
				// dave is left out of Users but added to Master Users, so he is a known name but
				// is refused as organizer.
				if (names[i] != "dave")
					TestSupport.AddRow(ds, "Users", "ID", (long)i + 1, "User Name", names[i]);
				TestSupport.AddRow(ds, "Master Users", "ID", (long)i + 1, "User Name", names[i], "Licenses ID", 10L);
			}
			TestSupport.AddRow(ds, "Customers", "Name", "Acme", "Licenses ID", 10L);
			return h;
		}
	}
}
