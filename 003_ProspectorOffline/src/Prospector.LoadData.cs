using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class Prospector : System.Windows.Forms.Form
	{
		/// <summary>
		/// The name and password of the last login in this session. The stored password is only
		/// kept encrypted, so a password is known once the user has typed it.
		/// </summary>
		private string m_LoginUserName = "";
		private string m_LoginPassword = "";

		/// <summary>
		/// The network status of a contact ("QualaDor Status" of Customer Contacts): which
		/// profile update the contact takes, or none.
		/// </summary>
		internal enum QualaDorUpdateType
		{
			None = 0,
			Full = 1,
			Business = 2
		}

		#region Local data

		/// <summary>
		/// Reads the local data files, or goes to the login and a full sync when there are none.
		/// Main's sync mode calls this on a window that is never shown (no handle): there the call
		/// is the sync request itself. Returns true when data is loaded.
		/// </summary>
		public bool LoadData()
		{
			bool commandLineSync = !this.IsHandleCreated;
			bool dataFound = false;
			bool dataRead = false;

			try
			{
				dataRead = ReadData(out dataFound);
			}
			catch
			{
				dataRead = false;
			}
			CloseSplashScreen();

			if (dataRead)
			{
				ReinitializeTranslation();
				Translate();
				SetColors();
				SetContactsOnly();
				SetCustomerService();

				if (commandLineSync)
				{
					return Sync(false, Login.LoginType.Manual);
				}
				return true;
			}

			if (dataFound)
			{
				MessageBox.Show("There was an error in the offline data.  Try running a sync with the Jaltelin Prospector server.","Alert");
			}

			return Sync(true, Login.LoginType.Startup);
		}

		/// <summary>
		/// Reads the schema, the data set and the other data files written by WriteXMLFiles (or
		/// the older xml files). dataFound tells whether local data exists at all; the result
		/// tells whether it was read into a usable data set.
		/// </summary>
		private bool ReadData(out bool dataFound)
		{
			string dataPath = Application.StartupPath + "\\data\\";
			string password = m_dataSetHolder.settings.Password;
			dataFound = false;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				ReadProspectorSchema(dataPath, ref dataSetProspector);

				if (File.Exists(dataPath + prospectorFileXML + ".zip") || File.Exists(dataPath + prospectorFileXML))
				{
					dataFound = true;
					// Data written by another version is read and written back in this version's
					// format.
					if (m_dataSetHolder.settings.Version != "" && VersionNotification(m_dataSetHolder.settings.Version, Application.ProductVersion))
					{
						CheckBackwardCompatibility(dataSetProspector);
						m_dataSetHolder.settings.Version = Application.ProductVersion;
						m_dataSetHolder.settings.AcceptChanges();
					}
					else
					{
						ReadStandardDataSet(dataPath, ref dataSetProspector, prospectorFileXML, password);
					}
				}
				else if (File.Exists(dataPath + "people.xml"))
				{
					// Data of the older xml format.
					dataFound = true;
					if (!LegacyDataRead())
						return false;
				}

				if (!dataFound || dataSetProspector.Tables.Count == 0)
					return false;

				DataSet ds = dataSetEntryID;
				ReadStandardDataSet(dataPath, ref ds, entryIDXML, password);
				ds = dataSetPhotos;
				ReadStandardDataSet(dataPath, ref ds, photosXML, password);
				ds = dataSetAddinRegistrations;
				ReadStandardDataSet(dataPath, ref ds, addinRegistrationsXML, password);
				ds = webSyncSettingsDataSet;
				ReadStandardDataSet(dataPath, ref ds, webSyncSettingsXML, password);
				ds = webSyncMappingDataSet;
				ReadStandardDataSet(dataPath, ref ds, webSyncMappingXML, password);

				try
				{
					ClearDataRelations();
					InitDataRelations();
				}
				catch
				{
					// A data set without the folder or user tables has no relations.
				}

				if (dataSetProspector.Tables["Translation Items"] != null)
				{
					m_dataSetHolder.TranslationTable = dataSetProspector.Tables["Translation Items"].Copy();
					SetPrimaryKey(m_dataSetHolder.TranslationTable, "Phrase");
				}

				return true;
			}
			finally
			{
				this.Cursor = Cursors.Default;
				CloseSplashScreen();
			}
		}

		private void CloseSplashScreen()
		{
			if (splashForm != null)
			{
				if (!splashForm.IsDisposed)
					splashForm.Close();
				splashForm = null;
			}
		}

		#endregion

		#region Login and sync

		/// <summary>
		/// Shows the login dialog and runs the sync it asks for. A login without sync succeeds at
		/// once; on exit it keeps the offline changes by writing the local files. Returns false
		/// when the dialog is cancelled or the sync fails.
		/// </summary>
		private bool Sync(bool RequestAll, Login.LoginType loginType)
		{
			CloseSplashScreen();

			StoredSettings.settingsRow s = m_dataSetHolder.settings;
			Login lDlg = new Login(GetUserName(), GetPassword(), s.SavePassword, s.OutlookCalendar, s.OutlookContacts, s.Attachments, RequestAll, m_dataSetHolder, loginType);
			lDlg.ShowDialog();

			if (lDlg.DialogResult != DialogResult.OK)
				return false;

			m_LoginUserName = lDlg.m_UserName == null ? "" : lDlg.m_UserName;
			m_LoginPassword = lDlg.m_Password == null ? "" : lDlg.m_Password;

			if (lDlg.m_LoginOnly)
			{
				if (loginType == Login.LoginType.Exit)
				{
					WriteXMLFiles();
				}
				return true;
			}

			// The user who logged in, as known in the local Users table (-1 if not there).
			long UserID = -1;
			DataTable users = m_dataSetHolder.dataSetProspector.Tables["Users"];
			if (users != null && users.Columns["User Name"] != null)
			{
				foreach (DataRow dr in users.Rows)
				{
					if (dr.RowState != DataRowState.Deleted && !dr.IsNull("ID") && !dr.IsNull("User Name") &&
						String.Compare(((string)dr["User Name"]).Trim(), m_LoginUserName.Trim(), true) == 0)
					{
						UserID = (long)dr["ID"];
						break;
					}
				}
			}

			// A registered user's network sync follows a successful offline sync.
			bool synced = SyncOnline(RequestAll, loginType, lDlg, UserID);
			if (synced && m_dataSetHolder.qualaDor.Registered)
				SyncNetwork();
			return synced;
		}

		/// <summary>
		/// The network sync: sends the contacts that share something (QualaDorSync keeps those of
		/// this user with a share) and the profile when it was edited, applies what the network
		/// sent, and keeps the result in the local files.
		/// </summary>
		private void SyncNetwork()
		{
			System.Collections.ArrayList networkIDs = new System.Collections.ArrayList();
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
					networkIDs.Add(dr["People ID"]);
			}
			QualaDorSync qualaDorSync = new QualaDorSync(m_dataSetHolder, Application.StartupPath);
			qualaDorSync.SyncQualaDor(m_LoginUserName, m_LoginPassword, m_dataSetHolder.qualaDor.RowState != DataRowState.Unchanged, networkIDs);
			WriteXMLFiles();
		}

		/// <summary>
		/// The name of the current user: the Users row of settings.UserID, else the name of the
		/// last login.
		/// </summary>
		private string GetUserName()
		{
			DataTable users = m_dataSetHolder.dataSetProspector == null ? null : m_dataSetHolder.dataSetProspector.Tables["Users"];
			if (users != null && users.Columns["User Name"] != null && m_dataSetHolder.settings.UserID != 0)
			{
				foreach (DataRow dr in users.Rows)
				{
					if (dr.RowState != DataRowState.Deleted && !dr.IsNull("ID") && (long)dr["ID"] == m_dataSetHolder.settings.UserID && !dr.IsNull("User Name"))
						return (string)dr["User Name"];
				}
			}
			return m_LoginUserName;
		}

		private string GetPassword()
		{
			return m_LoginPassword;
		}

		/// <summary>
		/// True when the user who logged in is not the user whose data is held.
		/// </summary>
		private bool UserChanged(long UserID)
		{
			return UserID != m_dataSetHolder.settings.UserID;
		}

		/// <summary>
		/// Outlook and webmail file their contacts into the default folders, so these must exist
		/// and every contact must sit in a valid folder before either is read.
		/// </summary>
		private void InitializeSync(ref dataSetHolderType dataSetHolder)
		{
			GlobalFunctions.CreateDefaultFoldersAndSweep(dataSetHolder);
		}

		/// <summary>
		/// A copy of the data as the last sync left it (and wrote to webmail and Outlook): the
		/// original values, since every sync ends by accepting the data's changes. The webmail and
		/// Outlook syncs compare against it to tell their own changes from the program's. Settings,
		/// profile and translations are shared with the current holder.
		/// </summary>
		private void CreatePreSyncDataSetHolder(out dataSetHolderType dataSetHolderPreSync, dataSetHolderType dataSetHolder)
		{
			dataSetHolderPreSync = dataSetHolder;
			dataSetHolderPreSync.dataSetProspector = dataSetHolder.dataSetProspector.Copy();
			dataSetHolderPreSync.dataSetProspector.RejectChanges();
			dataSetHolderPreSync.dataSetEntryID = dataSetHolder.dataSetEntryID.Copy();
			dataSetHolderPreSync.dataSetPhotos = dataSetHolder.dataSetPhotos.Copy();
			dataSetHolderPreSync.webSyncSettingsDataSet = (WebSyncSettingsDataSet)dataSetHolder.webSyncSettingsDataSet.Copy();
			dataSetHolderPreSync.webSyncMappingDataSet = (WebSyncMappingDataSet)dataSetHolder.webSyncMappingDataSet.Copy();
		}

		/// <summary>
		/// Sets up the webmail sync and logs in to each webmail account to be synced, reading its
		/// contacts.
		/// </summary>
		private void GetWebMailDataAsync(out WebSyncComponent wc, ref WebSyncMappingDataSet webSyncMappingDataSet, ref WebSyncSettingsDataSet webSyncSettingsDataSet,
			StoredSettings storedSettingsDS, SyncWindow sw)
		{
			wc = new WebSyncComponent(ref webSyncMappingDataSet, ref webSyncSettingsDataSet, storedSettingsDS, sw, _dlg_SetSafeSWLabel);
			wc.InitWebMailCache();
		}

		/// <summary>
		/// Sends the merged contacts back to the webmail accounts and logs off.
		/// </summary>
		private void UpdateWebMailDataAsync(ref WebSyncComponent wc)
		{
			if (wc == null)
				return;
			wc.UpdateFromProspector();
			wc.LogOff();
		}

		/// <summary>
		/// Whether attachments were synced last time.
		/// </summary>
		private bool GetSyncAttachments()
		{
			return m_dataSetHolder.settings.Attachments;
		}

		/// <summary>
		/// The translation set held locally, 0 when none is held, so the server sends the
		/// translations when they are missing or changed.
		/// </summary>
		private long GetOldTranslationID()
		{
			if (m_dataSetHolder.TranslationTable == null || m_dataSetHolder.TranslationTable.Rows.Count == 0)
				return 0;
			return m_dataSetHolder.settings.TranslationID;
		}

		private void SetSyncWindowLabel(Object sw, string strMessage)
		{
			SyncWindow syncWindow = sw as SyncWindow;
			if (syncWindow == null || syncWindow.IsDisposed)
				return;
			syncWindow.SetLabel(strMessage);
		}

		/// <summary>
		/// May be called from any thread; the label is set on the sync window's thread.
		/// </summary>
		private void SetSafeSyncWindowLabel(Object sw, string strMessage)
		{
			SyncWindow syncWindow = sw as SyncWindow;
			if (syncWindow == null || syncWindow.IsDisposed)
				return;
			if (syncWindow.InvokeRequired)
				syncWindow.Invoke(_dlg_SetSWLabel, new object[] { sw, strMessage });
			else
				SetSyncWindowLabel(sw, strMessage);
		}

		#endregion

		#region Views

		/// <summary>
		/// Shows one view in the right pane and hides the others.
		/// </summary>
		private void ShowControl(ProspectorControlType controlType)
		{
			Control selected;
			switch (controlType)
			{
				case ProspectorControlType.CalTasks:
					selected = calTasks1;
					break;
				case ProspectorControlType.Contacts:
					selected = contactGUI1;
					break;
				case ProspectorControlType.Opportunities:
					selected = prospectsForm1;
					break;
				case ProspectorControlType.Cases:
					selected = cases1;
					break;
				case ProspectorControlType.Email:
					selected = emailControl1;
					break;
				case ProspectorControlType.Calendar:
				case ProspectorControlType.OctopusCalendar:
					selected = octopusCalendar1;
					break;
				case ProspectorControlType.Browser:
					selected = frmMain1;
					break;
				default:
					selected = qualaDor1;
					break;
			}

			Control[] views = new Control[] { qualaDor1, calTasks1, contactGUI1, prospectsForm1, cases1, emailControl1, octopusCalendar1, frmMain1 };
			foreach (Control view in views)
			{
				if (view != null && view != selected)
					view.Visible = false;
			}
			selected.Visible = true;
			selected.BringToFront();
			m_SelectedControl = controlType;
		}

		/// <summary>
		/// A contacts-only licence has no opportunities or products.
		/// </summary>
		private void SetContactsOnly()
		{
			bool orders = !m_dataSetHolder.settings.ContactsOnly;
			button1.Visible = orders;
			label1.Visible = orders;
			opportunitiesToolStripMenuItem.Visible = orders;
			productsToolStripMenuItem.Visible = orders;
			if (!orders && m_SelectedControl == ProspectorControlType.Opportunities)
				ShowControl(ProspectorControlType.Home);
		}

		/// <summary>
		/// Cases are shown only with the customer service option.
		/// </summary>
		private void SetCustomerService()
		{
			bool cases = m_dataSetHolder.settings.CustomerService;
			button6.Visible = cases;
			label8.Visible = cases;
			casesToolStripMenuItem.Visible = cases;
			casesToolStripMenuItem1.Visible = cases;
			if (!cases && m_SelectedControl == ProspectorControlType.Cases)
				ShowControl(ProspectorControlType.Home);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			qualaDor1.ShowControl();
			ShowControl(ProspectorControlType.Home);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			prospectsForm1.ShowControl();
			ShowControl(ProspectorControlType.Opportunities);
		}

		#endregion
	}
}
