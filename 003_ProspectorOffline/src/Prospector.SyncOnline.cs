/*
 * Runs a full two-way sync of the offline dataset held in m_dataSetHolder, and keeps the
 * attachment files and change log that go with it. SyncOnline drives the whole sequence. It checks
 * the version, does a first server read or resets after a user change, then gathers webmail and
 * Outlook data and merges it into the dataset. Next it pushes local changes to the server, reads
 * back, pushes results out to webmail and Outlook, and writes the local XML files. The attachment
 * methods mirror zipped files between a per-license folder tree and each license's attachment web
 * service. The account-name helpers and the UpdateLog methods turn changed order item and case
 * rows into "Changes" and "Deletes2" rows. Those helpers fall back to the original values of
 * deleted rows.
 */
#define SSFA
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ProspectorCommon;

namespace ProspectorOffline
{
	public partial class Prospector : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Returns true only when the final server read succeeds and the files are written. Any
		/// exception is caught here, shown as a message box, and turned into false. After the
		/// priority is raised, each exit path sets it back to Normal, the catch block included.
		/// </summary>
		private bool SyncOnline(bool RequestAll, Login.LoginType loginType, Login lDlg, long UserID)
		{
			try{
				// When an upgrade is needed nothing is synced and the method returns false.
				// Answering Yes also opens the upgrade URL and sets TerminateApp.
				if(NeedsUpdate())
				{
					if(Translation.Confirmation("Your application needs an upgrade.  Cannot sync.  Would you like to upgrade?  This will require you to relaunch the application.", m_dataSetHolder) == DialogResult.Yes)
					{
						System.Diagnostics.Process.Start(m_dataSetHolder.settings.UpgradeURL);
						TerminateApp = true;
					}
					return false;
				}
				// Start time for the elapsed-time figure in the success message.
				DateTime dtStart = DateTime.Now;

				// Outlook takes part if either calendar or contacts sync was chosen in the login
				// dialog.
				bool SyncOutlook = lDlg.m_syncOutlookCalendar || lDlg.m_syncOutlookContacts;

				// The dialog's choice replaces the passed value. It can still be forced to false
				// after a first read, or to true after a user change.
				RequestAll = lDlg.m_All;
				// When false, the first UpdateServer push is skipped, so offline changes made
				// under the previous user are never sent.
				bool SyncBack = true;

				// Collects text from the first UpdateServer call and is appended to the success
				// message.
				string DetailMessages = "Messages:\n\n";

				/// CODE BEFORE THE SYNC PROCESS *****************************

				this.Activate();
				this.Update(); // to fix a repaint bug under some older operating systems

				SyncWindow syncWin = new SyncWindow(m_dataSetHolder);
				syncWin.Show();
				Process p = Process.GetCurrentProcess();
				p.PriorityClass = ProcessPriorityClass.RealTime;
				syncWin.SetValue(0);
				// No successful read yet in this session. The Attachments table is dropped and a
				// full read is done with both Outlook flags false. The last argument is true, in
				// the slot the later call fills with RequestAll. The later read can then ask only
				// for changes.
				if(!m_initSuccess)
				{
					syncWin.SetLabel(Translation.Translate("Reading from server...", m_dataSetHolder));
					if(m_dataSetHolder.dataSetProspector.Tables["Attachments"] != null)
						m_dataSetHolder.dataSetProspector.Tables.Remove(m_dataSetHolder.dataSetProspector.Tables["Attachments"]);
					if(!ReadFromServer(lDlg.m_UserName, lDlg.m_Password, lDlg.m_SavePassword, false, false, lDlg.m_syncAttachments, true))
					{
						syncWin.Close();
						p.PriorityClass = ProcessPriorityClass.Normal;
						return false;
					}
					RequestAll = false;
					m_initSuccess = true;
				}
				else
				{
					// A different user discards local state. Attachment rows and the entry-ID
					// dataset are cleared and committed, Outlook sync is turned off for this run,
					// and a full read is requested.
					if(UserChanged(UserID))
					{
						if(Translation.Confirmation("You have changed the user name from the last login.  All offline changes since last sync will be discarded and the data from the new user will be read from the server.  Are you sure you want to continue?", m_dataSetHolder) == DialogResult.No)
						{
							syncWin.Close();
							p.PriorityClass = ProcessPriorityClass.Normal;
							return false;
						}
						if(SyncOutlook == true)
						{
							Translation.Alert("You have changed the user and requested a sync with Outlook.  Outlook sync will be disabled.", m_dataSetHolder);
							SyncOutlook = false;
							lDlg.m_syncOutlookCalendar = false;
							lDlg.m_syncOutlookContacts = false;
						}
						m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Clear();
						m_dataSetHolder.dataSetProspector.Tables["Attachments"].AcceptChanges();
						dataSetEntryID.Clear();
						dataSetEntryID.AcceptChanges();
						SyncBack = false;
						RequestAll = true;
						this.Update(); // to fix a repaint bug under some older operating systems
					}
				}

				// Delegates are rebuilt and the async handles reset on every sync. The EndInvoke
				// calls below then only wait on fetches started during this run.
				_dlg_WebDataAsyncFetch = new WebDataAsyncFetchDelegate(GetWebMailDataAsync);
				_dlg_WebDataAsyncUpdate = new WebDataAsyncUpdateDelegate(UpdateWebMailDataAsync);
				_dlg_OutlookDataAsyncFetch = new OutlookDataAsyncDelegate(GetOutlookDataAsync);
				m_asyncOutlookDataFetch = m_asyncWebDataFetch = null;
				m_asyncResultHolder.Clear();

				// init data for sync.  needed for both Outlook and Webmail Syncs
				syncWin.SetLabel(Translation.Translate("Initializing...", m_dataSetHolder));
				// Sync state is prepared before the pre-sync copy is taken. The webmail merge
				// later compares against that copy as its baseline.
				InitializeSync(ref m_dataSetHolder);
				dataSetHolderType dataSetHolderPreSync;
				CreatePreSyncDataSetHolder(out dataSetHolderPreSync, m_dataSetHolder);
				// The webmail fetch works on a copy of the stored settings, not the live object.
				StoredSettings u = (StoredSettings) storedSettings1.Copy();
				WebSyncComponent webSync = null;

				// get the data for the Web Server Synced ProspectorSetting Record
				GetWebMailDataAsync(out webSync, ref webSyncMappingDataSet, ref webSyncSettingsDataSet, u, syncWin);
				syncWin.SetValue(10);
				// get the data for the Outlook Synced Prospector Settings Record
				OutlookComponent ol = null;
				if(SyncOutlook)
				{
					syncWin.SetLabel(Translation.Translate("Reading from Outlook...", m_dataSetHolder));
					// Outlook is initialized against both the live holder and the pre-sync copy,
					// and only then is its data read.
					OutlookSyncInit(out ol, ref m_dataSetHolder, ref dataSetHolderPreSync, syncWin);
					syncWin.SetValue(15);
					GetOutlookDataAsync(ol, lDlg);
					syncWin.SetValue(20);
				}

				// CODE AFTER THE SYNC PROCESS FINISHES ***********************************
				if(m_asyncOutlookDataFetch != null)
					_dlg_OutlookDataAsyncFetch.EndInvoke(m_asyncOutlookDataFetch);
				// Waits for a pending web fetch, which fills webSync and the two mapping/settings
				// datasets again before they are merged.
				if(m_asyncWebDataFetch != null)
					_dlg_WebDataAsyncFetch.EndInvoke(out webSync, ref webSyncMappingDataSet, ref webSyncSettingsDataSet, m_asyncWebDataFetch);

				// do webmail and outlook and write to prospector
				webSync.SyncWebMailToProspector(m_dataSetHolder, dataSetHolderPreSync);
				if(SyncOutlook)
					SyncOutlookToProspector(ref ol, syncWin, lDlg);

				// Sends local changes with attachments. A failure aborts before the server read,
				// with the window closed and priority restored.
				if(SyncBack)
				{
					syncWin.SetValue(25);
					syncWin.SetLabel(Translation.Translate("Updating server...", m_dataSetHolder));
					if(!UpdateServer(lDlg.m_UserName, lDlg.m_Password, lDlg.m_syncAttachments, 0, ref DetailMessages))
					{
						syncWin.Close();
						p.PriorityClass = ProcessPriorityClass.Normal;
						return false;
					}
				}
				syncWin.SetValue(50);
				syncWin.SetLabel(Translation.Translate("Reading from server...", m_dataSetHolder));

				// Re-reads from the server, the full set when RequestAll is true. Only on success
				// is the merged data pushed out to webmail and Outlook.
				if(ReadFromServer(lDlg.m_UserName, lDlg.m_Password, lDlg.m_SavePassword, lDlg.m_syncOutlookCalendar, lDlg.m_syncOutlookContacts, lDlg.m_syncAttachments, RequestAll))
				{
					GlobalFunctions.CreateDefaultFoldersAndSweep(m_dataSetHolder);
					webSync.SyncProspectorToWebMail(m_dataSetHolder);
					if(SyncOutlook)
						SyncProspectorToOutlook(ol, syncWin, lDlg);
					UpdateWebMailDataAsync(ref webSync);
					string Messages = "";
					// A second UpdateServer call with the current SyncID and no attachments. Its
					// result and messages are not used.
					UpdateServer(lDlg.m_UserName, lDlg.m_Password, false, m_dataSetHolder.settings.SyncID,  ref Messages); // update sync datetime
					// Commits every pending change so the dataset written to the XML files carries
					// no row states from this sync.
					m_dataSetHolder.dataSetProspector.AcceptChanges();

					syncWin.SetValue(90);
					syncWin.SetLabel(Translation.Translate("Writing local files...", m_dataSetHolder));
					WriteXMLFiles();
					DateTime dtEnd = DateTime.Now;

					// A run of 1 h 2 min 5 s shows as "1 hour(s): 2 minute(s): 5 second(s)". Whole
					// days are not shown, because only the Hours, Minutes and Seconds components
					// are used.
					TimeSpan dtDiff = dtEnd.Subtract(dtStart);
					syncWin.Close();
					p.PriorityClass = ProcessPriorityClass.Normal;
					this.Update(); // to fix a repaint bug under some older operating systems
					Activate();
					GlobalFunctions.SaveMemory();
					System.Windows.Forms.MessageBox.Show(Translation.Translate("You successfully synced your data.", m_dataSetHolder) + "\n\n" + Translation.Translate("Time elapsed", m_dataSetHolder) + ": " + dtDiff.Hours.ToString() + " hour(s): " + dtDiff.Minutes.ToString() + " minute(s): " + dtDiff.Seconds.ToString() + " second(s)\n\n" + DetailMessages, Translation.Translate("Alert", m_dataSetHolder));

					return true;
				}
				else
				{
					syncWin.Close();
					p.PriorityClass = ProcessPriorityClass.Normal;
					return false;
				}
			}
			catch(Exception exe)
			{
				System.Diagnostics.Process p = Process.GetCurrentProcess();
				p.PriorityClass = ProcessPriorityClass.Normal;
				GlobalFunctions.SaveMemory();
				System.Windows.Forms.MessageBox.Show(exe.ToString());
				return false;
			}
		}

