/*
 * Runs the real main window inside the test process, with DialogWatcher catching every dialog it
 * opens. The helpers write data files with the program's own writer (WriteData, AddContact), show
 * the window and pump its messages (ShowMain, PumpUntil), close it without the exit sync
 * (CloseMain), and read the files back in a new start (Restart). Requests from a second start
 * reach this process through AppMessenger. The window acts on them only when a message loop goes
 * idle, so RunMessageLoopUntil runs short modal loops that the watcher leaves for their timer to
 * close. Each test clears or rewrites the data files first, because the tests share the files on
 * disk.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The main window: its start, its local data, the requests a second start hands to it, its
	/// exit, and the argument check of Main.
	/// </summary>
	[Collection("Program")]
	public class MainWindowTests
	{
		[Fact]
		public void TheMainWindowShowsTheNavigationPaneAndTheMenus()
		{
			TestSupport.ClearData();
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					Assert.True(prospector.Visible);
					Assert.True(TestSupport.Get<FlowLayoutPanel>(prospector, "flowLayoutPanel1").Visible);
					// The seven button/label pairs in their order; with a schema on disk the
					// user is not a site user, so Home is "Network".
					string[] pairs = { "button3", "label3", "button7", "label5", "button5", "label4", "button2", "label2",
						"button1", "label1", "button6", "label8", "button4", "label6" };
					string[] labels = { "Network", "Email/Chat", "Today", "Address Book", "Opportunities", "Cases", "Calendar" };
					Control.ControlCollection nav = TestSupport.Get<FlowLayoutPanel>(prospector, "flowLayoutPanel1").Controls;
					// There are fourteen controls, a button and a label for each of the seven
					// entries.
					Assert.Equal(14, nav.Count);
					for (int i = 0; i < 14; i++)
					{
						Assert.Same(TestSupport.Get<Control>(prospector, pairs[i]), nav[i]);
						Assert.True(nav[i].Visible, pairs[i]);
						// Odd indexes are the labels; i / 2 picks the matching text, so i = 1
						// gives "Network" and i = 13 gives "Calendar".
						if (i % 2 == 1)
							Assert.Equal(labels[i / 2], nav[i].Text);
					}
					Assert.True(TestSupport.Get<Control>(prospector, "qualaDor1").Visible);
					Assert.False(TestSupport.Get<Control>(prospector, "contactGUI1").Visible);

					MenuStrip menu = TestSupport.Get<MenuStrip>(prospector, "menuStrip1");
					Assert.True(menu.Visible);
					Assert.Equal(new[] { "&File", "&Actions", "Import Data", "Services", "QualaDor", "&Help" },
						new[] { Text(prospector, "fileToolStripMenuItem"), Text(prospector, "actionsToolStripMenuItem"),
							Text(prospector, "toolStripMenuItem2"), Text(prospector, "servicesToolStripMenuItem"),
							Text(prospector, "toolStripMenuItem3"), Text(prospector, "helpToolStripMenuItem") });
					// Items joins the drop-down texts with one space, so a separator, which has
					// empty text, shows up as a double space, as in "Change Password  Exit".
					Assert.Equal("Sync Restore Backup Change Password  Exit", Items(prospector, "fileToolStripMenuItem"));
					Assert.Equal("Network Email/Chat Today Address Book Opportunities Cases Calendar  Accounts Interactions Attachments Emails Products &Documents",
						Items(prospector, "actionsToolStripMenuItem"));
					Assert.Equal("Outlook Windows Mail WebMail Excel Cases", Items(prospector, "toolStripMenuItem2"));
					Assert.Equal("Help  About", Items(prospector, "helpToolStripMenuItem"));
					// Not registered for the network: its menu is left out; an administrator
					// (user type 0) keeps Restore Backup.
					Assert.False(Item(prospector, "toolStripMenuItem3").Available);
					// Available is checked rather than Visible, because a drop-down item that is
					// not on screen reports Visible as false.
					Assert.True(Item(prospector, "restoreBackupToolStripMenuItem").Available);
					Assert.True(Item(prospector, "actionsToolStripMenuItem").Available);
				}
				finally
				{
					// The window is closed in finally so that a failed assertion does not leave it
					// open for the next test in the collection.
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void TheSplashShowsWhileTheWindowIsBuiltAndGoesWhenTheWindowShows()
		{
			// The data files are written first, so the start has local data to load while the
			// splash shows.
			WriteData(AddContact);
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// The constructor is called directly, so the splash can be checked before Show.
				Prospector prospector = new Prospector();
				try
				{
					SplashForm splash = TestSupport.Get<SplashForm>(prospector, "splashForm");
					Assert.True(splash.Visible);
					Assert.Contains("Loading local data...", DialogWatcher.AllText(splash));

					prospector.Show();
					// The condition never holds, so the pump runs for the full 300 ms and the
					// window gets time to finish showing.
					PumpUntil(() => false, 300);

					Assert.True(splash.IsDisposed);
					// Once the splash is disposed, the window's field goes back to null.
					Assert.Null(TestSupport.Get<SplashForm>(prospector, "splashForm"));
					Assert.Empty(dialogs.Dialogs);
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void LocalDataFilesAreLoadedWithoutAskingToSync()
		{
			WriteData(AddContact);

			using (DialogWatcher dialogs = new DialogWatcher())
			{
				Prospector prospector = ShowMain();
				try
				{
					Assert.Empty(dialogs.Dialogs);
					Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
					// These values come from AddContact: licence 3, account 1, person 1, and the
					// entry ID "entry-1" in the separate entry-ID data set.
					Assert.Equal(3L, holder.settings.LicenseID);
					Assert.Equal("Acme", holder.dataSetProspector.Tables["Customers"].Rows.Find(1L)["Name"]);
					Assert.Equal("Lee", holder.dataSetProspector.Tables["People"].Rows.Find(1L)["Last Name"]);
					Assert.Equal("entry-1", holder.dataSetEntryID.Tables["Contacts"].Rows.Find(1L)["EntryID"]);
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void ASyncRequestOfASecondStartMakesTheRunningInstanceSync()
		{
			WriteData(AddContact);
			// The predicate passes the message-loop forms to the watcher as forms to leave alone.
			using (DialogWatcher dialogs = new DialogWatcher(IsMessageLoop))
			{
				Prospector prospector = ShowMain();
				try
				{
					Assert.Empty(dialogs.Dialogs);
					IntPtr hWnd = RunningInstance();

					// The request only queues work; the window picks it up when a loop goes idle,
					// so the test runs message loops until a Login shows.
					AppMessenger.SyncApp(hWnd);

					RunMessageLoopUntil(() => dialogs.Dialogs.Exists(d => d is Login));
					Login login = (Login)Assert.Single(dialogs.Dialogs, d => d is Login);
					Assert.Equal(Login.LoginType.Manual, TestSupport.Get<Login.LoginType>(login, "m_loginType"));
				}
				finally
				{
					CloseMain(prospector);
				}
			}
		}

		[Fact]
		public void AnEmailOfASecondStartIsAttachedToTheChosenContactAndSaved()
		{
			WriteData(AddContact);
			// The name carries a unique part, so separate runs do not share a temp file.
			string mail = Path.Combine(Path.GetTempPath(), "offer-" + Guid.NewGuid().ToString("N") + ".eml");
			File.WriteAllText(mail, "From: bo@acme.example\r\nTo: me@example.org\r\nSubject: Offer for Acme\r\n\r\nHello\r\n");
			using (DialogWatcher dialogs = new DialogWatcher(form =>
			{
				if (!(form is AddEmail))
					return IsMessageLoop(form);
				ComboBox contact = TestSupport.Get<ComboBox>(form, "comboBox_Contact");
				// Index 0 is "none", so 1 picks Bo Lee, the only contact.
				contact.SelectedIndex = 1;
				TestSupport.Get<Button>(form, "buttonOK").PerformClick();
				return true;
			}))
			{
				Prospector prospector = ShowMain();
				try
				{
					AppMessenger.AttachEmailApp(RunningInstance(), mail);

					// The wait ends only after OK has closed AddEmail, once its row has been
					// added.
					RunMessageLoopUntil(() => dialogs.Dialogs.Exists(d => d is AddEmail && !d.Visible));
					Form addEmail = Assert.Single(dialogs.Dialogs, d => !IsMessageLoop(d));
					Assert.IsType<AddEmail>(addEmail);
					Assert.Equal(DialogResult.OK, addEmail.DialogResult);
					DataRow attachment = Assert.Single(TestSupport.Holder(prospector).dataSetProspector.Tables["Attachments"].Select());
					Assert.True((bool)attachment["Email"]);
					// Bo Lee's contact row gets ID 1 in the fresh data, and the account is
					// customer 1.
					Assert.Equal(1L, (long)attachment["Customer Contacts ID"]);
					Assert.Equal(1L, (long)attachment["Customers ID"]);
					Assert.Equal("Offer for Acme", attachment["Subject"]);
					// The sender is read from the From header of the .eml file.
					Assert.Equal("bo@acme.example", attachment["Sender"]);
				}
				finally
				{
					CloseMain(prospector);
					File.Delete(mail);
				}
			}

			// What OK confirmed was written to the data files.
			Assert.Equal("Offer for Acme", Restart().Tables["Attachments"].Select()[0]["Subject"]);
		}

		[Fact]
		public void EmailsOfSecondStartsAreListedOnTheirContactsPageAndNotOnAnothers()
		{
			WriteData(holder =>
			{
				AddContact(holder);
				TestSupport.AddRow(holder.dataSetProspector, "People", "ID", 2L, "First Name", "Cy", "Last Name", "Ray");
				// A second contact at the same account means the page has to filter by person, not
				// by account.
				TestSupport.AddRow(holder.dataSetProspector, "Customer Contacts", "People ID", 2L, "Customers ID", 1L, "Licenses ID", 3L, "Users ID", 7L, "Private", false);
			});
			string mail = Path.Combine(Path.GetTempPath(), "offer-" + Guid.NewGuid().ToString("N") + ".eml");
			using (DialogWatcher dialogs = new DialogWatcher(form =>
			{
				if (!(form is AddEmail))
					return IsMessageLoop(form);
				// Bo Lee, the first contact after "none".
				TestSupport.Get<ComboBox>(form, "comboBox_Contact").SelectedIndex = 1;
				TestSupport.Get<Button>(form, "buttonOK").PerformClick();
				return true;
			}))
			{
				Prospector prospector = ShowMain();
				try
				{
					for (int i = 1; i <= 2; i++)
					{
						File.WriteAllText(mail, "From: bo@acme.example\r\nSubject: Offer " + i + "\r\n\r\nHello\r\n");
						AppMessenger.AttachEmailApp(RunningInstance(), mail);
						// Each round waits until i AddEmail dialogs have closed, so the second
						// request only starts after the first is saved.
						RunMessageLoopUntil(() => dialogs.Dialogs.FindAll(d => d is AddEmail && !d.Visible).Count == i);
					}

					// The E-mails tab (2) of each contact's page.
					foreach (long peopleID in new long[] { 1L, 2L })
					{
						using (Person page = new Person(peopleID, TestSupport.Holder(prospector), 2, 0))
						{
							page.Show();
							Application.DoEvents();
							// Sorting by Subject makes the order fixed for the comparison: person
							// 1 lists both offers and person 2 lists none.
							DataRow[] listed = TestSupport.Get<DataView>(page, "dataViewEmails").ToTable().Select("", "Subject");
							Assert.Equal(peopleID == 1L ? new object[] { "Offer 1", "Offer 2" } : new object[0], Array.ConvertAll(listed, r => r["Subject"]));
						}
					}
				}
				finally
				{
					CloseMain(prospector);
					File.Delete(mail);
				}
			}
		}

		[Fact]
		public void FileExitWritesTheDataFilesAndARestartReadsThemBack()
		{
			TestSupport.ClearData();
			using (DialogWatcher dialogs = new DialogWatcher(form =>
			{
				if (!(form is Login) || TestSupport.Get<Login.LoginType>(form, "m_loginType") != Login.LoginType.Exit)
					return false;
				// "Exit" without a sync.
				TestSupport.Get<Button>(form, "buttonLogin").PerformClick();
				return true;
			}))
			{
				// A first start: the login is cancelled, the schema is read.
				Prospector prospector = ShowMain();
				try
				{
					// The row is added after the start, so only the exit can have written it to
					// disk.
					TestSupport.AddRow(TestSupport.Holder(prospector).dataSetProspector, "Customers", "ID", 5L, "Name", "Written on exit", "Licenses ID", 0L);

					Item(prospector, "exitToolStripMenuItem").PerformClick();
					// File > Exit ends by disposing the window; the test waits up to 3 s for that.
					PumpUntil(() => prospector.IsDisposed, 3000);

					Assert.True(prospector.IsDisposed);
					// Both the data and the stored settings are written as .zip files.
					Assert.True(File.Exists(TestSupport.DataPath + "prospector.dat.zip"));
					Assert.True(File.Exists(TestSupport.DataPath + "storedSettings.xml.zip"));
				}
				finally
				{
					CloseMain(prospector);
				}
			}

			// A new start reads the row back from the files written on exit.
			Assert.Equal("Written on exit", Restart().Tables["Customers"].Rows.Find(5L)["Name"]);
		}

		[Fact]
		public void ANonNumericArgumentShowsTheErrorAndOpensNothing()
		{
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// A non-numeric argument has to end in a single message box and leave no main
				// window open.
				Prospector.Main(new[] { "abc" });

				Form box = Assert.Single(dialogs.Dialogs);
				// The box is recognised by its type name.
				Assert.Contains("MessageBox", box.GetType().Name);
				foreach (Form form in Application.OpenForms)
					Assert.IsNotType<Prospector>(form);
			}
		}

		[Fact]
		public void AStaleLockOfADeadInstanceIsReplacedAndTheNewInstanceAnswers()
		{
			string lockFile = (string)TestSupport.CallStatic(typeof(AppMessenger), "GetLockFile");
			// The port came from a listener that has already stopped, so nothing is listening on
			// it.
			TcpPortNobodyListensOn(out int deadPort);
			// The lock file holds the port, the key and the process ID on three lines, in that
			// order.
			File.WriteAllText(lockFile, deadPort + "\nstalekey\n99999\n");

			IntPtr hWnd;
			// Since nothing answers on the recorded port, the lock counts as stale and this
			// process claims it, so the call returns false.
			Assert.False(AppMessenger.AppAlreadyRunning(out hWnd));

			string[] claimed = File.ReadAllLines(lockFile);
			Assert.NotEqual(deadPort.ToString(), claimed[0]);
			Assert.NotEqual("stalekey", claimed[1]);
			Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), claimed[2]);
			// A second start now finds this instance on the port it recorded.
			Assert.True(AppMessenger.AppAlreadyRunning(out hWnd));
			Assert.Equal(claimed[0], hWnd.ToInt32().ToString());
		}

		[Fact]
		public void ACopyDataMessageIsDecodedIntoItsModeAndFile()
		{
			// The non-ASCII character checks that the text is decoded as UTF-16.
			string file = "/home/user/mail/offer ä.eml";
			IntPtr text = Marshal.StringToHGlobalUni(file);
			// This lays out the copy-data block: a pointer-sized mode, then a byte count at offset
			// IntPtr.Size, then the text pointer at twice IntPtr.Size.
			IntPtr lParam = Marshal.AllocHGlobal(IntPtr.Size * 3);
			try
			{
				Marshal.WriteIntPtr(lParam, 0, new IntPtr(AppMessenger._messageAttach));
				// The byte count is two bytes per UTF-16 character: 27 characters give 54 bytes.
				Marshal.WriteInt32(lParam, IntPtr.Size, file.Length * 2);
				Marshal.WriteIntPtr(lParam, IntPtr.Size * 2, text);
				int mode;
				string decoded;

				Assert.True(AppMessenger.ProcessWM_COPYDATA(Message.Create(IntPtr.Zero, AppMessenger.WM_COPYDATA, IntPtr.Zero, lParam), out mode, out decoded));
				// The attach marker decodes to mode 2.
				Assert.Equal(2, mode);
				Assert.Equal(file, decoded);

				// Another message, or one without data, is not a request.
				Assert.False(AppMessenger.ProcessWM_COPYDATA(Message.Create(IntPtr.Zero, 0x0010, IntPtr.Zero, lParam), out mode, out decoded));
				// A zero lParam is rejected too.
				Assert.False(AppMessenger.ProcessWM_COPYDATA(Message.Create(IntPtr.Zero, AppMessenger.WM_COPYDATA, IntPtr.Zero, IntPtr.Zero), out mode, out decoded));
			}
			finally
			{
				Marshal.FreeHGlobal(lParam);
				Marshal.FreeHGlobal(text);
			}
		}

		[Fact]
		public void PendingRequestsAreHandledOneAtATimeSyncFirst()
		{
			TestSupport.ClearData();
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// A window over the schema, not hooked to a message loop's idle time.
				Prospector prospector = TestSupport.NewProspector();
				try
				{
					// The schema is read into the holder, so the handlers have the tables they
					// need.
					Assert.True((bool)TestSupport.Call(prospector, "ReadProspectorSchema", TestSupport.DataPath, TestSupport.Holder(prospector).dataSetProspector));
					TestSupport.Set(prospector, "m_MessageAttach", true);
					TestSupport.Set(prospector, "m_MessageAttachText", "/tmp/none.eml");
					TestSupport.Set(prospector, "m_MessageSync", true);

					// With both requests pending, the first call handles only the sync, which
					// opens the Login.
					TestSupport.Call(prospector, "ProcessInternalMessages", null, EventArgs.Empty);
					Assert.IsType<Login>(Assert.Single(dialogs.Dialogs));

					// The second call handles the attach request and opens AddEmail.
					TestSupport.Call(prospector, "ProcessInternalMessages", null, EventArgs.Empty);
					Assert.Equal(2, dialogs.Dialogs.Count);
					Assert.IsType<AddEmail>(dialogs.Dialogs[1]);

					// The third call finds nothing left, so no further dialog opens.
					TestSupport.Call(prospector, "ProcessInternalMessages", null, EventArgs.Empty);
					Assert.Equal(2, dialogs.Dialogs.Count);
				}
				finally
				{
					prospector.Dispose();
				}
			}
		}

		#region Helpers

		/// <summary>Data of one account (1, licence 3) with one contact (1) of user 7, written as the program writes it.</summary>
		private static void AddContact(Prospector.dataSetHolderType holder)
		{
			DataSet ds = holder.dataSetProspector;
			// The user and licence IDs match the rows added below: user 7 and licence 3.
			holder.settings.UserID = 7;
			holder.settings.LicenseID = 3;
			// As a sync leaves them.
			holder.settings.AcceptChanges();
			TestSupport.AddRow(ds, "Users", "ID", 7L, "User Name", "ann");
			TestSupport.AddRow(ds, "Customers", "ID", 1L, "Name", "Acme", "Licenses ID", 3L);
			TestSupport.AddRow(ds, "People", "ID", 1L, "First Name", "Bo", "Last Name", "Lee", "Email", "bo@acme.example");
			TestSupport.AddRow(ds, "Customer Contacts", "People ID", 1L, "Customers ID", 1L, "Licenses ID", 3L, "Users ID", 7L, "Private", false);
			TestSupport.AddRow(holder.dataSetEntryID, "Contacts", "ID", 1L, "EntryID", "entry-1");
		}

		/// <summary>Writes the data files with the program's own writer, from an instance over the schema.</summary>
		private static void WriteData(Action<Prospector.dataSetHolderType> fill)
		{
			// Clearing first leaves only the data this writer produces on disk.
			TestSupport.ClearData();
			using (Prospector writer = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(writer);
				// The schema has to be read before fill runs, so that AddRow finds its tables.
				Assert.True((bool)TestSupport.Call(writer, "ReadProspectorSchema", TestSupport.DataPath, holder.dataSetProspector));
				fill(holder);
				// This writes the data and the stored settings before the writer is disposed.
				writer.WriteXMLFiles();
			}
		}

		/// <summary>The main window shown as Main runs it (call inside a DialogWatcher).</summary>
		private static Prospector ShowMain()
		{
			Prospector prospector = TestSupport.NewProspector();
			prospector.Show();
			PumpUntil(() => false, 300);
			return prospector;
		}

		/// <summary>The data a new start reads from the files, with no login asked for.</summary>
		private static DataSet Restart()
		{
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				// The window is shown and closed at once; its holder can still be read after
				// disposal.
				Prospector prospector = ShowMain();
				CloseMain(prospector);
				// No dialog means no login was asked for during this start.
				Assert.Empty(dialogs.Dialogs);
				return TestSupport.Holder(prospector).dataSetProspector;
			}
		}

		/// <summary>
		/// Runs a message loop (as the running program does) for a while: the main window takes
		/// its requests when the loop goes idle.
		/// </summary>
		private static void RunMessageLoopUntil(Func<bool> done)
		{
			// At most 20 loops of 500 ms each, so a wait ends after about 10 s.
			for (int i = 0; i < 20 && !done(); i++)
				RunMessageLoop(500);
		}

		private static void RunMessageLoop(int milliseconds)
		{
			// ShowDialog runs a modal message loop, which gives the main window the idle time it
			// uses for requests.
			using (Form loop = new Form())
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				loop.Name = "messageLoop";
				loop.ShowInTaskbar = false;
				timer.Interval = milliseconds;
				// The timer is stopped before the form closes, so it cannot tick again into a
				// closed form.
				timer.Tick += delegate { timer.Stop(); loop.Close(); };
				timer.Start();
				loop.ShowDialog();
			}
		}

		/// <summary>The watcher leaves the loop of RunMessageLoop to its timer.</summary>
		private static bool IsMessageLoop(Form form)
		{
			return form.Name == "messageLoop";
		}

		/// <summary>Closes a main window without the exit sync.</summary>
		private static void CloseMain(Prospector prospector)
		{
			// The method returns at once for a window that is already disposed, such as one ended
			// by File > Exit.
			if (prospector.IsDisposed)
				return;
			// TerminateApp is set before Close, so the close goes ahead without the exit sync.
			prospector.TerminateApp = true;
			prospector.Close();
			prospector.Dispose();
		}

		/// <summary>
		/// What a second start finds: this test process is the running instance (the first call
		/// claims the lock when no earlier test did).
		/// </summary>
		private static IntPtr RunningInstance()
		{
			IntPtr hWnd;
			// The first call may claim the lock itself and return false; the second call then
			// finds this process.
			if (!AppMessenger.AppAlreadyRunning(out hWnd))
				Assert.True(AppMessenger.AppAlreadyRunning(out hWnd));
			return hWnd;
		}

		private static bool PumpUntil(Func<bool> done, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				if (done())
					return true;
				Thread.Sleep(20);
			}
			// After the time runs out, the condition is checked once more.
			return done();
		}

		private static void TcpPortNobodyListensOn(out int port)
		{
			// Port 0 lets the system choose a free port; stopping the listener leaves that port
			// unused.
			System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
		}

		private static ToolStripMenuItem Item(Prospector prospector, string name)
		{
			return TestSupport.Get<ToolStripMenuItem>(prospector, name);
		}

		private static string Text(Prospector prospector, string name)
		{
			return Item(prospector, name).Text;
		}

		private static string Items(Prospector prospector, string name)
		{
			string texts = "";
			// Separators have empty text, which gives a double space between the items around
			// them.
			foreach (ToolStripItem item in Item(prospector, name).DropDownItems)
				texts += (texts == "" ? "" : " ") + item.Text;
			return texts;
		}

		#endregion
	}
}
