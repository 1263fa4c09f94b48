// Stand-in for WebSyncLib.WebSync, the class of the web-mail sync library that the program downloads
// (OctopusWebLib.zip from its web-mail service) and calls by reflection: GetSyncOptions (the web-mail
// types it can sync, Login.cs), AcceptSWObjects, Login, UpdateFromProspector and LogOff
// (WebSyncComponent.cs, WebmailCredentials.cs). The real library signs on to the providers' web
// sites; this one stands in for two providers with an address book of its own: one XML file.
//
// Where the file is: the environment variable PROSPECTOR_WEBMAIL_STORE, else "webmail-store.xml"
// beside this assembly (beside the program when the assembly was loaded from the downloaded bytes).
// No file means no accounts: every Login is refused.
//
// Format (element and attribute names are case-sensitive):
//   <WebMailStore>
//     <Account user="ann@webmail.test" password="secret">     one web-mail account; its domain
//       <Contact>                                              names its provider (see m_Providers)
//         <Email>bob@acme.example</Email> <FirstName>Bob</FirstName> <LastName>Ray</LastName>
//         <AccountName>Acme</AccountName> <BizCity>Leeds</BizCity> <Categories>Friends</Categories>
//         <Birthday>1970-05-01</Birthday>
//       </Contact>
//     </Account>
//   </WebMailStore>
// Contact elements are the program's web-contact columns without spaces and slashes (First Name:
// FirstName, BizState/Province: BizStateProvince, ...; see m_TextColumns, m_DateColumns); dates are
// "yyyy-MM-dd". A contact needs an Email (it is the contact's key in the account). UpdateFromProspector
// writes the program's changes back into the file.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace WebSyncLib
{
	public class WebSync
	{
		/// <summary>
		/// The providers this library stands in for: WebMailID, name, suffix, domain, host, web-mail
		/// page and the ids of the user name box, password box and login button on that page.
		/// </summary>
		private static readonly string[][] m_Providers = new string[][]
		{
			new string[] { "1", "Stand-in WebMail", "@webmail.test", "webmail.test", "webmail.test", "http://webmail.test/", "username", "password", "login" },
			new string[] { "2", "Stand-in Mail Plus", "@mailplus.test", "mailplus.test", "mailplus.test", "http://mailplus.test/", "user", "pass", "signin" }
		};

		/// <summary>
		/// The text columns of a contact, named as the program's web-contact table names them.
		/// </summary>
		private static readonly string[] m_TextColumns = new string[]
		{
			"Email", "Email2", "Email3", "Prefix", "First Name", "Middle Name", "Last Name", "Suffix", "Nickname",
			"Title", "Account Name", "Department", "Profession", "WebPage", "Description", "Categories", "Spouse Name",
			"IM Address", "BizStreet", "BizStreet2", "BizStreet3", "BizCity", "BizState/Province", "BizZIP/Postal Code",
			"BizCountry/Region", "HmeStreet", "HmeStreet2", "HmeStreet3", "HmeCity", "HmeState/Province",
			"HmeZIP/Postal Code", "HmeCountry/Region", "Business Telephone", "Business2 Telephone", "Business Fax",
			"Home Telephone", "Home2 Telephone", "Home Fax", "Mobile Telephone", "Other Telephone",
			"Primary Telephone", "Pager Telephone", "Assistant Telephone"
		};

		private static readonly string[] m_DateColumns = new string[] { "Birthday", "Anniversary", "Last Modification Time" };

		/// <summary>
		/// The accounts logged on since the last LogOff ("WebMailID|user").
		/// </summary>
		private static List<string> m_Sessions = new List<string>();

		private static object m_SyncWindow = null;
		private static Delegate m_SetLabel = null;

		/// <summary>
		/// The web-mail types offered: a table with one row per provider and domain (WebMailID, Name,
		/// Suffix, Domain, Host, WebMailURL, txtBoxUserNameID, txtBoxPasswordID, btnLoginID,
		/// InException, ExceptionString) and an ImageList of their icons keyed by WebMailID.
		/// </summary>
		public static object[] GetSyncOptions()
		{
			DataTable options = new DataTable("SyncOptions");
			options.Columns.Add("WebMailID", typeof(long));
			foreach (string column in new string[] { "Name", "Suffix", "Domain", "Host", "WebMailURL", "txtBoxUserNameID", "txtBoxPasswordID", "btnLoginID" })
			{
				options.Columns.Add(column, typeof(string));
			}
			options.Columns.Add("InException", typeof(bool));
			options.Columns.Add("ExceptionString", typeof(string));

			ImageList images = new ImageList();
			images.ImageSize = new Size(16, 16);
			Color[] colors = new Color[] { Color.SteelBlue, Color.DarkOrange };
			for (int i = 0; i < m_Providers.Length; i++)
			{
				string[] provider = m_Providers[i];
				DataRow row = options.NewRow();
				row["WebMailID"] = long.Parse(provider[0]);
				for (int c = 1; c < provider.Length; c++)
				{
					row[c] = provider[c];
				}
				row["InException"] = false;
				row["ExceptionString"] = "";
				options.Rows.Add(row);

				Bitmap icon = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(icon))
				{
					g.Clear(colors[i % colors.Length]);
				}
				images.Images.Add(provider[0], icon);
			}
			return new object[] { options, images };
		}

		/// <summary>
		/// The program's sync window and the delegate (object syncWindow, string text) that sets its
		/// label; Login and UpdateFromProspector tell it what they are doing.
		/// </summary>
		public static void AcceptSWObjects(object[] swObjects)
		{
			m_SyncWindow = swObjects != null && swObjects.Length > 0 ? swObjects[0] : null;
			m_SetLabel = swObjects != null && swObjects.Length > 1 ? swObjects[1] as Delegate : null;
		}

		/// <summary>
		/// Logs on to an account and returns its contacts (WebMailID, UserName and the contact columns,
		/// text never null), or null when the provider refuses: unknown account, wrong password, or an
		/// address that is not of that provider. The stand-in has nothing to ask the user, so
		/// interactive changes nothing.
		/// </summary>
		public static DataTable Login(long WebMailID, string UserName, string Password, bool interactive)
		{
			string user = UserName == null ? "" : UserName.Trim();
			if (!ServesAddress(WebMailID, user)) return null;

			XmlDocument store = LoadStore();
			XmlElement account = FindAccount(store, user);
			if (account == null || account.GetAttribute("password") != (Password == null ? "" : Password)) return null;

			SetLabel("Reading the contacts of " + user + "...");

			DataTable contacts = new DataTable("WebContacts");
			contacts.Columns.Add("WebMailID", typeof(long));
			contacts.Columns.Add("UserName", typeof(string));
			foreach (string column in m_TextColumns)
			{
				contacts.Columns.Add(column, typeof(string));
			}
			foreach (string column in m_DateColumns)
			{
				contacts.Columns.Add(column, typeof(DateTime));
			}

			foreach (XmlElement contact in account.GetElementsByTagName("Contact"))
			{
				if (Field(contact, "Email").Trim() == "") continue;
				DataRow row = contacts.NewRow();
				row["WebMailID"] = WebMailID;
				row["UserName"] = UserName;
				foreach (string column in m_TextColumns)
				{
					row[column] = Field(contact, column);
				}
				foreach (string column in m_DateColumns)
				{
					DateTime date;
					if (DateTime.TryParse(Field(contact, column), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
					{
						row[column] = date;
					}
				}
				contacts.Rows.Add(row);
			}
			contacts.AcceptChanges();

			string session = Session(WebMailID, user);
			if (!m_Sessions.Contains(session)) m_Sessions.Add(session);
			return contacts;
		}

		/// <summary>
		/// Writes the program's changes into the address book of a logged-on account: rows deleted in
		/// the program are removed, added and modified rows are written (found by their original
		/// Email). True when the account took them all; false when it is not logged on or failed.
		/// </summary>
		public static bool UpdateFromProspector(long WebMailID, string UserName, ArrayList rows)
		{
			string user = UserName == null ? "" : UserName.Trim();
			if (!m_Sessions.Contains(Session(WebMailID, user))) return false;

			try
			{
				SetLabel("Updating the contacts of " + user + "...");
				XmlDocument store = LoadStore();
				XmlElement account = FindAccount(store, user);
				if (account == null) return false;

				foreach (DataRow row in rows)
				{
					if (row.RowState == DataRowState.Deleted)
					{
						XmlElement deleted = FindContact(account, Text(row["Email", DataRowVersion.Original]));
						if (deleted != null) account.RemoveChild(deleted);
						continue;
					}

					string key = row.HasVersion(DataRowVersion.Original) ? Text(row["Email", DataRowVersion.Original]) : Text(row["Email"]);
					XmlElement contact = FindContact(account, key);
					if (contact == null)
					{
						contact = store.CreateElement("Contact");
						account.AppendChild(contact);
					}
					foreach (string column in m_TextColumns)
					{
						if (row.Table.Columns.Contains(column))
						{
							SetField(contact, column, Text(row[column]));
						}
					}
					foreach (string column in m_DateColumns)
					{
						if (!row.Table.Columns.Contains(column) || column == "Last Modification Time") continue;
						object value = row[column];
						bool none = value == DBNull.Value || (DateTime)value == DateTime.MinValue;
						SetField(contact, column, none ? "" : ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
					}
					SetField(contact, "Last Modification Time", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
				}
				store.Save(StorePath());
				return true;
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Ends every session.
		/// </summary>
		public static void LogOff()
		{
			m_Sessions.Clear();
		}

		/// <summary>
		/// Whether the provider WebMailID serves the address's domain.
		/// </summary>
		private static bool ServesAddress(long WebMailID, string address)
		{
			int at = address.LastIndexOf('@');
			if (at <= 0) return false;
			string domain = address.Substring(at + 1).ToLower();
			foreach (string[] provider in m_Providers)
			{
				if (provider[0] == WebMailID.ToString() && provider[3] == domain) return true;
			}
			return false;
		}

		private static string Session(long WebMailID, string user)
		{
			return WebMailID.ToString() + "|" + user.ToLower();
		}

		private static void SetLabel(string text)
		{
			if (m_SetLabel == null) return;
			try
			{
				m_SetLabel.DynamicInvoke(new object[] { m_SyncWindow, text });
			}
			catch { }
		}

		private static string StorePath()
		{
			string path = Environment.GetEnvironmentVariable("PROSPECTOR_WEBMAIL_STORE");
			if (path != null && path.Trim() != "") return path;
			string location = typeof(WebSync).Assembly.Location;
			string folder = location != "" ? Path.GetDirectoryName(location) : AppDomain.CurrentDomain.BaseDirectory;
			return Path.Combine(folder, "webmail-store.xml");
		}

		private static XmlDocument LoadStore()
		{
			XmlDocument store = new XmlDocument();
			string path = StorePath();
			if (File.Exists(path))
			{
				store.Load(path);
			}
			else
			{
				store.AppendChild(store.CreateElement("WebMailStore"));
			}
			return store;
		}

		private static XmlElement FindAccount(XmlDocument store, string user)
		{
			foreach (XmlElement account in store.DocumentElement.GetElementsByTagName("Account"))
			{
				if (string.Equals(account.GetAttribute("user").Trim(), user, StringComparison.OrdinalIgnoreCase)) return account;
			}
			return null;
		}

		private static XmlElement FindContact(XmlElement account, string email)
		{
			foreach (XmlElement contact in account.GetElementsByTagName("Contact"))
			{
				if (string.Equals(Field(contact, "Email").Trim(), email.Trim(), StringComparison.OrdinalIgnoreCase)) return contact;
			}
			return null;
		}

		/// <summary>
		/// The element name of a column: its letters and digits.
		/// </summary>
		private static string ElementName(string column)
		{
			string name = "";
			foreach (char c in column)
			{
				if (char.IsLetterOrDigit(c)) name += c;
			}
			return name;
		}

		private static string Field(XmlElement contact, string column)
		{
			XmlElement field = contact[ElementName(column)];
			return field == null ? "" : field.InnerText;
		}

		private static void SetField(XmlElement contact, string column, string value)
		{
			XmlElement field = contact[ElementName(column)];
			if (value == "")
			{
				if (field != null) contact.RemoveChild(field);
				return;
			}
			if (field == null)
			{
				field = contact.OwnerDocument.CreateElement(ElementName(column));
				contact.AppendChild(field);
			}
			field.InnerText = value;
		}

		private static string Text(object value)
		{
			return value == null || value == DBNull.Value ? "" : value.ToString();
		}
	}
}
