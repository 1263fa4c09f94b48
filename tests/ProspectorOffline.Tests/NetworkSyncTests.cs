using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The network sync that follows the offline sync of a registered user (Prospector.SyncNetwork,
	/// QualaDorSync.SyncQualaDor) against the stand-in network service, its dialogs of incoming
	/// updates (QualaDorUpdates, QualaDorContactComparison), and the network functions that
	/// an unregistered user is refused. Each test is a few users of the one network, named anew.
	/// </summary>
	[Collection("Program")]
	public class NetworkSyncTests
	{
		private const long UserID = 1;

		/// <summary>
		/// A main window over an empty data folder with the program's schema, as the registered
		/// network user userName after a login; profile edits are pending (sent by the next sync).
		/// </summary>
		private static Prospector NewNetworkUser(string userName, params object[] profileColumnsAndValues)
		{
			TestSupport.ClearData();
			Prospector prospector = TestSupport.NewProspector();
			Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
			TestSupport.Call(prospector, "ReadProspectorSchema", TestSupport.DataPath, holder.dataSetProspector);
			holder.settings.UserID = UserID;
			holder.settings.LicenseID = 1;
			holder.qualaDor.Registered = true;
			holder.qualaDor.AcceptChanges();
			for (int i = 0; i < profileColumnsAndValues.Length; i += 2)
				holder.qualaDor[(string)profileColumnsAndValues[i]] = profileColumnsAndValues[i + 1];
			TestSupport.Set(prospector, "m_LoginUserName", userName);
			TestSupport.Set(prospector, "m_LoginPassword", "pw");
			return prospector;
		}

		/// <summary>A contact of the user with its account and business address; returns its People row.</summary>
		private static DataRow AddContact(DataSet ds, string first, string last, string email, string company, object qualaDorStatus)
		{
			DataRow customer = TestSupport.AddRow(ds, "Customers", "Name", company, "Licenses ID", 1L);
			DataRow location = TestSupport.AddRow(ds, "Locations", "Licenses ID", 1L);
			DataRow person = TestSupport.AddRow(ds, "People", "First Name", first, "Last Name", last, "Email", email,
				"Business Address", location["ID"], "Licenses ID", 1L);
			TestSupport.AddRow(ds, "Customer Contacts", "People ID", person["ID"], "Customers ID", customer["ID"],
				"Users ID", UserID, "Licenses ID", 1L, "Private", true, "QualaDor Status", qualaDorStatus);
			ds.AcceptChanges();
			return person;
		}

		/// <summary>
		/// The message of a message box: Mono's message box draws it, and keeps it in a field.
		/// </summary>
		private static string MessageText(Form form)
		{
			System.Reflection.FieldInfo field = form.GetType().GetField("msgbox_text", TestSupport.All);
			return field == null ? DialogWatcher.AllText(form) : (string)field.GetValue(form);
		}

		/// <summary>The names listed in a QualaDorUpdates dialog.</summary>
		private static string ListedNames(Form form)
		{
			string names = "";
			foreach (DataGridViewRow row in TestSupport.Get<DataGridView>(form, "dataGridView_Updates").Rows)
				names += row.Cells["NameCol"].Value + ";";
			return names;
		}

		private static string PhotosPath(string fileName)
		{
			return Path.Combine(Path.Combine(TestSupport.StartupPath, "photos"), fileName);
		}

		/// <summary>
		/// One machine's sync sends the profile and photo that were edited there; another machine
		/// of the same user, whose profile is not edited, sends none and takes the profile and the
		/// photo that the network answers with.
		/// </summary>
		[Fact]
		public void ARegisteredUsersSyncSendsTheEditedProfileAndPhotoAndAnotherMachineAppliesThemFromTheReply()
		{
			string user = "ann" + Guid.NewGuid().ToString("N");
			string email = user + "@example.org";
			string photo = Path.Combine(Path.GetTempPath(), user + ".png");
			string received = PhotosPath(user + ".png");
			bool photosFolder = Directory.Exists(PhotosPath(""));
			using (Bitmap bitmap = new Bitmap(4, 4))
				bitmap.Save(photo, ImageFormat.Png);
			try
			{
				using (Prospector first = NewNetworkUser(user, "First Name", "Ann", "Last Name", "Lee", "Email", email, "PhotoPath", photo))
				using (DialogWatcher w = new DialogWatcher())
				{
					TestSupport.Call(first, "SyncNetwork");
					Assert.Empty(w.Texts);
					// What was sent is no longer a pending edit.
					Assert.Equal(DataRowState.Unchanged, TestSupport.Holder(first).qualaDor.RowState);
				}

				using (Prospector second = NewNetworkUser(user))
				using (DialogWatcher w = new DialogWatcher())
				{
					QualaDorDS.QualaDorRow profile = TestSupport.Holder(second).qualaDor;
					Assert.Equal(DataRowState.Unchanged, profile.RowState);

					TestSupport.Call(second, "SyncNetwork");

					Assert.Equal("Ann", profile.First_Name);
					Assert.Equal("Lee", profile.Last_Name);
					Assert.Equal(email, profile.Email);
					Assert.True(profile.Registered);
					Assert.EndsWith(user + ".png", profile.PhotoPath);
					Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(received));
					Assert.True(profile.SyncID > 0);
				}
			}
			finally
			{
				File.Delete(photo);
				File.Delete(received);
				// The sync makes the photos folder where there is none.
				if (!photosFolder && Directory.Exists(PhotosPath("")))
					Directory.Delete(PhotosPath(""), true);
			}
		}

		/// <summary>
		/// Ann shares her full profile with her contact Bob (her sync sends his e-mail); Bob's sync
		/// shows her as a new connection, he previews her update beside his contact of her, edits a
		/// field there and accepts; the update goes into his contact and his answer goes back, so
		/// that Ann's next sync brings his profile into her contact of him.
		/// </summary>
		[Fact]
		public void AnIncomingConnectionIsShownPreviewedAcceptedIntoTheContactAndAnswered()
		{
			string ann = "ann" + Guid.NewGuid().ToString("N");
			string bob = "bob" + Guid.NewGuid().ToString("N");
			string annEmail = ann + "@example.org";
			string bobEmail = bob + "@example.org";

			using (Prospector annMachine = NewNetworkUser(ann, "First Name", "Ann", "Last Name", "Lee", "Company", "Lee Ltd",
				"Email", annEmail, "Business Telephone", "555-0100"))
			using (DialogWatcher w = new DialogWatcher())
			{
				AddContact(TestSupport.Holder(annMachine).dataSetProspector, "Bob", "", bobEmail, "Stone Inc", (int)Prospector.QualaDorUpdateType.Full);
				TestSupport.Call(annMachine, "SyncNetwork");
				Assert.Empty(w.Texts);
			}

			string oldPhone = null, newPhone = null, listed = null;
			using (Prospector bobMachine = NewNetworkUser(bob, "First Name", "Bob", "Last Name", "Stone", "Company", "Stone Inc",
				"Email", bobEmail))
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(bobMachine);
				DataRow annAtBob = AddContact(holder.dataSetProspector, "Ann", "Lee", annEmail, "Lee Ltd", DBNull.Value);
				annAtBob["Business Telephone"] = "555-0000";
				annAtBob.AcceptChanges();

				using (DialogWatcher w = new DialogWatcher(form =>
				{
					if (form is QualaDorUpdates)
					{
						listed = ListedNames(form);
						// Preview the selected update, then accept the list.
						form.BeginInvoke((MethodInvoker)delegate
						{
							TestSupport.Get<Button>(form, "button_Preview").PerformClick();
							TestSupport.Get<Button>(form, "button_OK").PerformClick();
						});
						return true;
					}
					if (form is QualaDorContactComparison)
					{
						foreach (DataGridViewRow row in TestSupport.Get<DataGridView>(form, "dataGridView1").Rows)
						{
							if ((string)row.Cells["FieldCol"].Value == "Business Telephone")
							{
								oldPhone = row.Cells["OldValueCol"].Value.ToString();
								newPhone = row.Cells["NewValueCol"].Value.ToString();
								row.Cells["NewValueCol"].Value = "555-0199";
							}
						}
						TestSupport.Get<Button>(form, "button1").PerformClick();
						return true;
					}
					return false;
				}))
				{
					TestSupport.Call(bobMachine, "SyncNetwork");

					Assert.Equal(2, w.Dialogs.Count);
					Assert.Equal("New Connections", w.Dialogs[0].Text);
					Assert.Equal("Ann Lee;", listed);
					Assert.StartsWith("Update Preview", w.Dialogs[1].Text);
				}
				Assert.Equal("555-0000", oldPhone);
				Assert.Equal("555-0100", newPhone);
				// The edit made in the preview is what goes into the contact.
				Assert.Equal("555-0199", annAtBob["Business Telephone"]);
				DataRow contact = holder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(annAtBob["ID"]);
				Assert.Equal((int)Prospector.QualaDorUpdateType.Full, contact["QualaDor Status"]);
			}

			using (Prospector annMachine = NewNetworkUser(ann))
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				// Closing the list as it is accepts what it lists.
				listed = form is QualaDorUpdates ? ListedNames(form) : null;
				return false;
			}))
			{
				DataRow bobAtAnn = AddContact(TestSupport.Holder(annMachine).dataSetProspector, "Bob", "", bobEmail, "Stone Inc", (int)Prospector.QualaDorUpdateType.Full);
				TestSupport.Call(annMachine, "SyncNetwork");

				// Bob is a connection now: his profile comes as an update, accepted as listed.
				Assert.Single(w.Dialogs);
				Assert.Equal("Contact Updates", w.Dialogs[0].Text);
				Assert.Equal("Bob Stone;", listed);
				Assert.Equal("Stone", bobAtAnn["Last Name"]);
			}
		}

		/// <summary>
		/// Of two new connections, the one unchecked is rejected: nothing of it reaches the contacts
		/// and the answer declines it, so its sender gets nothing back; the one accepted, for whom
		/// there is no contact yet, becomes a new private contact with its account.
		/// </summary>
		[Fact]
		public void ARejectedConnectionChangesNothingAndAnAcceptedOneWithoutContactBecomesANewContact()
		{
			string ann = "ann" + Guid.NewGuid().ToString("N");
			string carl = "carl" + Guid.NewGuid().ToString("N");
			string bob = "bob" + Guid.NewGuid().ToString("N");
			string bobEmail = bob + "@example.org";
			foreach (string user in new string[] { ann, carl })
			{
				using (Prospector machine = NewNetworkUser(user, "First Name", user, "Last Name", "X", "Company", user + " Ltd",
					"Email", user + "@example.org"))
				using (DialogWatcher w = new DialogWatcher())
				{
					AddContact(TestSupport.Holder(machine).dataSetProspector, "Bob", "", bobEmail, "Stone Inc", (int)Prospector.QualaDorUpdateType.Business);
					TestSupport.Call(machine, "SyncNetwork");
				}
			}

			string listed = null;
			using (Prospector bobMachine = NewNetworkUser(bob, "First Name", "Bob", "Last Name", "Stone", "Email", bobEmail))
			using (DialogWatcher w = new DialogWatcher(form =>
			{
				if (!(form is QualaDorUpdates))
					return false;
				listed = ListedNames(form);
				foreach (DataGridViewRow row in TestSupport.Get<DataGridView>(form, "dataGridView_Updates").Rows)
					row.Cells["AcceptCol"].Value = (string)row.Cells["NameCol"].Value != ann + " X";
				TestSupport.Get<Button>(form, "button_OK").PerformClick();
				return true;
			}))
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(bobMachine);
				DataRow annAtBob = AddContact(holder.dataSetProspector, "Ann", "", ann + "@example.org", "Other", DBNull.Value);

				TestSupport.Call(bobMachine, "SyncNetwork");

				Assert.Contains(ann + " X;", listed);
				Assert.Contains(carl + " X;", listed);
				Assert.Equal("", annAtBob["Last Name"]);
				Assert.True(holder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(annAtBob["ID"]).IsNull("QualaDor Status"));

				DataRow carlAtBob = holder.dataSetProspector.Tables["People"].Select("Email = '" + carl + "@example.org'").Single();
				DataRow contact = holder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(carlAtBob["ID"]);
				Assert.Equal(carl, carlAtBob["First Name"]);
				Assert.Equal(UserID, contact["Users ID"]);
				Assert.True((bool)contact["Private"]);
				Assert.Equal((int)Prospector.QualaDorUpdateType.Business, contact["QualaDor Status"]);
				Assert.Equal(carl + " Ltd", holder.dataSetProspector.Tables["Customers"].Rows.Find(contact["Customers ID"])["Name"]);
			}

			using (Prospector annMachine = NewNetworkUser(ann))
			using (DialogWatcher w = new DialogWatcher())
			{
				DataRow bobAtAnn = AddContact(TestSupport.Holder(annMachine).dataSetProspector, "Bob", "", bobEmail, "Stone Inc", (int)Prospector.QualaDorUpdateType.Business);
				TestSupport.Call(annMachine, "SyncNetwork");

				Assert.Empty(w.Dialogs);
				Assert.Equal("", bobAtAnn["Last Name"]);
			}
		}

		/// <summary>
		/// Invite (the network profile and shares) and Birthdays are for registered users only; an
		/// unregistered user is told to register, and neither dialog opens.
		/// </summary>
		[Fact]
		public void AnUnregisteredUserIsToldToRegisterForInviteAndBirthdays()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher w = new DialogWatcher())
			{
				TestSupport.Holder(prospector).qualaDor.Registered = false;

				TestSupport.Call(prospector, "updateProfileToolStripMenuItem_Click", null, EventArgs.Empty);
				TestSupport.Call(prospector, "getBirthdaysToolStripMenuItem_Click", null, EventArgs.Empty);

				Assert.Equal(2, w.Dialogs.Count);
				foreach (Form dialog in w.Dialogs)
					Assert.Equal("You must register for QualaDor to use this function.", MessageText(dialog));
			}
		}
	}
}
