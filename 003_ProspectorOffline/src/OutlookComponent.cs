/*
 * Connects to the default MAPI store through a Redemption session and reads the default calendar
 * into an in-memory appointments dataset for the offline sync. InitOutlookObjects must run first.
 * It opens the session into ns, raises the priority of the MAPI and Outlook processes, decides
 * whether string properties are read as ANSI or Unicode, and collects the default folder entry
 * IDs. InitCalendarCache and CloseOutlookObjects return at once while ns is null.
 * InitCalendarCache plants a temporary appointment so the folder table is never empty, reads each
 * row through a MAPITable and derives the recurrence fields, then deletes the planted item; if it
 * cannot find that item, it reports the read as incomplete. Failures go through OutlookError,
 * which drops the session, switches off the Outlook sync settings and restores process priorities.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;

using ProspectorCommon;

namespace ProspectorOffline
{
	public partial class OutlookComponent : System.ComponentModel.Component
	{
		/// <summary>
		/// Category stamped on the temporary appointment that InitCalendarCache creates and later
		/// deletes.
		/// </summary>
		const string	JaltelinProspector = "Jaltelin Prospector";
		
		public const string		unAssigned = "[Company Unassigned]";
		/// <summary>
		/// Boxed copy of RedemptionNull; the constant it reads is a compile-time const, so its
		/// later declaration does not matter.
		/// </summary>
		object						mapiNull =  RedemptionNull;
		
		/// <summary>
		/// Integer the MAPI table returns in a column in place of a property the item lacks;
		/// InitCalendarCache checks the string and boolean columns against it before casting.
		/// </summary>
		const int			RedemptionNull = -2147221233;
		
		/// <summary>
		/// Set by InitOutlookObjects and set back to null by OutlookError; a null session makes the
		/// cache and close methods do nothing.
		/// </summary>
		Redemption.RDOSession									ns; //MAPI Session interface
		Redemption.MAPIUtils									utils;
		/// <summary>
		/// Replaced by the list InitRougeFoldersEntryIDs returns during InitOutlookObjects.
		/// </summary>
		ArrayList												m_rougeFolderEntryIDs = new ArrayList();
		private System.Data.DataTable			m_OutlookFolders;
		private OutlookNameSearch				m_ons;
		System.Collections.ArrayList 			categoryArrayList = new ArrayList ();
		System.Collections.ArrayList 			removeIndexList = new ArrayList ();
		/// <summary>
		/// One-column table of default folder entry IDs keyed on EntryID, rebuilt by
		/// InitDefaultFolderEntryIDS and handed to OutlookNameSearch.
		/// </summary>
		DataTable								m_DefaultFolderEntryIDs;
		/// <summary>
		/// True when string columns must use the ANSI type 0x001E rather than the Unicode type
		/// 0x001F; decides the subject, location and body tags in InitCalendarCache.
		/// </summary>
		bool ansi;
		/// <summary>
		/// Starts true in every constructor; InitOutlookObjects clears it only when the saved
		/// contacts folder ID matches the current default contacts folder.
		/// </summary>
		bool									m_OutlookChanged;
		ArrayList								m_arrLstEntryIDContacts		= new ArrayList ();
		/// <summary>
		/// Receives the EntryID of each calendar row read; InitCalendarCache appends to it without
		/// clearing it first.
		/// </summary>
		ArrayList								m_arrLstEntryIDCalendar		= new ArrayList ();
		ArrayList								m_arrLstEntryIDTasks		= new ArrayList ();
		/// <summary>
		/// Holds the last running process whose name contains "mapi" (or "outlook" below); its
		/// priority is raised for the sync and put back to Normal by OutlookError or
		/// CloseOutlookObjects.
		/// </summary>
		System.Diagnostics.Process				m_mapiProcess;
		System.Diagnostics.Process				m_olProcess;
		private Prospector.dataSetHolderType	m_dataSetHolder;
		private Prospector.dataSetHolderType	m_preSyncDataSetHolder;
		private SyncWindow						m_sw_FeedbackWindow;
		/// <summary>
		/// Translated messages passed to OutlookError when a folder read cannot be confirmed
		/// complete.
		/// </summary>
		string									m_strDirtyReadContacts		= String.Empty;
		string									m_strDirtyReadCalendar		= String.Empty;
		string									m_strDirtyReadTasks			= String.Empty;
		string									m_strDefFoldersMissing		= String.Empty;
		private int								countExchangeEmails;
		private string							categoryString;
		
		/// <summary>
		/// Entry ID of the default store, passed with each message entry ID to GetMessageFromID.
		/// </summary>
		private string							m_storeEntryID = null;
		string									m_rootEntryID = null;
		private string							m_defaultContactFolderEntryID = null;

		private OutlookContactsDS				outlookContactsDS1;
		private OutlookAppointmentsDS			outlookAppointmentsDS1;
		private OutlookTasksDS					outlookTasksDS1;
		
		/// <summary>
		/// Designer constructor: registers with the container and sets no feedback window and no
		/// dataset holder.
		/// </summary>
		public OutlookComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			
			ns = null;
			m_OutlookFolders = null;
			m_OutlookChanged = true;
			m_strDirtyReadContacts = Translation.Translate("Cannot Read Oulook Contacts. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadCalendar = Translation.Translate("Cannot Read Outlook Calendar. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadTasks = Translation.Translate("Cannot Read Outlook Tasks. Outlook sync not complete", m_dataSetHolder);
			m_strDefFoldersMissing = Translation.Translate("Missing Default Folders. Outlook sync not complete", m_dataSetHolder);
		}
		
		/// <summary>
		/// Feedback goes nowhere unless the three-argument constructor supplied a window.
		/// </summary>
		private void SetFeedbackWindowText(string strMessage)
		{
			if (m_sw_FeedbackWindow == null) return;
			m_sw_FeedbackWindow.SetLabel(strMessage);
		}
		
		/// <summary>
		/// The only constructor that supplies a feedback window and the pre-sync dataset holder.
		/// </summary>
		public OutlookComponent(ref Prospector.dataSetHolderType dataSetHolder, Prospector.dataSetHolderType preSyncDataSetHolder, SyncWindow sw_FeedbackWindow)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			
			m_preSyncDataSetHolder = preSyncDataSetHolder;
			m_sw_FeedbackWindow = sw_FeedbackWindow;

			ns = null;
			m_ons = null;
			m_OutlookChanged = true;
			m_strDirtyReadContacts = Translation.Translate("Cannot Read Oulook Contacts. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadCalendar = Translation.Translate("Cannot Read Outlook Calendar. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadTasks = Translation.Translate("Cannot Read Outlook Tasks. Outlook sync not complete", m_dataSetHolder);
			m_strDefFoldersMissing = Translation.Translate("Missing Default Folders. Outlook sync not complete", m_dataSetHolder);
		}
		
		/// <summary>
		/// Same set-up without a feedback window, so every SetFeedbackWindowText call is ignored.
		/// </summary>
		public OutlookComponent(ref Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();
			
			m_dataSetHolder = dataSetHolder;
			
			ns = null;
			m_ons = null;
			m_OutlookChanged = true;
			m_strDirtyReadContacts = Translation.Translate("Cannot Read Oulook Contacts. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadCalendar = Translation.Translate("Cannot Read Outlook Calendar. Outlook sync not complete", m_dataSetHolder);
			m_strDirtyReadTasks = Translation.Translate("Cannot Read Outlook Tasks. Outlook sync not complete", m_dataSetHolder);
			m_strDefFoldersMissing = Translation.Translate("Missing Default Folders. Outlook sync not complete", m_dataSetHolder);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the Redemption session is not touched.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.outlookContactsDS1 = new OutlookContactsDS(); 
			this.outlookAppointmentsDS1 = new OutlookAppointmentsDS();
			this.outlookTasksDS1 = new OutlookTasksDS(); 
			((System.ComponentModel.ISupportInitialize)(this.outlookContactsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.outlookAppointmentsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.outlookTasksDS1)).BeginInit();
			CultureInfo enUSCulture = new CultureInfo("en-US");
			//
			// outlookContactsDS1
			//
			this.outlookContactsDS1.DataSetName = "OutlookContactsDS";
			this.outlookContactsDS1.Locale = enUSCulture;
			//
			// outlookAppointmentsDS1
			//
			this.outlookAppointmentsDS1.DataSetName = "OutlookAppointmentsDS";
			this.outlookAppointmentsDS1.Locale = enUSCulture;
			//
			// outlookTasksDS1
			// 
			this.outlookTasksDS1.DataSetName = "OutlookTasksDS";
			this.outlookTasksDS1.Locale = enUSCulture;
			((System.ComponentModel.ISupportInitialize)(this.outlookContactsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.outlookAppointmentsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.outlookTasksDS1)).EndInit();

		}
		#endregion
		#region Outlook Methods
		/// <summary>
		/// Entry point that every other Outlook call depends on. Any exception along the way goes
		/// to OutlookError, which leaves ns null.
		/// </summary>
		public void InitOutlookObjects()
		{
			try
			{
				SetFeedbackWindowText("Logging into Outlook...");

				ns = GlobalFunctions.GetRDOSession();
				utils = GlobalFunctions.GetRDOUtils();
				((Redemption.IMAPIUtils)utils).Cleanup();
				// Raises each process whose name contains "mapi" or "outlook" to High priority.
				// When several match, the field keeps the last one, and only that one is reset
				// later.
				Process[]			processes = System.Diagnostics.Process.GetProcesses();
				for (int i = 0; i < processes.Length; i++)
				{
					// A process that has exited since the list was taken (its name can no longer be
					// read) or that may not be raised is left alone; it must not stop the sync.
					try
					{
					if (processes[i].ProcessName.Trim().ToLower().Contains("mapi"))
					{
						m_mapiProcess = processes[i];
						m_mapiProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
					}
					if (processes[i].ProcessName.Trim().ToLower().Contains("outlook"))
					{
						m_olProcess = processes[i];
						m_olProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
					}
					}
					catch (InvalidOperationException)
					{
					}
					catch (System.ComponentModel.Win32Exception)
					{
					}
				}

				Redemption.RDOStores		rdoStores = ((Redemption.IRDOSession)ns).Stores;
				Redemption.RDOStore		rdoDefaultStore = ((Redemption.iRDOStores)rdoStores).DefaultStore;
				m_storeEntryID = ((Redemption.IRDOStore)rdoDefaultStore).EntryID;
				Redemption.TxStoreKind	storeKind = ((Redemption.IRDOStore)rdoDefaultStore).StoreKind;
				// The store kind decides the string type. An ANSI PST gives ansi, and a Unicode
				// PST gives Unicode. Any other store is checked for STORE_UNICODE_OK in its
				// PR_STORE_UNICODE_MASK; a mask with that bit clear ANDs to 0, which sets ansi to
				// true.
				switch ((int)storeKind)
				{
					case (int)Redemption.TxStoreKind.skPstAnsi:
						ansi = true;
						break;
					case (int)Redemption.TxStoreKind.skPstUnicode:
						ansi = false;
						break;
					default:
						Int32 iStoreSupportMask = (Int32)((Redemption.IRDOStore)rdoDefaultStore).get_Fields(GlobalConstants.PR_STORE_UNICODE_MASK);
						int i = (iStoreSupportMask & GlobalConstants.STORE_UNICODE_OK);
						if (i == 0) {
							ansi = true;
						} else {
							ansi = false;
						}
						break;
				}

				// Must come before the OutlookNameSearch construction, which takes the
				// m_DefaultFolderEntryIDs table this call builds.
				InitDefaultFolderEntryIDS();
				m_rougeFolderEntryIDs = InitRougeFoldersEntryIDs(ns);
				m_ons = new OutlookNameSearch(m_dataSetHolder, ns, m_DefaultFolderEntryIDs);

				//Lightweight Operations Go here
				Redemption.RDOFolder rdoDefaultContactFolder = ((Redemption.IRDOSession)ns).GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
				// A default contacts folder different from the one CloseOutlookObjects saved last
				// time invalidates the stored entry ID mappings, so dataSetEntryID is emptied and
				// committed.
				if (m_dataSetHolder.settings.ContactEntryID != ((Redemption.IRDOFolder)rdoDefaultContactFolder).EntryID)
				{
					m_OutlookChanged = true;
					m_dataSetHolder.dataSetEntryID.Clear();
					m_dataSetHolder.dataSetEntryID.AcceptChanges();
				}
				else
				{
					m_OutlookChanged = false;
				}
				// A store reported as Unicode is double-checked with a save-and-read test; a store
				// already judged ANSI is not retested.
				if (!ansi)
				{
					ansi = IsANSI(ns, rdoDefaultContactFolder);
				}
				
				try
				{
					// The releases are best-effort; a failure here does not abort initialization.
					Marshal.ReleaseComObject(rdoDefaultContactFolder);
					Marshal.ReleaseComObject(rdoDefaultStore);
					Marshal.ReleaseComObject(rdoStores);
				}
				catch {}
			}
			catch (Exception ex)
			{
				OutlookError(ex);
			}
		}
		
		/// <summary>
		/// This is a total hack
		/// </summary>
		private bool IsANSI(Redemption.RDOSession ns, Redemption.RDOFolder defaultContactFolder)
		{
			// Writes a GUID into the body of a new contact, saves it and reads it back through the
			// Unicode body tag 0x1000001F. Only an exact match returns false. A null value, a
			// different value or any exception returns true, and the temporary contact is deleted
			// in finally in every case.
			Redemption.RDOContactItem contact = null;
			Redemption.RDOItems items = null;
			
			try
			{
				items = ((Redemption.IRDOFolder)defaultContactFolder).Items;
				contact = (Redemption.RDOContactItem)((Redemption.IRDOItems)items).Add("IPM.Contact");

				String tempUID = System.Guid.NewGuid().ToString();
				
				((Redemption.IRDOContactItem)contact).Body = tempUID;
				((Redemption.IRDOContactItem)contact).Save();
				String retrievedUID = (String)((Redemption.IRDOContactItem)contact).get_Fields(0x1000001f);
				
				if (retrievedUID == null) return true;
				if (retrievedUID == tempUID) return false;
				return true;
			}
			catch 
			{
				return true;
			}
			finally
			{
				if (items != null) { try { Marshal.ReleaseComObject(items); } catch {} }
				try { if (contact != null) { ((Redemption.IRDOContactItem)contact).Delete(); } } catch {} 
			}
		}


		private void OutlookError(Exception ex)
		{
			try
			{
				// Frame 1 is the method that called OutlookError. Its line number is shown as the
				// error code and reads 0 when no symbol information is available; the Sleep then
				// holds the message for 2000 ms on this thread.
				StackFrame	SF = new StackFrame(1, true);
				SetFeedbackWindowText("Outlook Error. Code:" + SF.GetFileLineNumber() + Environment.NewLine + "The selected Outlook operation was discontinued");
				System.Threading.Thread.Sleep(2000);
				// Dropping the session makes InitCalendarCache and CloseOutlookObjects return
				// early from here on; InitCalendarCache checks this right after planting its test
				// appointment.
				ns = null;
				// Both Outlook sync options are switched off and committed in the dataset holder's
				// settings.
				m_dataSetHolder.settings.OutlookCalendar = false;
				m_dataSetHolder.settings.OutlookContacts = false;
				m_dataSetHolder.settings.AcceptChanges();
				if (m_mapiProcess != null)
					m_mapiProcess.PriorityClass = ProcessPriorityClass.Normal;
				if (m_olProcess != null)
					m_olProcess.PriorityClass = ProcessPriorityClass.Normal;
			}
			catch{}
			finally
			{
				// Runs even when the steps above throw, so the Redemption utilities are cleaned up
				// after every error.
				try{((Redemption.IMAPIUtils)utils).Cleanup();}catch{}
			}
		}
		
		/// <summary>
		/// Saves the current default contacts folder's entry ID, which the next InitOutlookObjects
		/// compares to set m_OutlookChanged, then restores process priorities. With ns null nothing
		/// is saved, and any error is swallowed.
		/// </summary>
		public void CloseOutlookObjects()
		{
			if (ns == null) return;

			try
			{
				m_dataSetHolder.settings.ContactEntryID= ((Redemption.IRDOFolder)((Redemption.IRDOSession)ns).GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts)).EntryID;
				m_dataSetHolder.settings.AcceptChanges();
				if (m_mapiProcess != null)
					m_mapiProcess.PriorityClass = ProcessPriorityClass.Normal;
				if (m_olProcess != null)
					m_olProcess.PriorityClass = ProcessPriorityClass.Normal;
				GarbageCollect();
			}
			catch{}
		}
		
		/// <summary>
		/// Needs ns to be open. The table is rebuilt from scratch, so a second call discards the
		/// previous rows; m_rootEntryID is also refreshed here.
		/// </summary>
		public void InitDefaultFolderEntryIDS() //Separated out to re-use for Contact Hangups
		{
			Redemption.RDOStores		rdoStores = ((Redemption.IRDOSession)ns).Stores;
			Redemption.RDOStore		rdoDefaultStore = ((Redemption.iRDOStores)rdoStores).DefaultStore;
			Redemption.RDOFolder	rdoIPMRootFolder = ((Redemption.IRDOStore)rdoDefaultStore).IPMRootFolder;
			
			m_rootEntryID = ((Redemption.IRDOFolder)rdoIPMRootFolder).EntryID;
			m_DefaultFolderEntryIDs = new DataTable();
			m_DefaultFolderEntryIDs.Columns.Add(new DataColumn("EntryID", typeof(System.String)));
			DataColumn[] primaryKeyArray = new DataColumn[1];
			primaryKeyArray[0] = m_DefaultFolderEntryIDs.Columns["EntryID"];
			m_DefaultFolderEntryIDs.PrimaryKey = primaryKeyArray;
			
			// The five listed folder kinds are skipped before GetDefaultFolder is asked for them.
			ArrayList exclusionList = new ArrayList();
			//Note lose-out team/delgate view and team/delegate drafts, but do not see the need
			//to exclude this at this time...
			exclusionList.Add((int)Redemption.rdoDefaultFolders.olFolderSyncIssues);
			exclusionList.Add((int)Redemption.rdoDefaultFolders.olFolderServerFailures);
			exclusionList.Add((int)Redemption.rdoDefaultFolders.olFolderRssFeeds);
			exclusionList.Add((int)Redemption.rdoDefaultFolders.olPublicFoldersAllPublicFolders);
			exclusionList.Add((int)Redemption.rdoDefaultFolders.olFolderLocalFailures);
			Redemption.RDOFolder rdoDefaultFolder = null;
			foreach(Redemption.rdoDefaultFolders defaultFolder in Enum.GetValues(typeof(Redemption.rdoDefaultFolders)))
			{
				// A folder kind the store lacks throws from GetDefaultFolder and is skipped. Two
				// kinds that resolve to the same folder throw on Rows.Add because EntryID is the
				// primary key, so each ID is stored once.
				try
				{
					if (exclusionList.Contains((int)defaultFolder))
						continue;
					rdoDefaultFolder = ((Redemption.IRDOSession)ns).GetDefaultFolder(defaultFolder);
					if (rdoDefaultFolder == null) continue;
					DataRow dr = m_DefaultFolderEntryIDs.NewRow();
					dr[0] = ((Redemption.IRDOFolder)rdoDefaultFolder).EntryID;
					m_DefaultFolderEntryIDs.Rows.Add(dr);
				}
				catch {}
				finally
				{
					try
					{
						if (rdoDefaultFolder != null) Marshal.ReleaseComObject(rdoDefaultFolder);
					}
					catch{}
				}
			}
			m_DefaultFolderEntryIDs.AcceptChanges();
			
			try
			{
				Marshal.ReleaseComObject(rdoIPMRootFolder);
				Marshal.ReleaseComObject(rdoDefaultStore);
				Marshal.ReleaseComObject(rdoStores);
			}
			catch{}
		}
		#endregion
		#region Initialize Cache Methods
		/// <summary>
		/// Rebuilds outlookAppointmentsDS1 from the default calendar. It plants a test appointment,
		/// reads every row through a MAPITable, then finds and deletes the planted item; a missing
		/// plant, an empty folder or an unfound plant is reported through OutlookError.
		/// </summary>
		public void InitCalendarCache()
		{
			if (ns == null) return;

			// Property set in which the named calendar properties below are resolved.
			const string PSETID_Appointment = "{00062002-0000-0000-C000-000000000046}";
			object[] columns = null;
			
			try
			{
				SetFeedbackWindowText("Reading Outlook Appointments...");

				
				outlookAppointmentsDS1.Clear();
				// The row loop reads columns by position: 0 start, 1 end, 2 subject, 3 location, 4
				// entry ID, 5 all-day, 6 long-term entry ID, 7 recurring, 8 body. Slots 0, 1, 3, 5
				// and 7 hold placeholders until the named tags are resolved from an item.
				columns = new object[] {0x0060001F,
											0x0061001F,
											0x0037001F, //PR_SUBJECT_W
											0x0037001F,
											0x0FFF0102, //PR_ENTRYID
											0x0037001F,
											0x66700102, //PR_LONGTERM_ENTRYID_FROM_TABLE
											0x66700102,
											0x1000001F}; //PR_BODY_W
				
				Redemption.RDOFolder rdoDefaultCalendarFolder = ((Redemption.IRDOSession)ns).GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
				
				//Add test appointment because the Table code does not work if there are 0 rows present.
				String subj = String.Empty;
				try
				{
					// The planted appointment gives GetFirst an item to resolve named properties
					// from. Its entry ID is kept so the item can be found and deleted after the
					// read.
					subj = AddRdoTstAppt(rdoDefaultCalendarFolder);
				}
				catch
				{
                    OutlookError(new Exception(m_strDirtyReadCalendar));
				}
				
				//If OutlookError was called above we don't want to spin around much longer for a dead connection to redemption
				if (ns == null) return;

				Redemption.RDOItems rdoItems = ((Redemption.IRDOFolder)rdoDefaultCalendarFolder).Items;
				//Call min the items have a count to keep the table from blowing up:
				//Table works fine with no rows and no Headers added, but does not generate headers when there are no rows,
				//Adding a fake table row causes no problems either.
				if (((Redemption.IRDOItems)rdoItems).Count > 0)
				{
					// Named property tags are resolved per store from the first item. The low word
					// ORed in sets the property type, which must match the cast in the loop:
					// 0x0040 for the DateTime slots 0 and 1, 0x000B for the bool slots 5 and 7,
					// and 0x001E or 0x001F for the string slot 3.
					Redemption.RDOAppointmentItem	rdoAppointmentItem = (Redemption.RDOAppointmentItem)((Redemption.IRDOItems)((Redemption.IRDOFolder)rdoDefaultCalendarFolder).Items).GetFirst();
					
					if (ansi)
					{
						columns[2] = 0x0037001E; //PR_SUBJECT_A
						columns[3] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x8208) | 0x001E);
						columns[8] = 0x1000001E; //PR_BODY_A
					}
					else
					{
						columns[3] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x8208) | 0x001F);
					}
					columns[0] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x820D) | 0x0040);
					columns[1] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x820E) | 0x0040);
					columns[5] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x8215) | 0x000B);
					columns[7] = (((Redemption.IRDOAppointmentItem)rdoAppointmentItem).GetIDsFromNames(PSETID_Appointment, 0x8223) | 0x000B);
					try
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(rdoAppointmentItem);
					}
					catch{}
					// The table is created from its ProgID and bound to the folder items. GetRow
					// returns one object array per item in column order, and null after the last
					// item.
					Type rdoTableType = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPITable");
					Redemption.MAPITable rdoTable = (Redemption.MAPITable)Activator.CreateInstance(rdoTableType);
					
					Redemption.RDOAppointmentItem	rdoApptItem = null;
					Redemption.RDOAppointmentItem rdoUid = null;
					Redemption.RDORecurrencePattern pattern = null;
					
					((Redemption._IMAPITable)rdoTable).Item = rdoItems;
					((Redemption._IMAPITable)rdoTable).Columns = columns; //install the columns
					object[] row = (object[])((Redemption._IMAPITable)rdoTable).GetRow(); //Get the first row
					while (row != null) // while we haven't reached the end
					{
						// Each continue below still passes through the finally, which fetches the
						// next row; without that fetch in finally, a skipped row would be read
						// again forever.
						try
						{
							OutlookAppointmentsDS.OutlookAppointmentsRow rowAppt = outlookAppointmentsDS1.OutlookAppointments.NewOutlookAppointmentsRow();
							try
							{
								if (row[6].GetType() == typeof(int))//If Unity says "No Stream Exists", then it returns an int instead of a byte array
								{
									System.Array olArray = (System.Array)row[4];
									ToByteArray(ref olArray, out byte[] tmpBytes1);
									rowAppt.EntryID = ToHexString(tmpBytes1);
								}
								else
								{
									System.Array olArray = (System.Array)row[6];
									ToByteArray(ref olArray, out byte[] tmpBytes2);
									rowAppt.EntryID = ToHexString(tmpBytes2);
								}
								// The ID is recorded before the date fields are read, so it stays
								// in the list even if the row is skipped below.
								m_arrLstEntryIDCalendar.Add(rowAppt.EntryID);
							}
							catch {continue;}
							
							try
							{
								// A row without a readable start, end or all-day flag is dropped.
								// Duration is in whole minutes, truncated, so 09:00 to 10:30 gives
								// 90.
								rowAppt.Start = ((System.DateTime)row[0]).ToLocalTime();
								DateTime end = ((System.DateTime)row[1]).ToLocalTime();
								TimeSpan ts = end.Subtract(rowAppt.Start);
								rowAppt.Duration = (int)ts.TotalMinutes;
								rowAppt.AllDayEvent = (bool)row[5];
							}
							catch{continue;}
							
							try
							{
								// A column holding the RedemptionNull integer, or a failed cast,
								// falls back to an empty string or to false.
								if ((row[2] is int) && ((int)row[2] == RedemptionNull))
									rowAppt.Subject = "";
								else
									rowAppt.Subject = (String)row[2];
							}
							catch {rowAppt.Subject = "";}
							
							try
							{
								if ((row[3] is int) && ((int)row[3] == RedemptionNull))
									rowAppt.Location = "";
								else
									rowAppt.Location = (String)row[3];
							}
							catch {rowAppt.Location = "";}
							
							try
							{
								if ((row[7] is int) && ((int)row[7] == RedemptionNull))
									rowAppt.IsRecurring = false;
								else
									rowAppt.IsRecurring = (System.Boolean)row[7];
							}
							catch {rowAppt.IsRecurring = false;}
							
							try
							{
								if ((row[8] is int) && ((int)row[8] == RedemptionNull))
									rowAppt.Note = "";
								else
									rowAppt.Note = (String)row[8];
								// A note of exactly 255 characters is taken as possibly cut short
								// by the table, so the full Body is read from the message itself.
								if (rowAppt.Note.Length == 255)
								{
									rdoUid = (Redemption.RDOAppointmentItem)((Redemption.IRDOSession)ns).GetMessageFromID(rowAppt.EntryID, m_storeEntryID, Type.Missing);
									rowAppt.Note = ((Redemption.IRDOAppointmentItem)rdoUid).Body;
								}
							}
							catch {rowAppt.Note = "";}

							if (rowAppt.IsRecurring)
							{
								// Recurrence details are not among the table columns, so each
								// recurring item is opened to read its pattern.
								rdoApptItem = (Redemption.RDOAppointmentItem)((Redemption.IRDOSession)ns).GetMessageFromID(rowAppt.EntryID, m_storeEntryID, Type.Missing);
								pattern = ((Redemption.IRDOAppointmentItem)rdoApptItem).GetRecurrencePattern();

								rowAppt.RecurrenceType = (int)((Redemption.IRDORecurrencePattern)pattern).RecurrenceType;
								rowAppt.DayOfWeekMask = ((Redemption.IRDORecurrencePattern)pattern).DayOfWeekMask;
								// The day mask is normalised by type. Types 2 and 5 get 0x7f. Type
								// 0 keeps its mask only if it is 0x3e and otherwise gets 0x7f.
								// Type 1 keeps what the pattern reported.
								switch (rowAppt.RecurrenceType) {
									case 0:
										if (rowAppt.DayOfWeekMask != 0x3e) {
											rowAppt.DayOfWeekMask = 0x7f;
										}
										break;
									case 2:
										rowAppt.DayOfWeekMask = 0x7f;
										break;
									case 5:
										rowAppt.DayOfWeekMask = 0x7f;
										break;
									case 1:
										break;
								}
								rowAppt.DayOfMonth = ((Redemption.IRDORecurrencePattern)pattern).StartTime.Day;
								rowAppt.MonthOfYear = ((Redemption.IRDORecurrencePattern)pattern).StartTime.Month;
								rowAppt.Interval = ((Redemption.IRDORecurrencePattern)pattern).Interval;
								// A zero interval is stored as 1 before it reaches the series
								// helpers below.
								if (rowAppt.Interval == 0)
								{rowAppt.Interval = 1;}
								rowAppt.Instance = ((Redemption.IRDORecurrencePattern)pattern).Instance;
								rowAppt.NoEndDate = ((Redemption.IRDORecurrencePattern)pattern).NoEndDate;
								rowAppt.RecStartDate = ((Redemption.IRDORecurrencePattern)pattern).PatternStartDate.Date;
								// A pattern end date that cannot be read is treated as an endless
								// series, with RecEndDate set to DateTime.MaxValue.
								try {rowAppt.RecEndDate = ((Redemption.IRDORecurrencePattern)pattern).PatternEndDate.Date;}
								catch {rowAppt.NoEndDate = true; rowAppt.RecEndDate = DateTime.MaxValue;}
								rowAppt.Occurrences = ((Redemption.IRDORecurrencePattern)pattern).Occurrences;
								// For a series that ends, the count and the end date are
								// reconciled so the smaller limit wins. For example, if
								// OccurrencesInRecurringSeries returns 6 for the stored end date
								// while Occurrences is 10, Occurrences becomes 6 and RecEndDate is
								// recomputed from 6.
								if (!rowAppt.NoEndDate == true)
								{
									DateTime NewEndDate = GlobalFunctions.LastDateInRecurringSeries(rowAppt.RecStartDate, rowAppt.RecurrenceType, rowAppt.DayOfWeekMask, rowAppt.DayOfMonth, rowAppt.MonthOfYear, rowAppt.Interval, rowAppt.Instance, rowAppt.Occurrences);
									int NewOccurrences = GlobalFunctions.OccurrencesInRecurringSeries(rowAppt.RecStartDate, rowAppt.RecurrenceType, rowAppt.DayOfWeekMask, rowAppt.DayOfMonth, rowAppt.MonthOfYear, rowAppt.Interval, rowAppt.Instance, rowAppt.RecEndDate);
									if (NewEndDate < rowAppt.RecEndDate)
									{
										rowAppt.RecEndDate = NewEndDate;
										rowAppt.Occurrences = GlobalFunctions.OccurrencesInRecurringSeries(rowAppt.RecStartDate, rowAppt.RecurrenceType, rowAppt.DayOfWeekMask, rowAppt.DayOfMonth, rowAppt.MonthOfYear, rowAppt.Interval, rowAppt.Instance, rowAppt.RecEndDate);
									}
									if (NewOccurrences < rowAppt.Occurrences)
									{
										rowAppt.Occurrences = NewOccurrences;
										rowAppt.RecEndDate = GlobalFunctions.LastDateInRecurringSeries(rowAppt.RecStartDate, rowAppt.RecurrenceType, rowAppt.DayOfWeekMask, rowAppt.DayOfMonth, rowAppt.MonthOfYear, rowAppt.Interval, rowAppt.Instance, rowAppt.Occurrences);
									}
								}
							}
							else
							{
								// Non-recurring items get zeroed recurrence fields, with both
								// recurrence dates set to the start date.
								rowAppt.RecurrenceType = 0;
								rowAppt.DayOfWeekMask = 0;
								rowAppt.DayOfMonth = 0;
								rowAppt.MonthOfYear = 0;
								rowAppt.Interval = 0;
								rowAppt.Instance = 0;
								rowAppt.NoEndDate = false;
								rowAppt.RecStartDate = rowAppt.Start.Date;
								rowAppt.RecEndDate = rowAppt.Start.Date;
								rowAppt.Occurrences = 0;
							}
							// On a repeat call the EntryID key set in finally is still in place,
							// so a duplicate ID makes this add throw and the catch drops the row.
							outlookAppointmentsDS1.OutlookAppointments.AddOutlookAppointmentsRow(rowAppt);
							
							SetFeedbackWindowText("Reading Appt..." + Environment.NewLine + rowAppt.Subject);
						}
						catch (Exception Ex) { Ex.ToString(); }
						finally 
						{
							try 
							{ 
								// The per-row COM objects are released and nulled, so a later row
								// that opens none never releases them twice.
								if (pattern != null) Marshal.ReleaseComObject(pattern);
								if (rdoApptItem != null) Marshal.ReleaseComObject(rdoApptItem);
								if (rdoUid != null) Marshal.ReleaseComObject(rdoUid);
							}
							catch (Exception ex) { ex.ToString(); }
							finally {rdoApptItem = null; pattern = null; rdoUid = null;}
							row = (object[])((Redemption._IMAPITable)rdoTable).GetRow(); //get the next one
						}
					} //end while
					OutlookAppointmentsDS.OutlookAppointmentsRow rowA = null;
					// An empty test appointment entry ID means the read cannot be verified, so it
					// is reported as incomplete.
					if (subj.Trim().Equals(string.Empty))
					{
                        OutlookError(new Exception(m_strDirtyReadCalendar));
					}
					else
					{
						bool foundEntryID = false;
						// Scans backwards so the matching row can be removed inside the loop. The
						// planted message is deleted from the store and its row dropped; if no row
						// matches, the read is reported as incomplete.
						for (int i = (outlookAppointmentsDS1.OutlookAppointments.Rows.Count - 1); i >= 0; i--)
						{
							rowA = (OutlookAppointmentsDS.OutlookAppointmentsRow)(outlookAppointmentsDS1.OutlookAppointments.Rows[i]);
							if (rowA.EntryID == subj)
							{
								try
								{
									Redemption.RDOMail rdoPurge = (Redemption.RDOMail)((Redemption.IRDOSession)ns).GetMessageFromID(subj, m_storeEntryID, Type.Missing);
									((Redemption.IRDOMail)rdoPurge).Delete();
									((System.Data.DataTable)(outlookAppointmentsDS1.OutlookAppointments)).Rows.Remove(rowA);
									outlookAppointmentsDS1.AcceptChanges();
									foundEntryID = true;
								}
								catch
								{
									foundEntryID = false;
								}
							}
						}
						if (!foundEntryID)
                            OutlookError(new Exception(m_strDirtyReadCalendar));
					}
					
					try
					{
						Marshal.ReleaseComObject(rdoTable);
					}
					catch{}
					
					
				}
				else
				{
					// An empty folder right after planting means the test appointment is not
					// visible, so the read is reported as incomplete.
					OutlookError(new Exception(m_strDirtyReadCalendar));
				}
				try
				{
					Marshal.ReleaseComObject(rdoItems);
					Marshal.ReleaseComObject(rdoDefaultCalendarFolder);
				}
				catch{}
			}
            catch (Exception ex)
            {
                OutlookError(ex);
            }
            finally
            {
                // Runs on every exit, including the early return after a failed plant. It makes
                // EntryID the primary key and commits the changes; setting the key throws if two
                // rows share an EntryID.
                DataColumn[] pk = new DataColumn[1];
                pk[0] = outlookAppointmentsDS1.OutlookAppointments.EntryIDColumn;
                outlookAppointmentsDS1.OutlookAppointments.PrimaryKey = pk;
                outlookAppointmentsDS1.AcceptChanges();
            }
		}
		
		
		
		/// <summary>
		/// Saves an appointment one month from today with a 30-minute duration. It carries the
		/// category constant, a GUID as its body, and the GUID's first two characters as subject
		/// and location. Returns the item's entry ID for InitCalendarCache to match and delete.
		/// </summary>
		private string AddRdoTstAppt(Redemption.RDOFolder folder)
		{
			
			Redemption.RDOAppointmentItem appt = (Redemption.RDOAppointmentItem)((Redemption.IRDOItems)(((Redemption.IRDOFolder)folder).Items)).Add("IPM.Appointment");
			string uid =System.Guid.NewGuid().ToString();
			string shortuid = uid.Remove(2);
			((Redemption.IRDOAppointmentItem)appt).AllDayEvent = false;
			((Redemption.IRDOAppointmentItem)appt).Body = uid;
			((Redemption.IRDOAppointmentItem)appt).Categories = JaltelinProspector;
			((Redemption.IRDOAppointmentItem)appt).Subject = shortuid;
			((Redemption.IRDOAppointmentItem)appt).Location = shortuid;
			((Redemption.IRDOAppointmentItem)appt).Start = System.DateTime.Today.AddMonths(1);
			((Redemption.IRDOAppointmentItem)appt).Duration = 30;
			((Redemption.IRDOAppointmentItem)appt).Save();
			return ((Redemption.IRDOAppointmentItem)appt).EntryID;
		}
		#endregion
	}
}
