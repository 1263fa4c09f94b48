/*
 * Builds an in-memory holder over the program's schema and makes contacts through the NewContact
 * dialog. It then opens the contact page Person, calls its private handlers and edits its typed
 * data sets, and checks what reaches the holder's tables. Some of the page's edits reach the
 * holder only when the page is closed, so tests that keep a page open close it in finally blocks.
 * DialogWatcher handlers fill in or answer the dialogs that the page and NewContact open, and
 * Answer replies to message boxes. Each test makes its own holder, so the tests share no rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The contact page (Person), the new-contact dialog that leads to it, and what the page
	/// adds, deletes and writes back: interactions, tasks, appointments and the attachment list.
	/// </summary>
	[Collection("Program")]
	public class ContactPageTests
	{
		[Fact]
		public void NewContactWithANewAccountIsCreatedAndItsPageOpens()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			NewContact dialog = null;
			string pageCaption = null;
			// The handler fills in and submits the contact dialog, then reads the caption of the
			// contact page that follows and closes it.
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				if (form is NewContact)
				{
					dialog = (NewContact)form;
					TestSupport.Get<TextBox>(form, "textBox_FirstName").Text = "Ann";
					TestSupport.Get<TextBox>(form, "textBox_LastName").Text = "Lee";
					TestSupport.Get<ComboBox>(form, "comboBox_Account").Text = "New Co";
					TestSupport.Get<ComboBox>(form, "comboBox_Location").Text = "HQ";
					TestSupport.Get<TextBox>(form, "textBox_City").Text = "Town";
					TestSupport.Get<Button>(form, "button1").PerformClick();
					return true;
				}
				if (form is Person)
				{
					pageCaption = form.Text;
					form.Close();
					return true;
				}
				return false;
			}))
			{
				// "Cat1" is the category the new contact is expected to get.
				GlobalFunctions.NewContact(h, 0L, "Cat1");
			}

			Assert.NotNull(dialog);
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("Ann Lee", pageCaption);
			// The Customer Contacts row and the People row share the ID held in m_PeopleID.
			DataRow contact = ds.Tables["Customer Contacts"].Rows.Find(dialog.m_PeopleID);
			Assert.Equal("Cat1", contact["Categories"]);
			Assert.Equal(dialog.m_CustomerID, (long)contact["Customers ID"]);
			Assert.Equal("New Co", ds.Tables["Customers"].Rows.Find(dialog.m_CustomerID)["Name"]);
			DataRow person = ds.Tables["People"].Rows.Find(dialog.m_PeopleID);
			Assert.Equal("Lee", person["Last Name"]);
			// The city is stored on the Locations row that the person's Business Address points
			// to.
			Assert.Equal("Town", ds.Tables["Locations"].Rows.Find(person["Business Address"])["City"]);
			DataRow site = ds.Tables["Customer Locations"].Rows.Find(dialog.m_CustomerLocationID);
			Assert.Equal("HQ", site["Name"]);
			Assert.Equal(dialog.m_CustomerID, (long)site["Customers ID"]);
		}

		/// <summary>
		/// A first name with no last name is refused. The dialog stays shown with DialogResult None
		/// and adds no People or Customer Contacts row.
		/// </summary>
		[Fact]
		public void AnEmptyLastNameIsRefusedWithItsMessage()
		{
			Prospector.dataSetHolderType h = Holder();
			NewContact dialog = new NewContact(0, h, 0, "");
			try
			{
				dialog.Show();
				Application.DoEvents();
				TestSupport.Get<TextBox>(dialog, "textBox_FirstName").Text = "NoLast";
				using (DialogWatcher w = new DialogWatcher())
				{
					TestSupport.Call(dialog, "button1_Click", null, EventArgs.Empty);
					Assert.Contains("Name cannot be blank.", w.All);
				}
				Assert.Equal(DialogResult.None, dialog.DialogResult);
				Assert.True(dialog.Visible);
				Assert.Equal(0, h.dataSetProspector.Tables["People"].Rows.Count);
				Assert.Equal(0, h.dataSetProspector.Tables["Customer Contacts"].Rows.Count);
			}
			finally
			{
				dialog.Dispose();
			}
		}

		[Fact]
		public void InteractionsAndTasksAddedOnThePageAreWrittenBackWhenItCloses()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			Person page = Open(h, peopleID, 0);

			TestSupport.Get<TextBox>(page, "textBox_Interactions").Text = "Called";
			TestSupport.Call(page, "button_AddInteraction_Click", null, EventArgs.Empty);
			TestSupport.Get<TextBox>(page, "textBox_NewTask").Text = "Do it";
			TestSupport.Call(page, "buttonAddTask_Click", null, EventArgs.Empty);

			// The task is written to the holder at once, with the contact's ID, before the page
			// closes.
			DataRow task = Assert.Single(ds.Tables["Tasks"].Select());
			Assert.Equal("Do it", task["Description"]);
			Assert.Equal(peopleID, (long)task["Customer Contacts ID"]);
			Assert.Equal("Called", Assert.Single(ds.Tables["Prospect Conversations"].Select())["Conversation"]);

			// The user edits the grids: the interaction's text, and ticks the task completed
			// (the grid's current cell on the task's description, as after a click in the row).
			TestSupport.Get<DataGrid>(page, "dataGrid_Tasks").CurrentCell = new DataGridCell(0, 4);
			TestSupport.Get<ProspectConversationDS>(page, "prospectConversationDS1").Conversations[0].Conversation = "Called back";
			TestSupport.Get<TasksDS>(page, "tasksDS1").Tasks[0].Completed = true;
			// Closing writes back the edited text and the completed flag, and adds a "Task
			// complete: " interaction for the same contact. Sorting by ID puts the original
			// interaction first.
			page.Close();
			Application.DoEvents();

			Assert.True((bool)task["Completed"]);
			DataRow[] conversations = ds.Tables["Prospect Conversations"].Select("", "ID");
			Assert.Equal(new object[] { "Called back", "Task complete: Do it" }, Array.ConvertAll(conversations, r => r["Conversation"]));
			Assert.Equal(peopleID, (long)conversations[1]["Customer Contacts ID"]);
		}

		/// <summary>A completed task standing first in the list stays completed when the page closes, with or without a click into the list.</summary>
		[Fact]
		public void ACompletedFirstTaskStaysCompletedWhenThePageCloses()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			DataRow task = TestSupport.AddRow(ds, "Tasks", "Licenses ID", 1L, "Customer Contacts ID", peopleID, "Users ID", 1L, "Sender ID", 1L,
				"Date", DateTime.Today, "Description", "Call Ann", "Completed", true, "Send Email", false);
			// Runs once without and once with a click into the task grid. Either way the task
			// stays completed and no "Task complete" interaction is added.
			foreach (bool click in new bool[] { false, true })
			{
				Person page = Open(h, peopleID, 0);
				if (click)
					TestSupport.ClickInto(TestSupport.Get<DataGrid>(page, "dataGrid_Tasks"));
				page.Close();
				Application.DoEvents();
				Assert.True((bool)task["Completed"], "clicked: " + click);
			}
			Assert.Empty(ds.Tables["Prospect Conversations"].Select());
		}

		[Fact]
		public void DeletingAnInteractionAndATaskAsksFirstThenDeletesThemFromTheData()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			TestSupport.AddRow(ds, "Prospect Conversations", "Licenses ID", 1L, "Customer Contacts ID", peopleID, "Users ID", 1L,
				"Conversation Date", DateTime.Now, "Conversation", "Met");
			TestSupport.AddRow(ds, "Tasks", "Licenses ID", 1L, "Customer Contacts ID", peopleID, "Users ID", 1L, "Sender ID", 1L,
				"Date", DateTime.Today, "Description", "Send offer", "Completed", false, "Send Email", false);
			Person page = Open(h, peopleID, 0);
			try
			{
				// Both confirmations are answered Yes, and two dialogs seen means each delete
				// asked once.
				using (DialogWatcher w = new DialogWatcher(form => Answer(form, DialogResult.Yes)))
				{
					TestSupport.Get<DataGrid>(page, "dataGrid_Interactions").CurrentRowIndex = 0;
					TestSupport.Call(page, "button3_Click", null, EventArgs.Empty);
					TestSupport.Get<DataGrid>(page, "dataGrid_Tasks").CurrentRowIndex = 0;
					TestSupport.Call(page, "buttonDeleteTask_Click", null, EventArgs.Empty);
					Assert.Equal(2, w.Dialogs.Count);
				}
				// The rows are gone from the holder's tables and from the page's own data sets.
				Assert.Empty(ds.Tables["Prospect Conversations"].Select());
				Assert.Empty(ds.Tables["Tasks"].Select());
				Assert.Empty(TestSupport.Get<ProspectConversationDS>(page, "prospectConversationDS1").Conversations.Select());
				Assert.Empty(TestSupport.Get<TasksDS>(page, "tasksDS1").Tasks.Select());
			}
			finally
			{
				page.Close();
				page.Dispose();
			}
		}

		[Fact]
		public void AnAppointmentAddedOnThePageIsKeptWhenItsDialogIsUpdatedAndDroppedWhenCancelled()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			Person page = Open(h, peopleID, 5);
			try
			{
				// The handler types a subject and presses Update, so the new row is saved and tied
				// to the contact.
				using (DialogWatcher w = new DialogWatcher(form =>
				{
					if (!(form is NewAppointment))
						return false;
					TestSupport.Get<TextBox>(form, "textBox_Subject").Text = "Visit";
					TestSupport.Get<Button>(form, "updateBTN").PerformClick();
					return true;
				}))
				{
					TestSupport.Call(page, "button_AddCalendar_Click", null, EventArgs.Empty);
				}
				DataRow appointment = Assert.Single(ds.Tables["Calendar"].Select());
				Assert.Equal("Visit", appointment["Subject"]);
				Assert.Equal(peopleID, (long)appointment["Customer Contacts ID"]);
				Assert.Equal("Visit", Assert.Single(TestSupport.Get<CalendarDS>(page, "calendarDS1").Calendar.Select())["Subject"]);

				// Cancel leaves no row behind.
				using (DialogWatcher w = new DialogWatcher())
				{
					TestSupport.Call(page, "button_AddCalendar_Click", null, EventArgs.Empty);
				}
				Assert.Single(ds.Tables["Calendar"].Select());
				Assert.Single(TestSupport.Get<CalendarDS>(page, "calendarDS1").Calendar.Select());
			}
			finally
			{
				page.Close();
				page.Dispose();
			}
		}

		[Fact]
		public void ThePageListsTheContactsAttachmentsButNotItsEmailsWithTheServerUsageLine()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			// Category 5 is "Docs" in Holder. The second row is marked as an email.
			TestSupport.AddRow(ds, "Attachments", "FileName", "a.txt", "Licenses ID", 1L, "Customer Contacts ID", peopleID,
				"FileDate", DateTime.Now, "FileSize", 10L, "ZipFileName", "x.zip", "ZipFileSize", 5L, "ZipFileSizeOnDisk", 4096L,
				"Email", false, "Attachment Categories ID", 5L);
			TestSupport.AddRow(ds, "Attachments", "FileName", "mail.msg", "Licenses ID", 1L, "Customer Contacts ID", peopleID,
				"FileDate", DateTime.Now, "FileSize", 10L, "ZipFileName", "y.zip", "ZipFileSize", 5L, "ZipFileSizeOnDisk", 4096L,
				"Email", true);
			Person page = Open(h, peopleID, 0);
			try
			{
				// Only the attachment that is not an email is listed, with its category name
				// looked up.
				AttachmentsDS.AttachmentsRow listed = (AttachmentsDS.AttachmentsRow)Assert.Single(TestSupport.Get<AttachmentsDS>(page, "attachmentsDS1").Attachments.Select());
				Assert.Equal("a.txt", listed.FileName);
				Assert.Equal("Docs", listed.Category);
				Label stats = TestSupport.Get<Label>(page, "label_AttachmentStats");
				// From Holder, 950,000 bytes used of 1,000,000 gives 95.00% utilization.
				Assert.Equal("Server Space = " + 1000000L.ToString("N0") + " bytes, Used = " + 950000L.ToString("N0")
					+ " bytes, Utilization = " + 95.0.ToString("N2") + "%", stats.Text);
				// Over 90% used shows in red.
				Assert.Equal(Color.Red, stats.ForeColor);
			}
			finally
			{
				page.Close();
				page.Dispose();
			}
		}

		[Fact]
		public void TheCustomFieldsTabListsTheContactsCustomFieldValue()
		{
			Prospector.dataSetHolderType h = Holder();
			DataSet ds = h.dataSetProspector;
			long peopleID = AddContact(h);
			// Length 2 is the number of decimals the value shows with.
			TestSupport.AddRow(ds, "Custom Field Types", "ID", 1L, "Name", "Budget", "Licenses ID", 1L, "Data Type", 5, "Field Type", 2,
				"Sequence", 1, "Length", 2, "NumLines", 1);
			TestSupport.AddRow(ds, "Custom Field Data", "Custom Field Types ID", 1L, "Customer Contacts ID", peopleID, "Licenses ID", 1L, "Data", "1234.5");
			Person page = Open(h, peopleID, 1);
			try
			{
				CustomFieldsDS.CustomFieldsRow listed = (CustomFieldsDS.CustomFieldsRow)Assert.Single(TestSupport.Get<CustomFieldsDS>(page, "customFieldsDS1").CustomFields.Select());
				Assert.Equal("Budget", listed.Name);
				// A number shows with its Length decimals, as on the account page.
				Assert.Equal(1234.5m.ToString("N2"), listed.Data);
			}
			finally
			{
				page.Close();
				page.Dispose();
			}
		}

		private static bool Answer(Form form, DialogResult answer)
		{
			// Only message boxes are answered. Any other form makes it return false, so the
			// watcher's handler leaves that form alone.
			if (form.GetType().Name != "MessageBoxForm")
				return false;
			form.DialogResult = answer;
			return true;
		}

		/// <summary>A click into an empty list of the page (the list taking the focus) is harmless.</summary>
		[Fact]
		public void EmptyListsTakeTheFocus()
		{
			Prospector.dataSetHolderType h = Holder();
			Person page = Open(h, AddContact(h), 0);
			// The test passes if none of the six clicks into empty grids throws.
			foreach (string name in new string[] { "dataGridEmails", "dataGrid_Calendar", "dataGridCustomFields", "dataGrid_Attachments", "dataGrid_Interactions", "dataGrid_Tasks" })
			{
				DataGrid grid = TestSupport.Get<DataGrid>(page, name);
				TestSupport.ClickInto(grid);
			}
			page.Close();
		}

		private static Person Open(Prospector.dataSetHolderType h, long peopleID, int tab)
		{
			// tab picks which tab the page opens on; the tests use 0, 1 and 5.
			Person page = new Person(peopleID, h, tab, 0);
			page.Show();
			Application.DoEvents();
			return page;
		}

		/// <summary>A contact of an existing account, made by the new-contact dialog.</summary>
		private static long AddContact(Prospector.dataSetHolderType h)
		{
			NewContact dialog = new NewContact(0, h, 0, "");
			dialog.Show();
			Application.DoEvents();
			TestSupport.Get<TextBox>(dialog, "textBox_FirstName").Text = "Ann";
			TestSupport.Get<TextBox>(dialog, "textBox_LastName").Text = "Lee";
			// "Existing Co" is the account Holder adds, so the contact is tied to that account.
			TestSupport.Get<ComboBox>(dialog, "comboBox_Account").Text = "Existing Co";
			TestSupport.Call(dialog, "button1_Click", null, EventArgs.Empty);
			dialog.Dispose();
			// m_PeopleID is still read after Dispose, to return the new contact's ID.
			return dialog.m_PeopleID;
		}

		/// <summary>A holder over an empty data set of the program's schema: one user, one account, the attachment server on.</summary>
		private static Prospector.dataSetHolderType Holder()
		{
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			Prospector.dataSetHolderType h = new Prospector.dataSetHolderType();
			h.dataSetProspector = ds;
			StoredSettings ss = new StoredSettings();
			StoredSettings.settingsRow s = ss.settings.NewsettingsRow();
			foreach (DataColumn c in ss.settings.Columns)
				s[c] = Default(c.DataType);
			s.LicenseID = 1;
			s.UserID = 1;
			s.ContactsOnly = true;
			ss.settings.AddsettingsRow(s);
			h.settings = s;
			QualaDorDS q = new QualaDorDS();
			QualaDorDS.QualaDorRow qr = q.QualaDor.NewQualaDorRow();
			foreach (DataColumn c in q.QualaDor.Columns)
				qr[c] = Default(c.DataType);
			qr.UserType = 2;
			q.QualaDor.AddQualaDorRow(qr);
			h.qualaDor = qr;

			// The attachment server is on with room for 1,000,000 bytes, 950,000 of them used: the
			// numbers behind the page's usage line.
			TestSupport.AddRow(ds, "Licenses", "ID", 1L, "Name", "Lic", "AttachmentServer", true, "AttachmentServerMaxBytes", 1000000L);
			TestSupport.AddRow(ds, "AttachmentServerSpace", "Licenses ID", 1L, "SpaceUsed", 950000L);
			TestSupport.AddRow(ds, "Users", "ID", 1L, "User Name", "me");
			TestSupport.AddRow(ds, "Master Users", "ID", 1L, "User Name", "me", "Licenses ID", 1L);
			TestSupport.AddRow(ds, "Attachment Categories", "ID", 5L, "Name", "Docs", "Licenses ID", 1L);
			TestSupport.AddRow(ds, "Customers", "Name", "Existing Co", "Licenses ID", 1L, "Description", "", "WebPage", "");
			return h;
		}

		private static object Default(Type type)
		{
			// Date columns get now, bool false and string "". Long and int get 0 converted by
			// ChangeType to that exact type, and any other type gets DBNull.
			if (type == typeof(DateTime)) return DateTime.Now;
			if (type == typeof(bool)) return false;
			if (type == typeof(string)) return "";
			if (type == typeof(long) || type == typeof(int)) return Convert.ChangeType(0, type);
			return DBNull.Value;
		}
	}
}
