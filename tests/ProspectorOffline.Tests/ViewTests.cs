/*
 * Drives the main window through its views on the UI thread. WriteData writes a known data set
 * through a separate main window and the program's own writer, and ShowMain opens a new window
 * that reads it. A test then clicks buttons or Actions menu items, and AssertShown checks that
 * only the expected entry of s_views is visible before running a check on that view. Pump runs the
 * message loop after each action so that handlers and layout finish. Each test runs inside a
 * DialogWatcher, which records every dialog that opens so the test can check their count or types,
 * and CloseMain closes the window in a finally block.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The seven views of the main window, shown by the navigation buttons and the Actions menu,
	/// their rows, the detail forms their rows open, and the web search.
	/// </summary>
	[Collection("Program")]
	public class ViewTests
	{
		/// <summary>
		/// Every view control the main window switches between; AssertShown requires exactly one of
		/// them to be visible. frmMain1 is the browser view that the search box fills.
		/// </summary>
		private static readonly string[] s_views = { "qualaDor1", "calTasks1", "contactGUI1", "prospectsForm1", "cases1", "emailControl1", "octopusCalendar1", "frmMain1" };

		[Fact]
		public void EachNavigationButtonAndActionsItemShowsItsViewWithTheRowsOfTheData()
		{
			// Customer service on and a full licence, so the opportunities and cases views are
			// available and list rows.
			WriteData(true, false);
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					// Button, Actions item, view, and what the view lists of the data.
					object[][] navigation =
					{
						new object[] { "button3", "homeToolStripMenuItem", "qualaDor1", (Action<Control>)(v => Assert.Equal("Ann Lee", TestSupport.Get<Label>(v, "labelName").Text)) },
						new object[] { "button7", "emailToolStripMenuItem", "emailControl1", (Action<Control>)(v => Assert.Equal(new[] { "Offer" }, Column(v, "dataGridViewEmails", "Subject"))) },
						new object[] { "button5", "todayToolStripMenuItem", "calTasks1", (Action<Control>)(v =>
						{
							Assert.Equal(new[] { "Call Bo" }, Column(v, "dataGridViewTasks", "Description"));
							Assert.Equal(new[] { "Review" }, Column(v, "dataGridViewAppointments", "Subject"));
						}) },
						new object[] { "button2", "contactsToolStripMenuItem", "contactGUI1", (Action<Control>)(v =>
						{
							Assert.Equal(new[] { "Acme" }, Column(v, "dataGridViewAccounts", "Name"));
							Assert.Equal(new[] { "Lee" }, Column(v, "dataGridViewContacts", "Last Name"));
						}) },
						new object[] { "button1", "opportunitiesToolStripMenuItem", "prospectsForm1", (Action<Control>)(v => Assert.Equal(new[] { "Big deal" }, Column(v, "dataGridViewOrders", "Comments"))) },
						new object[] { "button6", "casesToolStripMenuItem", "cases1", (Action<Control>)(v => Assert.Equal(new[] { "Broken pump" }, Column(v, "dataGridViewCases", "Comments"))) },
						new object[] { "button4", "calendarToolStripMenuItem", "octopusCalendar1", (Action<Control>)(v =>
						{
							MasterCalendarDS.MasterCalendarDataTable appointments = TestSupport.Get<MasterCalendarDS>(v, "masterCalendarDS1").MasterCalendar;
							// Only today's appointment of user 7 reaches the calendar's table, so
							// Single finds exactly one row.
							Assert.Equal("Review", Assert.Single(appointments.Select())["Subject"]);
							// The calendar uses a DataGrid, which the Column helper cannot read,
							// so its binding and rows are checked against the data sets
							// themselves.
							Assert.Same(appointments.DefaultView, TestSupport.Get<DataGrid>(v, "dataGridViewAppointments").DataSource);
							Assert.Equal("Call Bo", Assert.Single(TestSupport.Get<MessageDS>(v, "messageDS1").Message.Select())["Description"]);
						}) },
					};

					// The first pass clicks each button in table order. The check lambdas hold
					// what WriteData makes visible: for example only task 1 of the three tasks,
					// because task 2 belongs to user 8 and task 3 is dated tomorrow.
					foreach (object[] nav in navigation)
					{
						TestSupport.Get<Button>(prospector, (string)nav[0]).PerformClick();
						AssertShown(prospector, (string)nav[2], (Action<Control>)nav[3]);
					}
					// The menu in the other order, so each item changes the view.
					for (int i = navigation.Length - 1; i >= 0; i--)
					{
						// The second pass runs the Actions menu items over the same table in
						// reverse order, checking the same view and rows for each item.
						TestSupport.Get<ToolStripMenuItem>(prospector, (string)navigation[i][1]).PerformClick();
						AssertShown(prospector, (string)navigation[i][2], (Action<Control>)navigation[i][3]);
					}
					// Switching views must not open any dialog at all.
					Assert.Empty(dialogs.Dialogs);
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void ADoubleClickOnARowOpensItsDetailForm()
		{
			WriteData(true, false);
			// A detail form's own loading is not this job: a failure there is kept from ending the
			// program (Mono's default), so the form still opens and closes here.
			ThreadExceptionEventHandler keep = (sender, e) => { };
			// Removed again in the finally block, so only this test swallows exceptions raised
			// while a detail form loads.
			Application.ThreadException += keep;
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					// Views are fetched once up front; each grid is looked up in the view that
					// owns it, and Show makes that view visible before its grid is double-clicked.
					Control today = TestSupport.Get<Control>(prospector, "calTasks1");
					Control contacts = TestSupport.Get<Control>(prospector, "contactGUI1");
					Control emails = TestSupport.Get<Control>(prospector, "emailControl1");
					Control calendar = TestSupport.Get<Control>(prospector, "octopusCalendar1");
					// Shows the view first, so its grid is bound and has a row 0 for DoubleClick
					// to select.
					Show(prospector, "button5");
					DoubleClick(today, "dataGridViewTasks");
					DoubleClick(today, "dataGridViewAppointments");
					Show(prospector, "button2");
					DoubleClick(contacts, "dataGridViewAccounts");
					DoubleClick(contacts, "dataGridViewContacts");
					Show(prospector, "button1");
					DoubleClick(TestSupport.Get<Control>(prospector, "prospectsForm1"), "dataGridViewOrders");
					Show(prospector, "button6");
					DoubleClick(TestSupport.Get<Control>(prospector, "cases1"), "dataGridViewCases");
					Show(prospector, "button7");
					DoubleClick(emails, "dataGridViewEmails");
					Show(prospector, "button4");
					// A DataGrid has no cell double-click event, so its OnDoubleClick is called
					// through TestSupport.Call instead of DoubleClick.
					TestSupport.Call(TestSupport.Get<DataGrid>(calendar, "dataGridViewAppointments"), "OnDoubleClick", EventArgs.Empty);

					// Dialogs are recorded in opening order, so the expected types follow the
					// double-clicks: today's task and appointment, account, contact, order, case,
					// e-mail, then calendar appointment.
					Type[] opened = dialogs.Dialogs.ConvertAll(d => d.GetType()).ToArray();
					// The task of an account opens the account, the e-mail of a contact the contact.
					Assert.Equal(new[] { typeof(CompanyPage), typeof(NewAppointment), typeof(CompanyPage), typeof(Person),
						typeof(OrderDetail), typeof(CaseDetails), typeof(Person), typeof(NewAppointment) }, opened);
				}
				finally
				{
					Application.ThreadException -= keep;
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void TheSearchBoxSendsItsTextToTheBrowserView()
		{
			WriteData(true, false);
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					ToolStripTextBox search = TestSupport.Get<ToolStripTextBox>(prospector, "toolStripTextBox1");
					search.Text = "pump parts";

					// A key other than Enter must not navigate, so the browser view stays hidden.
					TestSupport.Call(search, "OnKeyDown", new KeyEventArgs(Keys.P));
					Assert.False(TestSupport.Get<Control>(prospector, "frmMain1").Visible);

					// Enter sends the text: the address label starts with a search URL that
					// carries the query exactly as typed, space included.
					TestSupport.Call(search, "OnKeyDown", new KeyEventArgs(Keys.Enter));
					AssertShown(prospector, "frmMain1", browser =>
						Assert.StartsWith("http://www.google.com/custom?domains=www.crmsite.example&q=pump parts&", TestSupport.Get<Label>(browser, "m_addressLabel").Text));
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		/// <summary>
		/// The Calendar view's first showing lays out the day's appointment and task, and a click into
		/// its lists on a day with nothing (the list taking the focus) is harmless.
		/// </summary>
		[Fact]
		public void TheCalendarViewLaysOutTheDaysRowsAndItsEmptyListsTakeTheFocus()
		{
			WriteData(true, false);
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					// The first showing of the calendar lays out the rows of WriteData's date.
					Show(prospector, "button4");
					Control calendar = TestSupport.Get<Control>(prospector, "octopusCalendar1");
					string[] grids = { "dataGridViewAppointments", "dataGridViewTasks" };
					foreach (string name in grids)
						Assert.False(TestSupport.Get<DataGrid>(calendar, name).GetCellBounds(0, 1).IsEmpty, name);
					// Two days ahead WriteData has no task or appointment (task 3 is only one day
					// ahead), so both grids are empty when clicked.
					TestSupport.Get<DateTimePicker>(calendar, "dateTimePicker1").Value = DateTime.Today.AddDays(2);
					foreach (string name in grids)
						TestSupport.ClickInto(TestSupport.Get<DataGrid>(calendar, name));
					Assert.Empty(dialogs.Dialogs);
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void AnEmptyDataSetShowsEmptyViews()
		{
			// No data files, so the window starts from the schema alone and its first start brings
			// up the login.
			TestSupport.ClearData();
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// A first start with the login cancelled: the schema, no rows.
				Prospector prospector = ShowMain();
				try
				{
					// The login is the only dialog; the Single check at the end confirms that no
					// view opened another one.
					Assert.IsType<Login>(Assert.Single(dialogs.Dialogs));
					string[][] grids =
					{
						new[] { "button7", "emailControl1", "dataGridViewEmails" },
						new[] { "button5", "calTasks1", "dataGridViewTasks", "dataGridViewAppointments" },
						new[] { "button2", "contactGUI1", "dataGridViewAccounts", "dataGridViewContacts" },
						new[] { "button1", "prospectsForm1", "dataGridViewOrders" },
						new[] { "button6", "cases1", "dataGridViewCases" },
					};
					foreach (string[] nav in grids)
					{
						Show(prospector, nav[0]);
						AssertShown(prospector, nav[1], view =>
						{
							// Index 0 is the button and index 1 the view; every later entry names
							// a grid that must have no rows.
							for (int i = 2; i < nav.Length; i++)
								Assert.Equal(0, TestSupport.Get<DataGridView>(view, nav[i]).Rows.Count);
						});
					}
					Show(prospector, "button4");
					// The calendar's DataGrid is checked through its data set, as in the
					// navigation test.
					AssertShown(prospector, "octopusCalendar1", view => Assert.Equal(0, TestSupport.Get<MasterCalendarDS>(view, "masterCalendarDS1").MasterCalendar.Rows.Count));
					Show(prospector, "button3");
					// With no user data, the home view's name label stays empty.
					AssertShown(prospector, "qualaDor1", view => Assert.Equal("", TestSupport.Get<Label>(view, "labelName").Text));
					Assert.Single(dialogs.Dialogs);
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void OpportunitiesNeedAFullLicenceAndCasesTheCustomerServiceOption()
		{
			// No customer service and a contacts-only licence: both the opportunities and the
			// cases options are off.
			WriteData(false, true);
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					// The buttons for opportunities and cases and their labels are hidden.
					foreach (string hidden in new[] { "button1", "label1", "button6", "label8" })
						Assert.False(TestSupport.Get<Control>(prospector, hidden).Visible, hidden);
					// Menu items are checked through Available, which removes an item from its
					// strip, rather than Visible.
					foreach (string hidden in new[] { "opportunitiesToolStripMenuItem", "productsToolStripMenuItem", "casesToolStripMenuItem", "casesToolStripMenuItem1" })
						Assert.False(TestSupport.Get<ToolStripMenuItem>(prospector, hidden).Available, hidden);
					// Nor do the views list them.
					Control orders = TestSupport.Get<Control>(prospector, "prospectsForm1");
					// The hidden buttons cannot be clicked, so ShowControl is called directly; the
					// view still lists no orders.
					TestSupport.Call(orders, "ShowControl");
					Assert.Empty(Column(orders, "dataGridViewOrders", "Comments"));
					Control cases = TestSupport.Get<Control>(prospector, "cases1");
					TestSupport.Call(cases, "ShowControl");
					Assert.Empty(Column(cases, "dataGridViewCases", "Comments"));
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		#region Helpers

		/// <summary>
		/// The data of user 7 (licence 3): an account with a contact, an opportunity and a case of
		/// the account, today's task and appointment, an archived e-mail of the contact; and rows
		/// the views leave out (another licence's account, another user's and tomorrow's tasks, a
		/// deleted opportunity, a file that is no e-mail). Written with the program's own writer.
		/// </summary>
		private static void WriteData(bool customerService, bool contactsOnly)
		{
			TestSupport.ClearData();
			using (Prospector writer = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(writer);
				// The schema read must succeed, because every row added below needs its tables.
				Assert.True((bool)TestSupport.Call(writer, "ReadProspectorSchema", TestSupport.DataPath, holder.dataSetProspector));
				holder.settings.UserID = 7;
				holder.settings.LicenseID = 3;
				holder.settings.CustomerService = customerService;
				holder.settings.ContactsOnly = contactsOnly;
				holder.settings.AcceptChanges();
				holder.qualaDor.First_Name = "Ann";
				holder.qualaDor.Last_Name = "Lee";

				DataSet ds = holder.dataSetProspector;
				DateTime today = DateTime.Today;
				TestSupport.AddRow(ds, "Users", "ID", 7L, "User Name", "ann");
				TestSupport.AddRow(ds, "Master Users", "ID", 7L, "User Name", "ann", "Licenses ID", 3L);
				TestSupport.AddRow(ds, "Customers", "ID", 1L, "Name", "Acme", "Licenses ID", 3L);
				// An account under licence 4, which the accounts grid of licence 3 must leave out.
				TestSupport.AddRow(ds, "Customers", "ID", 2L, "Name", "Other licence", "Licenses ID", 4L);
				TestSupport.AddRow(ds, "People", "ID", 1L, "First Name", "Bo", "Last Name", "Lee");
				TestSupport.AddRow(ds, "Customer Contacts", "People ID", 1L, "Customers ID", 1L, "Licenses ID", 3L, "Users ID", 7L, "Private", false);
				// Order 100000 is active and open, while 100001 is deleted and inactive, so the
				// opportunities grid lists one comment.
				TestSupport.AddRow(ds, "Orders", "ID", 100000L, "Customers ID", 1L, "Customer Contacts ID", 1L, "Users ID", 7L, "Licenses ID", 3L,
					"Active", true, "Open", true, "Won", false, "Deleted", false, "Start Date", today, "Last Status Change", today, "Importance", 1, "Comments", "Big deal");
				TestSupport.AddRow(ds, "Orders", "ID", 100001L, "Customers ID", 1L, "Users ID", 7L, "Licenses ID", 3L,
					"Active", false, "Open", false, "Won", false, "Deleted", true, "Start Date", today, "Last Status Change", today, "Importance", 1, "Comments", "Deleted deal");
				TestSupport.AddRow(ds, "Cases", "ID", 100000L, "Customers ID", 1L, "Users ID", 7L, "Licenses ID", 3L,
					"Status", 1, "Start Date", today, "Last Status Change", today, "Importance", 2, "Comments", "Broken pump");
				// Task 1 belongs to customer 1, so its double-click opens CompanyPage, the first
				// type the double-click test expects.
				TestSupport.AddRow(ds, "Tasks", "ID", 1L, "Date", today.AddHours(9), "Users ID", 7L, "Licenses ID", 3L, "Completed", false, "Description", "Call Bo", "Customers ID", 1L,
					"Sender ID", 7L, "Send Email", false);
				TestSupport.AddRow(ds, "Tasks", "ID", 2L, "Date", today.AddHours(9), "Users ID", 8L, "Licenses ID", 3L, "Completed", false, "Description", "Another user's");
				TestSupport.AddRow(ds, "Tasks", "ID", 3L, "Date", today.AddDays(1), "Users ID", 7L, "Licenses ID", 3L, "Completed", false, "Description", "Tomorrow's");
				TestSupport.AddRow(ds, "Calendar", "ID", 1L, "Start Time", today.AddHours(10), "Duration", 60, "All Day Event", false,
					"Subject", "Review", "Location", "Room 1", "Users ID", 7L, "Licenses ID", 3L, "Customers ID", 1L, "Organizer ID", 1L, "Send Email", false);
				// Attachment 1 is an e-mail of customer contact 1, so the e-mail view lists it and
				// its double-click opens Person. Attachment 2 is not an e-mail and is left out.
				TestSupport.AddRow(ds, "Attachments", "ID", 1L, "Email", true, "FileDate", today, "FileName", "offer.eml", "FileSize", 10L, "ZipFileSize", 10L, "ZipFileSizeOnDisk", 4096L, "Subject", "Offer",
					"Sender", "bo@acme.example", "Recipient", "ann@example.org", "Licenses ID", 3L, "Customer Contacts ID", 1L, "Customers ID", 1L);
				TestSupport.AddRow(ds, "Attachments", "ID", 2L, "Email", false, "FileDate", today, "FileName", "price.xls", "FileSize", 10L, "ZipFileSize", 10L, "ZipFileSizeOnDisk", 4096L, "Subject", "Price list", "Licenses ID", 3L, "Customers ID", 1L);
				// Writes the data files that the window opened by ShowMain reads when it starts.
				writer.WriteXMLFiles();
			}
		}

		/// <summary>The main window shown as Main runs it (call inside a DialogWatcher).</summary>
		private static Prospector ShowMain()
		{
			Prospector prospector = TestSupport.NewProspector();
			prospector.Show();
			// Shown without a message loop of its own, so Pump lets queued start-up messages run
			// before the test reads any control.
			Pump();
			return prospector;
		}

		/// <summary>Closes a main window without the exit sync.</summary>
		private static void CloseMain(Prospector prospector)
		{
			// Returns early if the window is already disposed, so every finally block can call it.
			if (prospector.IsDisposed)
				return;
			// Set before Close, so closing skips the exit sync.
			prospector.TerminateApp = true;
			prospector.Close();
			prospector.Dispose();
		}

		private static void Pump()
		{
			// Ten rounds of DoEvents with 20 ms pauses, about 200 ms in all, give posted messages
			// and timers time to run.
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		private static void Show(Prospector prospector, string button)
		{
			TestSupport.Get<Button>(prospector, button).PerformClick();
			Pump();
		}

		/// <summary>The view is the one shown, the others are hidden, and it lists what check expects.</summary>
		private static void AssertShown(Prospector prospector, string view, Action<Control> check)
		{
			Pump();
			foreach (string name in s_views)
				Assert.True(TestSupport.Get<Control>(prospector, name).Visible == (name == view), name + " shown instead of " + view);
			check(TestSupport.Get<Control>(prospector, view));
		}

		/// <summary>A column of the rows a view's grid shows.</summary>
		private static string[] Column(Control view, string grid, string column)
		{
			DataGridView dgView = TestSupport.Get<DataGridView>(view, grid);
			// One entry for each grid row. Values are read by column name from the bound
			// DataRowView, so hidden columns can be checked too, and DBNull becomes an empty
			// string.
			string[] values = new string[dgView.Rows.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = Convert.ToString(((DataRowView)dgView.Rows[i].DataBoundItem)[column]);
			return values;
		}

		/// <summary>A double-click on the first row of a view's grid.</summary>
		private static void DoubleClick(Control view, string grid)
		{
			DataGridView dgView = TestSupport.Get<DataGridView>(view, grid);
			int column = 0;
			// Skips hidden leading columns, because a DataGridView refuses an invisible cell as
			// CurrentCell.
			while (!dgView.Columns[column].Visible)
				column++;
			// The current cell is set first, so a handler that reads the current row sees row 0.
			dgView.CurrentCell = dgView.Rows[0].Cells[column];
			TestSupport.Call(dgView, "OnCellDoubleClick", new DataGridViewCellEventArgs(column, 0));
		}

		#endregion
	}
}