		/// <summary>
		/// Builds the two-level subfolder from the first two characters of a file name. "ab12.zip"
		/// gives "a\b", "x" gives "x", and "" gives "".
		/// </summary>
		private string GetAttachmentDirectory(string FileName)
		{
			if(FileName.Length == 0) return "";
			if(FileName.Length == 1) return FileName.Substring(0,1);
				return FileName.Substring(0,1) + "\\" + FileName.Substring(1,1);
		}
		
		/// <summary>
		/// Pushes attachment row changes to every license whose AttachmentServer flag is set.
		/// Deletions go first, then additions, and the license's SpaceUsed row is adjusted along
		/// the way. A null table means nothing to do. An AttachmentServerSpace row must exist for
		/// each such license ID.
		/// </summary>
		private void MakeAttachmentChangesToServer(DataTable attachmentChanges)
		{
			if(attachmentChanges == null) return;

			foreach(DataRow drLicense in m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows)
			{
				bool AttachmentServer = (bool) drLicense["AttachmentServer"];
				if(AttachmentServer)
				{
					string AttachmentServerURL = (string) drLicense["AttachmentServerURL"];
					string AttachmentServerPassword = (string) drLicense["AttachmentServerPassword"];

					localhost1.AttachmentServerWse AttachmentWebService = GetWebService1(0, AttachmentServerURL + "/AttachmentServer.asmx", m_dataSetHolder);
					DataRow drSpace = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find((long) drLicense["ID"]);
					// Deleted rows only allow access through their Original version, so license,
					// file name and size are read that way.
					DataTable deleted = attachmentChanges.GetChanges(DataRowState.Deleted);
					if(deleted != null)
					{
						ArrayList deletedFiles = new ArrayList();
						foreach(DataRow dr in deleted.Rows)
						{
							long LicenseID = (long) dr["Licenses ID", DataRowVersion.Original];
							if(LicenseID == (long) drLicense["ID"])
							{
								deletedFiles.Add((string) dr["ZipFileName", DataRowVersion.Original]);
								// Space is given back before DeleteList is called. A failing
								// service call is ignored and does not restore it.
								drSpace["SpaceUsed"] = (long)drSpace["SpaceUsed"] - (long) dr["ZipFileSizeOnDisk", DataRowVersion.Original];
							}
						}
						// The ArrayList is copied into a string array for the DeleteList call. The
						// call is skipped when nothing matched this license.
						string[] fileDelete = new string[deletedFiles.Count];
						for(int i = 0; i < deletedFiles.Count; i++)
							fileDelete[i] = (string) deletedFiles[i];
						if(fileDelete.Length > 0)
						{
							try
							{
								AttachmentWebService.DeleteList(AttachmentServerPassword, (long) drLicense["ID"], fileDelete);
							}
							catch{}
						}
					}
					DataTable added = attachmentChanges.GetChanges(DataRowState.Added);
					if(added != null)
					{
						foreach(DataRow dr in added.Rows)
						{
							long licenseID = (long) dr["Licenses ID"];
							if(licenseID == (long) drLicense["ID"])
							{
								string ZipFileName = (string) dr["ZipFileName"];
								// Quota check. With SpaceUsed 900, file size 200 and max 1000,
								// 1100 is over the limit, so the file is neither counted nor
								// uploaded.
								if((long) drSpace["SpaceUsed"] + (long) dr["ZipFileSizeOnDisk"] <= (long) drLicense["AttachmentServerMaxBytes"])
								{
									drSpace["SpaceUsed"] = (long) drSpace["SpaceUsed"] + (long) dr["ZipFileSizeOnDisk"];
									// The local layout is StartupPath\Attachments\<license
									// ID>\<first char>\<second char>\<zip name>. Space is counted
									// before the file's existence is checked.
									string fileName = Application.StartupPath + @"\Attachments\" + licenseID.ToString() + @"\" + GetAttachmentDirectory(ZipFileName) + @"\" + ZipFileName;
									if(File.Exists(fileName))
									{
										// The whole file is loaded into one byte array and sent in
										// a single Upload call. Upload errors are ignored.
										FileStream myfile = File.OpenRead(fileName);
										byte[] blob;
										blob = new byte[myfile.Length];
										myfile.Read(blob, 0, blob.Length);
										myfile.Close();
										try
										{
											AttachmentWebService.Upload(AttachmentServerPassword, licenseID, ZipFileName, blob);
										}
										catch{}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Brings the local attachment folders in line with the Attachments table. Local files
		/// whose names are not in the table are deleted, then listed files missing on disk are
		/// downloaded.
		/// </summary>
		private void ReadAttachmentChangesFromServer()
		{
			// do attachment directory as well
			DataTable attachments = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Copy();
			// The key is set on a copy, so the live table's key stays unchanged. Duplicate
			// ZipFileName values would make this assignment throw.
			attachments.PrimaryKey = new DataColumn[]{attachments.Columns["ZipFileName"]};
			foreach(DataRow drLicense in m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows)
			{
				long licenseID = (long) drLicense["ID"];
				bool AttachmentServer = (bool) drLicense["AttachmentServer"];
				if(AttachmentServer)
				{
					string AttachmentServerURL = (string) drLicense["AttachmentServerURL"];
					string AttachmentServerPassword = (string) drLicense["AttachmentServerPassword"];
					localhost1.AttachmentServerWse AttachmentWebService = GetWebService1(0, AttachmentServerURL + "/AttachmentServer.asmx", m_dataSetHolder);
					string AttachmentDir = Application.StartupPath + @"\Attachments\" + licenseID.ToString();
					if(!Directory.Exists(AttachmentDir))
						Directory.CreateDirectory(AttachmentDir);
					string[] AttachDir = Directory.GetDirectories(AttachmentDir);
					// Only files exactly two folder levels below the license folder are checked.
					// The lookup matches the file name against the whole table, not just this
					// license's rows.
					foreach(string str in AttachDir)
					{
						string[] AttachDir2 = Directory.GetDirectories(str);
						foreach(string str2 in AttachDir2)
						{
							string[] files = Directory.GetFiles(str2);
							foreach(string file in files)
							{
								string fileName = Path.GetFileName(file);
								DataRow find = attachments.Rows.Find(fileName);		
								if(find == null)
								{
									// delete it because it is not on the server
									try
									{
										File.Delete(file);
									}
									catch{}
								}
							}
						}
					}
					// Downloads each of this license's listed files that is absent locally,
					// creating its two-level folder first.
					foreach(DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows)
					{
						if((long) dr["Licenses ID"] == licenseID)
						{
							string ZipFileName = (string) dr["ZipFileName"];
							string fileDir = AttachmentDir + @"\" + GetAttachmentDirectory(ZipFileName);
							if(!Directory.Exists(fileDir))
								Directory.CreateDirectory(fileDir);
							string filename = fileDir + @"\" + ZipFileName;
							if(!File.Exists(filename))
							{
								try
								{
									// A null result or an exception leaves the file missing.
									// Because of the File.Exists check, a later run tries again.
									byte[] attachBytes = AttachmentWebService.Download(AttachmentServerPassword, licenseID, ZipFileName);
									if(attachBytes != null)
									{
										FileStream sw = File.Create(filename);
										sw.Write(attachBytes, 0, attachBytes.Length);
										sw.Close();
									}
								}
								catch{}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Asks the server to run workflows for each license. When one fails it clears that
		/// license's in-process flag. If the clear itself throws, the outer catch silently ends the
		/// loop for the remaining licenses.
		/// </summary>
		private void ProcessWorkflows(string UserName, string Password)
		{
			try
			{
				localhost.Service1Wse MTOMWS = GetWebServiceMTOM(-1, m_dataSetHolder);
				foreach(DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows)
				{
					try
					{
						MTOMWS.ProcessWorkflow(UserName, Password, (long) dr["ID"]);
					}
					catch
					{
						MTOMWS.ClearWorkflowInProcess(UserName, Password, (long) dr["ID"]);
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// A null customer reference in the chosen row version yields "".
		/// </summary>
		private string GetAccountName(DataRow dr, DataColumn dc, DataRowVersion version)
		{
			if(dr.IsNull(dc, version)) return "";
			long CustomerID = (long) dr[dc, version];
			return GetAccountName(CustomerID);
		}

		/// <summary>
		/// ID 0 yields "". A row found by key gives its Name. Otherwise the deleted rows are
		/// searched by their original ID, so a customer removed in this session still resolves. An
		/// unknown ID gives "".
		/// </summary>
		private string GetAccountName(long CustomerID)
		{
			string strReturn = "";
			if(CustomerID == 0) return strReturn;
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CustomerID);
			if(dr != null)
			{
				strReturn = (string) dr["Name"];
			}
			else
			{
				DataTable changes = m_dataSetHolder.dataSetProspector.Tables["Customers"].GetChanges(DataRowState.Deleted);
				if(changes != null)
				{
					foreach(DataRow drChange in changes.Rows)
					{
						if((long) drChange["ID", DataRowVersion.Original] == CustomerID)
						{
							strReturn = (string) drChange["Name", DataRowVersion.Original];
							break;
						}
					}
				}
			}
			return strReturn;
		}

		/// <summary>
		/// Resolves in a chain: order item, then order, then customer, then name. A break anywhere
		/// yields "".
		/// </summary>
		private string GetAccountNameOrderItemID(long OrderItemID)
		{
			return GetAccountNameOrderID(GetOrderIDFromOrderItemID(OrderItemID));
		}

		/// <summary>
		/// Uses the same live-then-deleted lookup as the customer helper. It returns 0 when the
		/// item is not found, and downstream 0 becomes "".
		/// </summary>
		private long GetOrderIDFromOrderItemID(long OrderItemID)
		{
			if(OrderItemID == 0) return 0;
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(OrderItemID);
			if(dr != null)
			{
				return (long) dr["Orders ID"];
			}
			else
			{
				DataTable changes = m_dataSetHolder.dataSetProspector.Tables["Order Items"].GetChanges(DataRowState.Deleted);
				if(changes != null)
				{
					foreach(DataRow drChange in changes.Rows)
					{
						if((long) drChange["ID", DataRowVersion.Original] == OrderItemID)
						{
							return (long) drChange["Orders ID", DataRowVersion.Original];
						}
					}
				}
			}
			return 0;
		}

		private string GetAccountNameOrderID(long OrderID)
		{
			if(OrderID == 0) return "";
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
			long CustomerID = 0;
			if(dr != null)
			{
				// A null Customers ID becomes 0, which GetAccountName turns into "".
				CustomerID = dr.IsNull("Customers ID")?0:(long) dr["Customers ID"];
			}
			else
			{
				DataTable changes = m_dataSetHolder.dataSetProspector.Tables["Orders"].GetChanges(DataRowState.Deleted);
				if(changes != null)
				{
					foreach(DataRow drChange in changes.Rows)
					{
						if((long) drChange["ID", DataRowVersion.Original] == OrderID)
						{
							// The original version's null state is checked through the changes
							// table's own column, because only original values remain on deleted
							// rows.
							CustomerID = drChange.IsNull(changes.Columns["Customers ID"], DataRowVersion.Original)?0:(long) drChange["Customers ID", DataRowVersion.Original];
							break;
						}
					}
				}
			}
			return GetAccountName(CustomerID);
		}

		/// <summary>
		/// Same lookup pattern as the order helper, applied to the Cases table.
		/// </summary>
		private string GetAccountNameCaseID(long CaseID)
		{
			if(CaseID == 0) return "";
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
			long CustomerID = 0;
			if(dr != null)
			{
				CustomerID = dr.IsNull("Customers ID")?0:(long) dr["Customers ID"];
			}
			else
			{
				DataTable changes = m_dataSetHolder.dataSetProspector.Tables["Cases"].GetChanges(DataRowState.Deleted);
				if(changes != null)
				{
					foreach(DataRow drChange in changes.Rows)
					{
						if((long) drChange["ID", DataRowVersion.Original] == CaseID)
						{
							CustomerID = drChange.IsNull(changes.Columns["Customers ID"], DataRowVersion.Original)?0:(long) drChange["Customers ID", DataRowVersion.Original];
							break;
						}
					}
				}
			}
			return GetAccountName(CustomerID);
		}

		/// <summary>
		/// Same pattern for contacts. Deleted rows are matched on their original "People ID" value.
		/// </summary>
		private string GetAccountNameContactID(long ContactID)
		{
			if(ContactID == 0) return "";
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(ContactID);
			long CustomerID = 0;
			if(dr != null)
			{
				CustomerID = dr.IsNull("Customers ID")?0:(long) dr["Customers ID"];
			}
			else
			{
				DataTable changes = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].GetChanges(DataRowState.Deleted);
				if(changes != null)
				{
					foreach(DataRow drChange in changes.Rows)
					{
						if((long) drChange["People ID", DataRowVersion.Original] == ContactID)
						{
							CustomerID = drChange.IsNull(changes.Columns["Customers ID"], DataRowVersion.Original)?0:(long) drChange["Customers ID", DataRowVersion.Original];
							break;
						}
					}
				}
			}
			return GetAccountName(CustomerID);
		}

		/// <summary>
		/// Writes one log row per row in dt. Deleted rows go to "Deletes2" using their original
		/// values, and all other rows go to "Changes" with a formatted data string and a timestamp.
		/// The product of each non-deleted row must exist in Products, or reading its SKU fails.
		/// </summary>
		private void UpdateLogOrderItems(DataTable dt)
		{
			foreach(DataRow dr in dt.Rows)
			{
				if(dr.RowState == DataRowState.Deleted)
				{	
					DataRow drDel = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					drDel["Licenses ID"] = dr["Licenses ID", DataRowVersion.Original];
					drDel["ID"] = dr["ID", DataRowVersion.Original];
					drDel["Table ID"] = (int) TableID.Order_Items;
					drDel["User"] = GetUserName();
					drDel["Orders ID"] = dr["Orders ID", DataRowVersion.Original];
					// The order may itself have been deleted. GetAccountNameOrderID then falls
					// back to its original values.
					drDel["Account"] = GetAccountNameOrderID((long) drDel["Orders ID"]);
					m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(drDel);
				}
				else
				{
					DataRow drChange = m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					drChange["Licenses ID"] = dr["Licenses ID"];
					drChange["ID"] = dr["ID"];
					drChange["Table ID"] = (int) TableID.Order_Items;
					drChange["User"] = GetUserName();
					drChange["Orders ID"] = dr["Orders ID"];
					drChange["Account"] = GetAccountNameOrderID((long) drChange["Orders ID"]);
					long Products_ID = (long) dr["Products ID"];
					DataRow findProduct = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(Products_ID);
					string SKU = (string) findProduct["SKU"];
					decimal Quantity = (decimal) dr["Quantity"];
					string Measure = dr.IsNull("Measure")?"":(string) dr["Measure"];
					decimal UnitCost = (decimal) dr["Unit Cost"];
					decimal UnitListPrice = (decimal) dr["Unit List Price"];
					decimal UnitFinalPrice = (decimal) dr["Unit Final Price"];
					DateTime ProdDate = (DateTime) dr["Production Date"];
					DateTime ShipDate = (DateTime) dr["Ship Date"];
					string Description = dr.IsNull("Description")?"":(string) dr["Description"];
					// Quantity, the unit prices and both dates must be non-null. Only Measure and
					// Description default to "".
					string MyData = GlobalFunctions.GetOrderItemString(SKU, Quantity, Measure, UnitCost, UnitListPrice, UnitFinalPrice, ProdDate, ShipDate, Description);
					drChange["Data"] = MyData;
					drChange["Time Changed"] = DateTime.Now;
					m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(drChange);
				}
			}
		}

		/// <summary>
		/// Same split as the order item log, for cases. Here "Cases ID" is the case row's own ID.
		/// </summary>
		private void UpdateLogCases(DataTable dt)
		{
			foreach(DataRow dr in dt.Rows)
			{
				if(dr.RowState == DataRowState.Deleted)
				{	
					DataRow drDel = m_dataSetHolder.dataSetProspector.Tables["Deletes2"].NewRow();
					drDel["Licenses ID"] = dr["Licenses ID", DataRowVersion.Original];
					drDel["ID"] = dr["ID", DataRowVersion.Original];
					drDel["Table ID"] = (int) TableID.Cases;
					drDel["User"] = GetUserName();
					drDel["Cases ID"] = dr["ID", DataRowVersion.Original];
					// The account comes from the original customer for deleted cases and from the
					// current one otherwise.
					drDel["Account"] = GetAccountName(dr, dt.Columns["Customers ID"], DataRowVersion.Original);
					m_dataSetHolder.dataSetProspector.Tables["Deletes2"].Rows.Add(drDel);
				}
				else
				{
					DataRow drChange = m_dataSetHolder.dataSetProspector.Tables["Changes"].NewRow();
					drChange["Licenses ID"] = dr["Licenses ID"];
					drChange["ID"] = dr["ID"];
					drChange["Table ID"] = (int) TableID.Cases;
					drChange["User"] = GetUserName();
					drChange["Cases ID"] = dr["ID"];
					drChange["Account"] = GetAccountName(dr, dt.Columns["Customers ID"], DataRowVersion.Current);
					// Each lookup below turns a null or unmatched ID into 0 and then into "", so a
					// missing reference never stops the log entry.
					long Case_Reason_ID = dr.IsNull("Case Reasons ID")?0:(long) dr["Case Reasons ID"];
					DataRow findCR = m_dataSetHolder.dataSetProspector.Tables["Case Reasons"].Rows.Find(Case_Reason_ID);
					string CaseReason = findCR == null?"":(string) findCR["Name"];
					bool CustomerView = dr.IsNull("Customer View")?false:(bool) dr["Customer View"];
					long User_ID = dr.IsNull("Users ID")?0:(long) dr["Users ID"];
					DataRow findUser = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(User_ID);
					string UserName = findUser == null?"":(string) findUser["User Name"];
					long Customers_ID = dr.IsNull("Customers ID")?0:(long) dr["Customers ID"];
					DataRow findCustomer = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(Customers_ID);
					string CustomerName = findCustomer == null?"":(string) findCustomer["Name"];
					long ContactsID = dr.IsNull("Customer Contacts ID")?0:(long) dr["Customer Contacts ID"];
					DataRow findContact = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ContactsID);
					string ContactName = "";
					if(findContact != null)
					{
						string First = findContact.IsNull("First Name")?"":(string) findContact["First Name"];
						string Last = findContact.IsNull("Last Name")?"":(string) findContact["Last Name"];
						// The space is always inserted. A contact with only the last name "Smith"
						// gives " Smith".
						ContactName = First + " " + Last;
					}
					long Location_ID = dr.IsNull("Customer Locations ID")?0:(long) dr["Customer Locations ID"];
					DataRow findLocation = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(Location_ID);
					string Location = findLocation == null?"":(string) findLocation["Name"];
					// Importance and Status are cast without a null check, so both must hold
					// values on every logged case.
					int Importance = (int) dr["Importance"];
					long Cycle_Type_ID = dr.IsNull("Case Cycle Types ID")?0:(long) dr["Case Cycle Types ID"];
					DataRow findCycle_Type = m_dataSetHolder.dataSetProspector.Tables["Case Cycle Types"].Rows.Find(Cycle_Type_ID);
					string Cycle_Type = findCycle_Type == null?"":(string) findCycle_Type["Name"];
					long Cycle_Items_ID = dr.IsNull("Case Cycle Items ID")?0:(long) dr["Case Cycle Items ID"];
					DataRow findCycle_Item = m_dataSetHolder.dataSetProspector.Tables["Case Cycle Items"].Rows.Find(Cycle_Items_ID);
					string Cycle_Item = findCycle_Item == null?"":(string) findCycle_Item["Name"];
					int Status = (int) dr["Status"];
					string Comments = dr.IsNull("Comments")?"":(string) dr["Comments"];
					string Resolution = dr.IsNull("Resolution")?"":(string) dr["Resolution"];
					drChange["Data"] = GlobalFunctions.GetCaseString(CaseReason, 
						UserName, CustomerView, CustomerName, 
						ContactName, Location, Status, 
						Importance, Cycle_Type, 
						Cycle_Item, Comments, Resolution); 
					drChange["Time Changed"] = DateTime.Now;
					m_dataSetHolder.dataSetProspector.Tables["Changes"].Rows.Add(drChange);
				}
			}
		}

	}
}
