/*
 * Main window and entry point of the offline client; depending on the first command-line argument
 * it starts the window, asks a running copy to sync, or attaches an email. The constructor starts
 * a server redirect lookup on a worker thread, and meanwhile shows the splash screen, builds the
 * controls, gathers the data sets into m_dataSetHolder, reads local settings and may load an
 * external email client by reflection. Only after that does it wait for the lookup. Other
 * instances talk to a running copy through WM_COPYDATA: WndProc only sets flags, and
 * ProcessInternalMessages acts on them later. Version checks compare dotted version strings from
 * the server with Application.ProductVersion.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;

namespace ProspectorOffline
{
	public partial class Prospector : System.Windows.Forms.Form
	{
		internal const string passwordConst = "PASSWORD_PLACEHOLDER";
		internal const string dataFileConst = "DATA_FILE_KEY_PLACEHOLDER";
		private const string entryIDXML = "entryID.dat";
		private const string prospectorFileXML = "prospector.dat";
		private const string prospectorFileXSD = "prospector.xsd";
		private const string storedSettingsFileXML = "storedSettings.xml";
		private const string qualaDorFileXML = "qualaDor.xml";
		private const string photosXML = "photos.dat";
		private const string webSyncSettingsXML = "webSyncSettings.dat";
		private const string webSyncMappingXML = "webSyncMapping.dat";
		private const string addinRegistrationsXML = "addinRegistrations.dat";
		private static System.Reflection.Assembly m_octopusAssembly = null;
		private static IAsyncResult m_asyncService4 = null;
		private static IAsyncResult m_asyncOctopusAssembly = null;
		/// <summary>
		/// Filled, together with m_OCUpgradeURL and the other URL fields, by GetRedirects in
		/// InitQualaDorProxy2, which runs on a worker thread.
		/// </summary>
		internal static string m_QualaDorHomeURL;
		private static string m_OCVersion;
		private static string m_OCUpgradeURL;

		private SetSyncWindowLabelDelegate _dlg_SetSWLabel;
		private SetSafeSyncWindowLabelDelegate _dlg_SetSafeSWLabel;
		private WebDataAsyncFetchDelegate _dlg_WebDataAsyncFetch;
		private WebDataAsyncUpdateDelegate _dlg_WebDataAsyncUpdate;
		private OutlookDataAsyncDelegate _dlg_OutlookDataAsyncFetch;
		/// <summary>
		/// Handles from BeginInvoke calls; whoever calls EndInvoke on them needs them to collect
		/// the result.
		/// </summary>
		private IAsyncResult m_asyncWebDataFetch;
		private IAsyncResult m_asyncOutlookDataFetch;
		private SplashForm splashForm;
		private System.Windows.Forms.MainMenu mainMenu1;
		ProspectorControlType m_SelectedControl;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by WndProc when another instance sends a request and cleared by
		/// ProcessInternalMessages before it acts, so each request is handled once;
		/// m_MessageAttachText carries the text sent with an attach request.
		/// </summary>
		private bool m_MessageSync;
		private bool m_MessageAttach;
		private string m_MessageAttachText;

		/// <summary>
		/// Set when the user accepts an upgrade; CheckTerminate closes the form once it sees the
		/// flag.
		/// </summary>
		public bool TerminateApp = false;
		/// <summary>
		/// Bundles the form's data sets so AddEmail, Translation.Confirmation and the external
		/// email client can be handed one object instead of each set separately.
		/// </summary>
		public Prospector.dataSetHolderType m_dataSetHolder;
		private StoredSettings storedSettings1;

		private System.Data.DataSet dataSetEntryID;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataTable dataTable2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataTable dataTable3;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataTable dataTable4;
		private System.Data.DataColumn dataColumn7;
		private CalTasks calTasks1;
		private ContactGUI contactGUI1;
		private ProspectsForm prospectsForm1;
		private Cases cases1;
		private EmailControl emailControl1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Button button7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Data.DataSet dataSetProspector;
		private OctopusCalendar octopusCalendar1;
		private QualaDor qualaDor1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem emailToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem todayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contactsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opportunitiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem casesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem calendarToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem accountsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem interactionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem attachmentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem emailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem productsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem documentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Data.DataColumn dataColumn8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem updateProfileToolStripMenuItem;
		private System.Data.DataSet dataSetPhotos;
		private System.Data.DataTable dataTable5;
		private System.Data.DataColumn dataColumn9;
		private System.Data.DataColumn dataColumn10;
		private System.Data.DataColumn dataColumn12;
		private System.Data.DataColumn dataColumn13;
		private WebSyncSettingsDataSet webSyncSettingsDataSet;
		private WebSyncMappingDataSet webSyncMappingDataSet;
		private System.Windows.Forms.ToolStripMenuItem outlookExpressToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem webMailToolStripMenuItem;
		private QualaDorDS qualaDorDS1;
		private System.Data.DataColumn dataColumn11;
		private System.Data.DataSet dataSetAddinRegistrations;
		private System.Data.DataTable dataTable6;
		private System.Data.DataColumn dataColumn14;
		private System.Data.DataColumn dataColumn15;
		private System.Data.DataColumn dataColumn16;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem outlookToolStripMenuItem;
		private ToolStripMenuItem excelToolStripMenuItem;
		private ToolStripMenuItem casesToolStripMenuItem1;
		private csExWBControl.frmMain frmMain1;
		private bool m_initSuccess;
		private Prospector.InitOCProxy2Delegate _dlg_InitOCProxy2Delegate;
		private IAsyncResult m_asyncInitOCProxy2;
		private ToolStripMenuItem servicesToolStripMenuItem;
		private ToolStripMenuItem setupServicesToolStripMenuItem;
		private ToolStripMenuItem getBirthdaysToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private ToolStripMenuItem restoreBackupToolStripMenuItem;
		private ToolStripMenuItem changePasswordToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private bool searchInit = false;
		bool m_initBrowser;

		private ArrayList m_asyncResultHolder = new ArrayList();

		bool shouldSelect = true;

		/// <summary>
		/// Runs on a thread-pool thread through the delegate started in the constructor, so it
		/// writes the static URL fields off the UI thread; it returns the proxy whether or not the
		/// redirect call succeeded.
		/// </summary>
		private localhost2.Service1Wse InitQualaDorProxy2()
		{
			localhost2.Service1Wse svc = new localhost2.Service1Wse();
			// The network server names the addresses of the other services and pages. Without an
			// answer they stay as they are and the proxies keep the URLs of the settings.
			try
			{
				svc.GetRedirects(out m_QualaDorHomeURL, out m_QualaDorURL, out m_WebMailServicesURL, out m_ProspectorAddinServerURL, out m_OCUpgradeURL, out m_SecurityQuestionURL);
				// Reached only when GetRedirects returned, so the proxy is pointed at the
				// redirected address only when the server answered.
				svc.Url = m_QualaDorURL;
			}
			catch
			{
			}
			return svc;
		}

		public Prospector()
		{
			//
			// Required for Windows Form Designer support
			//

			this._dlg_InitOCProxy2Delegate = new Prospector.InitOCProxy2Delegate(this.InitQualaDorProxy2);
			// Starts the network lookup first so its wait overlaps the splash screen, control
			// setup and local file reads; the result is collected by EndInvoke further down.
			this.m_asyncInitOCProxy2 = this._dlg_InitOCProxy2Delegate.BeginInvoke( null, null);

			// The splash screen is created before InitializeComponent, so it is already showing
			// while the controls and data files load.
			this.LoadSplashScreen();
			InitializeComponent();
			// Walks the whole control tree that InitializeComponent just built, so it must come
			// after that call.
			SetCommonDisplayProperties(this);
			this.m_dataSetHolder = new dataSetHolderType();
			this.m_dataSetHolder.dataSetProspector = this.dataSetProspector;
			this.m_dataSetHolder.dataSetEntryID = this.dataSetEntryID;
			this.m_dataSetHolder.dataSetPhotos = this.dataSetPhotos;
			this.m_dataSetHolder.dataSetAddinRegistrations = this.dataSetAddinRegistrations;
			this.m_dataSetHolder.webSyncSettingsDataSet = webSyncSettingsDataSet;
			this.m_dataSetHolder.webSyncMappingDataSet = webSyncMappingDataSet;
			//Read in local data files.
			ReadStoredSettings();
			// Must run before the UserType check and LoadEmailClient, both of which read
			// m_dataSetHolder.qualaDor.
			ReadQualaDor();
			// All child views start hidden and the selection starts at Home.
			this.contactGUI1.Visible = false;
			this.calTasks1.Visible = false;
			this.prospectsForm1.Visible = false;
			this.cases1.Visible = false;
			this.emailControl1.Visible = false;
			this.octopusCalendar1.Visible = false;
			this.frmMain1.Visible = false;
			m_SelectedControl = ProspectorControlType.Home;
			this.TerminateApp = false;
			this.m_MessageAttach = false;
			this.m_MessageSync = false;
			this.m_MessageAttachText = "";
			this.m_initSuccess = false;

			// UserType 2 keeps the title set in the designer; any other value changes the title.
			if(m_dataSetHolder.qualaDor.UserType != 2)
				this.Text = "QualaDor";

			LoadEmailClient();

			// Blocks until the background lookup finishes; placed after the local setup so that
			// work is not held up by the network.
			m_svc2 = this._dlg_InitOCProxy2Delegate.EndInvoke(this.m_asyncInitOCProxy2);
			// The proxy from the lookup is switched to MTOM encoding before use.
			m_svc2.RequireMtom = true;

			_dlg_SetSWLabel = new SetSyncWindowLabelDelegate(SetSyncWindowLabel);
			_dlg_SetSafeSWLabel = new SetSafeSyncWindowLabelDelegate(SetSafeSyncWindowLabel);
		}

		/// <summary>
		/// Finds the email client's install folder through a chain of subkeys under
		/// HKEY_LOCAL_MACHINE\Software, ending at the AppPath value. Each step passes null through,
		/// so any missing key gives an empty path and a silent return.
		/// </summary>
		private void LoadEmailClient()
		{
			string appPath = String.Empty;
			string assemblyName = "OCPop3Client";
			RegistryKey Registry_Key_Config =
				Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software");

			Registry_Key_Config = Registry_Key_Config ==
					  null ? null : Registry_Key_Config.OpenSubKey("Jaltelin Technology");
			Registry_Key_Config = Registry_Key_Config ==
					  null ? null : Registry_Key_Config.OpenSubKey("OCEmailClient");
			appPath = Registry_Key_Config == null ? string.Empty :
			  (string)Registry_Key_Config.GetValue("AppPath");

			if(appPath == string.Empty)
				return;

			GetContactsDelegate d1 = new GetContactsDelegate(GetContacts);
			SetAppointmentDelegate d2 = new SetAppointmentDelegate(SetAppointment);
			GetBrowserControlDelegate d3 = new GetBrowserControlDelegate(GetBrowserControl);

			string FullTypeName = assemblyName+".Class1";
			// The path is joined without a separator, so AppPath must end with one: "C:\Client\"
			// gives "C:\Client\OCPop3Client.exe".
			Assembly assembly = Assembly.LoadFrom(appPath+assemblyName+".exe");
			object[] oReturnObjects = null;
			System.Type type = assembly.GetType(FullTypeName);
			// Class1.Run must be public and static and return an object array or null; the three
			// delegates let the client call back into this form for contacts, appointments and the
			// browser control.
			oReturnObjects = (object[])type.InvokeMember("Run",BindingFlags.InvokeMethod|BindingFlags.Public|BindingFlags.Static,null,null,new object[]{GetUserName(),GetPassword(),this.m_dataSetHolder.settings,this.m_dataSetHolder.qualaDor,this.m_dataSetHolder.dataSetProspector,this.m_dataSetHolder.settings.ProxyServer,this.m_dataSetHolder.settings.ProxyServerAddress,this.m_dataSetHolder.settings.ProxyServerAddressSecure,d1,d2,d3});
			// A null result means no client control is added and m_ocEmailClient stays as it was.
			if(oReturnObjects == null)
				return;
			// Element 0 must be a UserControl; element 1 may be null, which leaves
			// m_EmailBlastDelegate null.
			m_ocEmailClient = (UserControl) oReturnObjects[0];
			m_EmailBlastDelegate = oReturnObjects[1] == null?null:(Delegate) oReturnObjects[1];
			
		}

		private void LoadSplashScreen()
		{
			// The flag given to SplashForm is whether prospector.xsd already exists in the data
			// folder under the startup path, that is, whether local data can be read right away.
			string fileLocation = Application.StartupPath+"\\data\\";			
			bool readXML = false;

			//If file exists read local data immediately
			if (System.IO.File.Exists( fileLocation+prospectorFileXSD ))
			{
				readXML = true;
			}

			//Show a splash screen while the data gets load in
			if (readXML)
			{
				splashForm = new SplashForm(this, true);
			}
			else
			{
				splashForm = new SplashForm(this, false);
			}
			splashForm.Show();	
		}

		

		/// <summary>
		/// Recursive depth-first walk; the finally block makes sure the children are still visited
		/// when setting AutoScroll on a control throws.
		/// </summary>
		public static void SetCommonDisplayProperties(Control c)
		{
			try
			{
				if (c is ScrollableControl)
				{
					((ScrollableControl)c).AutoScroll = true;
				}			
			}
			catch // Doesn't matter if the control doesn't have it
			{
			}
			finally
			{
				foreach (Control control in c.Controls)
				{
					SetCommonDisplayProperties(control);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			try
			{
				int testOption;
				// No argument means a normal start; a non-numeric first argument makes
				// Convert.ToInt32 throw, and the outer catch shows that exception. Numbers other
				// than 0, 1 and 2 match no case, so the program exits.
				if (args.Length == 0)
					testOption = 0; //Start normally
				else
					testOption = Convert.ToInt32(args[0]);

				Application.EnableVisualStyles();
				IntPtr hWnd;
				switch (testOption)
				{
					case 0:
						// Only one window runs at a time: a running copy is brought forward
						// instead of opening a second form.
						if (AppMessenger.AppAlreadyRunning(out hWnd))
						{
							AppMessenger.ActivateApp(hWnd);
						}
						else
				Application.Run(new Prospector());
						break;
					case 1:
						if (AppMessenger.AppAlreadyRunning(out hWnd))
						{
							AppMessenger.SyncApp(hWnd);
						}
						else
						{
							// With no running copy, the form is built and LoadData is called
							// directly, without Application.Run, so it runs without a message
							// loop.
							Prospector app = new Prospector();
							app.LoadData();
						}
						break;
					case 2:
						// Mode 2 needs a second argument; without it the index exception reaches
						// the outer catch and is shown in a message box.
						string email = args[1];
						if (AppMessenger.AppAlreadyRunning(out hWnd))
						{
							AppMessenger.AttachEmailApp(hWnd, email);
						}
						else
						{
							Prospector app = new Prospector();
							if (app.LoadEmailData())
							{
								AddEmail f = new AddEmail(app.m_dataSetHolder, email, app);
								f.ShowDialog();
								// The local XML files are written only when the dialog closes with
								// OK; a cancelled dialog leaves them untouched.
								if (f.DialogResult == DialogResult.OK)
									app.WriteXMLFiles();
							}
						}
						break;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// Returns ReadData's success flag and ignores whether data was found. Any exception shows
		/// an alert and returns false, so Main skips the AddEmail dialog.
		/// </summary>
		private bool LoadEmailData()
		{
			try
			{
				bool dataFound;
				return ReadData(out dataFound);
			}
			catch
			{
				MessageBox.Show("There was an error in the offline data.  Try running a sync with the Jaltelin Prospector server.","Alert");
				return false;
			}
		}

		protected override void WndProc(ref Message m)
		{
			int wParam;
			string text;
			// ProcessWM_COPYDATA unpacks the request code into wParam and its text. Requests it
			// cannot read, and codes other than sync and attach, go on to the base window
			// procedure.
			if ((m.Msg == AppMessenger.WM_COPYDATA) && AppMessenger.ProcessWM_COPYDATA(m, out wParam, out text))
			{
				if (wParam == AppMessenger._messageSync)
				{
					m_MessageSync = true;
				}
				else if (wParam == AppMessenger._messageAttach)
				{
					m_MessageAttach = true;
					m_MessageAttachText = text;
				}
				else
					base.WndProc (ref m);
			}
			else
				base.WndProc (ref m);

		}

		/// <summary>
		/// At most one request is handled per call, and sync comes first: if both flags are set,
		/// the attach waits for the next call. Each flag is cleared before its action, so a call
		/// made during ManualSync or the modal dialog does not repeat it.
		/// </summary>
		private void ProcessInternalMessages(object sender, EventArgs args)
		{
			if (m_MessageSync)
			{
				m_MessageSync = false;
				ManualSync();
			}
			else if (m_MessageAttach)
			{
				m_MessageAttach = false;
				AddEmail f = new AddEmail(this.m_dataSetHolder, m_MessageAttachText, this);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Checks the email control's completion flag and runs its follow-up step only after a
		/// send/receive has finished.
		/// </summary>
		private void CheckSendReceiveComplete(object sender, EventArgs e)
		{
			if (emailControl1.m_SendReceiveComplete)
			{
				emailControl1.AfterSendReceive();
			}
		}

		private bool VersionNotification(string v1, string v2)
		{
			try
			{
				string[] sv1 = v1.Split(".".ToCharArray());
				string[] sv2 = v2.Split(".".ToCharArray());
				if (sv1.Length < 3 || sv2.Length < 3)
					return true;
				else if (sv1[0] == sv2[0] &&
					sv1[1] == sv2[1] &&
					sv1[2] == sv2[2])
					return false;
				return true;
			}
			catch
			{
				return true;
			}

		}

		private void CheckForUpdates(object sender, EventArgs args)
		{
			if (this.m_dataSetHolder.settings.UpgradeURL == "")
				return;
			Uri upgradeUri;
			// Only an absolute http or https address passes; anything else ends the check without
			// asking the user.
			if (!Uri.TryCreate(this.m_dataSetHolder.settings.UpgradeURL, UriKind.Absolute, out upgradeUri) ||
				(upgradeUri.Scheme != Uri.UriSchemeHttp && upgradeUri.Scheme != Uri.UriSchemeHttps))
				return;
			// The cast requires args to be an UpdateEventArgs, as UpdateVersion passes it.
			if (VersionNotification(((UpdateEventArgs)args).m_ServerVersion, Application.ProductVersion))
			{
	
				if (Translation.Confirmation("A newer version of the application is available.  Would you like to upgrade?  This will require you to relaunch the application.", m_dataSetHolder) == DialogResult.Yes)
				{		
					// Opens the address through the shell's default handler, then marks the app
					// for closing through TerminateApp.
					Process.Start(upgradeUri.AbsoluteUri);
					TerminateApp = true;
				}
			}
		}

		/// <summary>
		/// Any failure, including an unreachable server, is swallowed, so the update check fails
		/// silently. Invoke runs CheckForUpdates on the form's thread, which the message box and
		/// TerminateApp need when this method runs on another thread.
		/// </summary>
		private void UpdateVersion()
		{
			try
			{
				if (SetOfflineURL(GetUserName()))
				{
					if (m_dataSetHolder.settings.OfflineURL != "")
					{
						localhost.Service1Wse svc = GetWebServiceMTOM(0, m_dataSetHolder);
						string v = svc.ProspectorOfflineVersion();
						this.Invoke(new EventHandler(CheckForUpdates), new object[] {null, new UpdateEventArgs(v)});
					}
				}
			}
			catch
			{
			}
		}

		public void CheckTerminate(object sender, EventArgs args)
		{
			if (this.TerminateApp)
			{
				Close();
			}
		}

		#region Prospector web services

		/// <summary>
		/// Sets the URL of the current users offline webservice
		/// Returns false if the service is inaccessible
		/// </summary>
		/// <param name="UserName">Account name</param>
		public bool SetOfflineURL(string UserName)
		{
			try
			{

				
				if (this.m_dataSetHolder.settings.OfflineURL != "")
				{
					try
					{
						localhost.Service1Wse svc;
						svc = GetWebServiceMTOM(30000, m_dataSetHolder);
						if (svc.UserOnServer(UserName))
						{
							return true;
						}
					}
					catch
					{}
					m_svc = null;
					m_dataSetHolder.settings.OfflineURL = "";
				}
				localhost.Service1Wse svc2 = GetWebServiceMTOM(30000, m_dataSetHolder);
				string upgradeURL;
				m_dataSetHolder.settings.OfflineURL = svc2.OfflineURL(UserName, out upgradeURL);
				m_dataSetHolder.settings.UpgradeURL = upgradeURL;
				// Commits the new URLs in the settings table, so the row no longer shows as
				// changed.
				m_dataSetHolder.settings.AcceptChanges();
					m_svc.Url = m_dataSetHolder.settings.OfflineURL;

			}
			catch
			{
				m_svc = null;
				m_dataSetHolder.settings.OfflineURL = "";
				m_dataSetHolder.settings.UpgradeURL = "";
				m_dataSetHolder.settings.AcceptChanges();
				return false;
			}
			return true;
		}

		private bool VersionsCompatible(string v1, string v2)
		{
			try
			{
				string[] sv1 = v1.Split(".".ToCharArray());
				string[] sv2 = v2.Split(".".ToCharArray());
				if (sv1.Length < 2 || sv2.Length < 2)
					return false;
				else if (sv1[0] == sv2[0] &&
					sv1[1] == sv2[1] )
					return true;
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Any failure, including an unreachable server, reports that an update is needed, the same
		/// as a version mismatch.
		/// </summary>
		public bool NeedsUpdate()
		{
			try
			{
				localhost.Service1Wse svc = GetWebServiceMTOM(0, m_dataSetHolder);
				string v = svc.ProspectorOfflineVersion();
				string q = Application.ProductVersion;
				if (!VersionsCompatible(v, q))
				{
					return true;
				}
				return false;
			}
			catch
			{
				return true;
			}
		}
		#endregion
	}
}
