/*
 * Clicks main-window menu items with PerformClick and checks the dialogs they open. A
 * DialogWatcher callback reads or operates each dialog while it is shown, and returns true only
 * where it pressed a button that ends the dialog. Each test starts from NewProspectorWithData,
 * which empties the data folder and adds a known set of rows. Reflection reaches private fields,
 * nested types and methods. Add-in tests copy a built assembly into the program folder and delete
 * it in finally. The e-mail client test writes and then removes a LocalMachine registry key. The
 * backup tests save twice, so that Backup1.zip can appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The main window's menu jobs that open a dialog: the lists of the Actions menu, About, the
	/// case import, the Services menu's add-ins, help, and the backup of the File menu.
	/// </summary>
	[Collection("Program")]
	public class MenuJobTests
	{
		/// <summary>
		/// Used both as the name of the assembly copied into the program folder and as the
		/// registration's FileName; Class1 is looked up under the same name.
		/// </summary>
		private const string AddinFile = "SampleAddin.dll";

		/// <summary>
		/// A main window over an empty data folder with the data schema read, signed in as user 1 of
		/// licence 1; the account Acme has the contact Ann Lee of user 1, an interaction, an attached
		/// file and an archived e-mail; another licence's account is there too.
		/// </summary>
		private static Prospector NewProspectorWithData()
		{
			// The data folder is emptied first, so rows left by an earlier test cannot appear in
			// the dialogs.
			TestSupport.ClearData();
			Prospector prospector = TestSupport.NewProspector();
			Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
			DataSet ds = holder.dataSetProspector;
			// The tables filled below come from this schema read, so it must come before any
			// AddRow.
			TestSupport.Call(prospector, "ReadProspectorSchema", TestSupport.DataPath, ds);
			// Licence 1 and user 1 match the rows below, so the accounts list must leave out the
			// second Customers row, which is under licence 2.
			holder.settings.LicenseID = 1;
			holder.settings.UserID = 1;
			// The About dialog is expected to show this address; it is also the Recipient of the
			// archived e-mail row.
			holder.qualaDor.Email = "ann.user@example.com";

			TestSupport.AddRow(ds, "Master Users", "ID", 1L, "Licenses ID", 1L, "User Name", "ann.user");
			TestSupport.AddRow(ds, "Users", "ID", 1L, "User Name", "ann.user");
			DataRow acme = TestSupport.AddRow(ds, "Customers", "Name", "Acme", "Licenses ID", 1L, "WebPage", "", "Description", "");
			TestSupport.AddRow(ds, "Customers", "Name", "Other Licence Co", "Licenses ID", 2L, "WebPage", "", "Description", "");
			DataRow location = TestSupport.AddRow(ds, "Locations", "Licenses ID", 1L, "City", "Boston");
			// Business Address takes the generated ID of the Locations row added just above, so
			// the rows must be added in this order.
			DataRow ann = TestSupport.AddRow(ds, "People", "Licenses ID", 1L, "First Name", "Ann", "Last Name", "Lee", "Business Address", location["ID"]);
			// Contacts are keyed by the People ID, which is how the case-import test finds Bob's
			// contact with Rows.Find.
			TestSupport.AddRow(ds, "Customer Contacts", "People ID", ann["ID"], "Customers ID", acme["ID"], "Licenses ID", 1L, "Users ID", 1L, "Private", false);
			TestSupport.AddRow(ds, "Prospect Conversations", "Licenses ID", 1L, "Customers ID", acme["ID"], "Users ID", 1L,
				"Conversation", "Called about the renewal", "Conversation Date", DateTime.Today);
			TestSupport.AddRow(ds, "Attachment Categories", "ID", 1L, "Licenses ID", 1L, "Name", "Contracts");
			// Email false marks an attached file. The Attachments and Documents lists should show
			// it, Documents under its category Contracts.
			TestSupport.AddRow(ds, "Attachments", "Licenses ID", 1L, "Customers ID", acme["ID"], "Attachment Categories ID", 1L, "Email", false,
				"FileName", "contract.pdf", "FileDate", DateTime.Today, "FileSize", 1200L);
			// Email true marks an archived e-mail. The e-mail search lists it by Subject, and the
			// Attachments and Documents lists leave it out.
			TestSupport.AddRow(ds, "Attachments", "Licenses ID", 1L, "Customers ID", acme["ID"], "Email", true, "FileName", "offer.msg",
				"Subject", "Renewal offer", "Sender", "ann@acme.example", "Recipient", "ann.user@example.com", "FileDate", DateTime.Today);
			return prospector;
		}

		private static ToolStripMenuItem MenuItem(Prospector prospector, string name)
		{
			return TestSupport.Get<ToolStripMenuItem>(prospector, name);
		}

		/// <summary>
		/// The messages of the message boxes that a watcher closed: Mono's message box draws its
		/// message itself (no control holds it), in its field msgbox_text.
		/// </summary>
		private static string Messages(DialogWatcher dialogs)
		{
			string text = "";
			foreach (Form form in dialogs.Dialogs)
			{
				// Only message boxes have this private field, so other dialogs add nothing and the
				// result is empty when no message box appeared.
				FieldInfo f = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (f != null)
					text += (string)f.GetValue(form) + "\n";
			}
			return text;
		}

		/// <summary>The texts a dialog shows, the cells of its grids included.</summary>
		private static string ShownText(Control control)
		{
			// Texts are collected depth-first, each followed by a space, so neighbouring grid
			// cells read as a phrase, such as "Contracts contract.pdf" from the category and file
			// name cells.
			string text = control.Text + " ";
			DataGridView grid = control as DataGridView;
			if (grid != null)
			{
				foreach (DataGridViewRow row in grid.Rows)
					foreach (DataGridViewCell cell in row.Cells)
						if (cell.Visible)
							text += Convert.ToString(cell.Value) + " ";
			}
			foreach (Control child in control.Controls)
				text += ShownText(child);
			return text;
		}

		private static T Control<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants and takes the first match; indexing the empty array throws
			// when no control has that name.
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Each row gives a menu item, the type of the first dialog, a text it must show and an
		/// optional text it must not show. The excluded texts check the licence filter and the
		/// split between attachments and archived e-mails.
		/// </summary>
		[Theory]
		[InlineData("accountsToolStripMenuItem", typeof(Companies), "Acme", "Other Licence Co")]
		[InlineData("interactionsToolStripMenuItem", typeof(MasterInteractions), "Called about the renewal", null)]
		[InlineData("attachmentsToolStripMenuItem", typeof(AttachmentSearch), "contract.pdf", "offer.msg")]
		[InlineData("emailsToolStripMenuItem", typeof(EmailSearch), "Renewal offer", "contract.pdf")]
		[InlineData("documentsToolStripMenuItem", typeof(Documents), "Contracts contract.pdf", "offer.msg")]
		[InlineData("aboutToolStripMenuItem", typeof(About), "ann.user@example.com", null)]
		[InlineData("casesToolStripMenuItem1", typeof(DataImports), "Import contacts as private", null)]
		public void AMenuItemOpensItsDialogOverTheData(string menuItem, Type dialog, string shown, string notShown)
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				string text = null;
				// The callback copies the dialog's text while it is open and presses nothing.
				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					text = ShownText(form);
					return false;
				}))
				{
					MenuItem(prospector, menuItem).PerformClick();
					Assert.Equal(dialog, dialogs.Dialogs[0].GetType());
				}
				// text stays null if no dialog was shown, so this assert then fails.
				Assert.Contains(shown, text);
				if (notShown != null)
					Assert.DoesNotContain(notShown, text);
			}
		}

		[Fact]
		public void AListsSearchMovesTheMatchingRowsUp()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				DataSet ds = TestSupport.Holder(prospector).dataSetProspector;
				// This row is added after the others and comes last by name, so it reaches row 0
				// only if the search moves the matches up.
				TestSupport.AddRow(ds, "Customers", "Name", "Zeta Works", "Licenses ID", 1L, "WebPage", "", "Description", "");
				string first = null;
				using (new DialogWatcher(form =>
				{
					// The search is typed in lower case against "Zeta Works", so it must match
					// without regard to case.
					Control<TextBox>(form, "textBox_Search").Text = "zeta";
					Control<Button>(form, "button_Search").PerformClick();
					first = Convert.ToString(Control<DataGridView>(form, "dataGridView1").Rows[0].Cells[0].Value);
					return false;
				}))
				{
					MenuItem(prospector, "accountsToolStripMenuItem").PerformClick();
				}
				Assert.Equal("Zeta Works", first);
			}
		}

		/// <summary>Lays the stand-in add-in (built beside the tests) in the program's folder.</summary>
		private static string LayAddin()
		{
			// CodeBase is a URI, so Uri.LocalPath turns it into the file path of the test
			// assembly's folder.
			string built = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MenuJobTests).Assembly.CodeBase).LocalPath), AddinFile);
			string target = Path.Combine(TestSupport.StartupPath, AddinFile);
			// An existing copy is kept; callers delete the target in finally, so it is normally
			// absent here.
			if (!File.Exists(target))
				File.Copy(built, target);
			return target;
		}

		[Fact]
		public void ARegisteredAddinShowsInTheServicesMenuAndRunsOnlyWithTheServersPermission()
		{
			string addin = LayAddin();
			try
			{
				using (Prospector prospector = NewProspectorWithData())
				{
					// Registration is required before setup opens AddinSetup; an unregistered user
					// only gets a message, as SettingUpServicesNeedsARegisteredUser checks.
					TestSupport.Holder(prospector).qualaDor.Registered = true;
					using (new DialogWatcher(form =>
					{
						// Other dialogs are left to the watcher; only AddinSetup is filled in.
						if (!(form is AddinSetup))
							return false;
						// The ID, the menu text that the test later looks for, and the file name
						// by which the add-in is found.
						Control<TextBox>(form, "textBox_ID").Text = "7";
						Control<TextBox>(form, "textBox_Name").Text = "Meeting planner";
						Control<TextBox>(form, "textBox_FileName").Text = AddinFile;
						Control<Button>(form, "button_Add").PerformClick();
						Control<Button>(form, "button_Close").PerformClick();
						return true;
					}))
					{
						MenuItem(prospector, "setupServicesToolStripMenuItem").PerformClick();
					}

					ToolStripMenuItem run = null;
					// The new registration is expected as a Services item carrying the name typed
					// into textBox_Name.
					foreach (ToolStripItem item in MenuItem(prospector, "servicesToolStripMenuItem").DropDownItems)
						if (item.Text == "Meeting planner")
							run = (ToolStripMenuItem)item;
					Assert.NotNull(run);

					// This watcher has no callback and only collects the message box that the
					// click shows.
					using (DialogWatcher dialogs = new DialogWatcher())
					{
						run.PerformClick();
						Assert.Contains("You do not have permission to run this addin.", Messages(dialogs));
					}
					// Refused: the add-in did not run (it would have asked for contacts).
					Assert.Equal(0, TestSupport.Holder(prospector).dataSetProspector.Tables["Calendar"].Rows.Count);
				}
			}
			finally
			{
				// Deleting the copy even when an assert fails leaves later tests without the
				// add-in.
				File.Delete(addin);
			}
		}

		[Fact]
		public void AnAddinRemovedInSetupLeavesTheServicesMenu()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				holder.qualaDor.Registered = true;
				// A registration read from the data files.
				TestSupport.AddRow(holder.dataSetAddinRegistrations, "AddinRegistrations", "ID", 7L, "Name", "Meeting planner", "FileName", AddinFile);
				// AcceptChanges makes the row Unchanged, as if it had been read from file. A
				// deleted Unchanged row still counts in Rows until its removal is accepted, so the
				// zero count below also shows that the removal was committed.
				holder.dataSetAddinRegistrations.AcceptChanges();
				using (new DialogWatcher(form =>
				{
					if (!(form is AddinSetup))
						return false;
					DataGridView grid = Control<DataGridView>(form, "dataGridView1");
					// Selecting the first registration makes it the one that button_Remove acts
					// on.
					grid.CurrentCell = grid.Rows[0].Cells[0];
					Control<Button>(form, "button_Remove").PerformClick();
					Control<Button>(form, "button_Close").PerformClick();
					return true;
				}))
				{
					MenuItem(prospector, "setupServicesToolStripMenuItem").PerformClick();
				}
				foreach (ToolStripItem item in MenuItem(prospector, "servicesToolStripMenuItem").DropDownItems)
					Assert.NotEqual("Meeting planner", item.Text);
				Assert.Equal(0, holder.dataSetAddinRegistrations.Tables[0].Rows.Count);
			}
		}

		[Fact]
		public void SettingUpServicesNeedsARegisteredUser()
		{
			using (Prospector prospector = NewProspectorWithData())
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// Unregistered, the Services setup should show a message instead of opening
				// AddinSetup.
				TestSupport.Holder(prospector).qualaDor.Registered = false;
				MenuItem(prospector, "setupServicesToolStripMenuItem").PerformClick();
				Assert.DoesNotContain(dialogs.Dialogs, d => d is AddinSetup);
				Assert.Contains("You must register", Messages(dialogs));
			}
		}

		[Fact]
		public void AnAddinLoadedAsTheProgramLoadsItWorksThroughTheProgramsCallbacks()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				DataRow ann = holder.dataSetProspector.Tables["People"].Rows[0];
				DataRow acme = holder.dataSetProspector.Tables["Customers"].Rows[0];

				// What tsm_Click does once the server permits: the add-in's Class1.Run, found by its
				// file name, with the program's arguments and callbacks in the program's order.
				string assemblyFile = LayAddin();
				try
				{
					Assembly a = Assembly.LoadFrom(assemblyFile);
					// The type is found by the file name, e.g. SampleAddin.dll gives
					// SampleAddin.Class1.
					Type type = a.GetType(Path.GetFileNameWithoutExtension(assemblyFile) + ".Class1");
					using (DialogWatcher dialogs = new DialogWatcher(form =>
					{
						// The add-in first asks for a contact and then for an appointment.
						// Pressing button_OK and updateBTN lets both callbacks return to it.
						if (form is ContactPicker)
							Control<Button>(form, "button_OK").PerformClick();
						else if (form is NewAppointment)
							Control<Button>(form, "updateBTN").PerformClick();
						else
							return false;
						return true;
					}))
					{
						// Run is public and static. It takes eleven arguments in this order: user
						// name, password, settings, profile row, data set, the three proxy
						// settings, then the three callbacks.
						type.InvokeMember("Run", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null,
							new object[] { TestSupport.Call(prospector, "GetUserName"), TestSupport.Call(prospector, "GetPassword"),
								holder.settings, holder.qualaDor, holder.dataSetProspector,
								holder.settings.ProxyServer, holder.settings.ProxyServerAddress, holder.settings.ProxyServerAddressSecure,
								Callback(prospector, "GetContactsDelegate", "GetContacts"),
								Callback(prospector, "SetAppointmentDelegate", "SetAppointment"),
								Callback(prospector, "GetBrowserControlDelegate", "GetBrowserControl") });
						Assert.Contains(dialogs.Dialogs, d => d is ContactPicker);
						Assert.Contains(dialogs.Dialogs, d => d is NewAppointment);
					}
				}
				finally
				{
					File.Delete(assemblyFile);
				}

				// The appointment made through SetAppointment carries the contact picked in
				// ContactPicker, Ann, and her account Acme.
				DataRow[] meetings = holder.dataSetProspector.Tables["Calendar"].Select("Subject = 'Meeting with Ann Lee'");
				Assert.Single(meetings);
				Assert.Equal(ann["ID"], meetings[0]["Customer Contacts ID"]);
				Assert.Equal(acme["ID"], meetings[0]["Customers ID"]);
			}
		}

		/// <summary>A callback of the main window as tsm_Click hands it to an add-in.</summary>
		private static Delegate Callback(Prospector prospector, string delegateType, string method)
		{
			// Binds the private instance method to this window inside the private nested delegate
			// type, so that the add-in receives delegates of the program's own types.
			return Delegate.CreateDelegate(typeof(Prospector).GetNestedType(delegateType, BindingFlags.NonPublic),
				prospector, typeof(Prospector).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance));
		}

		[Fact]
		public void TheEmailClientNamedInTheRegistryIsLoadedAtStartAndShownOnTheEmailTab()
		{
			// The client executable, built beside the tests, is copied into a new temporary
			// folder, so each run has its own path.
			string built = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MenuJobTests).Assembly.CodeBase).LocalPath), "OCPop3Client.exe");
			string appPath = Path.Combine(Path.GetTempPath(), "ocemailclient-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(appPath);
			File.Copy(built, Path.Combine(appPath, "OCPop3Client.exe"));
			// The key is written before the window is built, because the client is expected to
			// load at start from the AppPath folder.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Jaltelin Technology\OCEmailClient"))
				key.SetValue("AppPath", appPath + Path.DirectorySeparatorChar);
			try
			{
				TestSupport.ClearData();
				using (Prospector prospector = TestSupport.NewProspector())
				{
					// The loaded client lives in a static field; that is why finally resets it and
					// the e-mail blast delegate for later tests.
					UserControl client = Prospector.m_ocEmailClient;
					Assert.Equal("OCPop3Client.MailClient", client.GetType().FullName);
					EmailControl email = TestSupport.Get<EmailControl>(prospector, "emailControl1");
					TestSupport.Call(email, "ShowEmailClient");
					// ShowEmailClient is expected to put the client on the Client tab page.
					Assert.Same(TestSupport.Get<TabPage>(email, "tabPageClient"), client.Parent);
				}
			}
			finally
			{
				// Removes the whole key tree created above, then the static fields and the copied
				// folder.
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\Jaltelin Technology");
				Prospector.m_ocEmailClient = null;
				Prospector.m_EmailBlastDelegate = null;
				Directory.Delete(appPath, true);
			}
		}

		[Fact]
		public void HelpOpensTheLocalHelpForASiteUserAndTheHomePageForOthers()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				// The two user types choose between the local help file and the home page.
				holder.qualaDor.UserType = 2;
				AuricWebBrowser local = OpenHelp(prospector);
				holder.qualaDor.UserType = 0;
				AuricWebBrowser home = OpenHelp(prospector);

				Assert.EndsWith("help\\index.htm", local.Text);
				// The browser shows the help file's own text.
				Assert.Contains(File.ReadAllText(Path.Combine(TestSupport.StartupPath, "help", "index.htm")).Substring(0, 40), ShownText(local));
				Assert.Equal(Prospector.m_QualaDorHomeURL, home.Text);
				Assert.StartsWith("http", home.Text);
				// The help windows stay open after the click, so they are closed here.
				local.Close();
				home.Close();
			}
		}

		private static AuricWebBrowser OpenHelp(Prospector prospector)
		{
			// Forms already open are recorded, so the new help window can be told apart from them.
			List<Form> before = new List<Form>();
			foreach (Form form in Application.OpenForms)
				before.Add(form);
			MenuItem(prospector, "helpToolStripMenuItem1").PerformClick();
			// Lets the message loop process the new window before OpenForms is searched.
			Application.DoEvents();
			foreach (Form form in Application.OpenForms)
				if (form is AuricWebBrowser && !before.Contains(form))
					return (AuricWebBrowser)form;
			throw new Xunit.Sdk.XunitException("No help window opened.");
		}

		[Fact]
		public void AnAdministratorsSaveKeepsABackupThatRestoreBackupPutsBackAndThenTheProgramEnds()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				// Only an administrator's save keeps a backup;
				// OnlyAnAdministratorsSaveKeepsABackup checks the other case.
				holder.qualaDor.UserType = (int)ProspectorCommon.UserTypeEnum.Administrator;
				string data = Path.Combine(TestSupport.StartupPath, "data");
				string saved = Path.Combine(data, "prospector.dat.zip");

				// The first save has no earlier file to keep, so Backup1.zip is not there yet. The
				// second save is expected to keep the first file as Backup1.zip.
				prospector.WriteXMLFiles();
				Assert.False(File.Exists(Path.Combine(data, "Backup1.zip")));
				byte[] first = File.ReadAllBytes(saved);
				// The new row makes the second file differ, so a restore can be told apart from
				// doing nothing.
				TestSupport.AddRow(holder.dataSetProspector, "Customers", "Name", "Later Co", "Licenses ID", 1L);
				prospector.WriteXMLFiles();
				Assert.True(File.Exists(Path.Combine(data, "Backup1.zip")));
				Assert.NotEqual(first, File.ReadAllBytes(saved));

				using (DialogWatcher dialogs = new DialogWatcher(form =>
				{
					if (!(form is RestoreBackup))
						return false;
					Control<Button>(form, "button_OK").PerformClick();
					return true;
				}))
				{
					// The restore is expected to put Backup1.zip back as prospector.dat.zip and
					// set TerminateApp.
					MenuItem(prospector, "restoreBackupToolStripMenuItem").PerformClick();
					Assert.IsType<RestoreBackup>(dialogs.Dialogs[0]);
				}
				Assert.Equal(first, File.ReadAllBytes(saved));
				Assert.True(prospector.TerminateApp);
			}
		}

		[Fact]
		public void OnlyAnAdministratorsSaveKeepsABackup()
		{
			using (Prospector prospector = NewProspectorWithData())
			{
				// As a site user, two saves, the second over an existing file, still leave no
				// Backup1.zip.
				TestSupport.Holder(prospector).qualaDor.UserType = (int)ProspectorCommon.UserTypeEnum.Site;
				prospector.WriteXMLFiles();
				prospector.WriteXMLFiles();
				Assert.False(File.Exists(Path.Combine(TestSupport.StartupPath, "data", "Backup1.zip")));
			}
		}

		/// <summary>A row of the case sheet as the import reads it: every column empty but the given ones.</summary>
		private static object CaseRow(params string[] fieldsAndValues)
		{
			// caseRec is a private nested type. Each public field takes a string and is first set
			// to "", so columns that are not given read as empty, not null.
			Type caseRec = typeof(DataImports).GetNestedType("caseRec", BindingFlags.NonPublic);
			object row = Activator.CreateInstance(caseRec);
			foreach (FieldInfo field in caseRec.GetFields())
				field.SetValue(row, "");
			// Arguments come in field and value pairs, e.g. CaseRow("Company", "Acme") sets only
			// Company; an odd count throws on the missing value.
			for (int i = 0; i < fieldsAndValues.Length; i += 2)
				caseRec.GetField(fieldsAndValues[i]).SetValue(row, fieldsAndValues[i + 1]);
			return row;
		}

		[Fact]
		public void ACaseImportAddsCasesAndContactsToKnownAccountsOnlyOnceAndReportsTheSkippedOnes()
		{
			using (Prospector prospector = NewProspectorWithData())
			using (DataImports import = new DataImports(TestSupport.Holder(prospector)))
			{
				DataSet ds = TestSupport.Holder(prospector).dataSetProspector;
				// The sheet has a full case for the known account Acme, a case for an unknown
				// account, and a blank row.
				ArrayList sheet = new ArrayList
				{
					CaseRow("Company", "Acme", "FirstName", "Bob", "LastName", "Stone", "EmailAddress", "bob@acme.example",
						"BusinessCity", "Denver", "Case", "True", "StartDate", "2026-03-02", "Importance", "15",
						"NextStepDate", "2026-03-09", "NextSteps", "Send the new unit", "Interaction", "Unit failed", "InteractionDate", "2026-03-02"),
					CaseRow("Company", "Nowhere Ltd", "FirstName", "Carl", "Case", "True"),
					CaseRow(),
				};
				// The People count before the import, to show that Bob is added only once over two
				// imports.
				int people = ds.Tables["People"].Rows.Count;

				// The array's second slot is filled by the call, so args[1] holds the list of
				// skipped accounts afterwards.
				object[] args = { sheet, null };
				TestSupport.Call(import, "AddCasesToDB", args);

				// Only Nowhere Ltd is reported; the blank row is skipped without being listed.
				Assert.Equal(new ArrayList { "Nowhere Ltd" }, (ArrayList)args[1]);
				DataRow bob = ds.Tables["People"].Select("[First Name] = 'Bob' AND [Last Name] = 'Stone'")[0];
				DataRow contact = ds.Tables["Customer Contacts"].Rows.Find(bob["ID"]);
				long acme = (long)ds.Tables["Customers"].Select("Name = 'Acme'")[0]["ID"];
				Assert.Equal(acme, (long)contact["Customers ID"]);
				DataRow denver = ds.Tables["Customer Locations"].Select("Name = 'Denver'")[0];
				DataRow theCase = ds.Tables["Cases"].Rows[0];
				Assert.Equal(acme, (long)theCase["Customers ID"]);
				Assert.Equal(bob["ID"], theCase["Customer Contacts ID"]);
				Assert.Equal(denver["ID"], theCase["Customer Locations ID"]);
				// Importance 15 on the sheet is stored as 10.
				Assert.Equal(10, (int)theCase["Importance"]);
				Assert.Equal("Send the new unit", ds.Tables["Tasks"].Select("[Cases ID] = " + theCase["ID"])[0]["Description"]);
				Assert.Equal("Unit failed", ds.Tables["Prospect Conversations"].Select("[Cases ID] = " + theCase["ID"])[0]["Conversation"]);

				// The same sheet again finds what the first import added.
				TestSupport.Call(import, "AddCasesToDB", args);
				// The second pass finds Bob, the case and the task and adds no copies. The
				// conversations number 2: the one from NewProspectorWithData plus the one from the
				// first import.
				Assert.Equal(people + 1, ds.Tables["People"].Rows.Count);
				Assert.Equal(1, ds.Tables["Cases"].Rows.Count);
				Assert.Equal(1, ds.Tables["Tasks"].Rows.Count);
				Assert.Equal(2, ds.Tables["Prospect Conversations"].Rows.Count);
			}
		}
	}
}
