/*
 * Runs the Outlook half of a sync against an XML file that the program opens as its Outlook store.
 * Each test writes that file with Start, then Sync chains Choose (the Login dialog), Read
 * (OutlookSyncInit, GetOutlookDataAsync, SyncOutlookToProspector), an optional change to the data,
 * default folders, SyncProspectorToOutlook and AcceptChanges. The file path reaches the program
 * through the PROSPECTOR_OUTLOOK_STORE environment variable, and the Outlook objects are closed
 * and reopened so each test opens its own file. Checks read back either live DataSet rows or the
 * saved XML.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The Outlook part of a sync, driven through the main window's own Outlook members in the
	/// order SyncOnline calls them, over a stand-in Outlook store (one XML file per test). The
	/// Outlook choices come from the Login dialog as the user makes them.
	/// </summary>
	[Collection("Program")]
	public class OutlookSyncTests : IDisposable
	{
		/// <summary>
		/// The seed holds three contacts (one in a Suppliers subfolder of Contacts), two
		/// appointments (one with a Recurrence element) and one task. Bob's Email1Address is an
		/// Exchange path whose smtp form exists only in the AddressBook entry.
		/// AnExchangeAddressComesInAsItsSmtpAddress edits this text with string Replace, so its
		/// Categories line must stay exactly as written.
		/// </summary>
		private const string Seed =
@"<OutlookStore name='Personal Folders' kind='PstUnicode'>
  <Folder name='Top of Personal Folders'>
    <Folder name='Contacts' type='Contact' default='Contacts'>
      <Item class='IPM.Contact'><FirstName>Ann</FirstName><LastName>Lee</LastName><CompanyName>Acme Ltd</CompanyName>
        <Email1Address>ann.lee@acme.example</Email1Address><Categories>Customers</Categories></Item>
      <Item class='IPM.Contact'><FirstName>Bob</FirstName><LastName>Ray</LastName><CompanyName>Ray Supplies</CompanyName>
        <Email1DisplayName>Bob Ray</Email1DisplayName><Email1Address>/o=Org/ou=Site/cn=Recipients/cn=bray</Email1Address>
        <Categories>Suppliers, VIP</Categories></Item>
      <Folder name='Suppliers' type='Contact'>
        <Item class='IPM.Contact'><FirstName>Cara</FirstName><LastName>Stone</LastName><CompanyName>Stone Co</CompanyName>
          <Email1Address>cara@stone.example</Email1Address></Item>
      </Folder>
    </Folder>
    <Folder name='Calendar' type='Appointment' default='Calendar'>
      <Item class='IPM.Appointment'><Subject>Quarterly review</Subject><Location>Room 1</Location>
        <Start>2027-01-12T10:00:00</Start><Duration>60</Duration></Item>
      <Item class='IPM.Appointment'><Subject>Team call</Subject><Start>2027-01-04T09:00:00</Start><Duration>30</Duration>
        <Recurrence type='1' dayOfWeekMask='2' interval='1' occurrences='10'/></Item>
    </Folder>
    <Folder name='Tasks' type='Task' default='Tasks'>
      <Item class='IPM.Task'><Subject>Send the price list</Subject><DueDate>2027-01-15</DueDate><Complete>false</Complete></Item>
    </Folder>
  </Folder>
  <AddressBook><Entry name='Bob Ray' address='/o=Org/ou=Site/cn=Recipients/cn=bray' smtp='bob.ray@org.example'/></AddressBook>
</OutlookStore>";

		/// <summary>
		/// A folder unique to each test instance, so tests do not share a store file; Dispose
		/// deletes it with everything in it.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "outlook-sync-" + Guid.NewGuid().ToString("N"));
		private readonly string m_store;
		/// <summary>
		/// Set by Start; stays null in a test that never starts the program.
		/// </summary>
		private Prospector m_prospector;

		public OutlookSyncTests()
		{
			Directory.CreateDirectory(m_dir);
			m_store = Path.Combine(m_dir, "outlook-store.xml");
		}

		public void Dispose()
		{
			// Null in TheFolderTreeLeavesOutAFolderWhoseParentIsGone, which builds no main window.
			if (m_prospector != null)
				m_prospector.Dispose();
			// Outlook objects are released and the variable cleared before the folder is removed,
			// so the next test in the Program collection starts with no store.
			GlobalFunctions.CloseOutlookObjects();
			Environment.SetEnvironmentVariable("PROSPECTOR_OUTLOOK_STORE", null);
			Directory.Delete(m_dir, true);
		}

		[Fact]
		public void ContactsAppointmentsAndTasksInOutlookComeIntoTheData()
		{
			DataSet ds = Start(Seed);
			// The watcher answers Yes to every box titled Confirmation; w.All serves only as the
			// failure message.
			using (DialogWatcher w = new DialogWatcher(YesToConfirmation))
			{
				Login l = Choose();
				// Only the read half runs, so this test changes the data but never the store file.
				Read(l, new SyncWindow(Holder()));
				// Both choices must survive the read; if a step turns them off, the test fails
				// here with the watcher's dialogs as the message.
				Assert.True(l.m_syncOutlookContacts && l.m_syncOutlookCalendar, w.All);
			}

			DataRow ann = Contact(ds, "Ann", "Lee");
			Assert.Equal("ann.lee@acme.example", Person(ds, ann)["Email"]);
			Assert.Equal("Customers", ann["Categories"]);
			// The contact's CompanyName becomes a Customers row, reached through Customers ID.
			Assert.Equal("Acme Ltd", ds.Tables["Customers"].Rows.Find(ann["Customers ID"])["Name"]);
			DataRow contacts = ds.Tables["Folders"].Rows.Find(ann["Folders ID"]);
			Assert.Equal("Contacts", contacts["Name"]);
			// Folder rows keep Outlook's tree: Suppliers gets Parent set to the Contacts row's ID
			// and is marked to sync.
			DataRow suppliers = ds.Tables["Folders"].Rows.Find(Contact(ds, "Cara", "Stone")["Folders ID"]);
			Assert.Equal("Suppliers", suppliers["Name"]);
			Assert.Equal(contacts["ID"], suppliers["Parent"]);
			Assert.True((bool)suppliers["Sync"]);
			// Bob's "Suppliers, VIP" splits at the comma with the space dropped; with Ann's
			// Customers that makes three distinct names.
			Assert.Equal(new[] { "Customers", "Suppliers", "VIP" }, Names(ds, "Categories", "Name").OrderBy(n => n));

			DataRow review = Single(ds, "Calendar", "Subject", "Quarterly review");
			Assert.Equal(new DateTime(2027, 1, 12, 10, 0, 0), review["Start Time"]);
			Assert.Equal(60, Convert.ToInt32(review["Duration"]));
			Assert.Equal("Room 1", review["Location"]);
			// An item with no Recurrence element leaves the recurrence columns null.
			Assert.True(review.IsNull("Recurrence Type"));
			DataRow call = Single(ds, "Calendar", "Subject", "Team call");
			// The Recurrence attributes arrive as plain numbers in matching columns.
			Assert.Equal(1, Convert.ToInt32(call["Recurrence Type"]));
			Assert.Equal(2, Convert.ToInt32(call["DayOfWeekMask"]));
			Assert.Equal(10, Convert.ToInt32(call["Occurrences"]));
			DataRow task = Single(ds, "Tasks", "Description", "Send the price list");
			// A DueDate given without a time comes in at midnight.
			Assert.Equal(new DateTime(2027, 1, 15), task["Date"]);
			Assert.False((bool)task["Completed"]);
		}

		[Fact]
		public void AContactAnAppointmentAndATaskMadeInTheProgramGoIntoOutlook()
		{
			DataSet ds = Start(Seed);
			// A first sync gives the seed items rows, so the second sync's write has only the new
			// items to add.
			Sync(null);

			// The additions run after this sync's read, so only the write half can carry them into
			// the store.
			Sync(() =>
			{
				// The contact is entered through the NewContact form's own load and OK handlers,
				// so the person, account and category rows that form creates are what get synced.
				NewContact form = new NewContact(0, Holder(), 0, "Customers");
				TestSupport.Call(form, "NewContact_Load", null, EventArgs.Empty);
				TestSupport.Get<TextBox>(form, "textBox_FirstName").Text = "Dora";
				TestSupport.Get<TextBox>(form, "textBox_LastName").Text = "Novak";
				TestSupport.Get<TextBox>(form, "textBox_Email").Text = "dora@novak.example";
				TestSupport.Get<ComboBox>(form, "comboBox_Account").Text = "Novak Ltd";
				TestSupport.Call(form, "button1_Click", null, EventArgs.Empty);
				// Rows are added directly; Users ID and Licenses ID point at user 1 and licence 1,
				// which Start sets up.
				TestSupport.AddRow(ds, "Calendar", "Subject", "Made in the program", "Start Time", new DateTime(2027, 2, 3, 15, 0, 0),
					"Duration", 90, "All Day Event", false, "Users ID", 1L, "Licenses ID", 1L, "Send Email", false);
				TestSupport.AddRow(ds, "Tasks", "Description", "Task made in the program", "Date", new DateTime(2027, 3, 1),
					"Completed", false, "Sender ID", 1L, "Users ID", 1L, "Licenses ID", 1L, "Send Email", false);
			});

			XmlElement dora = StoreItem("Contacts", "LastName", "Novak");
			Assert.Equal("Dora", Text(dora, "FirstName"));
			Assert.Equal("dora@novak.example", Text(dora, "Email1Address"));
			Assert.Equal("Novak Ltd", Text(dora, "CompanyName"));
			// Only checks that Customers is among the categories.
			Assert.Contains("Customers", Text(dora, "Categories"));
			XmlElement appt = StoreItem("Calendar", "Subject", "Made in the program");
			// Start is written without an offset, so the local time goes out unchanged.
			Assert.Equal("2027-02-03T15:00:00", Text(appt, "Start"));
			Assert.Equal("90", Text(appt, "Duration"));
			XmlElement task = StoreItem("Tasks", "Subject", "Task made in the program");
			// Only the date part is checked; text after it may vary.
			Assert.StartsWith("2027-03-01", Text(task, "DueDate"));
		}

		[Fact]
		public void AContactDeletedInTheProgramIsDeletedFromOutlook()
		{
			DataSet ds = Start(Seed);
			Sync(null);

			// Ann is deleted after the read, so the write must remove her item while the Contacts
			// and Suppliers items of the others stay.
			Sync(() => GlobalFunctions.DeleteContact((long)Contact(ds, "Ann", "Lee")["People ID"], Holder()));

			Assert.Empty(StoreItems("Contacts", "LastName", "Lee"));
			Assert.Single(StoreItems("Contacts", "LastName", "Ray"));
			Assert.Single(StoreItems("Suppliers", "LastName", "Stone"));
		}

		[Fact]
		public void AnExchangeAddressComesInAsItsSmtpAddress()
		{
			// Replaces Bob's Categories with a fourth contact, Eve, whose Exchange path has no
			// AddressBook entry; if the replaced text stops matching the seed, no Eve exists and
			// Contact throws.
			DataSet ds = Start(Seed.Replace("<Categories>Suppliers, VIP</Categories></Item>", "</Item>"
				+ "<Item class='IPM.Contact'><FirstName>Eve</FirstName><LastName>Gone</LastName><Email1DisplayName>Eve Gone</Email1DisplayName>"
				+ "<Email1Address>/o=Org/ou=Site/cn=Recipients/cn=egone</Email1Address></Item>"));
			using (DialogWatcher w = new DialogWatcher(YesToConfirmation))
				Read(Choose(), new SyncWindow(Holder()));

			// Bob's path is looked up in the AddressBook and replaced by that entry's smtp
			// attribute.
			Assert.Equal("bob.ray@org.example", Person(ds, Contact(ds, "Bob", "Ray"))["Email"]);
			// Not in the address book: the contact still comes in, without an address.
			Assert.Equal("", Person(ds, Contact(ds, "Eve", "Gone"))["Email"].ToString());
		}

		[Fact]
		public void ASyncWithNoOutlookStoreTurnsOutlookSyncOff()
		{
			// With null no file is written, so the environment variable points at a path that does
			// not exist.
			Start(null);
			Holder().settings.OutlookContacts = true;
			Holder().settings.OutlookCalendar = true;
			using (DialogWatcher w = new DialogWatcher(YesToConfirmation))
			{
				Login l = Choose();
				// Login's flags stay off even though the settings are on and Choose ticked both
				// boxes.
				Assert.False(l.m_syncOutlookContacts);
				Assert.False(l.m_syncOutlookCalendar);

				SyncWindow sw = new SyncWindow(Holder());
				// The read alone switches the saved settings off and puts the discontinued notice
				// in the sync window's label.
				ReadOutlook(l, sw);
				Assert.False(Holder().settings.OutlookContacts);
				Assert.False(Holder().settings.OutlookCalendar);
				Assert.Contains("The selected Outlook operation was discontinued", TestSupport.Get<Label>(sw, "label1").Text);
				// Exactly one dialog is seen in the whole test.
				Assert.Single(w.Dialogs);
			}
		}

		[Fact]
		public void ASecondSyncDuplicatesNothing()
		{
			DataSet ds = Start(Seed);
			Sync(null);
			// The store text after the first sync, used to compare item counts after the second.
			string first = File.ReadAllText(m_store);
			int people = ds.Tables["People"].Rows.Count, appointments = ds.Tables["Calendar"].Rows.Count, tasks = ds.Tables["Tasks"].Rows.Count;

			Sync(null);

			// Three people after the first sync, one per seed contact.
			Assert.Equal(3, people);
			Assert.Equal(people, ds.Tables["People"].Rows.Count);
			Assert.Equal(appointments, ds.Tables["Calendar"].Rows.Count);
			Assert.Equal(tasks, ds.Tables["Tasks"].Rows.Count);
			// Both texts are parsed and their Item elements counted; an equal count means the
			// second sync added nothing to Outlook.
			Assert.Equal(Count(first, "Item"), Count(File.ReadAllText(m_store), "Item"));
			// The recurring appointment is still a single item.
			Assert.Single(StoreItems("Calendar", "Subject", "Team call"));
		}

		[Fact]
		public void ChangesAndDeletionsInOutlookComeIntoTheData()
		{
			DataSet ds = Start(Seed);
			Sync(null);
			// Cara's ID is read before her item is removed, because Contact skips deleted rows and
			// could not find her afterwards.
			long cara = (long)Contact(ds, "Cara", "Stone")["People ID"];

			// Between the syncs Ann's address changes, Cara's item is removed and the review's
			// Duration drops from 60 to 45.
			EditStore(doc =>
			{
				XmlElement ann = (XmlElement)doc.SelectSingleNode("//Item[LastName='Lee']");
				ann["Email1Address"].InnerText = "ann@acme.example";
				XmlElement stone = (XmlElement)doc.SelectSingleNode("//Item[LastName='Stone']");
				stone.ParentNode.RemoveChild(stone);
				((XmlElement)doc.SelectSingleNode("//Item[Subject='Quarterly review']"))["Duration"].InnerText = "45";
			});
			Sync(null);

			Assert.Equal("ann@acme.example", Person(ds, Contact(ds, "Ann", "Lee"))["Email"]);
			// Removing the item in Outlook removes the Customer Contacts row in the data.
			Assert.Null(ds.Tables["Customer Contacts"].Rows.Find(cara));
			// Cara's person row is deleted too: two of the three remain, and Names skips deleted
			// rows.
			Assert.Equal(2, Names(ds, "People", "ID").Length);
			Assert.Equal(45, Convert.ToInt32(Single(ds, "Calendar", "Subject", "Quarterly review")["Duration"]));
		}

		[Fact]
		public void ChangesMadeInTheProgramGoIntoOutlook()
		{
			DataSet ds = Start(Seed);
			Sync(null);

			Sync(() =>
			{
				// The edits follow the read, so only the write half can send them out.
				Person(ds, Contact(ds, "Ann", "Lee"))["Email"] = "ann@acme.example";
				Single(ds, "Calendar", "Subject", "Quarterly review")["Start Time"] = new DateTime(2027, 1, 13, 11, 0, 0);
				Single(ds, "Tasks", "Description", "Send the price list")["Description"] = "Send the new price list";
			});

			Assert.Equal("ann@acme.example", Text(StoreItem("Contacts", "LastName", "Lee"), "Email1Address"));
			Assert.Equal("2027-01-13T11:00:00", Text(StoreItem("Calendar", "Subject", "Quarterly review"), "Start"));
			// StoreItem asserts exactly one match, so this bare call checks that the renamed task
			// exists.
			StoreItem("Tasks", "Subject", "Send the new price list");
			// The rename replaces the old item rather than adding a second.
			Assert.Empty(StoreItems("Tasks", "Subject", "Send the price list"));
		}

		[Fact]
		public void AnotherOutlookProfileWithTheSameItemsIsMatchedNotDuplicated()
		{
			DataSet ds = Start(Seed);
			Sync(null);

			// A new profile: the same items under new entry IDs.
			File.WriteAllText(m_store, Seed);
			// The write time is moved a minute ahead, as EditStore does after each edit.
			File.SetLastWriteTimeUtc(m_store, DateTime.UtcNow.AddMinutes(1));
			Sync(null);

			// Matching by content keeps the data at the seed's three people, two appointments and
			// one task.
			Assert.Equal(3, Names(ds, "People", "ID").Length);
			Assert.Equal(2, Names(ds, "Calendar", "ID").Length);
			Assert.Single(Names(ds, "Tasks", "ID"));
			// Counting FirstName elements counts contacts in the store: still three.
			Assert.Equal(3, Count(File.ReadAllText(m_store), "FirstName"));
			Assert.Single(StoreItems("Calendar", "Subject", "Team call"));
			Assert.Single(StoreItems("Tasks", "Subject", "Send the price list"));
		}

		[Fact]
		public void AContactAnAppointmentAndATaskMadeInTheProgramBeforeTheSyncGoIntoOutlook()
		{
			DataSet ds = Start(Seed);
			Sync(null);

			// The same additions as the in-sync test, made outside any sync, so they are still
			// pending when the next read runs.
			NewContact form = new NewContact(0, Holder(), 0, "Customers");
			TestSupport.Call(form, "NewContact_Load", null, EventArgs.Empty);
			TestSupport.Get<TextBox>(form, "textBox_FirstName").Text = "Dora";
			TestSupport.Get<TextBox>(form, "textBox_LastName").Text = "Novak";
			TestSupport.Get<TextBox>(form, "textBox_Email").Text = "dora@novak.example";
			TestSupport.Get<ComboBox>(form, "comboBox_Account").Text = "Novak Ltd";
			TestSupport.Call(form, "button1_Click", null, EventArgs.Empty);
			TestSupport.AddRow(ds, "Calendar", "Subject", "Made in the program", "Start Time", new DateTime(2027, 2, 3, 15, 0, 0),
				"Duration", 90, "All Day Event", false, "Users ID", 1L, "Licenses ID", 1L, "Send Email", false);
			TestSupport.AddRow(ds, "Tasks", "Description", "Task made in the program", "Date", new DateTime(2027, 3, 1),
				"Completed", false, "Sender ID", 1L, "Users ID", 1L, "Licenses ID", 1L, "Send Email", false);
			Sync(null);

			XmlElement dora = StoreItem("Contacts", "LastName", "Novak");
			Assert.Equal("dora@novak.example", Text(dora, "Email1Address"));
			Assert.Equal("Novak Ltd", Text(dora, "CompanyName"));
			Assert.Equal("2027-02-03T15:00:00", Text(StoreItem("Calendar", "Subject", "Made in the program"), "Start"));
			Assert.StartsWith("2027-03-01", Text(StoreItem("Tasks", "Subject", "Task made in the program"), "DueDate"));
			// Ann is still a single item: reading before the write did not copy seed contacts back
			// in.
			Assert.Single(StoreItems("Contacts", "LastName", "Lee"));
		}

		[Fact]
		public void ChangesMadeInTheProgramBeforeTheSyncGoIntoOutlook()
		{
			DataSet ds = Start(Seed);
			Sync(null);

			// Edits made before the sync: the read sees Outlook's old values for the same items,
			// yet the program's values must win.
			Person(ds, Contact(ds, "Ann", "Lee"))["Email"] = "ann@acme.example";
			Single(ds, "Calendar", "Subject", "Quarterly review")["Start Time"] = new DateTime(2027, 1, 13, 11, 0, 0);
			Single(ds, "Tasks", "Description", "Send the price list")["Description"] = "Send the new price list";
			Sync(null);

			// The local edit survives the read and then reaches the store.
			Assert.Equal("ann@acme.example", Person(ds, Contact(ds, "Ann", "Lee"))["Email"]);
			Assert.Equal("ann@acme.example", Text(StoreItem("Contacts", "LastName", "Lee"), "Email1Address"));
			Assert.Equal("2027-01-13T11:00:00", Text(StoreItem("Calendar", "Subject", "Quarterly review"), "Start"));
			StoreItem("Tasks", "Subject", "Send the new price list");
			Assert.Empty(StoreItems("Tasks", "Subject", "Send the price list"));
		}

		// ---- the program as it starts and syncs ----

		/// <summary>
		/// Starts the program over a store (null: no store file) as its Load does: Outlook logon,
		/// an empty data folder (first run) read with its schema, and the user and licence the
		/// server login gives.
		/// </summary>
		private DataSet Start(string storeXml)
		{
			// With null nothing is written, leaving the variable pointing at a missing file.
			if (storeXml != null)
				File.WriteAllText(m_store, storeXml);
			// Set before the Outlook objects are reopened, so they open this test's file.
			Environment.SetEnvironmentVariable("PROSPECTOR_OUTLOOK_STORE", m_store);
			// Close then init, so objects left over from an earlier test are released first.
			GlobalFunctions.CloseOutlookObjects();
			GlobalFunctions.InitOutlookObjects();
			// An empty data folder makes ReadData load the schema's empty tables, as on a first
			// run.
			TestSupport.ClearData();
			m_prospector = TestSupport.NewProspector();
			TestSupport.Call(m_prospector, "ReadData", false);
			TestSupport.Call(m_prospector, "InitDataRelations");
			Prospector.dataSetHolderType h = Holder();
			// User 1 and licence 1 match the Users ID and Licenses ID that the tests give new
			// rows.
			h.settings.UserID = 1;
			h.settings.LicenseID = 1;
			// Accepting the setup here leaves only what the test itself does as pending changes.
			h.settings.AcceptChanges();
			// A Master Users row named tester, the user name Choose passes to Login.
			TestSupport.AddRow(h.dataSetProspector, "Master Users", "ID", 1L, "User Name", "tester");
			h.dataSetProspector.AcceptChanges();
			return h.dataSetProspector;
		}

		/// <summary>The folder tree of the Outlook choices places each folder under its parent and leaves out one whose parent is gone.</summary>
		[Fact]
		public void TheFolderTreeLeavesOutAFolderWhoseParentIsGone()
		{
			DataTable folders = new DataTable("Folders");
			folders.Columns.Add("ID", typeof(long));
			folders.Columns.Add("Parent", typeof(long));
			folders.Columns.Add("Name", typeof(string));
			folders.Columns.Add("Sync", typeof(bool));
			folders.Columns.Add("Type", typeof(int));
			// Row 3's Parent 9 has no row, so Orphan has no parent to hang under.
			folders.Rows.Add(1L, DBNull.Value, "Contacts", true, 2);
			folders.Rows.Add(2L, 1L, "Suppliers", true, 2);
			folders.Rows.Add(3L, 9L, "Orphan", true, 2);
			// The folder image must be in the program folder before the tree is built.
			Assert.True(File.Exists(Path.Combine(TestSupport.StartupPath, "images", "folder.jpg")));
			TreeView tree = new TreeView();
			Exception thrown = null;
			// The tree is built on a background thread with a ten-second Join, so a build that
			// never ends fails the test instead of hanging it; any exception is carried back in
			// thrown.
			System.Threading.Thread build = new System.Threading.Thread(() =>
			{
				try { GlobalFunctions.CreateTree(folders, tree, true); }
				catch (Exception e) { thrown = e; }
			}) { IsBackground = true };
			build.Start();
			Assert.True(build.Join(10000), "the tree is never finished");
			Assert.Null(thrown);
			// Exactly one root (Contacts) with exactly one child, Suppliers; Orphan appears at
			// neither level.
			Assert.Equal("Suppliers", Assert.Single(Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>()).Text);
		}

		private Prospector.dataSetHolderType Holder()
		{
			return TestSupport.Holder(m_prospector);
		}

		/// <summary>
		/// The Login dialog as Prospector.Sync makes it (Outlook choices from the settings), the
		/// user ticking Outlook contacts and calendar and pressing Sync.
		/// </summary>
		private Login Choose()
		{
			// Login is built with the saved Outlook choices, as Sync builds it, before the boxes
			// are ticked.
			StoredSettings.settingsRow s = Holder().settings;
			Login l = new Login("tester", "", false, s.OutlookCalendar, s.OutlookContacts, false, false, Holder(), Login.LoginType.Manual);
			TestSupport.Call(l, "Login_Load", null, EventArgs.Empty);
			TestSupport.Call(l, "InitOutlookSnapshot", false);
			TestSupport.Get<CheckBox>(l, "checkBox_SyncOutlookContacts").Checked = true;
			TestSupport.Get<CheckBox>(l, "checkBox_SyncOutlookCalendar").Checked = true;
			TestSupport.Call(l, "SyncButton_Click", null, EventArgs.Empty);
			return l;
		}

		/// <summary>SyncOnline up to the server update: Outlook read and merged into the data.</summary>
		private OutlookComponent Read(Login l, SyncWindow sw)
		{
			OutlookComponent ol = ReadOutlook(l, sw);
			TestSupport.Call(m_prospector, "SyncOutlookToProspector", ol, sw, l);
			return ol;
		}

		/// <summary>SyncOnline's Outlook read: logon and the Outlook caches.</summary>
		private OutlookComponent ReadOutlook(Login l, SyncWindow sw)
		{
			Prospector.dataSetHolderType h = Holder();
			// InitializeSync, the pre-sync copy of the holder, then OutlookSyncInit: the order
			// SyncOnline uses.
			TestSupport.Call(m_prospector, "InitializeSync", h);
			// The arrays carry out-parameters: pre[0] receives the pre-sync holder, which goes
			// into init, and init[0] receives the OutlookComponent.
			object[] pre = { null, h };
			TestSupport.Call(m_prospector, "CreatePreSyncDataSetHolder", pre);
			object[] init = { null, h, pre[0], sw };
			TestSupport.Call(m_prospector, "OutlookSyncInit", init);
			OutlookComponent ol = (OutlookComponent)init[0];
			TestSupport.Call(m_prospector, "GetOutlookDataAsync", ol, l);
			return ol;
		}

		/// <summary>
		/// A whole sync's Outlook part: read, then (after the server read, which the stand-in
		/// server's licence answer stops) default folders and the write to Outlook, the data
		/// accepted as SyncOnline ends. Between the two halves the program's data may change.
		/// </summary>
		private void Sync(Action afterRead)
		{
			using (DialogWatcher w = new DialogWatcher(YesToConfirmation))
			using (SyncWindow sw = new SyncWindow(Holder()))
			{
				Login l = Choose();
				OutlookComponent ol = Read(l, sw);
				if (afterRead != null)
					afterRead();
				// Default folders are made after the read and after any change by the test, before
				// the write.
				GlobalFunctions.CreateDefaultFoldersAndSweep(Holder());
				TestSupport.Call(m_prospector, "SyncProspectorToOutlook", ol, sw, l);
				// Accepting here makes the next sync see only edits made after this one as
				// changes.
				Holder().dataSetProspector.AcceptChanges();
				// If any step turned Outlook sync off, the test fails here with the watcher's
				// dialogs as the message.
				Assert.True(Holder().settings.OutlookContacts && Holder().settings.OutlookCalendar, w.All);
			}
		}

		/// <summary>Changes the store file by hand, as Outlook would between two syncs.</summary>
		private void EditStore(Action<XmlDocument> edit)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(m_store);
			edit(doc);
			doc.Save(m_store);
			// The edited file is dated a minute ahead, so its write time differs from the one the
			// earlier sync left even within the same second.
			File.SetLastWriteTimeUtc(m_store, DateTime.UtcNow.AddMinutes(1));
		}

		private static bool YesToConfirmation(Form dialog)
		{
			foreach (Control c in dialog.Controls)
			{
				// Ampersands are removed so a mnemonic "&Yes" matches; a dialog with any other
				// title gets no click and false tells the watcher so.
				if (c is Button && c.Text.Replace("&", "") == "Yes" && dialog.Text == "Confirmation")
				{
					((Button)c).PerformClick();
					return true;
				}
			}
			return false;
		}

		// ---- reading the data and the store ----

		private static DataRow Contact(DataSet ds, string first, string last)
		{
			// Single throws when no live row or more than one matches; deleted rows are skipped
			// because reading their fields throws.
			DataRow person = ds.Tables["People"].Rows.Cast<DataRow>().Single(r => r.RowState != DataRowState.Deleted
				&& r["First Name"].ToString() == first && r["Last Name"].ToString() == last);
			// A Customer Contacts row shares its key with the person's ID, so Find by that ID
			// gives the contact.
			return ds.Tables["Customer Contacts"].Rows.Find(person["ID"]);
		}

		private static DataRow Person(DataSet ds, DataRow contact)
		{
			return ds.Tables["People"].Rows.Find(contact["People ID"]);
		}

		private static DataRow Single(DataSet ds, string table, string column, string value)
		{
			return ds.Tables[table].Rows.Cast<DataRow>().Single(r => r.RowState != DataRowState.Deleted && r[column].ToString() == value);
		}

		private static string[] Names(DataSet ds, string table, string column)
		{
			return ds.Tables[table].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r[column].ToString()).ToArray();
		}

		private XmlElement[] StoreItems(string folder, string property, string value)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(m_store);
			// Only direct Item children of folders with that name, so Contacts does not include
			// the Suppliers items.
			return doc.SelectNodes("//Folder[@name='" + folder + "']/Item").Cast<XmlElement>().Where(i => Text(i, property) == value).ToArray();
		}

		private XmlElement StoreItem(string folder, string property, string value)
		{
			XmlElement[] items = StoreItems(folder, property, value);
			// On failure the message holds the count found and the whole store text.
			Assert.True(items.Length == 1, folder + " " + property + "=" + value + ": " + items.Length + "\n" + File.ReadAllText(m_store));
			return items[0];
		}

		private static string Text(XmlElement item, string property)
		{
			XmlElement e = item[property];
			// A missing property gives null, which never equals the value StoreItems compares
			// with.
			return e == null ? null : e.InnerText;
		}

		private static int Count(string xml, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// Counts elements with that tag anywhere in the document.
			return doc.GetElementsByTagName(element).Count;
		}
	}
}
