using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The web-mail contact sync: the library is downloaded from the stand-in web-mail service
	/// (stubs/server must be running), accounts are registered on the Login dialog's WebMail tab, and
	/// WebSyncComponent brings an account's contacts in and sends the program's contacts out. The
	/// library's address book is a file seeded per test (PROSPECTOR_WEBMAIL_STORE).
	/// </summary>
	[Collection("Program")]
	public class WebMailSyncTests : IDisposable
	{
		private const string User = "ann@webmail.test";
		private const string Password = "ann-secret";
		private const string Category = "Stand-in WebMail";

		private const string Store =
			"<WebMailStore><Account user='" + User + "' password='" + Password + "'>" +
			"<Contact><Email>carl.moss@harbour.example</Email><FirstName>Carl</FirstName><LastName>Moss</LastName>" +
			"<AccountName>Harbour Supplies</AccountName><BizCity>Hull</BizCity></Contact>" +
			"</Account></WebMailStore>";

		private readonly string m_store = Path.GetTempFileName();

		public WebMailSyncTests()
		{
			File.WriteAllText(m_store, Store);
			Environment.SetEnvironmentVariable("PROSPECTOR_WEBMAIL_STORE", m_store);
			TestSupport.ClearData();
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PROSPECTOR_WEBMAIL_STORE", null);
			File.Delete(m_store);
		}

		/// <summary>
		/// Opening the WebMail tab downloads the library (no local copy yet) and lists its web-mail
		/// types; registering one asks for the address and password, which the library accepts, and
		/// adds the account to the web-sync settings with its domain, category and login options.
		/// </summary>
		[Fact]
		public void AnAccountIsRegisteredOnTheWebMailTab()
		{
			File.Delete(Path.Combine(TestSupport.StartupPath, "OctopusWebLib.zip"));
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = NewHolder(prospector);
				List<string> messages = new List<string>();
				using (DialogWatcher dialogs = new DialogWatcher(form => FillCredentials(form, User, Password, messages)))
				{
					Register(holder);
				}
				Assert.Empty(messages);

				Assert.True(File.Exists(Path.Combine(TestSupport.StartupPath, "OctopusWebLib.zip")));
				WebSyncSettingsDataSet.WebSyncSettingsRow account = holder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(1L, User);
				Assert.NotNull(account);
				Assert.Equal(Password, account.Password);
				Assert.Equal("webmail.test", account.Domain);
				Assert.Equal(Category, account.DefaultCategory);
				Assert.Equal("http://webmail.test/", account.WebMailURL);
				Assert.False(account.Sync);
			}
		}

		/// <summary>
		/// The library refuses a wrong password: the registration dialog says so and stays open, and
		/// no account is added. An account whose password no longer works is left out of a sync.
		/// </summary>
		[Fact]
		public void AWrongPasswordIsRefusedWithTheProgramsMessage()
		{
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = NewHolder(prospector);
				List<string> messages = new List<string>();
				using (DialogWatcher dialogs = new DialogWatcher(form => FillCredentials(form, User, "wrong", messages)))
				{
					Register(holder);
				}
				Assert.Contains("The user name or password is incorrect.  Cannot access the server.", messages);
				Assert.Equal(0, holder.webSyncSettingsDataSet.WebSyncSettings.Rows.Count);

				AddAccount(holder, "wrong");
				Sync(prospector, holder, false);
				Assert.Equal(0, holder.dataSetProspector.Tables["People"].Rows.Count);
				Assert.Equal(0, holder.webSyncMappingDataSet.Web2ProspectorMap.Rows.Count);
			}
		}

		/// <summary>
		/// A sync brings the account's contacts into the web-mail folder as private contacts of the
		/// user, with the account's category, company and address, and maps each to its web-mail
		/// address both ways.
		/// </summary>
		[Fact]
		public void ASyncBringsTheAccountsContactsInWithTheirMapping()
		{
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = NewHolder(prospector);
				AddAccount(holder, Password);
				Sync(prospector, holder, false);

				DataSet data = holder.dataSetProspector;
				DataRow person = data.Tables["People"].Select("Email = 'carl.moss@harbour.example'")[0];
				Assert.Equal("Carl", person["First Name"]);
				Assert.Equal("Moss", person["Last Name"]);
				Assert.Equal("Hull", data.Tables["Locations"].Rows.Find(person["Business Address"])["City"]);
				DataRow contact = data.Tables["Customer Contacts"].Rows.Find(person["ID"]);
				Assert.Equal("Harbour Supplies", data.Tables["Customers"].Rows.Find(contact["Customers ID"])["Name"]);
				Assert.Equal(GlobalFunctions.GetWebMailFolderID(holder), (long)contact["Folders ID"]);
				Assert.Contains(Category, (string)contact["Categories"]);

				WebSyncMappingDataSet mapping = holder.webSyncMappingDataSet;
				Assert.Equal((long)person["ID"], mapping.Web2ProspectorMap.FindByWebMailIDUserNameEmail(1L, User, "carl.moss@harbour.example").ProspectorID);
				Assert.Equal("carl.moss@harbour.example", mapping.Prospector2WebMap.FindByWebMailIDUserNameProspectorID(1L, User, (long)person["ID"]).Email);
			}
		}

		/// <summary>
		/// A contact made in the program under the account's category is written to the web-mail
		/// address book, mapped to it, and the account may then be modified by later syncs.
		/// </summary>
		[Fact]
		public void AContactMadeInTheProgramGoesToTheWebMailAddressBook()
		{
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = NewHolder(prospector);
				WebSyncSettingsDataSet.WebSyncSettingsRow account = AddAccount(holder, Password);
				DataSet data = holder.dataSetProspector;
				DataRow customer = TestSupport.AddRow(data, "Customers", "Licenses ID", 1L, "Name", "Fenwick Mills");
				DataRow location = TestSupport.AddRow(data, "Locations", "Licenses ID", 1L, "City", "York");
				DataRow person = TestSupport.AddRow(data, "People", "Licenses ID", 1L, "First Name", "Eve", "Last Name", "Hart",
					"Email", "eve.hart@fenwick.example", "Business Address", location["ID"], "Mailing Address", location["ID"]);
				TestSupport.AddRow(data, "Customer Contacts", "Licenses ID", 1L, "Users ID", 1L, "Customers ID", customer["ID"],
					"People ID", person["ID"], "Categories", Category);

				Sync(prospector, holder, true);

				XmlDocument store = new XmlDocument();
				store.Load(m_store);
				XmlNode eve = store.SelectSingleNode("//Account[@user='" + User + "']/Contact[Email='eve.hart@fenwick.example']");
				Assert.NotNull(eve);
				Assert.Equal("Eve", eve["FirstName"].InnerText);
				Assert.Equal("Fenwick Mills", eve["AccountName"].InnerText);
				Assert.Equal("York", eve["BizCity"].InnerText);
				Assert.NotNull(store.SelectSingleNode("//Contact[Email='carl.moss@harbour.example']"));
				Assert.Equal("eve.hart@fenwick.example", holder.webSyncMappingDataSet.Prospector2WebMap.FindByWebMailIDUserNameProspectorID(1L, User, (long)person["ID"]).Email);
				Assert.True(account.AllowModify);
			}
		}

		/// <summary>
		/// A synced contact's address edited in the program keeps the edit through a sync while the
		/// provider's address book still holds the old value; a change made at the provider comes in.
		/// </summary>
		[Fact]
		public void ALocalEditOutlivesASyncAndAProviderChangeComesIn()
		{
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = NewHolder(prospector);
				AddAccount(holder, Password);
				Sync(prospector, holder, true);
				DataSet data = holder.dataSetProspector;
				data.AcceptChanges();
				DataRow person = data.Tables["People"].Select("Email = 'carl.moss@harbour.example'")[0];
				DataRow address = data.Tables["Locations"].Rows.Find(person["Business Address"]);

				address["City"] = "Leeds";
				Sync(prospector, holder, true);
				Assert.Equal("Leeds", address["City"]);

				data.AcceptChanges();
				File.WriteAllText(m_store, File.ReadAllText(m_store).Replace("Leeds", "York"));
				Sync(prospector, holder, false);
				Assert.Equal("York", address["City"]);
			}
		}

		/// <summary>
		/// The main window's holder over the program's schema, with a user and licence, and its
		/// default folders (the web-mail folder among them).
		/// </summary>
		private static Prospector.dataSetHolderType NewHolder(Prospector prospector)
		{
			Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
			holder.dataSetProspector.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			holder.settings.UserID = 1L;
			holder.settings.LicenseID = 1L;
			object[] args = { holder };
			TestSupport.Call(prospector, "InitializeSync", args);
			return (Prospector.dataSetHolderType)args[0];
		}

		/// <summary>
		/// Opens the Login dialog's WebMail tab and registers the first web-mail type listed; the
		/// watcher's handler fills the credentials dialog.
		/// </summary>
		private static void Register(Prospector.dataSetHolderType holder)
		{
			using (Login login = new Login("", "", false, false, false, false, false, holder, Login.LoginType.Manual))
			{
				TestSupport.Call(login, "InitWebmailLogins", false);
				ListView types = TestSupport.Get<ListView>(login, "listView_WebMail");
				Assert.Equal(2, types.Items.Count);
				types.Items["1"].Selected = true;
				TestSupport.Call(login, "webMail_Reg_Click", login, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Fills the credentials dialog and presses its OK from the dialog's own message loop (so the
		/// watcher still sees the alerts that OK may open); a dialog that stays open (refused) is then
		/// cancelled. The messages of other dialogs (the alerts) are kept, and the watcher closes them.
		/// </summary>
		private static bool FillCredentials(Form form, string email, string password, List<string> messages)
		{
			if (!(form is WebmailCredentials))
			{
				// Mono's message box draws its text: it is kept in a field, not in a control.
				FieldInfo text = form.GetType().GetField("msgbox_text", TestSupport.All);
				messages.Add(text == null ? form.Text : (string)text.GetValue(form));
				return false;
			}
			TestSupport.Get<TextBox>(form, "textBox_Email").Text = email;
			TestSupport.Get<TextBox>(form, "textBox_Password").Text = password;
			form.BeginInvoke((MethodInvoker)delegate
			{
				TestSupport.Get<Button>(form, "button_OK").PerformClick();
				if (form.Visible)
					form.DialogResult = DialogResult.Cancel;
			});
			return true;
		}

		/// <summary>
		/// A registered account (as the WebMail tab leaves it) that is ticked for sync.
		/// </summary>
		private static WebSyncSettingsDataSet.WebSyncSettingsRow AddAccount(Prospector.dataSetHolderType holder, string password)
		{
			WebSyncSettingsDataSet.WebSyncSettingsRow account = holder.webSyncSettingsDataSet.WebSyncSettings.NewWebSyncSettingsRow();
			account.WebMailID = 1L;
			account.UserName = User;
			account.Password = password;
			account.DefaultCategory = Category;
			account.SyncCategories = Category;
			account.Domain = "webmail.test";
			account.Sync = true;
			holder.webSyncSettingsDataSet.WebSyncSettings.AddWebSyncSettingsRow(account);
			holder.webSyncSettingsDataSet.AcceptChanges();
			return account;
		}

		/// <summary>
		/// The web-mail steps of the main window's sync, in its order: log on and read the accounts,
		/// merge them into the data, and (back) send the program's contacts out and log off.
		/// </summary>
		private static void Sync(Prospector prospector, Prospector.dataSetHolderType holder, bool back)
		{
			StoredSettings settings = (StoredSettings)TestSupport.Get<StoredSettings>(prospector, "storedSettings1").Copy();
			object[] fetch = { null, holder.webSyncMappingDataSet, holder.webSyncSettingsDataSet, settings, null };
			TestSupport.Call(prospector, "GetWebMailDataAsync", fetch);
			WebSyncComponent webSync = (WebSyncComponent)fetch[0];

			object[] pre = { null, holder };
			TestSupport.Call(prospector, "CreatePreSyncDataSetHolder", pre);
			webSync.SyncWebMailToProspector(holder, (Prospector.dataSetHolderType)pre[0]);
			if (back)
			{
				webSync.SyncProspectorToWebMail(holder);
				TestSupport.Call(prospector, "UpdateWebMailDataAsync", new object[] { webSync });
			}
			else
			{
				webSync.LogOff();
			}
		}
	}
}
