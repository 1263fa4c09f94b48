using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The account page (CompanyPage) over an account of the user's licence, and the dialogs its
	/// jobs open: Location, CaseDetails, NewAppointment, CustomFieldEdit, CategoryEdit and the
	/// file dialogs of the attachments tab.
	/// </summary>
	[Collection("Program")]
	public class AccountPageTests
	{
		private const long Acme = 1;
		private const long Foreign = 3;

		/// <summary>
		/// The main window's holder over the program's schema: user 10 of licence 1 with customer
		/// service and an attachment server, and the account Acme with a location, a contact, a
		/// task, an appointment, an interaction, a custom field value, a won order, an open
		/// opportunity and an open case; beside it the account Other and, under licence 2, the
		/// account Foreign.
		/// </summary>
		private static Prospector.dataSetHolderType AccountHolder(Prospector prospector)
		{
			Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
			DataSet ds = holder.dataSetProspector;
			ds.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			holder.settings.UserID = 10;
			holder.settings.LicenseID = 1;
			holder.settings.CustomerService = true;
			holder.settings.ContactsOnly = false;
			holder.settings.LinkAvailable = true;
			holder.settings.MaxRequestLength = 4096;
			holder.qualaDor.UserType = 1;
			DateTime now = DateTime.Now;
			TestSupport.AddRow(ds, "Licenses", "ID", 1L, "Name", "Lic1", "AttachmentServer", true, "AttachmentServerMaxBytes", 10000000L, "AttachmentServerClusterSize", 4096L, "ContactsOnly", false, "LinkAvailable", true, "Accounting", false);
			TestSupport.AddRow(ds, "Licenses", "ID", 2L, "Name", "Lic2", "AttachmentServer", false, "AttachmentServerMaxBytes", 0L, "ContactsOnly", false, "LinkAvailable", true, "Accounting", false);
			TestSupport.AddRow(ds, "AttachmentServerSpace", "Licenses ID", 1L, "SpaceUsed", 0L);
			TestSupport.AddRow(ds, "Users", "ID", 10L, "User Name", "alice");
			TestSupport.AddRow(ds, "Master Users", "ID", 10L, "Licenses ID", 1L, "User Name", "alice");
			TestSupport.AddRow(ds, "Master Users", "ID", 20L, "Licenses ID", 2L, "User Name", "bob");
			TestSupport.AddRow(ds, "Customers", "ID", Acme, "Name", "Acme", "Licenses ID", 1L, "WebPage", "acme.example", "Description", "desc");
			TestSupport.AddRow(ds, "Customers", "ID", 2L, "Name", "Other", "Licenses ID", 1L);
			TestSupport.AddRow(ds, "Customers", "ID", Foreign, "Name", "Foreign", "Licenses ID", 2L);
			TestSupport.AddRow(ds, "Locations", "ID", 1L, "Licenses ID", 1L, "Street", "1 Main", "City", "Town");
			TestSupport.AddRow(ds, "Customer Locations", "ID", 1L, "Licenses ID", 1L, "Customers ID", Acme, "Locations ID", 1L, "Name", "HQ", "Telephone", "555");
			TestSupport.AddRow(ds, "People", "ID", 1L, "Licenses ID", 1L, "First Name", "Ann", "Last Name", "Lee", "Title", "CEO", "Email", "ann@example.com");
			TestSupport.AddRow(ds, "Customer Contacts", "People ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Private", false, "Licenses ID", 1L);
			TestSupport.AddRow(ds, "Tasks", "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Sender ID", 10L, "Date", now, "Description", "call back", "Completed", false, "Send Email", false, "Customer Contacts ID", 1L);
			TestSupport.AddRow(ds, "Calendar", "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Start Time", now, "Duration", 30, "Subject", "meet", "Location", "here", "All Day Event", false, "Send Email", false);
			TestSupport.AddRow(ds, "Prospect Conversation Categories", "ID", 1L, "Licenses ID", 1L, "Name", "Call");
			TestSupport.AddRow(ds, "Prospect Conversations", "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Conversation Date", now, "Conversation", "hello", "Prospect Conversation Categories ID", 1L, "Customer Contacts ID", 1L);
			TestSupport.AddRow(ds, "Attachment Categories", "ID", 1L, "Licenses ID", 1L, "Name", "Docs");
			TestSupport.AddRow(ds, "Custom Field Types", "ID", 1L, "Licenses ID", 1L, "Data Type", (int)CustomFieldDataType.Contact, "Field Type", 0, "Name", "Color", "Sequence", 1, "Length", 50, "NumLines", 1);
			TestSupport.AddRow(ds, "Custom Field Data", "Licenses ID", 1L, "Custom Field Types ID", 1L, "Customers ID", Acme, "Data", "red");
			TestSupport.AddRow(ds, "Product Types", "ID", 1L, "Name", "Widget", "Unit Cost", 1m, "Unit List Price", 2m, "Days Lead Time", 0);
			TestSupport.AddRow(ds, "Products", "ID", 1L, "SKU", "SKU1", "Licenses ID", 1L, "Product Types ID", 1L);
			TestSupport.AddRow(ds, "Orders", "ID", 100000L, "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Active", true, "Open", false, "Won", true, "Deleted", false, "Start Date", now, "Last Status Change", now, "Contract Date", now, "Importance", 1, "Customer Contacts ID", 1L);
			TestSupport.AddRow(ds, "Orders", "ID", 100001L, "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Active", true, "Open", true, "Won", false, "Deleted", false, "Start Date", now, "Last Status Change", now, "Contract Date", now, "Importance", 1, "Customer Contacts ID", 1L);
			TestSupport.AddRow(ds, "Order Items", "Licenses ID", 1L, "Orders ID", 100000L, "Products ID", 1L, "Quantity", 1m, "Unit Final Price", 5m, "Unit List Price", 5m, "Unit Cost", 1m, "Production Date", now, "Ship Date", now, "Serial Number", "S1", "Accounting Status", 0);
			TestSupport.AddRow(ds, "Cases", "ID", 100000L, "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Status", (int)CaseStatus.Open, "Start Date", now, "Last Status Change", now, "Importance", 5, "Comments", "broken", "Customer Contacts ID", 1L);
			ds.AcceptChanges();
			return holder;
		}

		/// <summary>The account page as the account list opens it, loaded.</summary>
		private static CompanyPage Open(Prospector.dataSetHolderType holder, long customerID)
		{
			CompanyPage page = new CompanyPage(customerID, holder, 0, 0);
			page.Show();
			Application.DoEvents();
			return page;
		}

		private static T Control<T>(CompanyPage page, string name)
		{
			return TestSupport.Get<T>(page, name);
		}

		/// <summary>Puts the grid cursor on the view row whose column holds the value.</summary>
		private static void SelectRow(CompanyPage page, string grid, string view, string column, object value)
		{
			DataView rows = Control<DataView>(page, view);
			for (int i = 0; i < rows.Count; i++)
			{
				if (rows[i][column].Equals(value))
				{
					Control<DataGrid>(page, grid).CurrentRowIndex = i;
					return;
				}
			}
			throw new InvalidOperationException(value + " is not listed in " + view);
		}

		/// <summary>A row deleted from its table (a row added since the last AcceptChanges is detached).</summary>
		private static void AssertRemoved(DataRow row)
		{
			Assert.True(row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached, row.RowState.ToString());
		}

		/// <summary>Answers a message box (Yes to a confirmation); other dialogs are left to the caller.</summary>
		private static bool Answer(Form dialog, DialogResult answer)
		{
			if (!dialog.GetType().Name.Contains("MessageBox"))
				return false;
			dialog.DialogResult = answer;
			return true;
		}

		/// <summary>Types a full path into a file dialog's file name box and presses its Open/Save button.</summary>
		private static bool ChooseFile(Form dialog, string path)
		{
			ComboBox name = null;
			Button accept = null;
			FindFileControls(dialog, ref name, ref accept);
			if (name == null || accept == null)
				return false;
			name.Text = path;
			accept.PerformClick();
			return true;
		}

		private static void FindFileControls(Control parent, ref ComboBox name, ref Button accept)
		{
			foreach (Control child in parent.Controls)
			{
				if (child.GetType() == typeof(ComboBox) && ((ComboBox)child).DropDownStyle == ComboBoxStyle.DropDown)
					name = (ComboBox)child;
				else if (child is Button && (child.Text.Replace("&", "") == "Open" || child.Text.Replace("&", "") == "Save"))
					accept = (Button)child;
				FindFileControls(child, ref name, ref accept);
			}
		}

		[Fact]
		public void ThePageFillsEveryTabFromTheAccountsData()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				using (CompanyPage page = Open(holder, Acme))
				{
					Assert.Equal("", dialogs.All);
					Assert.Equal("Acme", page.Text);
					Assert.Equal("acme.example", Control<LinkLabel>(page, "linkLabel4").Text);
					Assert.Equal("desc", Control<Label>(page, "label_Description").Text);
					Assert.Equal(11, Control<TabControl>(page, "tabControl1").TabPages.Count);
					Assert.Equal("HQ", Control<DataView>(page, "dataView1")[0]["Name"]);
					Assert.Equal("Ann Lee", Control<TreeView>(page, "treeView1").Nodes[0].Nodes[0].Text.Substring(0, 7));
					Assert.Equal("hello", Control<DataView>(page, "dataViewInteractions")[0]["Conversation"]);
					Assert.Equal("call back", Control<DataView>(page, "dataViewTasks")[0]["Description"]);
					Assert.Equal("meet", Control<DataView>(page, "dataViewCalendar")[0]["Subject"]);
					Assert.Equal("red", Control<DataView>(page, "dataViewCustomFields")[0]["Data"]);
					// Open opportunities are listed, the won order is among the purchases.
					Assert.Equal(100001L, Assert.Single(Control<DataView>(page, "dataView2").Cast<DataRowView>())["ID"]);
					// Its owner is the licence's company, its account the page's.
					Assert.Equal("Lic1", Control<DataGrid>(page, "dataGrid2")[0, 1]);
					Assert.Equal("Acme", Control<DataGrid>(page, "dataGrid2")[0, 5]);
					Assert.Equal("broken", Control<DataView>(page, "dataViewCases")[0]["Comments"]);
					Assert.Equal("S1", Control<DataView>(page, "dataViewPurchases")[0]["SerialNumber"]);
				}
			}
		}

		/// <summary>A click into an empty list of the page (the list taking the focus) is harmless.</summary>
		[Fact]
		public void EmptyListsTakeTheFocus()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (CompanyPage page = Open(AccountHolder(prospector), 2L))
			{
				foreach (string name in new string[] { "dataGrid1", "dataGrid2", "dataGridCases", "dataGridCustomFields", "dataGridPurchases",
					"dataGridPurchases2", "dataGrid_Calendar", "dataGrid_Attachments", "dataGridEmails", "dataGrid_Interactions", "dataGrid_Tasks" })
				{
					DataGrid grid = Control<DataGrid>(page, name);
					TestSupport.ClickInto(grid);
				}
				// Tasks added afterwards show, and the list's cursor follows the user.
				TestSupport.Call(page, "buttonAddTask_Click", null, EventArgs.Empty);
				TestSupport.Call(page, "buttonAddTask_Click", null, EventArgs.Empty);
				DataGrid tasks = Control<DataGrid>(page, "dataGrid_Tasks");
				Assert.Equal(2, tasks.VisibleRowCount);
				tasks.CurrentCell = new DataGridCell(1, 1);
				Assert.Equal(1, tasks.CurrentRowIndex);
			}
		}

		/// <summary>A click into an empty list of a case is harmless.</summary>
		[Fact]
		public void ACasesEmptyListsTakeTheFocus()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (CaseDetails form = new CaseDetails(false, 100000L, AccountHolder(prospector)))
			{
				form.Show();
				Application.DoEvents();
				foreach (string name in new string[] { "dataGridInteractions", "dataGridTasks", "dataGridCalendar" })
					TestSupport.ClickInto(TestSupport.Get<DataGrid>(form, name));
			}
		}

		/// <summary>
		/// Column settings, missing links and no customer service take columns out of the
		/// opportunities and calendar grids at load; the grids still paint.
		/// </summary>
		[Fact]
		public void GridsWhoseColumnsTheSettingsRemovePaint()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				holder.settings.LinkAvailable = false;
				holder.settings.CustomerService = false;
				holder.settings.Order_Columns = GlobalFunctions.SerializeArrayList(new System.Collections.ArrayList { "Comments", "ID" });
				using (CompanyPage page = Open(holder, Acme))
				{
					TestSupport.Paint(Control<DataGrid>(page, "dataGrid2"));
					TestSupport.Paint(Control<DataGrid>(page, "dataGrid_Calendar"));
				}
			}
		}

		/// <summary>
		/// The name is written only when no other account has it (trimmed, any case); the web
		/// page is stored as a URL, and the description as typed.
		/// </summary>
		[Fact]
		public void TheAccountIsRenamedUnlessTheNameIsTakenAndGetsItsWebPageAndDescription()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataRow acme = holder.dataSetProspector.Tables["Customers"].Rows.Find(Acme);
				using (CompanyPage page = Open(holder, Acme))
				{
					using (DialogWatcher dialogs = new DialogWatcher())
					{
						Control<TextBox>(page, "textBox_Name").Text = " other ";
						TestSupport.Call(page, "button1_Click", null, EventArgs.Empty);

						Assert.Contains("Name already in use.", Assert.Single(dialogs.Texts));
						Assert.Equal("Acme", acme["Name"]);
					}
					using (DialogWatcher dialogs = new DialogWatcher())
					{
						Control<TextBox>(page, "textBox_Name").Text = "Acme Ltd";
						TestSupport.Call(page, "button1_Click", null, EventArgs.Empty);
						Control<TextBox>(page, "textBox_WebPage").Text = "www.acme.example";
						TestSupport.Call(page, "button9_Click", null, EventArgs.Empty);
						Control<TextBox>(page, "textBox_Description").Text = "Widgets wholesale";
						TestSupport.Call(page, "button10_Click", null, EventArgs.Empty);

						Assert.Equal("", dialogs.All);
					}
					Assert.Equal("Acme Ltd", acme["Name"]);
					Assert.Equal("Acme Ltd", page.Text);
					Assert.Equal("http://www.acme.example", acme["WebPage"]);
					Assert.Equal("http://www.acme.example", Control<LinkLabel>(page, "linkLabel4").Text);
					Assert.Equal("Widgets wholesale", acme["Description"]);
				}
			}
		}

		/// <summary>
		/// A new location is named on the page and filled in the Location dialog; editing goes
		/// through the same dialog; deleting removes the address and the account's link to it.
		/// </summary>
		[Fact]
		public void ALocationIsAddedEditedAndDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataSet ds = holder.dataSetProspector;
				using (CompanyPage page = Open(holder, Acme))
				{
					using (new DialogWatcher(form =>
					{
						if (!(form is Location))
							return false;
						TestSupport.Get<TextBox>(form, "textBox_City").Text = "Paris";
						TestSupport.Get<Button>(form, "button1").PerformClick();
						return true;
					}))
					{
						Control<TextBox>(page, "textBox_LocationName").Text = "Branch";
						TestSupport.Call(page, "button2_Click", null, EventArgs.Empty);
					}
					DataRow branch = Assert.Single(ds.Tables["Customer Locations"].Select("Name = 'Branch'"));
					DataRow address = ds.Tables["Locations"].Rows.Find(branch["Locations ID"]);
					Assert.Equal("Paris", address["City"]);
					Assert.Equal(2, Control<DataView>(page, "dataView1").Count);

					SelectRow(page, "dataGrid1", "dataView1", "Name", "Branch");
					using (new DialogWatcher(form =>
					{
						if (!(form is Location))
							return false;
						TestSupport.Get<TextBox>(form, "textBox_Telephone").Text = "777";
						TestSupport.Get<Button>(form, "button1").PerformClick();
						return true;
					}))
					{
						TestSupport.Call(page, "button7_Click", null, EventArgs.Empty);
					}
					Assert.Equal("777", branch["Telephone"]);
					SelectRow(page, "dataGrid1", "dataView1", "Telephone", "777");

					using (new DialogWatcher(form => Answer(form, DialogResult.Yes)))
					{
						TestSupport.Call(page, "button8_Click", null, EventArgs.Empty);
					}
					AssertRemoved(branch);
					AssertRemoved(address);
					Assert.Equal(1, Control<DataView>(page, "dataView1").Count);
				}
			}
		}

		/// <summary>
		/// A location that an order or a case points at stays, with the permission alert.
		/// </summary>
		[Fact]
		public void ALocationInUseIsNotDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataSet ds = holder.dataSetProspector;
				ds.Tables["Cases"].Rows.Find(100000L)["Customer Locations ID"] = 1L;
				using (CompanyPage page = Open(holder, Acme))
				using (DialogWatcher dialogs = new DialogWatcher(form => Answer(form, DialogResult.Yes)))
				{
					SelectRow(page, "dataGrid1", "dataView1", "Name", "HQ");
					TestSupport.Call(page, "button8_Click", null, EventArgs.Empty);

					// The delete confirmation, then the refusal.
					Assert.Equal(2, dialogs.Texts.Count);
					Assert.Contains("You do not have permission to delete this data.", dialogs.Texts[1]);
					Assert.Equal(DataRowState.Unchanged, ds.Tables["Customer Locations"].Rows.Find(1L).RowState);
					Assert.Equal(DataRowState.Unchanged, ds.Tables["Locations"].Rows.Find(1L).RowState);
				}
			}
		}

		/// <summary>A completed task standing first in the list stays completed when the page closes, with or without a click into the list.</summary>
		[Fact]
		public void ACompletedFirstTaskStaysCompletedWhenThePageCloses()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataRow task = holder.dataSetProspector.Tables["Tasks"].Rows[0];
				task["Completed"] = true;
				foreach (bool click in new bool[] { false, true })
				{
					using (CompanyPage page = Open(holder, Acme))
					{
						if (click)
							TestSupport.ClickInto(Control<DataGrid>(page, "dataGrid_Tasks"));
						page.Close();
						Application.DoEvents();
					}
					Assert.True((bool)task["Completed"], "clicked: " + click);
				}
			}
		}

		/// <summary>
		/// A task is added for each selected user and deleted again by its sender; the contact
		/// picked for an interaction is not taken for the task.
		/// </summary>
		[Fact]
		public void ATaskIsAddedAndDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataTable tasks = holder.dataSetProspector.Tables["Tasks"];
				using (CompanyPage page = Open(holder, Acme))
				using (DialogWatcher dialogs = new DialogWatcher(form => Answer(form, DialogResult.Yes)))
				{
					Control<ComboBox>(page, "comboBox_InteractionContact").SelectedValue = 1L;
					Control<TextBox>(page, "textBox_NewTask").Text = "send quote";
					TestSupport.Call(page, "buttonAddTask_Click", null, EventArgs.Empty);

					DataRow task = Assert.Single(tasks.Select("Description = 'send quote'"));
					Assert.True(task.IsNull("Customer Contacts ID"));
					Assert.Equal(10L, task["Users ID"]);
					Assert.Equal(Acme, task["Customers ID"]);
					Assert.Equal(2, Control<DataView>(page, "dataViewTasks").Count);

					SelectRow(page, "dataGrid_Tasks", "dataViewTasks", "Description", "send quote");
					TestSupport.Call(page, "buttonDeleteTask_Click", null, EventArgs.Empty);

					AssertRemoved(task);
					Assert.Equal(1, Control<DataView>(page, "dataViewTasks").Count);
					Assert.StartsWith("Confirmation:", Assert.Single(dialogs.Texts));
				}
			}
		}

		/// <summary>
		/// The new appointment is for the selected user and this account; NewAppointment fills it
		/// and its Update keeps it.
		/// </summary>
		[Fact]
		public void AnAppointmentIsAddedThroughNewAppointment()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataTable calendar = holder.dataSetProspector.Tables["Calendar"];
				using (CompanyPage page = Open(holder, Acme))
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (form.GetType() != typeof(NewAppointment))
						return false;
					TestSupport.Get<TextBox>(form, "textBox_Subject").Text = "site visit";
					TestSupport.Get<Button>(form, "updateBTN").PerformClick();
					return true;
				}))
				{
					TestSupport.Call(page, "button_AddCalendar_Click", null, EventArgs.Empty);

					DataRow appointment = Assert.Single(calendar.Select("Subject = 'site visit'"));
					Assert.Equal(Acme, appointment["Customers ID"]);
					Assert.Equal(10L, appointment["Users ID"]);
					Assert.Equal(2, Control<DataView>(page, "dataViewCalendar").Count);
				}
			}
		}

		/// <summary>
		/// A file chosen in the open dialog is zipped into the licence's attachment folder and
		/// listed; saving it from the list gives the same bytes back.
		/// </summary>
		[Fact]
		public void AnAttachedFileIsListedAndSavedAgain()
		{
			TestSupport.ClearData();
			string folder = Path.Combine(Path.GetTempPath(), "account-page-attachment");
			Directory.CreateDirectory(folder);
			string source = Path.Combine(folder, "quote.txt");
			string copy = Path.Combine(folder, "copy.txt");
			File.WriteAllText(source, "Quote for Acme\n" + new string('7', 2000));
			try
			{
				using (Prospector prospector = TestSupport.NewProspector())
				{
					Prospector.dataSetHolderType holder = AccountHolder(prospector);
					using (CompanyPage page = Open(holder, Acme))
					{
						using (DialogWatcher dialogs = new DialogWatcher(form => ChooseFile(form, source)))
						{
							TestSupport.Call(page, "button_Attach_Click", null, EventArgs.Empty);
						}
						DataRow attachment = Assert.Single(holder.dataSetProspector.Tables["Attachments"].Select());
						Assert.Equal("quote.txt", attachment["FileName"]);
						Assert.Equal(Acme, attachment["Customers ID"]);
						Assert.Equal("quote.txt", Control<DataView>(page, "dataViewAttachments")[0]["FileName"]);
						Assert.Equal(1, Control<DataGrid>(page, "dataGrid_Attachments").VisibleRowCount);
						Assert.Equal(4096L, holder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(1L)["SpaceUsed"]);

						Control<DataGrid>(page, "dataGrid_Attachments").CurrentRowIndex = 0;
						using (DialogWatcher dialogs = new DialogWatcher(form => Answer(form, DialogResult.No) || ChooseFile(form, copy)))
						{
							TestSupport.Call(page, "linkLabel_Download_Click", null, EventArgs.Empty);

							// The save dialog, then the question whether to open the file.
							Assert.Equal(2, dialogs.Texts.Count);
							Assert.Contains("Would you like to open the file?", dialogs.Texts[1]);
						}
						Assert.Equal(File.ReadAllText(source), File.ReadAllText(copy));
					}
				}
			}
			finally
			{
				Directory.Delete(folder, true);
				string attachments = Path.Combine(TestSupport.StartupPath, "Attachments", "1");
				if (Directory.Exists(attachments))
					Directory.Delete(attachments, true);
			}
		}

		/// <summary>
		/// A new case is kept when CaseDetails is updated; editing writes the case; deleting
		/// removes it from the data and the list.
		/// </summary>
		[Fact]
		public void ACaseIsCreatedEditedAndDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataTable cases = holder.dataSetProspector.Tables["Cases"];
				using (CompanyPage page = Open(holder, Acme))
				{
					using (new DialogWatcher(form =>
					{
						if (!(form is CaseDetails))
							return false;
						TestSupport.Get<TextBox>(form, "textBox_Comments").Text = "no power";
						TestSupport.Get<Button>(form, "button1").PerformClick();
						return true;
					}))
					{
						TestSupport.Call(page, "button12_Click", null, EventArgs.Empty);
					}
					DataRow created = Assert.Single(cases.Select("Comments = 'no power'"));
					Assert.Equal(Acme, created["Customers ID"]);
					Assert.Equal((int)CaseStatus.Open, created["Status"]);
					Assert.Equal(2, Control<DataView>(page, "dataViewCases").Count);

					SelectRow(page, "dataGridCases", "dataViewCases", "ID", created["ID"]);
					using (new DialogWatcher(form =>
					{
						if (!(form is CaseDetails))
							return false;
						TestSupport.Get<TextBox>(form, "textBox_Resolution").Text = "new fuse";
						TestSupport.Get<Button>(form, "button1").PerformClick();
						return true;
					}))
					{
						TestSupport.Call(page, "button15_Click", null, EventArgs.Empty);
					}
					Assert.Equal("new fuse", created["Resolution"]);

					SelectRow(page, "dataGridCases", "dataViewCases", "ID", created["ID"]);
					using (new DialogWatcher(form => Answer(form, DialogResult.Yes)))
					{
						TestSupport.Call(page, "button13_Click", null, EventArgs.Empty);
					}
					AssertRemoved(created);
					Assert.Equal(1, Control<DataView>(page, "dataViewCases").Count);
				}
			}
		}

		/// <summary>
		/// A case whose order has an exported item stays, with its order, and the user is told why.
		/// </summary>
		[Fact]
		public void ACaseWithExportedItemsIsNotDeleted()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataSet ds = holder.dataSetProspector;
				DataRow order = TestSupport.AddRow(ds, "Orders", "Licenses ID", 1L, "Customers ID", Acme, "Users ID", 10L, "Active", true, "Open", true, "Won", false, "Deleted", false, "Start Date", DateTime.Now, "Last Status Change", DateTime.Now, "Contract Date", DateTime.Now, "Importance", 1, "Cases ID", 100000L);
				TestSupport.AddRow(ds, "Order Items", "Licenses ID", 1L, "Orders ID", order["ID"], "Products ID", 1L, "Quantity", 1m, "Unit Final Price", 5m, "Unit List Price", 5m, "Unit Cost", 1m, "Production Date", DateTime.Now, "Ship Date", DateTime.Now, "Accounting Status", 3);
				DataRow exported = ds.Tables["Cases"].Rows.Find(100000L);
				exported["Orders ID"] = order["ID"];
				using (CompanyPage page = Open(holder, Acme))
				using (DialogWatcher dialogs = new DialogWatcher(form => Answer(form, DialogResult.Yes)))
				{
					SelectRow(page, "dataGridCases", "dataViewCases", "ID", 100000L);
					TestSupport.Call(page, "button13_Click", null, EventArgs.Empty);

					// The delete confirmation, then the refusal.
					Assert.Equal(2, dialogs.Texts.Count);
					Assert.Contains("You have exported items.", dialogs.Texts[1]);
					Assert.NotEqual(DataRowState.Deleted, exported.RowState);
					Assert.NotEqual(DataRowState.Deleted, order.RowState);
					Assert.Equal(1, Control<DataView>(page, "dataViewCases").Count);
				}
			}
		}

		/// <summary>The value typed in CustomFieldEdit is stored for the account and shown in the grid.</summary>
		[Fact]
		public void ACustomFieldValueIsEdited()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				using (CompanyPage page = Open(holder, Acme))
				using (new DialogWatcher(form =>
				{
					if (!(form is CustomFieldEdit))
						return false;
					TestSupport.Get<TextBox>(form, "textBox1").Text = "blue";
					TestSupport.Get<Button>(form, "button1").PerformClick();
					return true;
				}))
				{
					Control<DataGrid>(page, "dataGridCustomFields").CurrentRowIndex = 0;
					TestSupport.Call(page, "button16_Click_1", null, EventArgs.Empty);

					DataRow value = Assert.Single(holder.dataSetProspector.Tables["Custom Field Data"].Select());
					Assert.Equal("blue", value["Data"]);
					Assert.Equal(Acme, value["Customers ID"]);
					Assert.Equal("blue", Control<DataView>(page, "dataViewCustomFields")[0]["Data"]);
				}
			}
		}

		/// <summary>
		/// The attachment category editor adds a category that the attach list then offers; the
		/// interaction category editor renames one, and refuses to delete one that an interaction
		/// uses.
		/// </summary>
		[Fact]
		public void TheCategoryEditorsChangeTheCategories()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				DataSet ds = holder.dataSetProspector;
				using (CompanyPage page = Open(holder, Acme))
				{
					using (new DialogWatcher(form =>
					{
						if (!(form is CategoryEdit))
							return false;
						TestSupport.Get<TextBox>(form, "textBox1").Text = "Contracts";
						TestSupport.Get<Button>(form, "button_Add").PerformClick();
						TestSupport.Get<Button>(form, "button_Close").PerformClick();
						return true;
					}))
					{
						TestSupport.Call(page, "linkLabelEditCategories_LinkClicked", null, null);
					}
					DataRow contracts = Assert.Single(ds.Tables["Attachment Categories"].Select("Name = 'Contracts'"));
					Assert.Equal(1L, contracts["Licenses ID"]);
					Assert.Contains(contracts["ID"], ListedIDs(Control<ComboBox>(page, "comboBox_NewFile")));

					using (DialogWatcher dialogs = new DialogWatcher(form =>
					{
						if (Answer(form, DialogResult.Yes))
							return true;
						if (!(form is CategoryEdit))
							return false;
						// Run from the editor's own loop, so the watcher can answer the delete's prompts.
						form.BeginInvoke((MethodInvoker)delegate
						{
							TestSupport.Get<ListBox>(form, "listBox1").SelectedValue = 1L;
							TestSupport.Get<TextBox>(form, "textBox1").Text = "Meeting";
							TestSupport.Get<Button>(form, "button_Rename").PerformClick();
							TestSupport.Get<Button>(form, "button_Delete").PerformClick();
							TestSupport.Get<Button>(form, "button_Close").PerformClick();
						});
						return true;
					}))
					{
						TestSupport.Call(page, "linkLabelIntCatEdit_LinkClicked", null, null);

						// The editor, the delete confirmation and the refusal.
						Assert.Equal(3, dialogs.Texts.Count);
						Assert.Contains("You do not have permission to delete this data.", dialogs.Texts[2]);
					}
					DataRow meeting = ds.Tables["Prospect Conversation Categories"].Rows.Find(1L);
					Assert.Equal(DataRowState.Modified, meeting.RowState);
					Assert.Equal("Meeting", meeting["Name"]);
				}
			}
		}

		private static object[] ListedIDs(ComboBox combo)
		{
			DataView items = (DataView)combo.DataSource;
			object[] ids = new object[items.Count];
			for (int i = 0; i < items.Count; i++)
				ids[i] = items[i]["ID"];
			return ids;
		}

		/// <summary>
		/// An account of another licence is shown read-only: its name, web page and description
		/// cannot be changed, the Cases tab and the replace button are gone.
		/// </summary>
		[Fact]
		public void AnAccountOfAnotherLicenceIsReadOnly()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector.dataSetHolderType holder = AccountHolder(prospector);
				using (CompanyPage page = Open(holder, Foreign))
				{
					Assert.Equal("Foreign", page.Text);
					foreach (string button in new string[] { "button1", "button4", "button5", "button6", "button9", "button10", "button11" })
						Assert.False(Control<Button>(page, button).Enabled, button);
					Assert.Equal(10, Control<TabControl>(page, "tabControl1").TabPages.Count);
					Assert.False(Control<Button>(page, "button_Replace").Visible);
				}
				using (CompanyPage page = Open(holder, Acme))
				{
					Assert.True(Control<Button>(page, "button1").Enabled);
				}
			}
		}
	}
}
