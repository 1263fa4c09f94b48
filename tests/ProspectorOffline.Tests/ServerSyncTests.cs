/*
 * Drives Login and the server sync either through the dialogs, with a DialogWatcher that fills and
 * answers them, or by calling the main window's private methods by name with DataSets shaped like
 * server replies. Reply tables are cloned from the local ones so their columns match the program's
 * schema. Message boxes are logged as title plus text, and tests assert on that log. Every test
 * clears the data folder first and disposes the main window it makes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// Login and the server sync: the Login dialog's "Login and Sync" up to the licence check of
	/// the stand-in server, which refuses, and what lies behind that check, called directly with
	/// replies shaped as the server's.
	/// </summary>
	[Collection("Program")]
	public class ServerSyncTests
	{
		/// <summary>
		/// Fills the Login dialog and presses its "Login and Sync" button once the watcher has
		/// returned (the button opens a confirmation that the watcher must see), and gives that
		/// confirmation the answer.
		/// </summary>
		private static Func<Form, bool> LoginAndSync(string user, string password, List<string> messages, DialogResult answer)
		{
			// Runs for each dialog the watcher finds; every dialog's text is logged before it is
			// handled.
			return form =>
			{
				messages.Add(form.Text + ": " + MessageText(form));
				Login login = form as Login;
				if (login != null)
				{
					TestSupport.Get<TextBox>(login, "textBox_UserName").Text = user;
					TestSupport.Get<TextBox>(login, "textBox_Password").Text = password;
					Button sync = TestSupport.Get<Button>(login, "SyncButton");
					login.BeginInvoke((MethodInvoker)delegate { sync.PerformClick(); });
					return true;
				}
				// Only the sync confirmation gets the answer; other boxes return false and are
				// left to the watcher.
				if (form.Text == "Confirmation" && MessageText(form).StartsWith("You have requested the following syncs"))
				{
					// Setting DialogResult on the modal box closes it with that answer.
					form.DialogResult = answer;
					return true;
				}
				return false;
			};
		}

		/// <summary>
		/// The message of a message box: Mono's message box draws it and keeps it in a field, not in
		/// a control, so the watcher's texts hold only its title and buttons.
		/// </summary>
		private static string MessageText(Form form)
		{
			// Looked up by name on the box's runtime type; without that field, the controls' text
			// is used.
			FieldInfo text = form.GetType().GetField("msgbox_text", TestSupport.All);
			return text == null ? DialogWatcher.AllText(form) : (string)text.GetValue(form);
		}

		/// <summary>The empty tables of the program's schema, as ReadData reads them before any data.</summary>
		private static DataSet ReadSchema(Prospector prospector)
		{
			// The schema goes into the holder's own DataSet, so the program's later calls work on
			// these tables.
			DataSet ds = TestSupport.Holder(prospector).dataSetProspector;
			Assert.True((bool)TestSupport.Call(prospector, "ReadProspectorSchema", TestSupport.DataPath, ds));
			return ds;
		}

		[Fact]
		public void LoginAndSyncReachesTheServerAndEndsInTheExpiredLicenceAlert()
		{
			TestSupport.ClearData();
			List<string> messages = new List<string>();
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher(LoginAndSync("bob", "secret", messages, DialogResult.Yes)))
			{
				ReadSchema(prospector);
				// Sync returns false once the licence alert ends it.
				Assert.False((bool)TestSupport.Call(prospector, "Sync", true, Login.LoginType.Startup));

				Assert.Contains(dialogs.Dialogs, d => d is Login);
				Assert.Equal("bob", TestSupport.Get<string>(prospector, "m_LoginUserName"));
				// The licence alert is the last message, so nothing was shown after it.
				Assert.Equal("Alert: Your license has expired.  Please contact Jaltelin Technology for more information.", messages[messages.Count - 1]);
				// No licence row is kept from the refused reply.
				Assert.Empty(TestSupport.Holder(prospector).dataSetProspector.Tables["Licenses"].Rows);
			}
		}

		[Fact]
		public void NoAtTheConfirmationLeavesLoginOpenAndStartsNoSync()
		{
			TestSupport.ClearData();
			List<string> messages = new List<string>();
			Func<Form, bool> loginAndSync = LoginAndSync("bob", "secret", messages, DialogResult.No);
			Login login = null;
			Form confirmation = null;
			bool confirmationGone = false;
			bool openAfterNo = false;
			// Once the confirmation is answered and its loop has ended (a tick after it is hidden),
			// Cancel is pressed from a timer tick, as a click comes.
			Timer cancel = new Timer();
			// The tick does nothing until the confirmation exists and is hidden.
			cancel.Tick += delegate
			{
				if (confirmation == null || confirmation.Visible)
					return;
				// confirmationGone marks the first hidden tick; only the next tick acts.
				if (!confirmationGone)
				{
					confirmationGone = true;
					return;
				}
				// Stopped before the click so no later tick presses Cancel again.
				cancel.Stop();
				openAfterNo = login.Visible;
				TestSupport.Get<Button>(login, "cancelBTN").PerformClick();
			};
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher(form =>
			{
				// Keeps the first Login seen; later dialogs do not replace it.
				login = login ?? form as Login;
				if (form.Text == "Confirmation")
					confirmation = form;
				// Started at each dialog; Start on a running timer changes nothing.
				cancel.Start();
				return loginAndSync(form);
			}))
			{
				ReadSchema(prospector);
				Assert.False((bool)TestSupport.Call(prospector, "Sync", true, Login.LoginType.Startup));
			}
			cancel.Dispose();
			// Login was still showing after No: the refusal went back to it instead of closing it.
			Assert.True(openAfterNo);
			// Login and its confirmation only: no "Reading from server..." and no licence alert.
			Assert.True(messages.Count == 2, string.Join(" | ", messages));
		}

		/// <summary>A table of the reply shaped as the program's own table.</summary>
		private static DataTable ReplyTable(DataSet reply, DataSet local, string table)
		{
			// Clone copies the columns and constraints without rows, so reply rows are typed like
			// local ones.
			DataTable t = local.Tables[table].Clone();
			reply.Tables.Add(t);
			return t;
		}

		[Fact]
		public void MergeProspectorDataSetAppliesAServerReplyToTheLocalData()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = ReadSchema(prospector);
				TestSupport.AddRow(ds, "Customers", "ID", 1L, "Name", "Old");
				TestSupport.AddRow(ds, "Customers", "ID", 2L, "Name", "Removed on the server");
				ds.AcceptChanges();
				// A pending local edit gives way to the server's rows in a partial refresh.
				ds.Tables["Customers"].Rows.Find(1L)["Name"] = "Edited here";

				DataSet reply = new DataSet();
				DataTable outParameters = reply.Tables.Add("OutParameters");
				outParameters.Columns.Add("OutSyncID", typeof(long));
				// OutParameters, Custom and Deletes are control tables that must not remain in the
				// local DataSet after the merge.
				outParameters.Rows.Add(new object[] { 5L });
				reply.Tables.Add("Custom");
				DataTable deletes = reply.Tables.Add("Deletes");
				deletes.Columns.Add("Table ID", typeof(int));
				deletes.Columns.Add("ID", typeof(long));
				// Deletes name rows by table number and ID: customer 2 exists and goes, while
				// calendar 1 does not exist.
				deletes.Rows.Add(new object[] { (int)TableID.Customers, 2L });
				deletes.Rows.Add(new object[] { (int)TableID.Calendar, 1L });
				DataTable customers = ReplyTable(reply, ds, "Customers");
				// Values follow the Customers column order of the schema; customer 1 is replaced
				// and customer 3 is new.
				customers.Rows.Add(new object[] { 1L, null, 7L, "New" });
				customers.Rows.Add(new object[] { 3L, null, 7L, "Added" });
				DataRow licence = ReplyTable(reply, ds, "Licenses").NewRow();
				licence["ID"] = 7L;
				licence["ContactsOnly"] = true;
				licence.Table.Rows.Add(licence);
				DataRow meeting = ReplyTable(reply, ds, "Calendar").NewRow();
				meeting["ID"] = 4L;
				meeting["Start Time"] = new DateTime(2026, 1, 5, 15, 0, 0);
				meeting.Table.Rows.Add(meeting);
				DataRow phrase = ReplyTable(reply, ds, "Translation Items").NewRow();
				phrase["ID"] = 1L;
				phrase["Phrase"] = "Alert";
				phrase["Translation"] = "Achtung";
				phrase.Table.Rows.Add(phrase);

				TestSupport.Call(prospector, "MergeProspectorDataSet", reply, false, false, false, -300L, false);

				Assert.Equal("New", ds.Tables["Customers"].Rows.Find(1L)["Name"]);
				Assert.Null(ds.Tables["Customers"].Rows.Find(2L));
				Assert.Equal("Added", ds.Tables["Customers"].Rows.Find(3L)["Name"]);
				// The merged rows are accepted, so the local edit to customer 1 is no longer
				// pending.
				Assert.Null(ds.Tables["Customers"].GetChanges());
				Assert.True((bool)ds.Tables["Licenses"].Rows.Find(7L)["ContactsOnly"]);
				// Times come in server time and are moved by the offset: 15:00 at -300 is 10:00.
				Assert.Equal(new DateTime(2026, 1, 5, 10, 0, 0), ds.Tables["Calendar"].Rows.Find(4L)["Start Time"]);
				Assert.Null(ds.Tables["OutParameters"]);
				Assert.Null(ds.Tables["Custom"]);
				Assert.Null(ds.Tables["Deletes"]);
				// Relations are in place again after the merge, three of them.
				Assert.Equal(3, ds.Relations.Count);
				// The translations the program looks up are the ones just received.
				Assert.Equal("Achtung", Translation.Translate("Alert", TestSupport.Holder(prospector)));
			}
		}

		[Fact]
		public void AFullReplyReplacesTheLocalTablesButKeepsAttachmentsThatAreNotSynced()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = ReadSchema(prospector);
				TestSupport.AddRow(ds, "Customers", "ID", 1L, "Name", "Only here");
				TestSupport.AddRow(ds, "Attachments", "ID", 1L, "ZipFileName", "kept.zip");
				ds.AcceptChanges();

				DataSet reply = new DataSet();
				DataTable deletes = reply.Tables.Add("Deletes");
				deletes.Columns.Add("Table ID", typeof(int));
				deletes.Columns.Add("ID", typeof(long));
				ReplyTable(reply, ds, "Customers").Rows.Add(new object[] { 8L, null, 7L, "From the server" });
				DataRow attachment = ReplyTable(reply, ds, "Attachments").NewRow();
				attachment["ID"] = 2L;
				attachment.Table.Rows.Add(attachment);
				ReplyTable(reply, ds, "Translation Items");

				// Unlike the partial merge, the first two flags are true, and the local customer
				// missing from the reply is dropped.
				TestSupport.Call(prospector, "MergeProspectorDataSet", reply, true, true, false, 0L, false);

				Assert.Equal(8L, Assert.Single(ds.Tables["Customers"].Rows.Cast<DataRow>())["ID"]);
				// Attachment 1 survives though the reply lacks it, and attachment 2 from the reply
				// is not added.
				Assert.Equal("kept.zip", ds.Tables["Attachments"].Rows.Find(1L)["ZipFileName"]);
				Assert.Null(ds.Tables["Attachments"].Rows.Find(2L));
			}
		}

		[Fact]
		public void TheServersIDMappingRenumbersTheLocalRows()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				DataSet ids = holder.dataSetEntryID;
				foreach (string table in new string[] { "Contacts", "Calendar", "Tasks", "Folders" })
				{
					// The same IDs in all four entry-ID tables; 9 has no mapping and must keep its
					// entry.
					TestSupport.AddRow(ids, table, "ID", 5L, "EntryID", "e5");
					TestSupport.AddRow(ids, table, "ID", 6L, "EntryID", "e6");
					TestSupport.AddRow(ids, table, "ID", 9L, "EntryID", "e9");
				}
				WebSyncMappingDataSet.Web2ProspectorMapRow web = holder.webSyncMappingDataSet.Web2ProspectorMap.NewWeb2ProspectorMapRow();
				web.WebMailID = 1;
				web.UserName = "bob";
				web.Email = "ann@example.com";
				web.ProspectorID = 5;
				holder.webSyncMappingDataSet.Web2ProspectorMap.AddWeb2ProspectorMapRow(web);

				// The server's new numbers may be numbers still held locally: 5 becomes 6 while 6
				// becomes 7.
				DataSet outData = new DataSet();
				foreach (string mapping in new string[] { "ContactMapping", "CalendarMapping", "TaskMapping", "FolderMapping" })
				{
					DataTable map = outData.Tables.Add(mapping);
					map.PrimaryKey = new DataColumn[] { map.Columns.Add("ID", typeof(long)) };
					map.Columns.Add("NewID", typeof(long));
					map.Rows.Add(new object[] { 5L, 6L });
					// Folder 6 maps to 1200, showing that each mapping table is applied to its own
					// entry table.
					map.Rows.Add(new object[] { 6L, mapping == "FolderMapping" ? 1200L : 7L });
				}

				// With 5 mapped onto 6 while 6 is still held, a row-by-row rename would hit the
				// primary key on 6; the checks show both entries end where mapped.
				TestSupport.Call(prospector, "UpdateEntryIDMappings", outData);

				Assert.Equal("e5", ids.Tables["Contacts"].Rows.Find(6L)["EntryID"]);
				Assert.Equal("e6", ids.Tables["Calendar"].Rows.Find(7L)["EntryID"]);
				Assert.Equal("e6", ids.Tables["Folders"].Rows.Find(1200L)["EntryID"]);
				Assert.Equal("e9", ids.Tables["Tasks"].Rows.Find(9L)["EntryID"]);
				// The web mapping follows the contact renumbering: 5 becomes 6.
				Assert.Equal(6L, web.ProspectorID);
			}
		}

		[Fact]
		public void UpdateServerSendsTheLocalEditsAndStopsAtTheRefusedLicence()
		{
			TestSupport.ClearData();
			List<string> messages = new List<string>();
			using (Prospector prospector = TestSupport.NewProspector())
			using (new DialogWatcher(KeepMessages(messages)))
			{
				DataSet ds = ReadSchema(prospector);
				// Passed by value; its content after the call is not checked.
				string sent = "";
				// Nothing changed: the server is not asked.
				Assert.True((bool)TestSupport.Call(prospector, "UpdateServer", "bob", "secret", false, 0L, sent));
				Assert.Empty(messages);

				TestSupport.AddRow(ds, "Customers", "ID", 1L, "Name", "Acme");
				ds.AcceptChanges();
				// A delete of an accepted row is the only pending change.
				ds.Tables["Customers"].Rows.Find(1L).Delete();

				// Now the upload runs, the server refuses the user, and the call returns false.
				Assert.False((bool)TestSupport.Call(prospector, "UpdateServer", "bob", "secret", false, 0L, sent));

				Assert.Equal(new[] { "Alert: Your user name is no longer active.  Please contact your administrator." }, messages);
				// The delete log went out with the upload.
				Assert.Empty(ds.Tables["Deletes2"].Rows);
				// The Customers delete itself stays pending after the refusal.
				Assert.NotNull(ds.Tables["Customers"].GetChanges(DataRowState.Deleted));
			}
		}

		[Fact]
		public void TheChangeLogsListTheLocalEdits()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = ReadSchema(prospector);
				// The user name is copied into each log row.
				TestSupport.Set(prospector, "m_LoginUserName", "bob");
				TestSupport.AddRow(ds, "Customers", "ID", 9L, "Name", "Acme");
				TestSupport.AddRow(ds, "Customers", "ID", 10L, "Name", "Gone Ltd");
				TestSupport.AddRow(ds, "Calendar", "ID", 3L, "Licenses ID", 7L, "Customers ID", 9L, "Start Time", new DateTime(2026, 2, 3, 9, 30, 0),
					"Duration", 45, "Subject", "Review");
				ds.AcceptChanges();
				// An edit to calendar row 3 and a delete of customer 10, each logged from its own
				// table's changes.
				ds.Tables["Calendar"].Rows.Find(3L)["Subject"] = "Contract review";
				ds.Tables["Customers"].Rows.Find(10L).Delete();

				TestSupport.Call(prospector, "UpdateLogCalendar", ds.Tables["Calendar"].GetChanges());
				TestSupport.Call(prospector, "UpdateLogCustomers", ds.Tables["Customers"].GetChanges());

				DataRow change = Assert.Single(ds.Tables["Changes"].Rows.Cast<DataRow>());
				// The calendar change is logged as table 5, and its Account is the name of
				// customer 9, found through Customers ID.
				Assert.Equal(5, change["Table ID"]);
				Assert.Equal(3L, change["ID"]);
				Assert.Equal("bob", change["User"]);
				Assert.Equal("Acme", change["Account"]);
				Assert.Contains("Contract review", (string)change["Data"]);
				DataRow delete = Assert.Single(ds.Tables["Deletes2"].Rows.Cast<DataRow>());
				// The customer delete is logged as table 9, with the deleted customer's own name
				// as Account.
				Assert.Equal(9, delete["Table ID"]);
				Assert.Equal(10L, delete["ID"]);
				Assert.Equal("Gone Ltd", delete["Account"]);
			}
		}

		[Fact]
		public void AQueuedAttachmentIsUploadedWithinTheQuotaAndADownloadWritesItUnderAttachments()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = ReadSchema(prospector);
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				// Only the scheme, host and port of the attachment service address from the
				// settings.
				string site = new Uri(Properties.Settings.Default.ProspectorOffline_localhost1_AttachmentServer).GetLeftPart(UriPartial.Authority);
				// Licence 14 allows 1000 bytes, and 100 of them are already used.
				TestSupport.AddRow(ds, "Licenses", "ID", 14L, "AttachmentServer", true, "AttachmentServerURL", site,
					"AttachmentServerPassword", "pw", "AttachmentServerMaxBytes", 1000L);
				TestSupport.AddRow(ds, "AttachmentServerSpace", "Licenses ID", 14L, "SpaceUsed", 100L);
				ds.AcceptChanges();

				string name = "ab" + Guid.NewGuid().ToString("N") + ".zip";
				string tooBig = "cd" + Guid.NewGuid().ToString("N") + ".zip";
				string folder = Path.Combine(TestSupport.StartupPath, "Attachments", "14");
				// Files sit under Attachments/14 in two subfolders named after the first two
				// letters of the zip name: "ab…" under a/b, "cd…" under c/d.
				string file = Path.Combine(folder, "a", "b", name);
				byte[] blob = new byte[600];
				// Seeded random bytes, so the upload and download can be compared byte for byte.
				new Random(14).NextBytes(blob);
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllBytes(file, blob);
				Directory.CreateDirectory(Path.Combine(folder, "c", "d"));
				File.WriteAllBytes(Path.Combine(folder, "c", "d", tooBig), new byte[400]);
				TestSupport.AddRow(ds, "Attachments", "ID", 1L, "Licenses ID", 14L, "ZipFileName", name, "ZipFileSizeOnDisk", 600L);
				TestSupport.AddRow(ds, "Attachments", "ID", 2L, "Licenses ID", 14L, "ZipFileName", tooBig, "ZipFileSizeOnDisk", 400L);
				// A direct client to the same service, used to read back and to clean up.
				localhost1.AttachmentServerWse store = Prospector.GetWebService1(0, site + "/AttachmentServer.asmx", holder);
				try
				{
					TestSupport.Call(prospector, "MakeAttachmentChangesToServer", ds.Tables["Attachments"].GetChanges());

					Assert.Equal(blob, store.Download("pw", 14L, name));
					// 100 + 600 fits in 1000; another 400 does not, so that file stays here.
					Assert.Null(store.Download("pw", 14L, tooBig));
					// SpaceUsed grows only by the uploaded 600 bytes: 100 + 600 = 700.
					Assert.Equal(700L, ds.Tables["AttachmentServerSpace"].Rows.Find(14L)["SpaceUsed"]);

					// Another machine: the file is missing here, a file with no row is left over.
					ds.Tables["Attachments"].Rows.Find(2L).Delete();
					ds.AcceptChanges();
					File.Delete(file);
					// Downloading restores the missing file from the server and removes the file
					// that has no row.
					TestSupport.Call(prospector, "ReadAttachmentChangesFromServer");

					Assert.Equal(blob, File.ReadAllBytes(file));
					Assert.False(File.Exists(Path.Combine(folder, "c", "d", tooBig)));
				}
				finally
				{
					// Runs even after a failed assertion: both names are removed on the server,
					// and the local folder is removed too.
					store.DeleteList("pw", 14L, new string[] { name, tooBig });
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void ChangePasswordReencryptsTheStoredPasswordOnlyWhenTheServerTookIt()
		{
			TestSupport.ClearData();
			List<string> messages = new List<string>();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				ReadSchema(prospector);
				// Spaces and capitals are set on purpose; the expected key below uses "bob".
				TestSupport.Set(prospector, "m_LoginUserName", " Bob ");
				TestSupport.Set(prospector, "m_LoginPassword", "old");
				// The stored value before any change, to show that a refusal leaves it alone.
				string stored = holder.settings.Password;

				// A wrong old password is refused by the dialog itself.
				using (new DialogWatcher(FillChangePassword("wrong", "new1", messages)))
					TestSupport.Call(prospector, "changePasswordToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Contains("Alert: The old password is incorrect.", messages);
				Assert.Equal(stored, holder.settings.Password);

				using (new DialogWatcher(FillChangePassword("old", "new1", messages)))
					TestSupport.Call(prospector, "changePasswordToolStripMenuItem_Click", null, EventArgs.Empty);
				// The key is the user name trimmed and lower-cased (" Bob " gives "bob") followed
				// by the passwordConst field.
				string key = "bob" + (string)typeof(Prospector).GetField("passwordConst", TestSupport.All).GetValue(null);
				Assert.Equal(ProspectorCommon.Encryption.Encrypt("new1", key), holder.settings.Password);
				// The new value is accepted into the settings at once, so no change is left
				// pending.
				Assert.Equal(DataRowState.Unchanged, holder.settings.RowState);
			}
		}

		/// <summary>
		/// Fills the Change Password dialog and presses OK; if the dialog stays open after OK (a
		/// refusal), it is cancelled. Messages are kept.
		/// </summary>
		private static Func<Form, bool> FillChangePassword(string oldPassword, string newPassword, List<string> messages)
		{
			return form =>
			{
				ChangePassword dialog = form as ChangePassword;
				// Other dialogs, such as the alert, are only logged.
				if (dialog == null)
					return KeepMessages(messages)(form);
				TestSupport.Get<TextBox>(dialog, "textBox_OldPassword").Text = oldPassword;
				TestSupport.Get<TextBox>(dialog, "textBox_NewPassword").Text = newPassword;
				TestSupport.Get<TextBox>(dialog, "textBox_ConfirmPassword").Text = newPassword;
				// Posted so that the fields are filled and the dialog is running before OK is
				// pressed.
				dialog.BeginInvoke((MethodInvoker)delegate
				{
					TestSupport.Get<Button>(dialog, "button_OK").PerformClick();
					// A refused OK leaves the dialog open; Cancel closes it so the menu handler
					// returns.
					if (dialog.DialogResult != DialogResult.OK)
						dialog.DialogResult = DialogResult.Cancel;
				});
				return true;
			};
		}

		/// <summary>Keeps the message of each dialog and lets the watcher close it.</summary>
		private static Func<Form, bool> KeepMessages(List<string> messages)
		{
			return form =>
			{
				messages.Add(form.Text + ": " + MessageText(form));
				// Returning false lets the watcher close the box itself.
				return false;
			};
		}
	}
}
