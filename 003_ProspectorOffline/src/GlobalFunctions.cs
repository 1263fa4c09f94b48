/*
 * Static helpers for an offline sales and contact client that works on one shared dataset reached
 * through dataSetHolderType, plus a few helpers for grids, trees, spreadsheets and the mail
 * client's data store. Most helpers walk the dataset's tables by name, skip rows already marked
 * Deleted, and either answer a question about links between records or cascade a delete or a
 * change of account across the linked tables. The mail-client session and its utilities object
 * live in two static fields. GetRDOSession creates or revives them on demand, InitOutlookObjects
 * logs on, and CloseOutlookObjects releases both. Folder helpers depend on one another in a fixed
 * order: the root folder is found or created first, and the web mail and default contact folders
 * are then placed under it. DBMatch keeps its own single-row table between calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;

using System.Xml.Serialization;

using Redemption;

using static ProspectorOffline.Prospector;

using ProspectorCommon;



namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for GlobalFunctions.
	/// </summary>
	public class GlobalFunctions : ProspectorCommon.GlobalFunctions
	{
		/// <summary>
		/// Session object for the mail client's data store, held as Object and cast to IRDOSession
		/// or RDOSession where it is used. Null means it has not been created yet or the last
		/// InitOutlookObjects failed. GetRDOSession, InitOutlookObjects and CloseOutlookObjects all
		/// read and reset it.
		/// </summary>
		static private Object m_ns = null;
		/// <summary>
		/// Utilities object created next to the session. It stays null until InitOutlookObjects or
		/// GetRDOUtils creates it, and it is cleared again by CloseOutlookObjects or by a failed
		/// InitOutlookObjects.
		/// </summary>
		static private Object m_utils = null;
		private static string _validEmailPattern = @"^[a-z0-9][a-z0-9_+|\-]*(\.[a-z0-9_+|\-]+)*@[a-z0-9]([a-z0-9\-]*[a-z0-9])?(\.[a-z0-9]([a-z0-9\-]*[a-z0-9])?)+$";

		
		/// <summary>
		/// Win32 call used by SaveMemory. Passing -1 for both sizes asks the system to trim the
		/// process's working set as far as it can.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern bool SetProcessWorkingSetSize(IntPtr hProcess, int min, int max);

		/// <summary>
		/// Rejects null, empty and whitespace-only input before the regex runs, then tests the rest
		/// against the pattern without regard to case. Leading or trailing spaces make the match
		/// fail, because the pattern is anchored at both ends and starts with a letter or digit, so
		/// callers such as InitEmailSearchTable trim first.
		/// </summary>
		internal static bool IsValidEmailAddress(string sEmail)
		{
			if (sEmail == null || sEmail.Trim().Trim() == string.Empty)
				return(false);

			Match m = Regex.Match(sEmail, _validEmailPattern, 
				RegexOptions.IgnoreCase);
			return(m.Success);
		}

		/// <summary>
		/// Shortens every string value longer than its column's MaxLength, in place, for each
		/// string column that has a limit. For example, with MaxLength 5, "abcdefg" becomes
		/// "abcde". Null values, columns without a limit and rows marked Deleted are left alone.
		/// </summary>
		internal static void TruncStrings(DataTable dt)
		{
			foreach(DataColumn dc in dt.Columns)
			{
				// A MaxLength of -1 is the DataColumn default and means the column has no limit,
				// so such columns are skipped.
				if (dc.DataType == typeof(string) && dc.MaxLength != -1)
				{
					foreach (DataRow dr in dt.Rows)
					{
						// Reading the current value of a deleted row throws, so deleted rows must
						// be skipped before the cell is read.
						if (dr.RowState != DataRowState.Deleted)
						{
							if (!dr.IsNull(dc))
							{
								string s = dr[dc].ToString();
								if (s.Length > dc.MaxLength)
									dr[dc] = s.Substring(0, dc.MaxLength);
							}
						}
					}
				}
			}

		}

		internal static void SaveMemory()
		{
			//free unused memory
			try
			{
				// Runs against the current process's own handle. The call's boolean result is
				// ignored, so a refused trim passes silently.
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle,-1,-1);
			}
			catch (DllNotFoundException)
			{
				// No kernel32 (Mono on Linux): the runtime trims its memory by itself.
			}
		}

			
		/// <summary>
		/// Treats the presence of the "outlook.application" class key under HKEY_CLASSES_ROOT as
		/// the sign that the mail client is installed. The key is only opened to test for it, and
		/// it is closed again at once.
		/// </summary>
		internal static bool OutlookExists()
		{
			RegistryKey hKey = Registry.ClassesRoot.OpenSubKey("outlook.application");
			bool outlookExists = (hKey != null);
			if(outlookExists)
				hKey.Close();	
			return(outlookExists);
		}


		/// <summary>
		/// Returns the shared session and creates it on first use. When InitOutlookObjects cannot
		/// create the session (no mail client, or an exception), m_ns stays null and the LoggedOn
		/// check below throws. For this reason GetDefaultContactFolderName checks OutlookExists and
		/// wraps its call in try/catch.
		/// </summary>
		internal static RDOSession GetRDOSession()
		{
			if (m_ns == null)
				InitOutlookObjects();

			// A session that exists but is no longer logged on is not reused. Both COM objects are
			// released and built again, so callers always get a session that has just logged on.
			if (!((IRDOSession)m_ns).LoggedOn)
			{
				CloseOutlookObjects();
				InitOutlookObjects();
			}
			return((RDOSession)m_ns);
		}
		
		/// <summary>
		/// Creates the utilities object on its own, without a session or a logon, and keeps it in
		/// m_utils so that later calls and InitOutlookObjects reuse the same instance. Its AuthKey
		/// is set straight after creation, before the object is handed out.
		/// </summary>
		internal static MAPIUtils GetRDOUtils()
		{
			if (m_utils == null)
			{
				// Resolves the COM class through the library's own ProgID lookup. The ProgID
				// string is used as it stands.
				Type tp = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPIUtils");
				m_utils = Activator.CreateInstance(tp);
				((IMAPIUtils)m_utils).AuthKey = "exKey3"; 
			}
			return((MAPIUtils)m_utils);
		}



		/// <summary>
		/// Does nothing when no mail client is registered. Otherwise it creates whichever of the
		/// two objects is missing, calls Cleanup on the utilities, and logs the session on with
		/// every optional argument omitted. Repeated calls reuse the existing objects and only log
		/// on again.
		/// </summary>
		internal static void InitOutlookObjects()
		{
			if (!OutlookExists())
				return;

			try
			{
				// Each object is created only when its field is null, so a session that
				// GetRDOUtils or an earlier call already set up is kept.
				if(m_ns == null)
				{
					Type tp = Redemption.ProgIDs.GetTypeFromProgID( "Octopus2.RDOSession" );
					m_ns = Activator.CreateInstance(tp);
					((IRDOSession)m_ns).AuthKey = "exKey3"; 
				}
				if(m_utils == null)
				{
					Type tp = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPIUtils");
					m_utils = Activator.CreateInstance(tp);
					((IMAPIUtils)m_utils).AuthKey = "exKey3"; 
				}

				((IMAPIUtils)m_utils).Cleanup();
				((IRDOSession)m_ns).Logon(Type.Missing , Type.Missing , Type.Missing , Type.Missing , Type.Missing, Type.Missing);
			}
			catch
			{
				// Any failure during creation or logon clears both fields without releasing the
				// objects. The next GetRDOSession or InitOutlookObjects call then starts again
				// from scratch.
				m_ns = null;
				m_utils = null;
			}
		}




		/// <summary>
		/// Logs off and releases the session, then cleans up and releases the utilities, and clears
		/// both fields in finally blocks so the next use creates new objects. Errors from the COM
		/// side are swallowed. When no session exists the method returns at once, so a utilities
		/// object created by GetRDOUtils alone is not released here.
		/// </summary>
		internal static void CloseOutlookObjects()
		{
			if(m_ns == null)
				return;

			try
			{
				((IRDOSession)m_ns).Logoff();
				// ReleaseComObject drops the runtime's reference to the COM object. The logoff
				// must come before it, because the object cannot be used after the release.
				Marshal.ReleaseComObject(m_ns);
			}
			catch
			{
			}
			finally
			{
				m_ns = null;
			}
			
			// If m_utils is null, the Cleanup call throws inside this try and the exception is
			// absorbed. The finally block still leaves the field null.
			try
			{
				((IMAPIUtils)m_utils).Cleanup();
				Marshal.ReleaseComObject(m_utils);
			}
			catch
			{
			}
			finally
			{
				m_utils = null;
			}

			// Forces a collection after both releases, so that any other runtime wrappers still
			// pointing at the COM objects are finalized soon rather than at some later time.
			GC.Collect();
		}

		

		
		/// <summary>
		/// Moves a contact to the account AccountID and returns false when the contact is missing
		/// or is also listed as a user. It returns true without changes when the contact already
		/// belongs to AccountID. Otherwise it points the contact's tasks, calendar entries,
		/// conversations and attachments at the new account and clears Reports To links that name
		/// this contact. Only rows still carrying the contact's old account ID are moved. The
		/// contact row itself is updated last, because every loop compares against its old
		/// Customers ID.
		/// </summary>
		public static bool MoveContact(long ID, dataSetHolderType dataSetHolder, long AccountID)
		{

			//return false if contact is a user

			DataRow contactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);
			if (contactRow == null)
				return false;

			// A contact already under the target account needs no cascade, so the method reports
			// success at once.
			if ((long)contactRow["Customers ID"] == AccountID)
				return true;

			
			DataView tempView = new DataView(dataSetHolder.dataSetProspector.Tables["Customer Users"]);
			// The ID is a long, so it can go into the filter unquoted. A contact whose People ID
			// appears in Customer Users is not moved, and the method returns false.
			tempView.RowFilter = "[People ID]=" + ID.ToString();
			if (tempView.Count > 0)
				return false;


			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
						{
							// Example: contact 7 moves from account 10 to 20. A task for contact 7
							// with Customers ID 10 becomes 20, while a task for contact 7 filed
							// under account 15 keeps 15. The same rule is repeated for calendar
							// entries, conversations and attachments below.
							if ((long)dr["Customers ID"] == (long)contactRow["Customers ID"])
								dr["Customers ID"] = AccountID;
						}
					}		
				}
			}

			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
						{
							if ((long)dr["Customers ID"] == (long)contactRow["Customers ID"])
								dr["Customers ID"] = AccountID;
						}
					}		
				}
			}

			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
						{
							if ((long)dr["Customers ID"] == (long)contactRow["Customers ID"])
								dr["Customers ID"] = AccountID;
						}
					}		
				}
			}

			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Attachments"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
						{
							if ((long)dr["Customers ID"] == (long)contactRow["Customers ID"])
								dr["Customers ID"] = AccountID;
						}
					}		
				}
			}



			
			// Any contact that reported to the moved contact loses that link. The moved contact is
			// not in this check, because its own Reports To ID is not changed.
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Reports To ID"))
					{
						if ((long)dr["Reports To ID"] == ID)
							dr["Reports To ID"] = System.DBNull.Value;
					}
				}
			}
			
			// This must come after the loops, because they read contactRow["Customers ID"] as the
			// old account to match against.
			contactRow["Customers ID"] = AccountID;
			
			return true;
		}

		/// <summary>
		/// Returns true when no other live contact row belongs to CustomerID. Rows with the same
		/// People ID are ignored, so the contact's own row never counts against it. AssignCompany
		/// uses the answer to decide whether it can rename the old account in place or must create
		/// a new account.
		/// </summary>
		static private bool	ContactIsAlone(long PeopleID, long CustomerID, dataSetHolderType dataSetHolder)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Customers ID"] == CustomerID && (long)dr["People ID"] != PeopleID)
						return false;
				}
			}
			return true;		
		}


		/// <summary>
		/// Links a contact to the account named CompanyName. CustomersCopy must be the name-keyed
		/// copy from GetCustomerNameCheck, because each Find on it looks up by Name. An empty
		/// company name falls back to the contact's name. With an existing account, the contact
		/// either stays, moves to the account already carrying the new name, or keeps its account
		/// under the new name if it is that account's only contact; otherwise a new account is
		/// created. A new contact, or one whose account cannot be found, is linked to the named
		/// account, or a new account is created.
		/// </summary>
		public static void AssignCompany(bool newContact, DataRow contactRec, string CompanyName, string WebPage, string ContactName, DataTable CustomersCopy, dataSetHolderType dataSetHolder)
		{
			if (CompanyName.Trim() == "")
				CompanyName = ContactName;

			// Stays null for a new contact. In that case the method goes straight to the
			// link-or-create branch at the bottom.
			DataRow oldCompanyRow = null;
			if (!newContact)
			{
				oldCompanyRow = dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(contactRec["Customers ID"]);
			}
			DataRow newCompanyRow = CustomersCopy.Rows.Find(CompanyName);

		
			if (oldCompanyRow != null)
			{
				if (newCompanyRow != null)
				{
					// The name comparison ignores case and surrounding spaces, so retyping the
					// current account name leaves the contact where it is.
					if (CompanyName.Trim().ToUpper() == ((string)oldCompanyRow["Name"]).Trim().ToUpper())
						return;

					// MoveContact also moves the contact's tasks, calendar entries, conversations
					// and attachments, and it refuses contacts that are users. Its result is not
					// checked here.
					MoveContact((long)contactRec["People ID"], dataSetHolder, (long)newCompanyRow["ID"]);
				}
				else
				{
					// A sole contact can take the account with it. Renaming keeps the account's
					// ID, locations and history, instead of leaving behind an account with no
					// contacts.
					if (ContactIsAlone((long)contactRec["People ID"], (long)contactRec["Customers ID"], dataSetHolder))
					{
						// The old account's entry in the name-keyed copy is found by its old name
						// and renamed as well. This keeps the copy in step with the table, so
						// later lookups in the same session find the new name.
						newCompanyRow = CustomersCopy.Rows.Find(oldCompanyRow["Name"]);
						
						if (newCompanyRow != null)
						{
							newCompanyRow["Name"] = CompanyName;
						}
						
						oldCompanyRow["Name"] = CompanyName;
						oldCompanyRow["WebPage"] = WebPage;
					}
					else
					{

						// The contact shares its account with others, so renaming that account
						// would change it for them too. A separate account with the new name is
						// created instead.
						DataRow newRec = dataSetHolder.dataSetProspector.Tables["Customers"].NewRow();
						newRec["Licenses ID"] = dataSetHolder.settings.LicenseID;
						newRec["Name"] = CompanyName;
						newRec["Description"] = "";
						newRec["WebPage"] = WebPage;
						
						dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Add(newRec);
						// ImportRow puts the new account into the name-keyed copy, so a later
						// AssignCompany call with the same name finds it instead of creating a
						// duplicate.
						CustomersCopy.ImportRow(newRec);

						// The new account's ID is read back from the row after Rows.Add, and the
						// contact is pointed at it.
						contactRec["Customers ID"] = newRec["ID"];
					}
				}
			}
			else
			{
				if (newCompanyRow != null)
				{
					contactRec["Customers ID"] = newCompanyRow["ID"];
				}
				else
				{
					
					DataRow newRec = dataSetHolder.dataSetProspector.Tables["Customers"].NewRow();
					newRec["Licenses ID"] = dataSetHolder.settings.LicenseID;
					newRec["Name"] = CompanyName;
					newRec["Description"] = "";
					newRec["WebPage"] = WebPage;

					dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Add(newRec);
					CustomersCopy.ImportRow(newRec);

					contactRec["Customers ID"] = newRec["ID"];
				}
			}

		}
		
		/// <summary>
		/// Reads the first worksheet of a spreadsheet into a DataTable. .xls files go through the
		/// Jet 4.0 provider and .xlsx files through the ACE 12.0 provider. HDR=Yes turns the first
		/// row into column names, and IMEX=1 reads columns with mixed content as text. It returns
		/// null when no worksheet is found or anything fails. On failure the user sees a message,
		/// and for .xlsx files the user is offered a page for getting the provider.
		/// </summary>
		public static DataTable getDataFromXLS(string strFilePath)
		{
			try
			{
				string connectionString = string.Empty;
				connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFilePath + @";Extended Properties=""Excel 8.0;HDR=Yes;IMEX=1""";

				if (Path.GetExtension(strFilePath).ToLower() == ".xlsx")
					connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFilePath + @";Extended Properties=""Excel 12.0;HDR=YES;IMEX=1""";

				OleDbConnection objOleDbConnection = new OleDbConnection(connectionString);
				objOleDbConnection.Open();

				DataTable dtSchema = objOleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
				string tableName = "";
				foreach (DataRow dr in dtSchema.Rows)
				{
					// Worksheets are listed with a trailing "$", while named ranges are not. The
					// first sheet in schema order wins.
					if (((string)dr["TABLE_NAME"]).EndsWith("$"))
					{
						tableName = (string)dr["TABLE_NAME"];
						break;
					}
				}

				if (tableName == "")
				{
					objOleDbConnection.Close();
					return null;
				}

				// The sheet name is bracketed because it ends in "$" and may contain spaces.
				OleDbCommand objCmdSelect = new OleDbCommand("SELECT * FROM [" + tableName + "]", objOleDbConnection);
				OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter();
				objOleDbDataAdapter.SelectCommand = objCmdSelect;

				DataTable dtDataTable = new DataTable();
				objOleDbDataAdapter.Fill(dtDataTable);
				objOleDbConnection.Close();
				objOleDbDataAdapter = null;

				return dtDataTable;
			}
			catch
			{
				// Any exception on an .xlsx file, including one unrelated to the provider, leads
				// to the offer to get the provider.
				if (Path.GetExtension(strFilePath).ToLower() == ".xlsx")
				{
					DialogResult Result;
					Result = MessageBox.Show("You are trying to download a file in Excel 2007 format and you need to download a 2007 data provider from Microsoft.  Would you like to download this?","Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(Result == DialogResult.Yes)
					{
						JaltelinWebBrowser nWebBrowser = new JaltelinWebBrowser("http://www.microsoft.com/downloads/details.aspx?displaylang=en&FamilyID=7554f536-8c28-4598-9b72-ef94e038c891");
						nWebBrowser.Show();
					}

				}
				else
				{
					MessageBox.Show("File was not in the correct format.","Alert",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				return null;
			}

		}

		public static string CheckURL(string url)
		{
			if (url.Trim() == "")
				return "";
			
			if (!url.Trim().StartsWith("http"))
				url = "http://" + url.Trim();
			
			return url;
		}

		/// <summary>
		/// Builds a lookup of the distinct (Custom Field Types ID, ColumnName) pairs found in
		/// Custom Field Data, leaving out rows where ColumnName is null. It works on copies, so the
		/// dataset itself is not changed. The result carries a two-column primary key and has every
		/// row accepted.
		/// </summary>
		public static DataTable BuildCFLookup(dataSetHolderType m_dataSetHolder, string ColumnName)
		{
			DataTable OptionsTable = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Copy();

			// Rows are deleted from the end toward the start, because deleting an Added row
			// removes it from the collection and would shift the indexes still to be visited.
			for (int i = OptionsTable.Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = OptionsTable.Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (dr.IsNull(ColumnName))
						dr.Delete();
				}
			}
			// AcceptChanges removes the rows just deleted, and also any that were already deleted
			// in the source, so the loop below sees only live rows.
			OptionsTable.AcceptChanges();

			
			// Clone copies only the schema, so the table starts empty. The composite key then lets
			// Find detect repeats.
			DataTable myTable = OptionsTable.Clone();
			DataColumn[] myColumns = new DataColumn[2];
			myColumns[0] = myTable.Columns["Custom Field Types ID"];
			myColumns[1] = myTable.Columns[ColumnName];
			myTable.PrimaryKey = myColumns;

			foreach (DataRow dr in OptionsTable.Rows)
			{
				// Example: rows (4,"Red"), (4,"Red") and (4,"Blue") produce two rows. The second
				// "Red" is found and skipped.
				DataRow Found = myTable.Rows.Find(new object[2] {dr["Custom Field Types ID"], dr[ColumnName]});
				if (Found == null)
					myTable.ImportRow(dr);
			}
			myTable.AcceptChanges();


			
			return myTable;
		}

		/// <summary>
		/// Shows the new-contact dialog for folderID and category. After OK, unless the user works
		/// with contacts only, the user is asked whether to start an opportunity. A yes opens the
		/// new opportunity. Otherwise, or in contacts-only mode, the new person is opened. Nothing
		/// more happens when the dialog is cancelled.
		/// </summary>
		internal static void NewContact(dataSetHolderType m_dataSetHolder, long folderID, string category)
		{
			NewContact nc = new NewContact(0, m_dataSetHolder, folderID, category);
			nc.ShowDialog();
			if (nc.DialogResult == DialogResult.OK)
			{
				bool displayOpp = false;
				if (!m_dataSetHolder.settings.ContactsOnly)
					if (Translation.Confirmation("Do you want to create a new opportunity with your new contact?", m_dataSetHolder) == DialogResult.Yes)
					{
						displayOpp = true;
						// The IDs come from fields the dialog set when it saved the contact, so
						// this can only run after ShowDialog has returned with OK.
						NewOpportunity(nc.m_CustomerID, nc.m_CustomerLocationID, nc.m_PeopleID, m_dataSetHolder);
					}
				if (!displayOpp)
				{
					Person c = new Person(nc.m_PeopleID, m_dataSetHolder, 0, 0);
					c.ShowDialog();
				}

			}
		}

		/// <summary>
		/// Gives a DataGridView the shared list look: white background, no border, fixed row height
		/// of 25, read-only rows selected as a whole, no adding, deleting or row resizing by the
		/// user, and column reordering allowed.
		/// </summary>
		internal static void FormatDgView(ref DataGridView dgView)
		{
			dgView.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240);
			dgView.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
			dgView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dgView.BackgroundColor = Color.White;
			dgView.GridColor = Color.FromArgb(212,208,200);
			dgView.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
			dgView.RowsDefaultCellStyle.Font = new Font("Tahoma",8.25F);
			dgView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
			dgView.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
			dgView.RowTemplate.DefaultCellStyle.Padding = new Padding(0);
			dgView.RowTemplate.Height = 25;
			dgView.RowTemplate.ReadOnly = true;
			dgView.AllowUserToAddRows = false;
			dgView.AllowUserToDeleteRows = false;
			dgView.AllowUserToOrderColumns = true;
			dgView.AllowUserToResizeRows = false;
			dgView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}


		
		/// <summary>
		/// Fills the progress bar to 100, blocks the calling thread for 300 ms, and then closes the
		/// window. It pairs with InitProgressWindow, which starts the bar at 10.
		/// </summary>
		internal static void CloseProgressWindow(ref SyncWindow progressWindow)
		{
			progressWindow.SetValue(100);
			System.Threading.Thread.Sleep(300);
			progressWindow.Close();
		}


		/// <summary>
		/// Creates the progress window whether or not it is shown. A null title or text falls back
		/// to "Loading..." or "Please Wait...", and both are passed through Translation. The title
		/// goes to the window's label and the text to its caption. The bar starts at 10, and
		/// CloseProgressWindow is expected to finish it.
		/// </summary>
		internal static void InitProgressWindow(out SyncWindow progressWindow, bool displayWindow, dataSetHolderType dataSetHolder,  string progressWindowTitle, string progressWindowText)
		{
			progressWindow = new SyncWindow(dataSetHolder);
			string defaultProgressWindowTitle = "Loading...";
			string defaultProgressWindowText = "Please Wait...";
			string progressWindowTitleText = ((progressWindowTitle == null) ? defaultProgressWindowTitle : progressWindowTitle);
			string progressWindowMessageText = ((progressWindowText == null) ? defaultProgressWindowText : progressWindowText);
			progressWindow.SetLabel(Translation.Translate(progressWindowTitleText, dataSetHolder));
			progressWindow.Text = Translation.Translate(progressWindowMessageText, dataSetHolder);
			if (displayWindow)
			{
				progressWindow.Show();
				// Update paints the window at once, so it appears even if the caller goes on to do
				// long work on the same thread.
				progressWindow.Update();
			}
			progressWindow.SetValue(10);
		}


		/// <summary>
		/// Creates an open, active, not-won order for the customer and contact, with today as
		/// start, status-change and contract date and importance 1. It then opens it in
		/// OrderDetail. The location and sales location are only set when their IDs are above zero.
		/// If the dialog closes without m_orderUpdate set, the order row is deleted again, so
		/// cancelling leaves nothing behind.
		/// </summary>
		internal static void NewOpportunity(long CustomerID, long CustomerLocationID, long PeopleID,  dataSetHolderType m_dataSetHolder)
		{
			DataRow newRec1 = m_dataSetHolder.dataSetProspector.Tables["Orders"].NewRow();
			newRec1["Users ID"] = m_dataSetHolder.settings.UserID;
			newRec1["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
			newRec1["Customers ID"] = CustomerID;
			newRec1["Customer Contacts ID"] = PeopleID;
			if (CustomerLocationID > 0)
				newRec1["Customer Locations ID"] = CustomerLocationID;
			newRec1["Start Date"] = System.DateTime.Now.Date;
			newRec1["Open"] = true;
			newRec1["Won"] = false;
			newRec1["Active"] = true;
			newRec1["Deleted"] = false;
			newRec1["Last Status Change"] = System.DateTime.Now.Date;
			newRec1["Importance"] = 1;
            newRec1["Contract Date"] = System.DateTime.Now.Date;
            if (m_dataSetHolder.settings.SalesLocationsID > 0)
                newRec1["Sales Locations ID"] = m_dataSetHolder.settings.SalesLocationsID;
			

			// The row must be in the table before the dialog opens, because OrderDetail is given
			// only the order's ID.
			m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Add(newRec1);
			long OrderID = (long)newRec1["ID"];

			OrderDetail myOrders = new OrderDetail(true, OrderID, m_dataSetHolder, 0, 0);
			myOrders.ShowDialog();

			if(!myOrders.m_orderUpdate)
			{
				// The row is looked up again by ID instead of reusing newRec1.
				newRec1 = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
				newRec1.Delete();
			}
		}


		/// <summary>
		/// Returns true as soon as any live order or case names this contact. Rows with a null
		/// contact are skipped.
		/// </summary>
		internal static bool CustomerContactInUse(long CustomerContactID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == CustomerContactID)
							return true;
					}
				}
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == CustomerContactID)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Always returns the ID of a root folder, changing the Folders table if needed. First it
		/// looks for a live parentless folder already named as the root. Next, the first live
		/// parentless folder with any name is renamed to the root name. Failing both, a new root is
		/// added. Callers such as GetWebMailFolderID and GetDefaultContactFolderID depend on this
		/// ID.
		/// </summary>
		internal static long GetRootFolderID(dataSetHolderType dataSetHolder)
		{
			foreach (DataRow newRec in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (newRec.RowState != DataRowState.Deleted)
				{
					if (newRec["Name"] != System.DBNull.Value && newRec["Name"].ToString() == GlobalConstants.rootFolderString && newRec["Parent"] == System.DBNull.Value)
					{
						return Convert.ToInt64(newRec["ID"]);
					}
				}
			}

			// Example: if the only parentless folder is called "Mail", it becomes the root by
			// taking the root name, and its ID is returned.
			foreach (DataRow newRec in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (newRec.RowState != DataRowState.Deleted)
				{
					if (newRec["Name"] != System.DBNull.Value && newRec["Parent"] == System.DBNull.Value)
					{
						newRec["Name"] = GlobalConstants.rootFolderString;
						return Convert.ToInt64(newRec["ID"]);
					}
				}
			}

            DataRow newRec1 = dataSetHolder.dataSetProspector.Tables["Folders"].NewRow();
			newRec1["Licenses ID"] = dataSetHolder.settings.LicenseID;
			newRec1["Users ID"] = dataSetHolder.settings.UserID;
			newRec1["Name"] = GlobalConstants.rootFolderString;
			newRec1["Type"] = 0; //account folder
			newRec1["IsDefault"] = true;
            newRec1["Sync"] = false;
			newRec1["Parent"] = System.DBNull.Value;
			dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Add(newRec1);

			return Convert.ToInt64(newRec1["ID"]);

		}

		/// <summary>
		/// Finds the web mail folder directly under the root and makes sure it is flagged
		/// IsDefault. If none exists, a new contact-type folder with that name is added under the
		/// root. The Parent is compared as text with the root ID.
		/// </summary>
		internal static long GetWebMailFolderID(dataSetHolderType dataSetHolder)
		{
			long rootFolderID = GetRootFolderID(dataSetHolder);
			
			foreach (DataRow newRec in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (newRec.RowState != DataRowState.Deleted)
				{
					if (newRec["Name"] != System.DBNull.Value && newRec["Parent"] != System.DBNull.Value && newRec["Name"].ToString() == GlobalConstants.webMailFolderString && newRec["Parent"].ToString() == rootFolderID.ToString())
					{
						if (!(bool)newRec["IsDefault"])
							newRec["IsDefault"] = true;
						return Convert.ToInt64(newRec["ID"]);
					}
				}
			}
			
			DataRow newRec1 = dataSetHolder.dataSetProspector.Tables["Folders"].NewRow();
			newRec1["Licenses ID"] = dataSetHolder.settings.LicenseID;
			newRec1["Users ID"] = dataSetHolder.settings.UserID;
			newRec1["IsDefault"] = true;
			newRec1["Name"] = GlobalConstants.webMailFolderString;
			newRec1["Parent"] = rootFolderID;
            newRec1["Sync"] = false;
			newRec1["Type"] = 2; //contact folder
			dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Add(newRec1);

			return Convert.ToInt64(newRec1["ID"]);

		}


		/// <summary>
		/// Looks for a live child of the root that is flagged IsDefault, has Type 2 and is not the
		/// web mail folder. There is no break, so the last matching row in table order wins. If
		/// none is found, a new default contact folder is added, named after the mail client's
		/// default contacts folder (see GetDefaultContactFolderName).
		/// </summary>
		internal static long GetDefaultContactFolderID(dataSetHolderType dataSetHolder)
		{
			long rootFolderID = GetRootFolderID(dataSetHolder);
			long result = 0;

			foreach (DataRow newRec in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (newRec.RowState != DataRowState.Deleted)
				{
					if (newRec["Parent"] != System.DBNull.Value && (long)newRec["Parent"] == rootFolderID && (bool)newRec["IsDefault"] && Convert.ToInt64(newRec["Type"]) == 2 && newRec["Name"].ToString() != GlobalConstants.webMailFolderString)
					{
						result = Convert.ToInt64(newRec["ID"]);
					}
				}
			}
			// A result of 0 means no match. This relies on folder IDs never being 0.
			if (result == 0)
			{
                DataRow newRec1 = dataSetHolder.dataSetProspector.Tables["Folders"].NewRow();
				newRec1["Licenses ID"] = dataSetHolder.settings.LicenseID;
				newRec1["Users ID"] = dataSetHolder.settings.UserID;
				newRec1["Name"] = GetDefaultContactFolderName();
				newRec1["Parent"] = rootFolderID;
				newRec1["Type"] = 2; //contact folder
				newRec1["IsDefault"] = true;
                newRec1["Sync"] = false;
				dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Add(newRec1);

				result = Convert.ToInt64(newRec1["ID"]);
			}


			return result;

		}

		/// <summary>
		/// Returns the web mail folder's ID followed by the IDs of all folders below it,
		/// depth-first in table order. A zero argument first resolves, or creates, the web mail
		/// folder. Example: folder 5 with children 8 and 9, where 8 has a child 12, gives [5, 8,
		/// 12, 9]. The Parent links must form a tree, because each child starts another recursive
		/// scan of the whole table.
		/// </summary>
		internal static ArrayList GetWebMailFolderIDs(long WebMailFolderID, dataSetHolderType dataSetHolder)
		{
			if (WebMailFolderID == 0)
				WebMailFolderID = GetWebMailFolderID(dataSetHolder);

			ArrayList result = new ArrayList();

			// IDs are added as boxed longs, so callers must search the list with long values; an
			// int would not match.
			result.Add(WebMailFolderID);

			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (dr["Parent"] != System.DBNull.Value)
					{
						long parentID = (long)dr["Parent"];
						if (parentID == WebMailFolderID)
						{
							result.AddRange(GlobalFunctions.GetWebMailFolderIDs((long)dr["ID"], dataSetHolder));
						}
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Builds a table of email addresses for the current user's contacts, keyed by address and
		/// carrying the person's ID. Email is always taken, and Email2 and Email3 only when
		/// comprehensiveSearch is set. Addresses are trimmed, and only those that pass
		/// IsValidEmailAddress are added.
		/// </summary>
		internal static void InitEmailSearchTable(out DataTable emailSearch, bool comprehensiveSearch, ArrayList webMailFolderIDs, dataSetHolderType dataSetHolder)
		{
			emailSearch = new DataTable();
			emailSearch.Columns.Add("ID", typeof(System.Int64));
			emailSearch.Columns.Add("Email", typeof(System.String));
			DataColumn[] myColumns = new DataColumn[1];
			myColumns[0] = emailSearch.Columns["Email"];
			emailSearch.PrimaryKey = myColumns;
			
			string email;
			long UserID = dataSetHolder.settings.UserID;
			DataRow peopleRec = null;
			DataRow newRec = null;
			long PeopleID;
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Users ID"] == UserID)
					{
						//search over people ID, Email, Email2, and Email3

						PeopleID = (long)dr["People ID"];
						// The People row is looked up by the contact's People ID. Contacts without
						// a People row add nothing.
						peopleRec = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(PeopleID);

						if (peopleRec != null)
						{

							email = peopleRec.IsNull("Email")?"":((string)peopleRec["Email"]).Trim();
							if (email != "" && GlobalFunctions.IsValidEmailAddress(email))
							{
								try
								{
									newRec = emailSearch.NewRow();
									newRec["ID"] = peopleRec["ID"];
									newRec["Email"] = email;
									emailSearch.Rows.Add(newRec);
								}
								catch (Exception e)
								{
									// The exception thrown for a duplicate address is discarded.
									// The first person with that address keeps it.
									e.ToString();
								}
							}

							if (comprehensiveSearch)
							{
								email = peopleRec.IsNull("Email2")?"":((string)peopleRec["Email2"]).Trim();
								if (email != "" && GlobalFunctions.IsValidEmailAddress(email))
								{
									try
									{
										newRec = emailSearch.NewRow();
										newRec["ID"] = peopleRec["ID"];
										newRec["Email"] = email;
										emailSearch.Rows.Add(newRec);
									}
									catch (Exception e)
									{
										e.ToString();
									}
								}

								email = peopleRec.IsNull("Email3")?"":((string)peopleRec["Email3"]).Trim();
								if (email != "" && GlobalFunctions.IsValidEmailAddress(email))
								{
									try
									{
										newRec = emailSearch.NewRow();
										newRec["ID"] = peopleRec["ID"];
										newRec["Email"] = email;
										emailSearch.Rows.Add(newRec);
									}
									catch (Exception e)
									{
										e.ToString();
									}
								}
							}
						}
					}
				}
			}
		}







		/// <summary>
		/// Makes sure the root, default contact and web mail folders exist; each call may add a
		/// row. It then moves the current user's contacts whose folder is null, missing or the root
		/// folder itself into the default contact folder. Example: a contact in folder 99 that no
		/// longer exists, or one filed directly under the root, ends up in the default contact
		/// folder.
		/// </summary>
		public static void CreateDefaultFoldersAndSweep(dataSetHolderType dataSetHolder)
		{
			long userID = dataSetHolder.settings.UserID;
			
			long rootFolderID = GlobalFunctions.GetRootFolderID(dataSetHolder);
			long defaultContactFolderID = GlobalFunctions.GetDefaultContactFolderID(dataSetHolder);
			// Called only for its side effect of creating the web mail folder when it is missing.
			long webmailFolderID = GlobalFunctions.GetWebMailFolderID(dataSetHolder);

			ArrayList validFolderIDs = GetValidFolderIDs(dataSetHolder);
			int TempIndex = validFolderIDs.IndexOf(rootFolderID);
			if (TempIndex != -1)
			{
				// The root is removed from the valid list, so contacts sitting directly in the
				// root are moved as well.
				validFolderIDs.RemoveAt(TempIndex);
			}



	
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Users ID"] == userID)
					{
						if (dr["Folders ID"] == System.DBNull.Value)
							dr["Folders ID"] = defaultContactFolderID;
						// Convert.ToInt64 gives a boxed long, which is needed for Contains to
						// match the longs stored by GetValidFolderIDs.
						if (!validFolderIDs.Contains(Convert.ToInt64(dr["Folders ID"])))
							dr["Folders ID"] = defaultContactFolderID;
					}
				}
			}

		}


		/// <summary>
		/// Collects the IDs of all live folders as boxed longs, in table order.
		/// </summary>
		private static ArrayList GetValidFolderIDs(dataSetHolderType dataSetHolder)
		{
			ArrayList result = new ArrayList();
			
			long folderID;

            foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Folders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					folderID = Convert.ToInt64(dr["ID"]);
					result.Add(folderID);
				}
			}

			return result;
		}




		/// <summary>
		/// Returns the name of the mail client's default contacts folder. It falls back to
		/// "Contacts" when no mail client is registered, when the folder or its name is missing or
		/// blank, or when anything throws, including a failed session.
		/// </summary>
		private static string GetDefaultContactFolderName()
		{
			
			try
			{
				if(!OutlookExists())
					return "Contacts";

				string result = String.Empty;
				RDOSession ns = GetRDOSession();
				MAPIUtils utils = GetRDOUtils();
			
				RDOFolder ContactFolder;

				ContactFolder = ((IRDOSession)ns).GetDefaultFolder(rdoDefaultFolders.olFolderContacts);  

				if(ContactFolder != null)
					result = ((IRDOFolder)ContactFolder).Name;
		
				return (result.Trim() == "" ? "Contacts" : result);
				
			}
			catch
			{
				return "Contacts";
			}
		}


		/// <summary>
		/// Brings the rows that match the search text to the top of the grid. It swaps cell values
		/// between rows and does not move row objects. Matching is a case-insensitive substring
		/// test on the first searchColumnCount cells, joined with spaces. Matches keep their
		/// relative order, while non-matching rows may be reordered. Example: rows A, b, c, D where
		/// A and D match become A, D, c, b. An empty search box leaves the grid unchanged.
		/// </summary>
		internal static void PowerSearch(ref TextBox searchTextBox, ref DataGridView dgView, dgViewTypes dgViewType, int searchColumnCount)
		{
			// Bold and regular styles are only built for the message grid, where they show whether
			// a message has been read.
			DataGridViewCellStyle unreadStyle, boldStyle = null, normalStyle = null;
			if (dgViewType == dgViewTypes.messageManager)
			{
				boldStyle = new DataGridViewCellStyle();
				normalStyle = new DataGridViewCellStyle();
				boldStyle.Font = new Font(dgView.Font.FontFamily, dgView.Font.Size, FontStyle.Bold);
				normalStyle.Font = new Font(dgView.Font.FontFamily, dgView.Font.Size, FontStyle.Regular);
			}





			bool Row1Read, Row2Read;
			
			string search = searchTextBox.Text.ToLower();
			if (search.Length < 1)
				return;
			
			string combinedString = string.Empty;
			int nextLocation = 0;
			// One scratch buffer, as wide as the grid, is reused for every swap.
			object[] placeholder = new object[dgView.Columns.Count];
			for (int i=0;i< dgView.Rows.Count;i++)
			{
				for (int j = 0; j < searchColumnCount; j++)
				{
					combinedString += " " + dgView.Rows[i].Cells[j].Value;
				}
				
				if (combinedString.ToLower().Contains(search))
				{
					// nextLocation is the next slot for a match. All rows before it already match,
					// so the row found there is a non-match and is moved to position i.
					if (nextLocation < i)
					{
						for (int k = 0; k < dgView.Columns.Count; k++)
						{
							placeholder[k] = dgView.Rows[nextLocation].Cells[k].Value;
							dgView.Rows[nextLocation].Cells[k].Value = dgView.Rows[i].Cells[k].Value;
							dgView.Rows[i].Cells[k].Value = placeholder[k];
						}

						// The cell values have moved but their styles have not, so both rows are
						// restyled from their own Read value: bold when unread, regular when read.
						// This is done for the searched columns only.
						if (dgViewType == dgViewTypes.messageManager)
						{
							Row1Read = (bool)dgView.Rows[nextLocation].Cells["Read"].Value;
							Row2Read = (bool)dgView.Rows[i].Cells["Read"].Value;
							unreadStyle = boldStyle;
							DataGridViewCellStyle readStyle = boldStyle;
							if (Row1Read)
								unreadStyle = normalStyle;
							if (Row2Read)
								readStyle = normalStyle;
							for (int k = 0; k < searchColumnCount; k++)
							{
								dgView.Rows[nextLocation].Cells[k].Style = unreadStyle;
								dgView.Rows[i].Cells[k].Style = readStyle;
							}
						}
						
						nextLocation++;
					}
					else
					{
						// A match already sitting in its slot only advances the slot.
						nextLocation++;
					}
				}
				combinedString = string.Empty;
			}

			// After the reorder the view scrolls back to the first row, so the top matches are
			// visible.
			if (dgView.Rows.Count > 0)
				dgView.FirstDisplayedScrollingRowIndex = 0;

			ResizeColumns(dgView);

		}



		/// <summary>
		/// Fits each column to the cells on screen, records the widths, then turns autosizing off
		/// and puts the same widths back. The columns keep their fitted widths and become resizable
		/// by the user again, since WinForms blocks manual resizing while an autosize mode is
		/// active.
		/// </summary>
		internal static void ResizeColumns(DataGridView dgView)
		{
			//resize the columns
			dgView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			int[] OrdersColWidths = new int[dgView.Columns.Count];
			for(int i = 0; i < dgView.Columns.Count; i++)
			{
				OrdersColWidths[i] = dgView.Columns[i].Width;
			}
			dgView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			for(int i = 0; i < dgView.Columns.Count; i++)
			{
				dgView.Columns[i].Width = OrdersColWidths[i];
			}
		}


		/// <summary>
		/// Does the same as ResizeColumns for the first DisplayedRowCount rows, counted from index
		/// 0. Row heights are fitted and recorded first, then the columns are fitted and fixed, and
		/// the recorded heights are put back last.
		/// </summary>
		internal static void ResizeRows(DataGridView dgView)
		{
			//resize the rows
			dgView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
			int displayedRowCount = dgView.DisplayedRowCount(false);
			int[] rowHeights = new int[displayedRowCount];
			for(int i = 0; i < displayedRowCount; i++)
			{
				rowHeights[i] = dgView.Rows[i].Height;
			}
			dgView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			dgView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			int[] OrdersColWidths = new int[dgView.Columns.Count];
			for(int i = 0; i < dgView.Columns.Count; i++)
			{
				OrdersColWidths[i] = dgView.Columns[i].Width;
			}
			dgView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			for(int i = 0; i < dgView.Columns.Count; i++)
			{
				dgView.Columns[i].Width = OrdersColWidths[i];
			}
			for(int i = 0; i < displayedRowCount; i++)
			{
				dgView.Rows[i].Height = rowHeights[i];
			}
		}

		
		// this assumes that link colors need to be reassigned for all rows and selected rows
		internal static void PaintLinkCells(DataGridView dgView, dgViewTypes dgViewType, bool optimizing)
		{
			// The whole first pass is skipped when optimizing is set. Unselected rows then keep
			// their existing link colors, and only the selected rows are repainted below.
			// Otherwise every unselected row gets blue links and purple visited links.
			if (!optimizing)
			{
				foreach (DataGridViewRow dr in dgView.Rows)
				{
					if (!dr.Selected)
					{
						if (dgViewType == dgViewTypes.accountDelete)
						{
							// Each grid type names its own link columns. A column missing from the
							// grid, or not a link cell, makes the lookup or the cast throw.
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["CAccount"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
							linkCell = (DataGridViewLinkCell)dr.Cells["CEmail"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.contactSearch)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Account"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
							linkCell = (DataGridViewLinkCell)dr.Cells["Email"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.categoryAssignment)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Name1"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.messageManager)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["senderEmail"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.updates)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Update1"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.editList)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Edit"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.importList)
						{
							DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Import"];
                            linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
						}
						else if (dgViewType == dgViewTypes.allLinks)
						{
							// For allLinks, every link cell in the row is recolored whatever its
							// column name, and other cell types are skipped.
							foreach (DataGridViewCell cell in dr.Cells)
							{
								DataGridViewLinkCell linkCell = cell as DataGridViewLinkCell;
								if (linkCell != null)
								{
									linkCell.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
									linkCell.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
								}
							}
						}
					}
				}
			}
			
			// Selected rows get white links for both states. The updates grid has no branch here,
			// so its selected rows keep the colors from the first pass.
			if(dgView.SelectedRows != null)
			{
				foreach (DataGridViewRow dr in dgView.SelectedRows)
				{
					if (dgViewType == dgViewTypes.accountDelete)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["CAccount"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
						linkCell = (DataGridViewLinkCell)dr.Cells["CEmail"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.contactSearch)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Account"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
						linkCell = (DataGridViewLinkCell)dr.Cells["Email"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.categoryAssignment)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Name1"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.messageManager)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["senderEmail"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.editList)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Edit"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.importList)
					{
						DataGridViewLinkCell linkCell = (DataGridViewLinkCell)dr.Cells["Import"];
						linkCell.LinkColor = System.Drawing.Color.White;
						linkCell.VisitedLinkColor = System.Drawing.Color.White;
					}
					else if (dgViewType == dgViewTypes.allLinks)
					{
						foreach (DataGridViewCell cell in dr.Cells)
						{
							DataGridViewLinkCell linkCell = cell as DataGridViewLinkCell;
							if (linkCell != null)
							{
								linkCell.LinkColor = System.Drawing.Color.White;
								linkCell.VisitedLinkColor = System.Drawing.Color.White;
							}
						}
					}
				}
			}

		}

		
			
		

		/// <summary>
		/// Gives every item in the list view the same "groups.JPG" image, loaded from the images
		/// folder under the application's start directory. A missing file makes Image.FromFile
		/// throw.
		/// </summary>
		internal static void AssignCatetoryListViewImages(ref ListView categoryListView)
		{
			ImageList browserImages = new ImageList();
			browserImages.Images.Add (Image.FromFile(Path.Combine(Application.StartupPath, "images", "groups.JPG")));
			categoryListView.SmallImageList = browserImages;
			
			foreach(ListViewItem li in categoryListView.Items)
			{
				li.ImageIndex = 0;
			}
		}

		/// <summary>
		/// Builds the folder tree in two passes. Top-level rows are added first, then the remaining
		/// rows are attached under the parent node already in the tree, repeating until no further
		/// row can be placed. Rows come either from the mail client's folder list, keyed by entry IDs, or
		/// from the local Folders table, keyed by numeric IDs.
		/// </summary>
		public static void CreateTree(DataTable folderTable, TreeView treeView, bool createFromDataSet)
		{
			// Each call builds a new image list holding only the folder icon. SetTreeViewImages
			// later replaces it with one that also has the contact icon.
			ImageList browserImages = new ImageList();
			browserImages.Images.Add (Image.FromFile(Path.Combine(Application.StartupPath, "images", "folder.jpg")));
			treeView.ImageList = browserImages;
			treeView.ImageIndex = 0;

			// The "Done" column is added to the caller's table and stays there. Passing the same
			// table a second time makes Columns.Add throw, because the column already exists.
			folderTable.Columns.Add("Done", typeof (System.Boolean));
			folderTable.Columns["Done"].DefaultValue = false;

			treeView.Nodes.Clear();
			TreeNode nextFolder;
			//foreach loop adds all folders without a parent
			foreach(DataRow dr in folderTable.Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					// Rows from the mail client carry entry-ID strings, while rows from the
					// dataset carry numeric IDs. Each kind sets the node's Name to its own key,
					// and the second pass later finds parents by that key.
					if (!createFromDataSet)   //From Outlook
					{
						// An empty ParentEntryID marks a top-level folder in the mail client's
						// list.
						if(dr["ParentEntryID"].ToString().Length <= 0)		//parent folder
						{
							nextFolder = new TreeNode(dr["Name"].ToString());
							nextFolder.Name = dr["FolderEntryID"].ToString();
							// The folder type goes into Tag as an int. RecursiveSetTreeViewImages
							// later casts Tag back to int to pick the contact icon.
							nextFolder.Tag = Convert.ToInt32(dr["FolderType"]);
						}
						else
						{
							dr["Done"] = false;
							continue;
						}
					}
					else   //From Prospector DataSet
					{
						if(dr["Parent"].ToString().Length <= 0)		//parent folder
						{
							nextFolder = new TreeNode(dr["Name"].ToString());
							// Sync fills the node's check box, so it must not be null for any
							// dataset row.
							nextFolder.Checked = (bool)dr["Sync"];
							nextFolder.Name = dr["ID"].ToString();
							nextFolder.Tag = Convert.ToInt32(dr["Type"]);
						}
						else
						{
							dr["Done"] = false;
							continue;
						}
					}

					
					dr["Done"] = true;
					treeView.Nodes.Add(nextFolder);
				}
			}
			
			// The string 'false' is converted to the Boolean column's type when the filter is
			// evaluated, so this selects the rows still waiting for a parent.
			DataRow[] currentRows = folderTable.Select("Done = 'false'");
		
			int countRows = currentRows.Length;
			//Finds folders with a parent by searching the tree for their parent node

			while(countRows != 0)		//Keep looping while rows are still being added
			{
				foreach (DataRow dr in currentRows)
					{
						if (dr.RowState != DataRowState.Deleted)
						{
							TreeNode[] PossibleMatches;
							if (!createFromDataSet)   //From Outlook
							{
								// Nodes.Find with searchAllChildren set searches every level. If
								// several nodes share a key, the first one found becomes the
								// parent.
								PossibleMatches = treeView.Nodes.Find(dr["ParentEntryID"].ToString(), true);		//Iterate through treeView to try to find a match
								if (PossibleMatches.Length > 0)					//if a match is found
								{
									nextFolder = new TreeNode(dr["Name"].ToString());
									nextFolder.Name = dr["FolderEntryID"].ToString();
									nextFolder.Tag = Convert.ToInt32(dr["FolderType"]);
									PossibleMatches[0].Nodes.Add(nextFolder);
									dr["Done"] = true;
								}
							}
							else   //From Prospector DataSet
							{
									
								PossibleMatches = treeView.Nodes.Find(dr["Parent"].ToString(), true);		//Iterate through treeView to try to find a match
								if (PossibleMatches.Length > 0)					//if a match is found
								{
									nextFolder = new TreeNode(dr["Name"].ToString());
									nextFolder.Name = dr["ID"].ToString();
									nextFolder.Checked = (bool)dr["Sync"];
									nextFolder.Tag = Convert.ToInt32(dr["Type"]);
									PossibleMatches[0].Nodes.Add(nextFolder);
									dr["Done"] = true;
								}

							}
						}
					}
				currentRows = folderTable.Select("Done = 'false'");
				// No change in the count of unplaced rows means no parent is left to be found, and
				// the loop ends.
				if (currentRows.Length == countRows)
					break;
				countRows = currentRows.Length;
			}

		}


			
		/// <summary>
		/// Expands the first top-level node and sets up two images, folder at 0 and contact at 1.
		/// It then walks the whole tree and gives contact folders the contact image.
		/// </summary>
		public static void SetTreeViewImages(TreeView treeView1)
		{
			if (treeView1.Nodes.Count > 0)
				treeView1.Nodes[0].Expand();
					
			ImageList browserImages = new ImageList();
			browserImages.Images.Add (Image.FromFile(Path.Combine(Application.StartupPath, "images", "folder.jpg")));
			browserImages.Images.Add (Image.FromFile(Path.Combine(Application.StartupPath, "images", "contact.gif")));
			treeView1.ImageList = browserImages;
			treeView1.ImageIndex = 0;

			RecursiveSetTreeViewImages(treeView1.Nodes);
		}



		private static void RecursiveSetTreeViewImages(TreeNodeCollection nodes)
		{
			foreach (TreeNode nextNode in nodes)
			{
				// Tag must hold a boxed int on every node, as CreateTree sets it; any other Tag
				// makes the cast throw. Type 2 is the value the folder helpers here use for
				// contact folders.
				if ((int)nextNode.Tag == 2)	//Contact
				{
					nextNode.ImageIndex = 1;
					nextNode.SelectedImageIndex = 1;
				}
				RecursiveSetTreeViewImages(nextNode.Nodes);
			}
		}



		/// <summary>
		/// Acts only when the given entry is its own organizer, that is, when its Organizer ID
		/// equals its own ID. It then deletes every other calendar row whose Organizer ID points at
		/// it. The organizer's row itself is not deleted here.
		/// </summary>
		public static void DeleteCalendarAttendees(long CalendarID, dataSetHolderType dataSetHolder)
		{
			DataRow originalRec = dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(CalendarID);
			if (originalRec == null)
				return;

			long organizerID = originalRec.IsNull("Organizer ID") ? 0 : (long)originalRec["Organizer ID"];
			if (CalendarID == organizerID)
			{
				// The loop runs from the end toward the start, so removing Added rows does not
				// shift the rows still to be visited.
				for (int i = dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
				{
					DataRow dr = dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
					if (dr.RowState != DataRowState.Deleted)
					{
						if (!(dr.IsNull("Organizer ID")))
						{
							if ((long)dr["ID"] != CalendarID)
							{
								if ((long)dr["Organizer ID"] == CalendarID)
								{
									dr.Delete();
								}
							}
						}
					}
				}
			}
		}

		
		/// <summary>
		/// When the entry is its own organizer, copies its time, subject, place, note and
		/// recurrence to every other entry that names it as organizer, in the same way
		/// DeleteCalendarAttendees finds them. A negative recurrenceType clears all recurrence
		/// fields. Otherwise the pattern is copied, and its end is set by count when UseOccurrences
		/// is set, else by date when UseEndDate is set, else left open with both null.
		/// </summary>
		public static void UpdateCalendarAttendees(long CalendarID, DateTime StartTime, int Duration, string Subject,
			string Location, string Note, bool AllDayEvent, dataSetHolderType dataSetHolder, int recurrenceType,
			int instance, int interval, int dayOfWeekMask, int dayOfMonth, int monthOfYear, int occurrences,
			DateTime patternStartDate, DateTime patternEndDate, bool UseOccurrences, bool UseEndDate)
		{
			DataRow originalRec = dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(CalendarID);
			if (originalRec == null)
				return;

			long organizerID = originalRec.IsNull("Organizer ID") ? 0 : (long)originalRec["Organizer ID"];
			if (CalendarID == organizerID)
			{
				foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
				{
					if (dr.RowState != DataRowState.Deleted)
					{
						if (!(dr.IsNull("Organizer ID")))
						{
							if ((long)dr["ID"] != CalendarID)
							{
								if ((long)dr["Organizer ID"] == CalendarID)
								{
									dr["Start Time"] = StartTime;
									dr["Duration"] = Duration;
									dr["Subject"] = Subject;
									dr["Location"] = Location;
									dr["Note"] = Note;
									dr["All Day Event"] = AllDayEvent;
									if (recurrenceType < 0)
									{
										dr["Recurrence Type"] = System.DBNull.Value;
										dr["Recurrence Start Date"] = System.DBNull.Value;
										dr["Instance"] = System.DBNull.Value;
										dr["Interval"] = System.DBNull.Value;
										dr["DayOfWeekMask"] = System.DBNull.Value;
										dr["DayOfMonth"] = System.DBNull.Value;
										dr["MonthOfYear"] = System.DBNull.Value;
										dr["Occurrences"] = System.DBNull.Value;
										dr["Recurrence End Date"] = System.DBNull.Value;
									}
									else
									{
										dr["Recurrence Type"] = recurrenceType;
										dr["Recurrence Start Date"] = patternStartDate;
										dr["Instance"] = instance;
										dr["Interval"] = interval;
										dr["DayOfWeekMask"] = dayOfWeekMask;
										dr["DayOfMonth"] = dayOfMonth;
										dr["MonthOfYear"] = monthOfYear;

										// UseOccurrences is checked first, so when both flags are
										// set the count wins and the end date is cleared.
										if (UseOccurrences)
										{
											dr["Occurrences"] = occurrences;
											dr["Recurrence End Date"] = System.DBNull.Value;
										}
										else if (UseEndDate)
										{
											dr["Occurrences"] = System.DBNull.Value;
											dr["Recurrence End Date"] = patternEndDate;
										}
										else
										{
											dr["Occurrences"] = System.DBNull.Value;
											dr["Recurrence End Date"] = System.DBNull.Value;
										}
									}
								}
							}
						}
					}
				}

			}
		}

		/// <summary>
		/// Linear search for ID. Each element is unboxed as long, so a list holding any other type,
		/// such as an int, makes the loop throw.
		/// </summary>
		public static bool IDInList(ArrayList List, long ID)
		{
			foreach (long nextID in List)
			{
				if (ID == nextID)
				{
					return true;
				}
			}
			return false;
		}



		/// <summary>
		/// Returns true when any live order or case uses the location. A null location on a row
		/// counts as 0, so asking about ID 0 returns true whenever any order or case has no
		/// location.
		/// </summary>
		public static bool LocationLinkedToData(long CustomerLocationID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					long tempID = (dr.IsNull("Customer Locations ID") ? 0 : (long)dr["Customer Locations ID"]);
					if (tempID == CustomerLocationID)
						return true;
				}
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					long tempID = (dr.IsNull("Customer Locations ID") ? 0 : (long)dr["Customer Locations ID"]);
					if (tempID == CustomerLocationID)
						return true;
				}
			}

			return false;
		}


		/// <summary>
		/// True when any live item of the order has an Accounting Status of 3 or higher.
		/// </summary>
		public static bool OrderHasExported(ref dataSetHolderType dataSetHolder, long OrderID)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID && (int)dr["Accounting Status"] >= 3)
						return true;
				}
			}
			
			return false;
		}


		/// <summary>
		/// True when UserID is the ID of a row in the Users table. Rows are not filtered by state
		/// here.
		/// </summary>
		public static bool UserInList(ref dataSetHolderType dataSetHolder, long UserID)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Users"].Rows)
			{
				if (UserID == (long)dr["ID"])
					return true;
			}
			return false;
		}
		/// <summary>
		/// Same test as UserInList, but for two IDs at once. It returns true when either one is
		/// found.
		/// </summary>
		public static bool UserInList2(ref dataSetHolderType dataSetHolder, long UserID, long UserID2)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Users"].Rows)
			{
				if (UserID == (long)dr["ID"])
					return true;
				if (UserID2 == (long)dr["ID"])
					return true;

			}
			return false;
		}

		public static void AutoSizeGrid(ref DataGrid dg)
		{
			// Only a DataView, a DataSet (first table) or a DataTable source is handled, and the
			// type must match exactly, so a class derived from DataSet is not matched and the
			// method returns. An empty table also returns early, before any width changes.
			if (dg.DataSource == null) return;

			DataTable dt;

			if (dg.DataSource.GetType() == typeof(DataView))
				dt = ((DataView)dg.DataSource).Table;
			else if (dg.DataSource.GetType() == typeof(DataSet))
				dt = ((DataSet)dg.DataSource).Tables[0];
			else if (dg.DataSource.GetType() == typeof(DataTable))
				dt = (DataTable)dg.DataSource;
			else return;

			if (dt.Rows.Count == 0) return;

			// Mono lays out no row added to a view that was empty when bound until the list is read
			// again, and leaves the current cell's edit box where the old widths put it, also on a
			// hidden tab, where ending the edit does not hide it; a click on a cell shows it again.
			((CurrencyManager)dg.BindingContext[dg.DataSource, dg.DataMember]).Refresh();
			foreach (Control box in dg.Controls)
				if (box is DataGridTextBox) box.Hide();

			// BeginInit holds back layout while widths change. The finally block makes sure
			// EndInit and the Graphics disposal run even after an error.
			dg.BeginInit();
			Graphics g = dg.CreateGraphics();

			try
			{
				// The width of one "M" in the grid font is added to each measured width as
				// padding.
				SizeF sze = g.MeasureString("M", dg.Font);
				float moffset = sze.Width;

				for (int i = 0;i < dg.TableStyles[0].GridColumnStyles.Count;i++)
				{
					// Each column starts at the width of its header text and then grows to its
					// widest cell. Example: header 30 px, "M" 10 px and longest cell 80 px give a
					// width of 90. TableStyles[0] must exist and map each column by MappingName.
					dg.TableStyles[0].GridColumnStyles[i].Width = (int)g.MeasureString(dg.TableStyles[0].GridColumnStyles[i].HeaderText, dg.Font).Width + (int)moffset;
					for (int j = 0;j < dt.Rows.Count;j++)
					{
						DataRow dr = dt.Rows[j];
						if (dr.RowState != DataRowState.Deleted)
						{
							//get string value of row
							string columnname = dg.TableStyles[0].GridColumnStyles[i].MappingName;

							string cellValue;
							if (dr[columnname].GetType() == typeof(System.DateTime))
							{
								DateTime tempdate = (DateTime)dr[columnname];
								// A date with no time part is measured in its short-date form,
								// which matches how such dates are shown when they have no time.
								if (tempdate.Hour == 0 && tempdate.Minute == 0 && tempdate.Second == 0 && tempdate.Millisecond == 0)
									cellValue = tempdate.ToShortDateString();
								else
									cellValue = tempdate.ToString();
							}
							else
								cellValue = dr[columnname].ToString();

							//measure string and adjust width if required
							sze = g.MeasureString(cellValue.ToString(), dg.Font);
							dg.TableStyles[0].GridColumnStyles[i].Width = (int)Math.Max(sze.Width + moffset, dg.TableStyles[0].GridColumnStyles[i].Width);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any error during measuring is shown to the user instead of being thrown to the
				// caller.
				MessageBox.Show(e.ToString());
			}
			finally
			{
				dg.EndInit();
				g.Dispose();
			}
		}



		/// <summary>
		/// Adds up Days To Complete for the steps of the same sales cycle type whose Sequence is
		/// greater than the given one. Example: steps with sequences 1, 2 and 3 taking 4, 5 and 3
		/// days, with Sequence 1, give 8. Rows are not filtered by state here.
		/// </summary>
		private static int fnDaysFutureSteps(ref dataSetHolderType dataSetHolder, int Sequence, long SalesCycleTypeID)
		{
			int nResult = 0;
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows)
			{
				if ((int)dr["Sequence"] > Sequence && (long)dr["Sales Cycle Types ID"] == SalesCycleTypeID)
				{
					nResult = nResult + (int)dr["Days To Complete"];
				}
			}
			return nResult;
		}


		/// <summary>
		/// Estimates an order's contract date. A won order that is active and no longer open
		/// returns its stored Contract Date, or today if that is null. An order with no sales cycle
		/// returns today. Otherwise the current step gets the larger of its planned days and the
		/// days already spent since the last status change, and the days of all later steps are
		/// added, all counted from the last status change. The order must exist, because a missing
		/// row makes the first field read throw.
		/// </summary>
		public static DateTime GetContractDate(ref dataSetHolderType dataSetHolder, long OrderID)
		{
			DataRow OrderRow = dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
			bool Open = (OrderRow.IsNull("Open") ? false : (bool)OrderRow["Open"]);
			bool Won = (OrderRow.IsNull("Won") ? false : (bool)OrderRow["Won"]);
			bool Active = (OrderRow.IsNull("Active") ? false : (bool)OrderRow["Active"]);
			DateTime ContractDate = (OrderRow.IsNull("Contract Date") ? System.DateTime.Now.Date : (DateTime)OrderRow["Contract Date"]);

			if (Active && !Open)
			{
				if (Won)
				{
					return ContractDate;
				}
			}

			if (OrderRow.IsNull("Sales Cycle Types ID"))
			{
				return System.DateTime.Now.Date;
			}

			long OrderSalesCycleTypeID = (long)OrderRow["Sales Cycle Types ID"];
			long OrderSalesCycleItemID = 0;
			if (!OrderRow.IsNull("Sales Cycle Items ID"))
				OrderSalesCycleItemID = (long)OrderRow["Sales Cycle Items ID"];
			DateTime LastStatusChangeDate = (DateTime)OrderRow["Last Status Change"];

			int SalesCycleStepSequence = 0;
			int SalesCycleDaysToComplete = 0;
			// Without a current step, the sequence and the step's days stay 0, so every step with
			// a sequence above 0 counts as still to come.
			if (OrderSalesCycleItemID > 0)
			{
				DataRow tempRow = dataSetHolder.dataSetProspector.Tables["Sales Cycle Items"].Rows.Find(OrderSalesCycleItemID);
				SalesCycleStepSequence = (int)tempRow["Sequence"];
				SalesCycleDaysToComplete = (int)tempRow["Days To Complete"];
			}
			
			int TempDaysToComplete = SalesCycleDaysToComplete;
			// Days since the last status change, counted from today's date and truncated toward
			// zero by the int cast.
			int NewDaysToComplete = (int)System.DateTime.Now.Date.Subtract(LastStatusChangeDate).TotalDays;

			if (NewDaysToComplete > TempDaysToComplete)
				TempDaysToComplete = NewDaysToComplete;

			int DaysFutureSteps = fnDaysFutureSteps(ref dataSetHolder, SalesCycleStepSequence, OrderSalesCycleTypeID);

			// Example: last change 10 days ago, current step planned for 7 days and later steps of
			// 5 and 3. Then max(7, 10) = 10, plus 8, gives the last change plus 18 days, which is
			// 8 days from today.
			return LastStatusChangeDate.AddDays(TempDaysToComplete + DaysFutureSteps);
			
		}

		

		/// <summary>
		/// Builds a two-level folder path from the first two characters of the file name:
		/// "ab12.zip" gives "a\b". Names of one character give just that character, and an empty
		/// name gives "".
		/// </summary>
		static internal string GetAttachmentDirectory(string FileName)
		{
			if (FileName.Length == 0)
				return "";
			if (FileName.Length == 1)
				return FileName.Substring(0,1);
			
			return FileName.Substring(0,1) + @"\" + FileName.Substring(1,1);
		}

		
		/// <summary>
		/// Joins street lines, city, state, postal code and country with single spaces, treating
		/// nulls as empty. Missing parts leave their spaces in place and nothing is trimmed, so a
		/// location with only City "Oslo" gives three spaces, "Oslo", then three spaces.
		/// </summary>
		public static string GetAddressString(DataRow locationRec)
		{
			string Street = locationRec.IsNull("Street") ? "" : (string)locationRec["Street"];
			string Street2 = locationRec.IsNull("Street2") ? "" : (string)locationRec["Street2"];
			string Street3 = locationRec.IsNull("Street3") ? "" : (string)locationRec["Street3"];
			string City = locationRec.IsNull("City") ? "" : (string)locationRec["City"];
			string State = locationRec.IsNull("State/Province") ? "" : (string)locationRec["State/Province"];
			string Zip = locationRec.IsNull("ZIP/Postal Code") ? "" : (string)locationRec["ZIP/Postal Code"];
			string Country = locationRec.IsNull("Country/Region") ? "" : (string)locationRec["Country/Region"];

			return (Street + " " + Street2 + " " + Street3 + " " +	City + " " + State + " " + Zip + " " + Country);
		}

		
		/// <summary>
		/// Returns the license's attachment storage limit in bytes, or 0 when the license row is
		/// missing.
		/// </summary>
		static internal long GetAttachmentServerMaxBytes(long LicenseID, dataSetHolderType dataSetHolder)
		{
			DataRow licRow = dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(LicenseID);
			
			if (licRow == null)
				return 0;

			return (long)licRow["AttachmentServerMaxBytes"];
		}


		/// <summary>
		/// Creates the directory, with any missing parent directories, only when it does not exist
		/// yet.
		/// </summary>
		static private void MakeDirectory(string path)
		{
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}



		/// <summary>
		/// Rounds a size up to a whole number of clusters, to match how much space a file takes on
		/// the server. Example: 10,000 bytes with a 4,096-byte cluster gives 12,288, and 0 bytes
		/// gives 0. A missing license or a cluster size of 0 or less returns the input unchanged.
		/// </summary>
		static private long CalcSpaceOnServer(long InputSize, long LicenseID, dataSetHolderType dataSetHolder)
		{
			DataRow licRow = dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(LicenseID);
			if (licRow == null)
				return InputSize;

			long ClusterSize = (long)licRow["AttachmentServerClusterSize"];
			if (ClusterSize <= 0)
				return InputSize;

			long Result = 0;
			while (Result < InputSize)
			{
				Result = Result + ClusterSize;
			}

			return Result;
		}


		/// <summary>
		/// Zips the source file under a new GUID name into the license's attachment folder, split
		/// into two levels by GetAttachmentDirectory. It checks the size against the limits and
		/// then adds an Attachments row linked to each ID that is above zero. It returns the new
		/// row's ID. It returns 0 when a limit is exceeded (the zip is deleted again and the user
		/// is told) or when any step throws, which shows a message to the user.
		/// </summary>
		public static long attachFile(string sourcePath, long LicenseID, long AttachmentCategoryID, long OrderID, long CustomerID, long CaseID, long PeopleID, dataSetHolderType dataSetHolder, DateTime FileDate, bool Email, string Subject, string Sender, string Recipient)
		{
			try
			{
                System.Guid guid1 = System.Guid.NewGuid();
                // A GUID name keeps attachments with the same original file name from overwriting
                // each other, and the original name is kept in the row's FileName.
                string EchoFileName = guid1.ToString() + ".zip";

                string filename = Path.GetFileName(sourcePath);

                string centralStorageDirectory = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName);
                MakeDirectory(centralStorageDirectory);

                string destination = centralStorageDirectory + "\\" + EchoFileName;
				Zip zip = new Zip();
                // The archive is compressed at level 9 and protected with a password made of a
                // fixed prefix and the license ID. Deleting the attachment later depends on
                // finding the same zip name under the same folder layout.
                zip.CreateZipFile(sourcePath, destination, 9, "ZIP_PASSWORD_PREFIX" + LicenseID.ToString());

                FileInfo srcFileInfo = new FileInfo(sourcePath);
				FileInfo destFileInfo = new FileInfo(destination);

				// Limits are checked against the compressed size rounded up to clusters, not
				// against the source file's size.
				long FileOnServerSpace = CalcSpaceOnServer(destFileInfo.Length, LicenseID, dataSetHolder);

				// MaxRequestLength is in kilobytes. For example, 4096 allows up to 4,194,304
				// bytes.
				if (FileOnServerSpace > dataSetHolder.settings.MaxRequestLength * 1024)
				{
					MessageBox.Show("The maximum attachment size is " + dataSetHolder.settings.MaxRequestLength.ToString() + " kilobytes.  Cannot add.", "Alert");
					File.Delete(destination);
					return 0;
				}


				// The storage quota applies only to user type 2. The license must then have an
				// AttachmentServerSpace row, because its SpaceUsed is read without a null check.
				if (dataSetHolder.qualaDor.UserType == 2)
				{
					DataRow licRow = dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
					if ((long)licRow["SpaceUsed"] + FileOnServerSpace > GetAttachmentServerMaxBytes(LicenseID, dataSetHolder))
					{
						MessageBox.Show("You have reached your limit of " + GetAttachmentServerMaxBytes(LicenseID, dataSetHolder).ToString("n") + " bytes.  Cannot add.", "Alert");
						File.Delete(destination);
						return 0;
					}
				}

				DataRow myRec = dataSetHolder.dataSetProspector.Tables["Attachments"].NewRow();
				myRec["FileName"] = filename;
				myRec["Licenses ID"] = LicenseID;
				if (CustomerID > 0)
					myRec["Customers ID"] = CustomerID;
				if (OrderID > 0)
					myRec["Orders ID"] = OrderID;
				if (AttachmentCategoryID > 0)
					myRec["Attachment Categories ID"] = AttachmentCategoryID;
				if (CaseID > 0)
					myRec["Cases ID"] = CaseID;
				if (PeopleID > 0)
					myRec["Customer Contacts ID"] = PeopleID;

				myRec["FileDate"] = FileDate;

				// Three sizes are stored: the original file, the zip, and the zip rounded up to
				// clusters. The delete helpers subtract the last one from SpaceUsed.
				myRec["FileSize"] = srcFileInfo.Length;

				myRec["ZipFileName"] = EchoFileName;
				myRec["ZipFileSize"] = destFileInfo.Length;
				myRec["ZipFileSizeOnDisk"] = FileOnServerSpace;

				myRec["Email"] = Email;
				myRec["Subject"] = Subject;
				myRec["Sender"] = Sender;
				myRec["Recipient"] = Recipient;

				dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Add(myRec);

				// The new row's ID is read back after Rows.Add.
				return (long)myRec["ID"];
			}
			catch
			{
				MessageBox.Show("File could not be attached.  Check that the file is not open and retry.", "Attach File");
				return 0;
			}
		}

		/// <summary>
		/// Returns a copy of Customers reduced to the current license and keyed by Name, so
		/// AssignCompany can find accounts by name. Rows are deleted from the end toward the start
		/// and then accepted, which also drops rows that were already deleted in the source. Two
		/// accounts of the license with the same name make the primary key assignment throw.
		/// </summary>
		public static void GetCustomerNameCheck(out DataTable CustomersCopy, dataSetHolderType m_dataSetHolder)
		{
			CustomersCopy = m_dataSetHolder.dataSetProspector.Tables["Customers"].Copy();
			for (int i = CustomersCopy.Rows.Count-1; i >= 0; i--)
			{
				DataRow cmRow = CustomersCopy.Rows[i];
				if (cmRow.RowState != DataRowState.Deleted)
				{
					if ((long)cmRow["Licenses ID"] != (long)m_dataSetHolder.settings.LicenseID)
						cmRow.Delete();
				}
			}
			CustomersCopy.AcceptChanges();
			DataColumn[] myColumns1 = new DataColumn[1];
			myColumns1[0] = CustomersCopy.Columns["Name"];
			CustomersCopy.PrimaryKey = myColumns1;
		}

		/// <summary>
		/// Returns the distinct IDs of contacts named by any live order or case, in a table keyed
		/// by ID. DeleteContacts uses it to leave such contacts and their data in place.
		/// </summary>
		public static DataTable GetNonDeletableContactTable(dataSetHolderType m_dataSetHolder)
		{
			DataTable NonDeletables = new DataTable();
			NonDeletables.Columns.Add(new DataColumn("ID", typeof(System.Int64)));
			DataColumn[] myColumns1 = new DataColumn[1];
			myColumns1[0] = NonDeletables.Columns["ID"];
			NonDeletables.PrimaryKey = myColumns1;

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						// The Find before each add keeps a contact that appears on several orders
						// or cases from adding a duplicate key.
						if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
						{
							DataRow newRec = NonDeletables.NewRow();
							newRec["ID"] = dr["Customer Contacts ID"];
							NonDeletables.Rows.Add(newRec);
						}
					}
				}
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
						{
							DataRow newRec = NonDeletables.NewRow();
							newRec["ID"] = dr["Customer Contacts ID"];
							NonDeletables.Rows.Add(newRec);
						}
					}
				}
			}
			return NonDeletables;
		}



		/// <summary>
		/// Deletes one contact and everything tied to it: the contact row; the person row with the
		/// same ID and its business, home and other addresses; and its conversations, tasks,
		/// calendar entries, attachments (with their zip files and quota), custom field data, and
		/// workflow executions with their steps. It does not check orders or cases. The contact,
		/// person and business address rows must exist, because they are used without null checks.
		/// </summary>
		public static void DeleteContact(long ID, dataSetHolderType m_dataSetHolder)
		{
			DataRow deleteRow = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ID);

			DataRow locationRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ID);
			DataRow businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)locationRow["Business Address"]);
			// The license is read before Delete, because the current values of a deleted row can
			// no longer be read.
			long LicenseID = (long)deleteRow["Licenses ID"];
			
			deleteRow.Delete();
			businessLocalRow.Delete();
			// Home and other addresses are optional. A null or zero ID, or an address row that
			// cannot be found, is skipped.
			long HomeAddressID = locationRow.IsNull("Home Address") ? 0 : (long)locationRow["Home Address"];
			if (HomeAddressID > 0)
			{
				businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(HomeAddressID);
				if (businessLocalRow != null)
				{
					businessLocalRow.Delete();
				}
			}

			long OtherAddressID = locationRow.IsNull("Other Address") ? 0 : (long)locationRow["Other Address"];
			if (OtherAddressID > 0)
			{
				businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(OtherAddressID);
				if (businessLocalRow != null)
				{
					businessLocalRow.Delete();
				}
			}

			locationRow.Delete();
			
			
			// Each cascade loop runs from the end toward the start, because deleting an Added row
			// removes it from the collection at once.
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
							dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Customer Contacts ID") ? 0 : (long)dr["Customer Contacts ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Customer Contacts ID") ? 0 : (long)dr["Customer Contacts ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID") && (long)dr["Customer Contacts ID"] == ID)
					{
						DataRow serverRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
						// The account's used storage is reduced by the rounded size recorded when
						// the file was attached.
						serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

						//Delete file
						string EchoFileName = (string)dr["ZipFileName"];
						// The path is rebuilt the same way attachFile stored it: start directory,
						// Attachments, license, the two-letter folder, then the zip name. A file
						// already gone is skipped.
						string centralStorageFile = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName) + "\\" + EchoFileName;
			
						if (File.Exists(centralStorageFile))
							File.Delete(centralStorageFile);

						dr.Delete();
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
							dr.Delete();
					}
				}
			}
	


			for (int i = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == ID)
						{
							// The steps are deleted before their execution row, because the
							// execution's ID is still read for each step.
							for (int j = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows.Count - 1; j >= 0; j--)
							{
								DataRow steprec = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows[j];
								if (steprec.RowState != DataRowState.Deleted)
								{
									if ((long)steprec["Workflow Executions ID"] == (long)dr["ID"])
									{
										steprec.Delete();
									}
								}
							}

							dr.Delete();
						}
					}
				}
			}
		}



		//run from opportunity tab
		public static void DeleteContacts(ArrayList ContactIDs, dataSetHolderType m_dataSetHolder)
		{
			// Batch delete for the contacts whose People IDs are in ContactIDs. Contacts named by
			// a live order or case are skipped, together with all their data, as determined once
			// up front by GetNonDeletableContactTable. ContactIDs must hold boxed longs, because
			// every Contains call passes a long. Missing address rows are skipped here, unlike in
			// DeleteContact.
			DataRow deleteRow = null;
            DataRow locationRow = null;
            DataRow businessLocalRow = null;
			DataTable NonDeletables = GetNonDeletableContactTable(m_dataSetHolder);
			
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Count - 1; i >= 0; i--)
			{
				deleteRow = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows[i];
				if (deleteRow.RowState != DataRowState.Deleted)
				{
					if (ContactIDs.Contains((long)deleteRow["People ID"]))
					{
						if (NonDeletables.Rows.Find((long)deleteRow["People ID"]) == null)
						{
							deleteRow.Delete();
						}
					}
				}
			}
			
			for (int i = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Count - 1; i >= 0; i--)
			{
				locationRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows[i];
				if (locationRow.RowState != DataRowState.Deleted)
				{
					if (ContactIDs.Contains((long)locationRow["ID"]))
					{
						if (NonDeletables.Rows.Find((long)locationRow["ID"]) == null)
						{
							// The business address is looked up first and deleted only when found.
							businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)locationRow["Business Address"]);
							if (businessLocalRow != null)
							{
								businessLocalRow.Delete();
							}
							long HomeAddressID = locationRow.IsNull("Home Address") ? 0 : (long)locationRow["Home Address"];
							if (HomeAddressID > 0)
							{
								businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(HomeAddressID);
								if (businessLocalRow != null)
								{
									businessLocalRow.Delete();
								}
							}

							long OtherAddressID = locationRow.IsNull("Other Address") ? 0 : (long)locationRow["Other Address"];
							if (OtherAddressID > 0)
							{
								businessLocalRow = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(OtherAddressID);
								if (businessLocalRow != null)
								{
									businessLocalRow.Delete();
								}
							}

							locationRow.Delete();
						}
					}
				}
			}
	


			// Attachments are located and their quota is charged under the current user's license,
			// not the license stored on each contact row.
			long LicenseID = m_dataSetHolder.settings.LicenseID;
			
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if (ContactIDs.Contains((long)dr["Customer Contacts ID"]))
						{
							if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
							{
								dr.Delete();
							}
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					// A null contact becomes 0, which matches only if ContactIDs itself holds 0.
					long crID = dr.IsNull("Customer Contacts ID") ? 0 : (long)dr["Customer Contacts ID"];
					if (ContactIDs.Contains(crID))
					{
						if (NonDeletables.Rows.Find((long)crID) == null)
						{
							dr.Delete();
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Customer Contacts ID") ? 0 : (long)dr["Customer Contacts ID"];
					if (ContactIDs.Contains(crID))
					{
						if (NonDeletables.Rows.Find((long)crID) == null)
						{
							dr.Delete();
						}
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID") && ContactIDs.Contains((long)dr["Customer Contacts ID"]))
					{
						if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
						{
							DataRow serverRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
							serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

							//Delete file
							string EchoFileName = (string)dr["ZipFileName"];
							string centralStorageFile = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName) + "\\" + EchoFileName;
					
							if (File.Exists(centralStorageFile))
								File.Delete(centralStorageFile);

							dr.Delete();
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if (ContactIDs.Contains((long)dr["Customer Contacts ID"]))
						{
							if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
							{
								dr.Delete();
							}
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if (ContactIDs.Contains((long)dr["Customer Contacts ID"]))
						{
							if (NonDeletables.Rows.Find((long)dr["Customer Contacts ID"]) == null)
							{
								for (int j = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows.Count - 1; j >= 0; j--)
								{
									DataRow steprec = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows[j];
									if (steprec.RowState != DataRowState.Deleted)
									{
										if ((long)steprec["Workflow Executions ID"] == (long)dr["ID"])
										{
											steprec.Delete();
										}
									}
								}

								dr.Delete();
							}
						}
					}
				}
			}


		}





		/// <summary>
		/// Deletes an order and its order items, conversations, tasks, calendar entries, step days,
		/// attachments (with their files and quota), custom field data and workflow executions with
		/// their steps. The order row must exist, because its license is read without a null check.
		/// </summary>
		public static void DeleteOrder(long ID, dataSetHolderType m_dataSetHolder)
		{
			DataRow deleteRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(ID);
			long LicenseID = (long)deleteRow["Licenses ID"];
			deleteRow.Delete();

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == ID)
					{
						// Before each item is deleted, other items that point at it as Parent or
						// Replacement Parent are unlinked, so no live item refers to a deleted
						// one.
						BreakOrderItemLinks((long)dr["ID"], m_dataSetHolder);
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Orders ID"))
					{
						if ((long)dr["Orders ID"] == ID)
							dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Orders ID") ? 0 : (long)dr["Orders ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Orders ID") ? 0 : (long)dr["Orders ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Step Days"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					// Every step-day row must carry an Orders ID, because the value is cast
					// without a null check.
					if ((long)dr["Orders ID"] == ID)
						dr.Delete();
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Orders ID"))
					{
						if ((long)dr["Orders ID"] == ID)
						{
							DataRow serverRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
							serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

							//Delete file
							string EchoFileName = (string)dr["ZipFileName"];
							string centralStorageFile = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName) + "\\" + EchoFileName;
					
							if (File.Exists(centralStorageFile))
								File.Delete(centralStorageFile);

							dr.Delete();
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Orders ID"))
					{
						if ((long)dr["Orders ID"] == ID)
							dr.Delete();
					}
				}
			}



			for (int i = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Orders ID"))
					{
						if ((long)dr["Orders ID"] == ID)
						{
							for (int j = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows.Count - 1; j >= 0; j--)
							{
								DataRow steprec = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows[j];
								if (steprec.RowState != DataRowState.Deleted)
								{
									if ((long)steprec["Workflow Executions ID"] == (long)dr["ID"])
									{
										steprec.Delete();
									}
								}
							}

							dr.Delete();
						}
					}
				}
			}
		}


		/// <summary>
		/// True when the license has a live custom field type with the given data type.
		/// </summary>
		public static bool CustomDataTypeExists(CustomFieldDataType cf, dataSetHolderType dataSetHolder, long LicenseID)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((int)dr["Data Type"] == (int)cf)
					{
						if ((long)dr["Licenses ID"] == LicenseID)
							return true;
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Deletes a case and its conversations, tasks, calendar entries, attachments (with their
		/// files and quota), custom field data, and workflow executions with their steps, matching
		/// each by Cases ID. The case row must exist, because its license is read without a null
		/// check.
		/// </summary>
		public static void DeleteCase(long ID, dataSetHolderType m_dataSetHolder)
		{
			DataRow deleteRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(ID);
			long LicenseID = (long)deleteRow["Licenses ID"];
			deleteRow.Delete();
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Cases ID"))
					{
						if ((long)dr["Cases ID"] == ID)
							dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Cases ID") ? 0 : (long)dr["Cases ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Cases ID") ? 0 : (long)dr["Cases ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Cases ID"))
					{
						if ((long)dr["Cases ID"] == ID)
						{
							DataRow serverRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
							serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

							//Delete file
							string EchoFileName = (string)dr["ZipFileName"];
							string centralStorageFile = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName) + "\\" + EchoFileName;
					
							if (File.Exists(centralStorageFile))
								File.Delete(centralStorageFile);

							dr.Delete();
						}
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Cases ID"))
					{
						if ((long)dr["Cases ID"] == ID)
							dr.Delete();
					}
				}
			}
	


			for (int i = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Cases ID"))
					{
						if ((long)dr["Cases ID"] == ID)
						{
							for (int j = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows.Count - 1; j >= 0; j--)
							{
								DataRow steprec = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows[j];
								if (steprec.RowState != DataRowState.Deleted)
								{
									if ((long)steprec["Workflow Executions ID"] == (long)dr["ID"])
									{
										steprec.Delete();
									}
								}
							}

							dr.Delete();
						}
					}
				}
			}
		}


		/// <summary>
		/// True when the contact is on an order or case that the current user may see, as judged by
		/// OrderAvailable or CaseAvailable. Records hidden from the user do not count.
		/// </summary>
		public static bool ContactLinkedToOrderOrCase(DataRow contactRec, dataSetHolderType dataSetHolder)
		{
			long PeopleID = (long)contactRec["People ID"];
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == PeopleID && OrderAvailable(dr, dataSetHolder))
						{
							return true;
						}
					}
				}
			}
			
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customer Contacts ID"))
					{
						if ((long)dr["Customer Contacts ID"] == PeopleID && CaseAvailable(dr, dataSetHolder))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		
		/// <summary>
		/// Same test as ContactLinkedToOrderOrCase, but matching orders and cases by account ID
		/// instead of contact ID.
		/// </summary>
		public static bool AccountLinkedToOrderOrCase(DataRow accountRec, dataSetHolderType dataSetHolder)
		{
			long CustomerID = (long)accountRec["ID"];
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == CustomerID && OrderAvailable(dr, dataSetHolder))
						{
							return true;
						}
					}
				}
			}
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == CustomerID && CaseAvailable(dr, dataSetHolder))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		
		/// <summary>
		/// A contact is visible when it belongs to the current license and is either not private or
		/// owned by a user listed in the Users table. A null row, or a null Private value, counts
		/// as not private only in the second case; a null row returns false first.
		/// </summary>
		public static bool ContactAvailable(DataRow contactRec, dataSetHolderType dataSetHolder)
		{
			if (contactRec == null)
				return false;

			if ((long)contactRec["Licenses ID"] != dataSetHolder.settings.LicenseID)
				return false;

			bool isPrivate = (contactRec.IsNull("Private") ? false : (bool)contactRec["Private"]);
			long User = (long)contactRec["Users ID"];

			if (isPrivate && !UserInList(ref dataSetHolder, User))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Orders are hidden entirely in contacts-only mode. Otherwise an order is visible when
		/// either its owner or its representative is in the Users table. A missing representative
		/// counts as 0 and so only matches a user with ID 0.
		/// </summary>
		public static bool OrderAvailable(DataRow orderRec, dataSetHolderType dataSetHolder)
		{
			if (orderRec == null)
				return false;
			if (dataSetHolder.settings.ContactsOnly)
				return false;
			
			long Representative = (orderRec.IsNull("Representative ID") ? 0 : (long)orderRec["Representative ID"]);

			if (!UserInList(ref dataSetHolder, (long)orderRec["Users ID"]) && !UserInList(ref dataSetHolder, Representative))
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Cases need the customer-service setting and are hidden in contacts-only mode. A case
		/// without a location, or whose location or group is missing, is visible. Otherwise it is
		/// visible when the current user owns it or its location's group appears in the
		/// CustomerGroups table.
		/// </summary>
		public static bool CaseAvailable(DataRow caseRec, dataSetHolderType dataSetHolder)
		{
			if (caseRec == null)
				return false;

			if (!dataSetHolder.settings.CustomerService)
				return false;
			
			if (dataSetHolder.settings.ContactsOnly)
				return false;
			
			long LocationID = caseRec.IsNull("Customer Locations ID") ? 0 : (long)caseRec["Customer Locations ID"];

            if (LocationID == 0)
                return true;

            DataRow locationRow = null;
            locationRow = dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(LocationID);
            if (locationRow == null)
                return true;

            long GroupsID = locationRow.IsNull("Customer Groups ID") ? 0 : (long)locationRow["Customer Groups ID"];
			if (GroupsID == 0)
				return true;

			bool user1 = ((long)caseRec["Users ID"] == dataSetHolder.settings.UserID);
			bool user2 = false;
			// Only the presence of the group's ID in CustomerGroups is checked. The current user
			// is not compared with the group.
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["CustomerGroups"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (GroupsID == (long)dr["ID"])
					{
						user2 = true;
						break;
					}
				}
			}

			if (user1 || user2)
				return true;
			else
				return false;

		}


		/// <summary>
		/// True when any live workflow execution step names the task.
		/// </summary>
		public static bool TaskLinkedToWorkflow(long TaskID, dataSetHolderType dataSetHolder)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Tasks ID"))
					{
						if ((long)dr["Tasks ID"] == TaskID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}


		/// <summary>
		/// True when a live custom email uses the attachment, or a live workflow step uses it as
		/// its email template. Every custom email row must carry an Attachments ID, because it is
		/// cast without a null check.
		/// </summary>
		public static bool AttachmentUsed(long AttachmentID, dataSetHolderType dataSetHolder)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Custom Emails"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Attachments ID"] == AttachmentID)
					{
						return true;
					}
				}
			}
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Workflow Steps"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Email Template"))
					{
						if ((long)dr["Email Template"] == AttachmentID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}



		/// <summary>
		/// Finds a unit price for a product on an order, and reports through found whether any
		/// price row matched. Prices for the order's distributor are tried first. When the order
		/// has no distributor, the license ID stands in as the distributor. If none match, prices
		/// with no distributor are used. Within a group, price tiers are scanned by ascending
		/// Quantity, and the first tier whose quantity reaches the ordered quantity is used, or the
		/// largest tier when none does. The order must exist.
		/// </summary>
		public static decimal GetProductPrice(dataSetHolderType dataSetHolder, long OrderID, long ProductID, decimal Quantity, out bool found)
		{
			//get current order distributor id
			//get items with product id
			//get prices where those distributors tag, or tag is empty and sort ascending by quantity
			//continue until quantity in price comparison is greater than or equal to order quantity
			decimal result = 0;
			found = false;

			DataRow orderRow = dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
			long DistributorID = orderRow.IsNull("Distributor ID") ? 0 : (long)orderRow["Distributor ID"];
			if (DistributorID == 0)
				DistributorID = dataSetHolder.settings.LicenseID;

			DataView tempView = new DataView(dataSetHolder.dataSetProspector.Tables["Product Prices"]);
			// Sorting by Quantity makes the tiers ascend. The view's default row state filter
			// leaves deleted price rows out.
			tempView.Sort = "Quantity";
			
			for (int i = 0; i < tempView.Count; i++)
			{
				DataRow thisPriceRow = tempView[i].Row;
				if ((long)thisPriceRow["Products ID"] == ProductID &&
					(!(thisPriceRow.IsNull("Distributor ID"))) && (long)thisPriceRow["Distributor ID"] == DistributorID)
				{
					long Quantity2 = (long)thisPriceRow["Quantity"];
					result = (decimal)thisPriceRow["Unit Price"];
					found = true;
					// Example: tiers 1 at 10.00, 10 at 9.00 and 50 at 8.00. Ordering 5 passes tier
					// 1 and stops at tier 10, giving 9.00. Ordering 1 stops at once at 10.00, and
					// ordering 60 never stops and ends at 8.00.
					if (Quantity2 >= Quantity)
						break;
				}
			}
			
			if (!found)
			{
				for (int i = 0; i < tempView.Count; i++)
				{
					DataRow thisPriceRow = tempView[i].Row;
					if ((long)thisPriceRow["Products ID"] == ProductID
						&& thisPriceRow.IsNull("Distributor ID"))
					{
						long Quantity2 = (long)thisPriceRow["Quantity"];
						result = (decimal)thisPriceRow["Unit Price"];
						found = true;
						if (Quantity2 >= Quantity)
							break;
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Sums the unit cost and list price of all attributes linked to the product. Null prices
		/// count as 0, and links to missing attributes are ignored. Both sums start at 0, so a
		/// product without attributes returns 0 and 0.
		/// </summary>
		public static void GetAttributeInfo(long ProductID, dataSetHolderType dataSetHolder, out decimal UnitCost, out decimal UnitListPrice)
		{
			UnitCost = 0;
			UnitListPrice = 0;
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Product Attributes"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Products ID"] == ProductID)
					{
						long AttributeID = (long)dr["Attributes ID"];
						DataRow attrRec = dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(AttributeID);

						if (attrRec != null)
						{
							UnitCost = UnitCost + (attrRec.IsNull("Unit Cost") ? 0 : (decimal)attrRec["Unit Cost"]);
							UnitListPrice = UnitListPrice + (attrRec.IsNull("Unit List Price") ? 0 : (decimal)attrRec["Unit List Price"]);
						}
					}
				}
			}			
		}

		/// <summary>
		/// Clears the Parent and Replacement Parent ID on every live order item that points at
		/// OrderItemID. The item itself is not touched.
		/// </summary>
		public static void BreakOrderItemLinks(long OrderItemID, dataSetHolderType dataSetHolder)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Replacement Parent ID"))
					{
						if ((long)dr["Replacement Parent ID"] == OrderItemID)
							dr["Replacement Parent ID"] = System.DBNull.Value;
					}
					if (!dr.IsNull("Parent"))
					{
						if ((long)dr["Parent"] == OrderItemID)
							dr["Parent"] = System.DBNull.Value;
					}
				}
			}
		}




		/// <summary>
		/// True when an item of the order is a product whose Licenses ID equals VendorID. Items
		/// whose product cannot be found are skipped.
		/// </summary>
		public static bool OrderHasVendor(long OrderID, long VendorID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID)
					{
						long ProductID = (long)dr["Products ID"];
						DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
						if (productRow != null)
						{
							if ((long)productRow["Licenses ID"] == VendorID)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}


		/// <summary>
		/// The item's serial number is trimmed and upper-cased before the prefix test, but
		/// SerialNumberMatch is used as passed, so it must already be upper-case. For example, "AB"
		/// matches "ab-123", while "ab" does not.
		/// </summary>
		public static bool OrderHasSerialNumber(long OrderID, string SerialNumberMatch, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID)
					{
						string SerialNumber = (dr.IsNull("Serial Number") ? "" : (string)dr["Serial Number"]);
						if (SerialNumber.Trim().ToUpper().StartsWith(SerialNumberMatch))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True when any live item of the order is the given product.
		/// </summary>
		public static bool OrderHasProduct(long OrderID, long ProductID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID)
					{
						if ((long)dr["Products ID"] == ProductID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}


		/// <summary>
		/// True when any live item of the order is a product of the given product type. Items whose
		/// product cannot be found are skipped.
		/// </summary>
		public static bool OrderHasProductType(long OrderID, long ProductTypeID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID)
					{
						long ProductID = (long)dr["Products ID"];
						DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
						if (productRow != null)
						{
							if ((long)productRow["Product Types ID"] == ProductTypeID)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Goes from item to product to product type, and compares the type's Product Categories ID
		/// with ProductLineID. The product type row must exist, because it is used without a null
		/// check.
		/// </summary>
		public static bool OrderHasProductLine(long OrderID, long ProductLineID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Orders ID"] == OrderID)
					{
						long ProductID = (long)dr["Products ID"];
						DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
						if (productRow != null)
						{
							DataRow productTypeRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)productRow["Product Types ID"]);
							if ((long)productTypeRow["Product Categories ID"] == ProductLineID)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Records a conversation "Task complete: " plus the task's description, linked to the same
		/// license, order, case, account and contact as the task, by the current user at the
		/// current time. A null description makes the cast throw.
		/// </summary>
		public static void TaskCompleteInteraction(DataRow taskRow, dataSetHolderType m_dataSetHolder)
		{
			DataRow newInteracRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].NewRow();
			newInteracRow["Licenses ID"] = taskRow["Licenses ID"];
			newInteracRow["Orders ID"] = taskRow["Orders ID"];
			newInteracRow["Cases ID"] = taskRow["Cases ID"];
			newInteracRow["Users ID"] = m_dataSetHolder.settings.UserID;
			newInteracRow["Conversation Date"] = DateTime.Now;
			newInteracRow["Conversation"] = "Task complete: " + (string)taskRow["Description"];
			newInteracRow["Customers ID"] = taskRow["Customers ID"];
			newInteracRow["Customer Contacts ID"] = taskRow["Customer Contacts ID"];
			m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Add(newInteracRow);
		}



		/// <summary>
		/// Deletes the custom field data of one order item, from the end of the table toward the
		/// start.
		/// </summary>
		public static void DeleteOrderItemCFs(long ID, dataSetHolderType m_dataSetHolder)
		{
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Order Items ID"))
					{
						if ((long)dr["Order Items ID"] == ID)
						{
							dr.Delete();
						}
					}
				}
			}
		}

		/// <summary>
		/// True when any live custom field type, of any license, has the opportunity-products data
		/// type.
		/// </summary>
		public static bool CFOpportunityProducts(dataSetHolderType dataSetHolder)
		{
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((int)dr["Data Type"] == (int)CustomFieldDataType.OpportunityProducts)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Copies each custom field value of one order item onto another, keeping type, data and
		/// option. The IDs are collected first and the new rows are added afterwards, because
		/// adding rows to the table while enumerating its rows would throw.
		/// </summary>
		public static void CopyOrderItemCFS(long OldOrderItemID, long NewOrderItemID, dataSetHolderType dataSetHolder)
		{
			ArrayList CFIDs = new ArrayList();
			foreach (DataRow dr in dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Order Items ID"))
					{
						if ((long)dr["Order Items ID"] == OldOrderItemID)
						{
							CFIDs.Add((long)dr["ID"]);
						}
					}
				}
			}
			foreach (long ID in CFIDs)
			{
				DataRow oldRec = dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Find(ID);
				DataRow newRec = dataSetHolder.dataSetProspector.Tables["Custom Field Data"].NewRow();
				newRec["Licenses ID"] = oldRec["Licenses ID"];
				newRec["Custom Field Types ID"] = oldRec["Custom Field Types ID"];
				newRec["Order Items ID"] = NewOrderItemID;

				newRec["Data"] = oldRec["Data"];
				newRec["Custom Field Options ID"] = oldRec["Custom Field Options ID"];
				dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Add(newRec);

			}
		}


		/// <summary>
		/// True when any live order or case is filed under the account.
		/// </summary>
		private static bool CustomerInUse(long CustomerID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == CustomerID)
							return true;
					}
				}
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == CustomerID)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True when the account has a live private contact owned by someone other than the current
		/// user. Private must not be null on those rows, because it is cast directly.
		/// </summary>
		private static bool CustomerHasPrivateContacts (long CustomerID, dataSetHolderType m_dataSetHolder)
		{
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Customers ID"] == CustomerID && (bool)dr["Private"] && (long)dr["Users ID"] != m_dataSetHolder.settings.UserID)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Refuses, with a message and false, when the account has orders or cases, or has private
		/// contacts of another user. It also returns false when the account is missing. Otherwise
		/// it deletes the account, its location links and locations, each contact through
		/// DeleteContact, and then the account's remaining conversations, tasks, calendar entries,
		/// attachments, custom field data and workflow executions. It returns true.
		/// </summary>
		public static bool DeleteAccount(long ID, dataSetHolderType m_dataSetHolder)
		{
			

			if (CustomerInUse(ID, m_dataSetHolder))
			{
				MessageBox.Show("You must delete all opportunities and cases before deleting this account.", "Cannot delete");
				return false;
			}

			if (CustomerHasPrivateContacts(ID, m_dataSetHolder))
			{
				MessageBox.Show("This account is linked to private contacts that you do not own.", "Cannot delete");
				return false;
			}

			DataRow deleteRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(ID);

			if (deleteRow == null)
				return false;

			long LicenseID = (long)deleteRow["Licenses ID"];
			deleteRow.Delete();

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Customers ID"] == ID)
					{
						long LocationID = (long)dr["Locations ID"];

						DataRow dr2 = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(LocationID);
						// Both the link row and the location it names are deleted. The location
						// must exist, because Find's result is used without a null check.
						dr.Delete();
						dr2.Delete();
					}
				}
			}


			for (int i = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if ((long)dr["Customers ID"] == ID)
					{
						long ContactID = (long)dr["People ID"];
						// DeleteContact removes the contact's own rows in every linked table. The
						// later loops here catch rows filed under the account but tied to no
						// deleted contact, and they skip the rows already marked Deleted.
						DeleteContact(ContactID , m_dataSetHolder);
					}
				}
			}



			for (int i = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == ID)
							dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Customers ID") ? 0 : (long)dr["Customers ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					long crID = dr.IsNull("Customers ID") ? 0 : (long)dr["Customers ID"];
					if (crID == ID)
					{
						dr.Delete();
					}
				}
			}
			for (int i = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == ID)
						{
							// Quota and file path use the account's license, read before the
							// account row was deleted.
							DataRow serverRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(LicenseID);
							serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

							//Delete file
							string EchoFileName = (string)dr["ZipFileName"];
							string centralStorageFile = System.Windows.Forms.Application.StartupPath + @"\Attachments\" + LicenseID.ToString() + @"\" + GetAttachmentDirectory(EchoFileName) + "\\" + EchoFileName;
					
							if (File.Exists(centralStorageFile))
								File.Delete(centralStorageFile);

							dr.Delete();
						}
					}
				}
			}

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == ID)
							dr.Delete();
					}
				}
			}

		
	
	
			

		

			for (int i = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Workflow Executions"].Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					if (!dr.IsNull("Customers ID"))
					{
						if ((long)dr["Customers ID"] == ID)
						{
							for (int j = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows.Count - 1; j >= 0; j--)
							{
								DataRow steprec = m_dataSetHolder.dataSetProspector.Tables["Workflow Execution Steps"].Rows[j];
								if (steprec.RowState != DataRowState.Deleted)
								{
									if ((long)steprec["Workflow Executions ID"] == (long)dr["ID"])
									{
										steprec.Delete();
									}
								}
							}

							dr.Delete();
						}
					}
				}
			}

			return true;
		}


		/// <summary>
		/// Writes the list as XML with XmlSerializer. Its elements must be of types the serializer
		/// can write for an ArrayList, such as strings or numbers. DeserializeArrayList reverses
		/// it.
		/// </summary>
		public static string SerializeArrayList(ArrayList a)  
		{
			XmlSerializer s = new XmlSerializer(typeof(ArrayList));
			TextWriter w = new StringWriter();
			s.Serialize(w, a);
			w.Close();
			return (w.ToString());
		} 

		
		/// <summary>
		/// An empty string gives a new empty list without parsing. Any other text must be XML
		/// written by SerializeArrayList, or Deserialize throws.
		/// </summary>
		public static ArrayList DeserializeArrayList(string s)  
		{
			if (s == "")
				return new ArrayList();

			XmlSerializer d = new XmlSerializer(typeof(ArrayList));
			ArrayList newA = new ArrayList();
			TextReader r = new StringReader (s); 
			newA = (ArrayList)d.Deserialize(r);
			r.Close();
			return newA;
		}

		
		/// <summary>
		/// Ordinal, case-sensitive equality test against each element. Every element must be a
		/// string, because the foreach casts each one.
		/// </summary>
		public static bool ListHasString(ArrayList list, string s)
		{
			foreach (string next in list)
			{
				if (next == s)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// One-row table and its view, kept between DBMatch calls so they are built only once. Each
		/// call overwrites the single row.
		/// </summary>
		static DataTable MatchTable = null;
		static DataView MatchView = null;

		/// <summary>
		/// Tests whether DBString, trimmed, starts with MatchString, trimmed. The test ignores
		/// case, because it runs through a DataView LIKE filter on a table that compares text
		/// without regard to case. Example: MatchString "jo" and DBString " John " store "John" and
		/// filter with like 'jo%', which matches. Single quotes in MatchString are doubled, so
		/// "o'b" becomes 'o''b%'.
		/// </summary>
		public static bool DBMatch(string MatchString, string DBString)
		{
			// The first call builds the table, its key and the view. Later calls only replace the
			// stored value.
			if (MatchView == null)
			{
				MatchTable = new DataTable("MatchTable");
				MatchTable.Columns.Add(new DataColumn("Match", typeof(System.String)));
				DataColumn[] myColumns = new DataColumn[1];
				myColumns[0] = MatchTable.Columns["Match"];
				MatchTable.PrimaryKey = myColumns;
				DataRow newRow = MatchTable.NewRow();
				newRow["Match"] = DBString.Trim();
				MatchTable.Rows.Add(newRow);
				MatchView = new DataView(MatchTable);
			}
			else
			{
				DataRow newRow = MatchTable.Rows[0];
				newRow["Match"] = DBString.Trim();
			}
			// Setting RowFilter evaluates the filter again against the current value, so Count
			// reflects this call's strings.
			MatchView.RowFilter = "[Match] like '" + (MatchString.Replace("'", "''").Trim()) + "%'";
			if (MatchView.Count > 0)
				return true;
			return false;
		}

	}
}
