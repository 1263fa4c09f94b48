/*
 * Synchronizes this form's local data with a web service, saves its datasets to password-zipped
 * files, and handles the main menu and view buttons. ReadFromServer packs some local tables and
 * request parameters into compressed XML and sends them with the credentials through the shared
 * client from GetWebServiceMTOM. It then merges the reply and copies its output values into the
 * settings row before refreshing captions, colors and modes. WriteXMLFiles saves each dataset
 * through WriteDataFiles, rotating a backup first for administrators. Static getters create one
 * client per service on first use and reapply timeout and proxy on every call. ManualSync rebuilds
 * the view controls after a successful sync.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Threading;
using Microsoft.Win32;
using System.Web.Services.Protocols;
using System.Security;
using System.Reflection;


namespace ProspectorOffline
{
	public partial class Prospector : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when the password is correct, the account is active and not expired,
		/// the server sends no error text, and the reply is merged and stored. Each failure path
		/// calls ReadError, restores the default cursor and returns false. Any exception in the
		/// call, decompression, merge or casts below also ends in the catch.
		/// </summary>
		public bool ReadFromServer(string UserName, string Password, bool SavePassword, bool syncOutlookCalendar, bool syncOutlookContacts, bool syncAttachments, bool RequestAll)
		{
			// Send the username, password to the web service.  We send the datatable to the server to tell him which records we have already downloaded.
			// We get a zipped dataset with the differences.
			bool Active;
			bool Expired;
			bool PasswordCorrect;
			bool ReceivedAll;
			bool ReceivedAllAttachments;
			bool ReceivedAllTranslations;
			long UTCOffsetMinutes = 0;
			int tMaxRequestLength = 0;

			// The request dataset gets a merged copy of each of Vendors, Distributors,
			// CustomerGroups and Users that exists locally; a missing table is skipped rather than
			// sent empty.
			System.Data.DataSet ds = new System.Data.DataSet();

			if (m_dataSetHolder.dataSetProspector.Tables["Vendors"] != null)
			{
				ds.Merge(m_dataSetHolder.dataSetProspector.Tables["Vendors"]);
			}

			if (m_dataSetHolder.dataSetProspector.Tables["Distributors"] != null)
			{
				ds.Merge(m_dataSetHolder.dataSetProspector.Tables["Distributors"]);
			}

			if (m_dataSetHolder.dataSetProspector.Tables["CustomerGroups"] != null)
			{
				ds.Merge(m_dataSetHolder.dataSetProspector.Tables["CustomerGroups"]);
			}
            
			if (m_dataSetHolder.dataSetProspector.Tables["Users"] != null)
			{
				ds.Merge(m_dataSetHolder.dataSetProspector.Tables["Users"]);
			}

			// Attachments are requested when RequestAll is set, or when GetSyncAttachments is
			// false and the caller asks for attachment sync. For example, RequestAll false,
			// GetSyncAttachments false and syncAttachments true gives true; if GetSyncAttachments
			// is true, the value stays false whatever syncAttachments is.
			bool Attachments = RequestAll;

			if (!Attachments && !GetSyncAttachments())
			{
                if (syncAttachments)
				{
					Attachments = true;
				}
			}

			// GetInParameters adds the request flags, the previous translation id and the stored
			// SyncID to ds, so they travel in the same XML payload as the tables.
			GetInParameters(ds, RequestAll, Attachments, GetOldTranslationID(), m_dataSetHolder.settings.SyncID);

			System.IO.StringWriter sw = new System.IO.StringWriter();
			// WriteSchema embeds column types in the XML; the reply is likewise read with
			// ReadSchema so casts on its columns match the server's types.
			ds.WriteXml(sw, XmlWriteMode.WriteSchema);

			byte[] eventBuffer = ProspectorCommon.Zip.CompressStringToBuffer(sw.ToString());
			byte[] messageBuffer;
			long OutUserID;

			// The wait cursor is set before the try, so every return path below resets Cursor to
			// Default itself.
			this.Cursor = Cursors.WaitCursor;

			try
			{
				// Passing -1 keeps it as the timeout, because the getter only replaces 0 with its
				// 90000 ms default; for a SOAP client proxy, -1 means no timeout for this call.
				ProspectorOffline.localhost.Service1Wse webService = GetWebServiceMTOM(-1, m_dataSetHolder);

				string ErrorMessage;

				// GetData returns the license id and fills the compressed reply, the user id and
				// the status flags. The checks below run in this order, so a wrong password is
				// reported before an inactive account, expiry or a server error message.
				long tServiceID = webService.GetData(UserName, Password, eventBuffer, out messageBuffer, out OutUserID, out Active, out PasswordCorrect, out Expired, out ErrorMessage);
                
				if (!PasswordCorrect)
				{
					ReadError();
					Cursor = Cursors.Default;
					Translation.Alert("The user name or password is incorrect.  Cannot access the server." , m_dataSetHolder);
					return false;
				}

				if (!Active)
				{
					ReadError();
					Cursor = Cursors.Default;
					Translation.Alert("Your user name is no longer active.  Please contact your administrator." , m_dataSetHolder);
					return false;
				}

				if (Expired)
				{
					ReadError();
					Cursor = Cursors.Default;
					Translation.Alert("Your license has expired.  Please contact Jaltelin Technology for more information." , m_dataSetHolder);
					return false;
				}

				// Any non-empty server error text is shown as it came, through MessageBox rather
				// than the translating Alert used above.
				if (ErrorMessage != "")
				{
					ReadError();
					Cursor = Cursors.Default;
					MessageBox.Show(ErrorMessage);
					return false;
				}

				System.Data.DataSet dsMessage = new System.Data.DataSet();

				// The reply is decompressed and parsed with its schema. OutParameters must exist
				// and have at least one row; a missing column or a value of another type makes a
				// cast throw, which ends in the catch.
				string returnString = ProspectorCommon.Zip.DecompressBufferToString(messageBuffer);
				System.IO.StringReader sr = new System.IO.StringReader(returnString);
				dsMessage.ReadXml(sr, XmlReadMode.ReadSchema);

				System.Data.DataRow drCust = dsMessage.Tables["OutParameters"].Rows[0];

				bool OutCustomProducts = (bool)drCust["CustomProducts"];
                bool OutCustomerService = (bool)drCust["CustomerService"];
                int OutAccountingAccess = (int)drCust["AccountingAccess"];
                long OutSalesLocationID = (long)drCust["SalesLocationID"];
				long OutTranslationID = (long)drCust["TranslationID"];
				ReceivedAll = (bool)drCust["ReceivedAll"];
				ReceivedAllAttachments = (bool)drCust["ReceivedAllAttachments"];
				ReceivedAllTranslations = (bool)drCust["ReceivedAllTranslations"];
				UTCOffsetMinutes = (long)drCust["UTCOffsetMinutes"];
				long OutSyncID = (long)drCust["OutSyncID"];

                tMaxRequestLength = (int)drCust["MaxRequestLength"];

				// Both the local and the received offsets are in minutes; GetTimeZoneOffsetMinutes
				// combines them into the single shift that MergeProspectorDataSet applies to
				// received dates.
				long ProspectorUTCOffsetMinutes = ProspectorCommon.GlobalFunctions.GetUTCOffsetMinutes();
				
				// utcOffsetMinutes is in UTC, we display in our local time zone.
				long lOffsetMinutes = ProspectorCommon.GlobalFunctions.GetTimeZoneOffsetMinutes(ProspectorUTCOffsetMinutes, UTCOffsetMinutes);

				// adjust received utc date fields to local time zone
				MergeProspectorDataSet(dsMessage, ReceivedAll, ReceivedAllAttachments, ReceivedAllTranslations, lOffsetMinutes, syncAttachments);

				// Attachment changes are fetched only after the merge, and only when the caller
				// asked for attachment sync.
				if (syncAttachments )
				{
					ReadAttachmentChangesFromServer();
				}

				// The reply must carry a Custom table; its first row, if any, supplies colors and
				// column layouts below.
				System.Data.DataTable dtCustom = dsMessage.Tables["Custom"];
				
				// sr1 is the live settings row; all assignments below are committed together by
				// AcceptChanges.
				StoredSettings.settingsRow sr1 = m_dataSetHolder.settings;
				// Storing OutSyncID here means the next request built by GetInParameters sends it
				// back.
				sr1.SyncID = OutSyncID;
				sr1.UserID = OutUserID;
				sr1.LicenseID = tServiceID;
				sr1.CustomProducts = OutCustomProducts;
				sr1.OutlookCalendar = syncOutlookCalendar;
				sr1.OutlookContacts = syncOutlookContacts;
				sr1.Attachments = syncAttachments;

				sr1.Version = System.Windows.Forms.Application.ProductVersion;

                // Licenses must hold a row keyed by the returned license id. Find returns null
                // when none matches, and the indexer then throws, so control goes to the catch
                // even though the server call itself succeeded.
                System.Data.DataRow drServices = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(tServiceID) ;

				sr1.ContactsOnly = (bool) drServices["ContactsOnly"];
                sr1.LinkAvailable = (bool)drServices["LinkAvailable"];
				sr1.Accounting = (bool) drServices["Accounting"]; 
				sr1.CustomerService = OutCustomerService;
				sr1.AccountingAccess = OutAccountingAccess;
				sr1.SalesLocationsID = OutSalesLocationID;

				sr1.TranslationID = OutTranslationID;

				sr1.MaxRequestLength = tMaxRequestLength;

				sr1.SavePassword = SavePassword;
				// The encryption key joins the trimmed, lower-cased user name with passwordConst,
				// so "Ann " and "ann" produce the same key. The password is stored whatever
				// SavePassword is set to.
				sr1.Password = ProspectorCommon.Encryption.Encrypt(Password, UserName.Trim().ToLower() + passwordConst);

				// With no Custom row, fixed named colors and empty layout strings are stored.
				// Otherwise the color columns are cast without a null check, while each layout
				// column falls back to "" when it holds DBNull.
				if (dtCustom.Rows.Count == 0)
				{
					sr1.ColorBackHome = "Gainsboro";
					sr1.ColorBackContact = "DarkGray";
					sr1.ColorBackOrder = "SteelBlue";
					sr1.ColorBackCalendar = "Silver";
                    sr1.ColorBackCase = "LightSteelBlue";
					
                    sr1.Order_Columns = "";
                    sr1.Order_CF = "";
                    sr1.Order_CF2 = "";
                    sr1.Case_Columns = "";
                    sr1.Case_CF = "";
                    sr1.Case_CF2 = "";
					sr1.Contact_Columns = "";
					sr1.Contact_CF = "";
					sr1.Contact_CF2 = "";

					sr1.Order_Item_Columns = "";
					sr1.Order_Item_CF = "";
                    sr1.Case_Item_Columns = "";
                    sr1.Case_Item_CF = "";
				}
				else
				{
					System.Data.DataRow dr = dtCustom.Rows[0];
					sr1.ColorBackHome = (string) dr["Color Back Home"];
					sr1.ColorBackContact = (string) dr["Color Back Contact"];
					sr1.ColorBackOrder = (string) dr["Color Back Order"];
					sr1.ColorBackCalendar = (string) dr["Color Back Calendar"];
                    sr1.ColorBackCase = (string) dr["Color Back Case"];
					
					sr1.Order_Columns = dr.IsNull("Order Columns") ? "" : (string) dr["Order Columns"];
					sr1.Order_CF = dr.IsNull("Order CF") ? "" : (string) dr["Order CF"];
					sr1.Order_CF2 = dr.IsNull("Order CF2") ? "" : (string) dr["Order CF2"];
                    sr1.Case_Columns = dr.IsNull("Case Columns") ? "" : (string) dr["Case Columns"];
                    sr1.Case_CF = dr.IsNull("Case CF") ? "" : (string) dr["Case CF"];
                    sr1.Case_CF2 = dr.IsNull("Case CF2") ? "" : (string) dr["Case CF2"];
					sr1.Contact_Columns = dr.IsNull("Contact Columns") ? "" : (string) dr["Contact Columns"];
					sr1.Contact_CF = dr.IsNull("Contact CF") ? "" : (string) dr["Contact CF"];
					sr1.Contact_CF2 = dr.IsNull("Contact CF2") ? "" : (string) dr["Contact CF2"];

					sr1.Order_Item_Columns = dr.IsNull("Order Item Columns") ? "" : (string) dr["Order Item Columns"];
					sr1.Order_Item_CF = dr.IsNull("Order Item CF") ? "" : (string) dr["Order Item CF"];
                    sr1.Case_Item_Columns = dr.IsNull("Case Item Columns") ? "" : (string)dr["Case Item Columns"];
                    sr1.Case_Item_CF = dr.IsNull("Case Item CF") ? "" : (string)dr["Case Item CF"];
				}

				sr1.AcceptChanges();
                
				// Captions are reset to their base text before Translate runs, and both run after
				// the new TranslationID is stored in settings.
				ReinitializeTranslation();

				Translate();
                
				// SetColors, SetContactsOnly and SetCustomerService read the settings just
				// written, so they must come after the assignments above.
				SetColors();
				SetContactsOnly();
                SetCustomerService();

				Cursor = Cursors.Default;

				return true;
			}
			catch (Exception genEx2)
			{
				ReadError();
				Cursor = Cursors.Default;

				// The alert appends the full exception text, stack trace included, to the message.
				Translation.Alert("You are not connected to the server. " + genEx2.ToString(), m_dataSetHolder);
				return false;
			}			
		}


		/// <summary>
		/// Maps each stored color name to one view button, passing the system Control color to
		/// NameToColor as the fallback. An exception is swallowed, so if one button throws, that
		/// button and the ones after it keep their previous colors.
		/// </summary>
		private void SetColors()
		{
			try
			{
				System.Drawing.Color toolControl = System.Drawing.Color.FromKnownColor(KnownColor.Control); 

				button2.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackContact , toolControl);
				button1.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackOrder , toolControl);
				button6.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackCase , toolControl);
				button4.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackCalendar, toolControl);
				button5.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackHome, toolControl);

			}
			catch
			{

			}			
		}


		/// <summary>
		/// Setting RemotingFormat to Binary makes the DataSet serialize its contents in binary form
		/// rather than XML within the BinaryFormatter stream. The bytes are zipped as entry
		/// FileName into dataPath + FileName + ".zip"; for example, "prospector.dat" becomes
		/// prospector.dat.zip, which matches the names CreateBackup checks. The zip password is the
		/// given Password with dataFileConst appended.
		/// </summary>
		private void WriteDataFiles(string dataPath, string FileName , DataSet ds, string Password)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			ds.RemotingFormat = SerializationFormat.Binary;

			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			formatter.Serialize(stream, ds);
			byte[] data = stream.ToArray();
			
			stream.Close();

			ProspectorCommon.Zip zip = new ProspectorCommon.Zip();

			zip.CreateZipFromBuffer(FileName, dataPath + FileName + ".zip", data, 5, Password + dataFileConst);
		}


		/// <summary>
		/// Saves only the web sync settings dataset. The data folder under the startup path is
		/// created if needed, and the trailing backslash lets WriteDataFiles append file names
		/// directly.
		/// </summary>
		public void WriteXMLWebSyncSettings()
		{
			string dataPath = System.Windows.Forms.Application.StartupPath + "\\data";
			
			if (!Directory.Exists(dataPath))
			{
				Directory.CreateDirectory(dataPath);	
			}

			dataPath += @"\";

			WriteDataFiles(dataPath, webSyncSettingsXML, webSyncSettingsDataSet, m_dataSetHolder.settings.Password);
		}


		/// <summary>
		/// Backs up only when all eight data zips exist; if any is missing, it returns without
		/// writing. A slot is chosen by scanning Backup1 to Backup5 for the first one that is
		/// missing or was last accessed today. For example, if Backup1 to Backup3 are from earlier
		/// days and Backup4 is missing, Backup4 is used. The check uses last access time, not write
		/// time.
		/// </summary>
		private void CreateBackup(string dataPath)
		{
			String[] dataFiles = new String[8];
			
			dataFiles[0] = dataPath + "entryID.dat.zip";
			dataFiles[1] = dataPath + "photos.dat.zip";
			dataFiles[2] = dataPath + "addinRegistrations.dat.zip";
			dataFiles[3] = dataPath + "webSyncSettings.dat.zip";
			dataFiles[4] = dataPath + "webSyncMapping.dat.zip";
			dataFiles[5] = dataPath + "prospector.dat.zip";
			dataFiles[6] = dataPath + "qualaDor.xml.zip";
			dataFiles[7] = dataPath + "storedSettings.xml.zip";

			foreach (String str1 in dataFiles)
			{
				if (!File.Exists(str1))
				{
					return;
				}
			}

			String[] backupFiles = new String[5];
			
			backupFiles[0] = dataPath + @"Backup1.zip";
			backupFiles[1] = dataPath +  @"Backup2.zip";
			backupFiles[2] = dataPath + @"Backup3.zip";
			backupFiles[3] = dataPath + @"Backup4.zip";
			backupFiles[4] = dataPath + @"Backup5.zip";

			String BackupFileName = "";
			
			foreach (String str1 in backupFiles)
			{
				if (File.Exists(str1))
				{
					if (File.GetLastAccessTime(str1).Date == System.DateTime.Today)
					{
						BackupFileName = str1;
						break;
					}
				}
				else
				{
					BackupFileName = str1;
					break;
				}
			}

			// All five slots exist and none was accessed today: each file shifts down one slot (2
			// to 1 through 5 to 4), overwriting the older one. Backup5 is then deleted and reused.
			// A copy error is ignored and the backup still goes to Backup5.
			if (BackupFileName == "")
			{
				try
				{
					File.Copy(backupFiles[1], backupFiles[0], true);
					File.Copy(backupFiles[2], backupFiles[1], true);
					File.Copy(backupFiles[3], backupFiles[2], true);
					File.Copy(backupFiles[4], backupFiles[3], true);
					File.Delete(backupFiles[4]);
				}
				catch
				{
				}

				BackupFileName = backupFiles[4];
			}

			ProspectorCommon.Zip zip = new ProspectorCommon.Zip();

			zip.CreateZipFileMultiple(dataFiles, BackupFileName, 1, "");
		}


		/// <summary>
		/// For administrators, the backup is made before the datasets are written, so it holds the
		/// files from the previous save.
		/// </summary>
		public void WriteXMLFiles()
		{
			Cursor = Cursors.WaitCursor;

			string dataPath = System.Windows.Forms.Application.StartupPath + "\\data";
			
			if (!Directory.Exists(dataPath))
			{
				Directory.CreateDirectory(dataPath);	
			}

			dataPath += @"\";

			if (m_dataSetHolder.qualaDor.UserType == (int) ProspectorCommon.UserTypeEnum.Administrator)
			{
				CreateBackup(dataPath);
			}

			// Each dataset except stored settings is zipped with the settings password plus
			// dataFileConst.
			WriteDataFiles(dataPath, entryIDXML, dataSetEntryID, m_dataSetHolder.settings.Password);
			WriteDataFiles(dataPath, photosXML, dataSetPhotos, m_dataSetHolder.settings.Password);
			WriteDataFiles(dataPath, addinRegistrationsXML, dataSetAddinRegistrations, m_dataSetHolder.settings.Password);
			WriteDataFiles(dataPath, webSyncSettingsXML, webSyncSettingsDataSet, m_dataSetHolder.settings.Password);
			WriteDataFiles(dataPath, webSyncMappingXML, webSyncMappingDataSet, m_dataSetHolder.settings.Password);

			WriteDataFiles(dataPath, prospectorFileXML, dataSetProspector, m_dataSetHolder.settings.Password);
			WriteDataFiles(dataPath, qualaDorFileXML, qualaDorDS1, m_dataSetHolder.settings.Password);

			// Stored settings are zipped with only dataFileConst as the password, unlike the
			// datasets above.
			WriteDataFiles(dataPath, storedSettingsFileXML, storedSettings1, "");

			Cursor = Cursors.Default;
		}


		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Unless TerminateApp is set, an exit sync runs first; if it fails, the close is cancelled
		/// and the form stays open with its handlers and Outlook objects untouched.
		/// </summary>
		private void Prospector_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!TerminateApp)
			{
				if (!Sync(false, Login.LoginType.Exit))
				{
					e.Cancel = true;
					return;
				}
			}

			// Removing with new delegate instances works because delegate equality compares target
			// and method, so these detach the handlers added with the same methods.
			Application.Idle -= new System.EventHandler(ProcessInternalMessages);
			Application.Idle -= new System.EventHandler(this.CheckTerminate);
			Application.Idle -= new System.EventHandler(CheckSendReceiveComplete);

			this.emailControl1.CloseOutlookObjects();

			GlobalFunctions.CloseOutlookObjects();
			contactGUI1.CloseKryptonObjects();

			frmMain1.Visible = false;

			this.emailControl1.ReleaseBrowser();
			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			ShowContacts();
		}

		/// <summary>
		/// The contacts control refreshes through its own ShowControl before ShowControl switches
		/// the visible view.
		/// </summary>
		private void ShowContacts()
		{
			contactGUI1.ShowControl();
			ShowControl(ProspectorControlType.Contacts);
		}


		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			// The About dialog receives button3's image as well as the data holder.
			About myabout = new About(m_dataSetHolder, button3.Image);
            myabout.ShowDialog();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			ViewCalendar();
		}

		/// <summary>
		/// The calendar control refreshes itself before the view switches to it.
		/// </summary>
		private void ViewCalendar()
		{
			octopusCalendar1.ShowControl();
			ShowControl(ProspectorControlType.OctopusCalendar);
		}

		private void menuItem9_Click_1(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form f = new Documents(m_dataSetHolder);
			f.ShowDialog();
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
            cases1.ShowControl();
            ShowControl(ProspectorControlType.Cases);
		}

		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			// After the import dialog closes, RefreshScreen reloads the current view so imported
			// rows appear.
			DataImports dataImports1 = new DataImports(m_dataSetHolder);
			dataImports1.ShowDialog();
			RefreshScreen();
		}


		private static WebProxy GetWebProxy(string url, string ProxyServerAddressSecure, string ProxyServerAddress)
		{
			try
			{
				WebProxy wp;

				if (url.TrimStart().ToLower().StartsWith("https"))
				{
					if (ProxyServerAddressSecure.Trim() != "")
					{
						wp = new WebProxy(ProxyServerAddressSecure);
					}
					else
					{
						wp = new WebProxy(ProxyServerAddress);
					}
				}
				else
				{
					wp = new WebProxy(ProxyServerAddress);
				}
				
				wp.BypassProxyOnLocal = true;
				wp.Credentials = CredentialCache.DefaultCredentials;
				return wp;
			}
			catch
			{
			}
			
			return null;  // no proxy
		}

		/// <summary>
		/// The client is stored in static m_svc and built once, so OfflineURL is read only at
		/// creation; later URL changes in settings do not reach an existing client. Timeout and
		/// proxy are reapplied on every call, with 0 meaning the 90000 ms default.
		/// </summary>
		internal static localhost.Service1Wse GetWebServiceMTOM(int timeout, dataSetHolderType dataSetHolder)
		{
		    if (m_svc == null)
		    {
		        m_svc = new localhost.Service1Wse();
                if (dataSetHolder.settings.OfflineURL != "")
                {
                    m_svc.Url = dataSetHolder.settings.OfflineURL;
                }
			    m_svc.RequireMtom = true;
		    }

            if (timeout != 0)
            {
                m_svc.Timeout = timeout;
            }
            else
            {
                m_svc.Timeout = 90000;
            }

			if (dataSetHolder.settings.ProxyServer)
			{
				m_svc.Proxy = GetWebProxy(m_svc.Url, dataSetHolder.settings.ProxyServerAddressSecure, dataSetHolder.settings.ProxyServerAddress);
			}
			else
			{
				m_svc.Proxy = null;
			}

			return m_svc;
		}
        
		/// <summary>
		/// Unlike the other getters, this one sets the URL on every call, so one shared client can
		/// be pointed at different attachment servers.
		/// </summary>
		internal static localhost1.AttachmentServerWse GetWebService1(int timeout, string url, dataSetHolderType dataSetHolder)
		{
			if (m_svc1 == null)
			{
				m_svc1 = new localhost1.AttachmentServerWse();
				m_svc1.RequireMtom = true;
			}

			m_svc1.Url = url;

			if (timeout != 0)
			{
				m_svc1.Timeout = timeout;
			}
			else
			{
				m_svc1.Timeout = 90000;
			}

			if (dataSetHolder.settings.ProxyServer)
			{
				m_svc1.Proxy = GetWebProxy(m_svc1.Url, dataSetHolder.settings.ProxyServerAddressSecure, dataSetHolder.settings.ProxyServerAddress);
			}
			else
			{
				m_svc1.Proxy = null;
			}

			return m_svc1;
		}

		/// <summary>
		/// The URL comes from m_QualaDorURL, applied only when the client is first created and the
		/// value is non-empty.
		/// </summary>
		internal static localhost2.Service1Wse GetWebService2(int timeout, dataSetHolderType dataSetHolder)
		{
			if (m_svc2 == null)
			{
				m_svc2 = new localhost2.Service1Wse();
                if (m_QualaDorURL != "")
                {
                    m_svc2.Url = m_QualaDorURL;
                }
				m_svc2.RequireMtom = true;
			}

			if (timeout != 0)
			{
				m_svc2.Timeout = timeout;
			}
			else
			{
				m_svc2.Timeout = 90000;
			}

			if (dataSetHolder.settings.ProxyServer)
			{
				m_svc2.Proxy = GetWebProxy(m_svc2.Url, dataSetHolder.settings.ProxyServerAddressSecure, dataSetHolder.settings.ProxyServerAddress);
			}
			else
			{
				m_svc2.Proxy = null;
			}

			return m_svc2;
		}

		/// <summary>
		/// This getter takes the proxy settings as arguments instead of reading them from a
		/// settings holder, so it can be called without one.
		/// </summary>
		internal static localhost3.Service1Wse GetWebService3(int timeout, bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress)
		{
			if (m_svc3 == null)
			{
				m_svc3 = new localhost3.Service1Wse();
                if (m_WebMailServicesURL != "")
                {
                    m_svc3.Url = m_WebMailServicesURL;
                }
				m_svc3.RequireMtom = true;
			}

			if (timeout != 0)
			{
				m_svc3.Timeout = timeout;
			}
			else
			{
				m_svc3.Timeout = 90000;
			}

			if (ProxyServer)
			{
				m_svc3.Proxy = GetWebProxy(m_svc3.Url, ProxyServerAddressSecure, ProxyServerAddress);
			}
			else
			{
				m_svc3.Proxy = null;
			}

			return m_svc3;
		}

		/// <summary>
		/// Creates or reconfigures m_svc4 on the calling thread; GetWebService4 falls back to it
		/// when no client is available from the background start.
		/// </summary>
		internal static localhost4.Service1Wse GetWebService4Async(int timeout, bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress)
		{
			if (m_svc4 == null)
			{
				m_svc4 = new localhost4.Service1Wse();
                if (m_ProspectorAddinServerURL != "")
                {
                    m_svc4.Url = m_ProspectorAddinServerURL;
                }
				m_svc4.RequireMtom = true;
			}

			if (timeout != 0)
			{
				m_svc4.Timeout = timeout;
			}
			else
			{
				m_svc4.Timeout = 90000;
			}

			if (ProxyServer)
			{
				m_svc4.Proxy = GetWebProxy(m_svc4.Url, ProxyServerAddressSecure, ProxyServerAddress);
			}
			else
			{
				m_svc4.Proxy = null;
			}

			return m_svc4;
		}

		/// <summary>
		/// If a background start is still pending, this polls in a tight loop for up to 4000 ms and
		/// takes the client from EndInvoke if it finishes in time. EndInvoke is reached only when
		/// that wait loop ran. If m_svc4 is still null, or anything throws, the client is built
		/// directly. A client taken from EndInvoke is returned without applying this call's timeout
		/// or proxy arguments.
		/// </summary>
		internal static localhost4.Service1Wse GetWebService4(int timeout, bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress)
		{
			// Wait no more than 4 seconds, for the server to respond.
			try
			{
				if (m_asyncService4 != null)
				{
					if (!m_asyncService4.IsCompleted)
					{
						Stopwatch watch = new Stopwatch();
						watch.Start();

						do
						{
						} while (watch.ElapsedMilliseconds < 4000 && !m_asyncService4.IsCompleted);

						if (m_asyncService4.IsCompleted)
						{
							m_svc4 = _dlg_Service4Async.EndInvoke(m_asyncService4);
						}
					}
				}

				if (m_svc4 == null)
				{
					return GetWebService4Async(timeout, ProxyServer, ProxyServerAddressSecure, ProxyServerAddress);
				}
				else
				{
				    return m_svc4;
				}
			}
			catch
			{
				return GetWebService4Async(timeout, ProxyServer, ProxyServerAddressSecure, ProxyServerAddress);
			}
		}

		/// <summary>
		/// A pending background load is completed with EndInvoke, which blocks until it finishes,
		/// and the handle is cleared. Every later call then loads again through WebSyncComponent
		/// instead of returning the stored m_octopusAssembly.
		/// </summary>
		internal static Assembly GetOctopusAssembly(bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress)
		{
			if (m_asyncOctopusAssembly != null)
			{
				m_octopusAssembly = _dlg_octopusAssembly.EndInvoke(m_asyncOctopusAssembly);
				m_asyncOctopusAssembly = null;
			}
			else
			{
				m_octopusAssembly = WebSyncComponent.GetOctopusAssembly(ProxyServer, ProxyServerAddressSecure, ProxyServerAddress);
			}

			return m_octopusAssembly;
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
            ViewToday();
		}

		private void ViewToday()
		{
			ShowControl(ProspectorControlType.CalTasks);
			calTasks1.ShowControl();
		}

		/// <summary>
		/// Calls ShowControl on the control for the current selection, then reshows that view;
		/// Browser has no control to refresh. After ManualSync replaces controls, this reaches the
		/// new instances through the reassigned fields.
		/// </summary>
		private void RefreshScreen()
		{
			switch (m_SelectedControl)
			{
				case ProspectorControlType.Home:
					qualaDor1.ShowControl();
					break;
				case ProspectorControlType.CalTasks:
					calTasks1.ShowControl();
					break;
				case ProspectorControlType.Opportunities:
					prospectsForm1.ShowControl();
					break;
				case ProspectorControlType.Cases:
					cases1.ShowControl();
					break;
				case ProspectorControlType.Contacts:
					contactGUI1.ShowControl();
					break;
				case ProspectorControlType.Email:
					emailControl1.ShowControl();
					break;
				case ProspectorControlType.OctopusCalendar:
					octopusCalendar1.ShowControl();
					break;
				case ProspectorControlType.Browser:
					break;
			}

			ShowControl(m_SelectedControl);
		}


		/// <summary>
		/// Sets every caption to its base text so Translate can start from them. Site users see
		/// "Home" and others "Network". OS major versions below 6 label the mail item "Outlook
		/// Express", later ones "Windows Mail".
		/// </summary>
		private void ReinitializeTranslation()
		{
			fileToolStripMenuItem.Text = "&File";

			restoreBackupToolStripMenuItem.Text = "Restore Backup";
			exitToolStripMenuItem.Text = "Exit";

			if (m_dataSetHolder.qualaDor.UserType == (int) ProspectorCommon.UserTypeEnum.Site)
			{
				homeToolStripMenuItem.Text = "Home";
			}
			else
			{
				homeToolStripMenuItem.Text = "Network";
			}

			emailToolStripMenuItem.Text = "Email/Chat";

			todayToolStripMenuItem.Text= "Today";
			accountsToolStripMenuItem.Text = "Accounts";
			interactionsToolStripMenuItem.Text = "Interactions";
			attachmentsToolStripMenuItem.Text = "Attachments";
			emailsToolStripMenuItem.Text = "Emails";
			productsToolStripMenuItem.Text = "Products";

			actionsToolStripMenuItem.Text = "&Actions";

			contactsToolStripMenuItem.Text = "Address Book";
			opportunitiesToolStripMenuItem.Text = "Opportunities";
            casesToolStripMenuItem.Text = "Cases";
			calendarToolStripMenuItem.Text = "Calendar";

			syncToolStripMenuItem.Text = "Sync";

			documentsToolStripMenuItem.Text = "&Documents";
            toolStripMenuItem2.Text = "Import Data";

			outlookToolStripMenuItem.Text = "Outlook";
		

			if (System.Environment.OSVersion.Version.Major < 6)
			{
				outlookExpressToolStripMenuItem.Text = "Outlook Express";
			}
			else
			{
				outlookExpressToolStripMenuItem.Text = "Windows Mail";
			}
					
			webMailToolStripMenuItem.Text = "WebMail";
			excelToolStripMenuItem.Text = "Excel";
			casesToolStripMenuItem.Text = "Cases";

			helpToolStripMenuItem.Text = "&Help";
			aboutToolStripMenuItem.Text = "About";
			helpToolStripMenuItem1.Text = "Help";

			servicesToolStripMenuItem.Text = "Services";
			setupServicesToolStripMenuItem.Text = "Setup Services";

			updateProfileToolStripMenuItem.Text = "Invite";
			getBirthdaysToolStripMenuItem.Text = "Get Birthdays";

			// Home icons.
			label1.Text = "Opportunities";
			label2.Text = "Address Book";

			if (m_dataSetHolder.qualaDor.UserType == (int) ProspectorCommon.UserTypeEnum.Site)
			{
				label3.Text = "Home";
			}
			else
			{
				label3.Text = "Network";
			}
				
			label4.Text = "Today";
			label8.Text = "Cases";
			label6.Text = "Calendar";
			label5.Text = "Email/Chat";
		}

		/// <summary>
		/// Copies the layout, name, tab order and visibility so a replacement control takes the old
		/// one's place in the panel.
		/// </summary>
		private void CopyControlParameters(System.Windows.Forms.UserControl oldControl, System.Windows.Forms.UserControl newControl)
		{
			newControl.Dock = oldControl.Dock;
			newControl.Location = new Point(oldControl.Location.X, oldControl.Location.Y);
			newControl.Name = oldControl.Name;
			newControl.Size = new Size(oldControl.Size.Width, oldControl.Size.Height);
			newControl.TabIndex = oldControl.TabIndex;
			newControl.Visible = oldControl.Visible;
		}

		/// <summary>
		/// After a successful sync, each of the five data views is hidden, removed from Panel2,
		/// replaced by a new instance with copied layout, disposed, and the new one added. Layout
		/// is copied before Dispose, so it is read from a live control. The field is reassigned
		/// before RefreshScreen, so the refresh shows the new instance. emailControl1 and qualaDor1
		/// are kept.
		/// </summary>
		private void ManualSync()
		{
			if (Sync(false, Login.LoginType.Manual))
			{
				// Recreate the controls underneath so the new data will show.
				this.octopusCalendar1.Hide();
				this.splitContainer1.Panel2.Controls.Remove(octopusCalendar1);
				OctopusCalendar OctopusCalendar1 = new OctopusCalendar();

				CopyControlParameters(octopusCalendar1, OctopusCalendar1);
				this.octopusCalendar1.Dispose();
				this.octopusCalendar1 = OctopusCalendar1;
				this.splitContainer1.Panel2.Controls.Add(octopusCalendar1);

				this.contactGUI1.Hide();
				this.splitContainer1.Panel2.Controls.Remove(contactGUI1);
				ContactGUI ContactGUI1 = new ContactGUI();

				CopyControlParameters(contactGUI1, ContactGUI1);
				this.contactGUI1.Dispose();
				this.contactGUI1 = ContactGUI1;
				this.splitContainer1.Panel2.Controls.Add(contactGUI1);

				this.calTasks1.Hide();
				this.splitContainer1.Panel2.Controls.Remove(calTasks1);
				CalTasks CalTasks1 = new CalTasks();

				CopyControlParameters(calTasks1, CalTasks1);
				this.calTasks1.Dispose();
				this.calTasks1 = CalTasks1;
				this.splitContainer1.Panel2.Controls.Add(calTasks1);
                
				this.prospectsForm1.Hide();
				this.splitContainer1.Panel2.Controls.Remove(prospectsForm1);
				ProspectsForm Prospects1 = new ProspectsForm();

				CopyControlParameters(prospectsForm1, Prospects1);
				this.prospectsForm1.Dispose();
				this.prospectsForm1 = Prospects1;
				this.splitContainer1.Panel2.Controls.Add(this.prospectsForm1);
                
				this.cases1.Hide();
				this.splitContainer1.Panel2.Controls.Remove(cases1);
				Cases Cases1 = new Cases();

				CopyControlParameters(cases1, Cases1);
				this.cases1.Dispose();
				this.cases1 = Cases1;
				this.splitContainer1.Panel2.Controls.Add(this.cases1);
                
				RefreshScreen();
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			ManualSync();
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			ViewEmail();
		}

		private void ViewEmail()
		{
			emailControl1.ShowControl();
			ShowControl(ProspectorControlType.Email);
		}

		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the license, user and custom-products values from settings, and the
			// data holder by ref.
			Companies companies1 = new Companies(m_dataSetHolder.settings.LicenseID, m_dataSetHolder.settings.UserID, m_dataSetHolder.settings.CustomProducts, ref m_dataSetHolder);
			companies1.ShowDialog();
		}

		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			MasterInteractions ic = new MasterInteractions(ref m_dataSetHolder);
			ic.ShowDialog();
		}

		private void menuItem22_Click(object sender, System.EventArgs e)
		{
			AttachmentSearch attachmentSearch1 = new AttachmentSearch(m_dataSetHolder);
			attachmentSearch1.ShowDialog();
			
		}

		private void menuItem23_Click(object sender, System.EventArgs e)
		{
			EmailSearch emailSearch1 = new EmailSearch(m_dataSetHolder);
			emailSearch1.ShowDialog();
		}

		private void menuItem24_Click(object sender, System.EventArgs e)
		{
			AddProduct addProduct = new AddProduct(0, m_dataSetHolder.settings.LicenseID , m_dataSetHolder);
			addProduct.ShowDialog();
		}

		/// <summary>
		/// The first focus clears the box once, tracked by searchInit; later focuses only select
		/// the text. Clearing AcceptButton stops Enter in the box from pressing the form's accept
		/// button.
		/// </summary>
		private void toolStripTextBox1_Enter(object sender, System.EventArgs e)
		{
			if (!this.searchInit)
			{
				this.toolStripTextBox1.Clear();
				this.searchInit = true;
			}
			this.toolStripTextBox1.SelectAll();
			
			AcceptButton = null;
		}

		private void toolStripTextBox1_Leave(object sender, System.EventArgs e)
		{
			this.shouldSelect = true;
		}

	}
}
