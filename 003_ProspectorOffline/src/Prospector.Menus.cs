/*
 * Menu, toolbar and add-in handlers of the main form. They open setup wizards and dialogs, drive
 * the embedded browser and show help, and all read their settings, registration row and data sets
 * from m_dataSetHolder. The Services menu works in two steps: InitAddinMenu builds one item per
 * registration row, tagged with its ID, and tsm_Click then resolves that ID. tsm_Click checks the
 * add-in file and asks the server for permission, then calls the add-in's static Run through
 * reflection. Run receives host callbacks, so the add-in can use the contact picker, appointment
 * editor and a browser form.
 */
using System;
using ProspectorOffline.Properties;
using System.Net.Security;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ProspectorOffline.localhost;
using ProspectorOffline.localhost1;
using ProspectorCommon;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Data.SqlClient;
using csExWBControl;

namespace ProspectorOffline
{
    public partial class Prospector  :  Form
    {
        #region Members

        /// <summary>
        /// Static proxy fields start null. m_svc2 is handed to the Birthdays dialog as it stands,
        /// while Online and changePassword build a fresh proxy through GetWebService2.
        /// </summary>
        private static ProspectorOffline.localhost.Service1Wse          m_svc = null;
        private static ProspectorOffline.localhost1.AttachmentServerWse m_svc1 = null;
        private static ProspectorOffline.localhost2.Service1Wse         m_svc2 = null;
        private static ProspectorOffline.localhost3.Service1Wse         m_svc3 = null;
        private static ProspectorOffline.localhost4.Service1Wse         m_svc4 = null;
        #endregion

        #region Structures

        /// <summary>
        /// Carries the server's version string to handlers of an update event.
        /// </summary>
        public class UpdateEventArgs : EventArgs
        {
            #region Members
            public string m_ServerVersion;
            #endregion

            public UpdateEventArgs        (string ServerVersion)
            {
                m_ServerVersion  = ServerVersion;
            }

        }

        /// <summary>
        /// Groups the data sets and single rows that dialogs receive as one argument. Being a
        /// struct, a copy shares the same DataSet and row objects, but reassigning a field in the
        /// copy does not reach the original.
        /// </summary>
        public struct dataSetHolderType
        {
            // DataSets
            public DataSet              dataSetProspector;
            /// <summary>
            /// Settings row read here for the proxy fields and the encrypted password.
            /// </summary>
            public StoredSettings.settingsRow               settings;
            public DataSet              dataSetEntryID;
            public QualaDorDS.QualaDorRow         qualaDor;
            public System.Data.DataTable    TranslationTable;
            public DataSet              dataSetPhotos;
            public WebSyncSettingsDataSet   webSyncSettingsDataSet;
            public WebSyncMappingDataSet    webSyncMappingDataSet;
            public DataSet              dataSetAddinRegistrations;
        }
        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Delegate shape for GetWebService4Async, so the proxy can be built through BeginInvoke
        /// with its timeout and proxy settings.
        /// </summary>
        private delegate ProspectorOffline.localhost4.Service1Wse Service4AsyncDelegate(int timeout, bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress);

        /// <summary>
        /// Created once, when the type is initialised, and shared by every instance.
        /// </summary>
        private static Service4AsyncDelegate _dlg_Service4Async = new Service4AsyncDelegate(GetWebService4Async);
        private delegate System.Reflection.Assembly OctopusAssemblyDelegate(bool ProxyServer, string ProxyServerAddressSecure, string ProxyServerAddress);
        /// <summary>
        /// Wraps WebSyncComponent.GetOctopusAssembly with the same three proxy parameters as the
        /// service delegate.
        /// </summary>
        private static OctopusAssemblyDelegate _dlg_octopusAssembly = new OctopusAssemblyDelegate(WebSyncComponent.GetOctopusAssembly);

        // Use this delegate to "get" a thread to move web data to its database
        //

        private delegate void WebDataAsyncUpdateDelegate(ref WebSyncComponent wc);

        // Use this delegate to "get" a thread to retrieve web server data
        //

        private delegate void WebDataAsyncFetchDelegate(out WebSyncComponent wc, ref WebSyncMappingDataSet webSyncMappingDataSet, ref WebSyncSettingsDataSet webSyncSettingsDataSet,
            StoredSettings storedSettingsDS, SyncWindow sw);

        // Use this delegate to "get" a thread to sync with Outlook
        //
        private delegate void OutlookDataAsyncDelegate(OutlookComponent outlookSync, Login lDlg);

        /// <summary>
        /// Takes the target window as Object plus the message text, the argument shape needed when
        /// a label update is passed through a delegate.
        /// </summary>
        private delegate void SetSyncWindowLabelDelegate(Object sw, string strMessage);

        private delegate void SetSafeSyncWindowLabelDelegate(Object sw, string strMessage);

        #endregion

        /// <summary>
        /// On Return the browser view is shown first, then the box text is concatenated directly
        /// after q= in the search URL and navigated to.
        /// </summary>
        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                BrowseWeb();

                string GoogleAddress = @"http://www.google.com/custom?domains=www.crmsite.example&q=" +
                    this.toolStripTextBox1.Text + "&sitesearch=&client=pub-YOUR_CLIENT_ID&forid=1&ie=ISO-8859-1&oe=ISO-8859-1&cof=GALT%3A%23008000%3BGL%3A1%3BDIV%3A%23336699%3BVLC%3A663399%3BAH%3Acenter%3BBGC%3AFFFFFF%3BLBGC%3A336699%3BALC%3A0000FF%3BLC%3A0000FF%3BT%3A000000%3BGFNT%3A0000FF%3BGIMP%3A0000FF%3BFORID%3A1&hl=en";
                frmMain1.Navigate(GoogleAddress);
            }

        }
        /// <summary>
        /// shouldSelect is a one-shot flag. The first mouse-up after it is set selects the whole
        /// text and clears it, so later clicks place the caret normally.
        /// </summary>
        private void toolStripTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (shouldSelect)
            {
                this.toolStripTextBox1.SelectAll();
                shouldSelect = false;
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            BrowseWeb();
            Google();
        }

        /// <summary>
        /// Loads the local GoogleSearch.htm from the application's startup folder rather than a
        /// remote page.
        /// </summary>
        private void Google()
        {
            string fpath = Application.StartupPath + "\\GoogleSearch.htm";
            frmMain1.Navigate(fpath);
        }

        /// <summary>
        /// The contact view and web mail tabs are refreshed whatever the wizard's dialog result,
        /// since they are not told what changed.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            SetupWizard sw = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.WebMail);
            sw.ShowDialog();
            RefreshContactGUI();
            this.emailControl1.RefreshWebMailTabs();
        }

        /// <summary>
        /// Safe to call before the contact control exists; it then does nothing.
        /// </summary>
        private void RefreshContactGUI()
        {
            if (contactGUI1 == null)
                return;

            contactGUI1.RefreshContactGUI();
        }

        /// <summary>
        /// Returns true only when PingServer answers true. A false ping and any exception, from
        /// building the proxy or from the call, both show the same alert and return false.
        /// </summary>
        private bool Online()
        {
            try
            {
                ProspectorOffline.localhost2.Service1Wse svc2 = GetWebService2(30000, m_dataSetHolder);
                if (svc2.PingServer())
                    return true;

                Translation.Alert("You are not connected to the server.", m_dataSetHolder);

                return false;
            }
            catch
            {
                Translation.Alert("You are not connected to the server.", m_dataSetHolder);
                return false;
            }

        }
        /// <summary>
        /// The registration check runs before Online, so an unregistered user never triggers a
        /// server ping.
        /// </summary>
        private void updateProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_dataSetHolder.qualaDor.Registered)
            {
                MessageBox.Show("You must register for QualaDor to use this function.", "Alert");
                return;
            }

            if (!Online()) return;
            SetupWizard sw = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.Network);
            sw.ShowDialog();
            RefreshContactGUI();

            this.emailControl1.RefreshWebMailTabs();
        }

        private void outlookExpressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupWizard sw = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.OutlookExpress);
            sw.ShowDialog();
            RefreshContactGUI();
            this.emailControl1.RefreshWebMailTabs();
        }

        /// <summary>
        /// If the browser is already visible the search page is reloaded. Otherwise the browser is
        /// shown, and the search page loads only the first time (m_initBrowser), so later switches
        /// keep whatever page was open.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (this.frmMain1.Visible)
            {
                Google();
                return;
            }

            BrowseWeb();
                
            if (!m_initBrowser)
            {
                Google();
                m_initBrowser = true;
            }
        }

        

        private void BrowseWeb()
        {
            ShowControl(ProspectorControlType.Browser);
        }

        /// <summary>
        /// Views that ShowControl switches between; BrowseWeb selects Browser.
        /// </summary>
        private enum ProspectorControlType
        {
            Home,
            CalTasks,
            Contacts,
            Opportunities,
            Cases,
            Calendar,
            Email,
            OctopusCalendar,
            Browser
        }

        private void outlookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupWizard sw = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.Outlook);
            sw.ShowDialog();
            RefreshContactGUI();

        }

        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupWizard sw = new SetupWizard(m_dataSetHolder, SetupWizard.SetupWizardType.Excel);
            sw.ShowDialog();
            RefreshContactGUI();
        }
        private void setupServicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_dataSetHolder.qualaDor.Registered)
            {
                MessageBox.Show("You must register for QualaDor to use this function.", "Alert");
                return;
            }

            AddinSetup dlg = new AddinSetup(m_dataSetHolder);
            dlg.ShowDialog();
            InitAddinMenu();
        }
        /// <summary>
        /// Walks the drop-down backwards so removing an item does not shift the indexes still to
        /// visit. Every item whose Name differs from the setup item's is dropped, so a call after
        /// AddinSetup rebuilds the list from current rows instead of appending. With 3 rows the
        /// menu ends as setup item, separator, then 3 add-in items.
        /// </summary>
        private void InitAddinMenu()
        {
            for (int count = this.servicesToolStripMenuItem.DropDownItems.Count - 1; count >= 0; --count)
            {
                ToolStripItem tsi = this.servicesToolStripMenuItem.DropDownItems[count];
                if (tsi.Name != setupServicesToolStripMenuItem.Name)
                    this.servicesToolStripMenuItem.DropDownItems.Remove(tsi);
            }

            // The separator is added only when at least one registration exists.
            if (m_dataSetHolder.dataSetAddinRegistrations.Tables[0].Rows.Count > 0)
                this.servicesToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());

            foreach (DataRow row in m_dataSetHolder.dataSetAddinRegistrations.Tables[0].Rows)
            {
                ToolStripMenuItem tsm = new ToolStripMenuItem((string)row["Name"]);
                // The row ID rides in Tag so tsm_Click can find the registration row again.
                tsm.Tag = row["ID"];
                this.servicesToolStripMenuItem.DropDownItems.Add(tsm);
                tsm.Click += new EventHandler(tsm_Click);
            }
           

        }

        /// <summary>
        /// Steps run in order: registration row, file on disk, server permission, then reflection.
        /// Each failing step returns before the next. Only a missing permission and a failure
        /// inside the reflection call show a message.
        /// </summary>
        private void tsm_Click(object sender, EventArgs e)
        {
            // Repaints the form before the slow work so the closed menu is drawn away.
            this.Update();

            ToolStripMenuItem tsm = (ToolStripMenuItem)sender;
            // Unboxing the Tag as long requires the ID column to hold Int64 values; any other
            // boxed type throws here, outside any try.
            long ID = (long)tsm.Tag;
            GetContactsDelegate d1 = new GetContactsDelegate(GetContacts);
            SetAppointmentDelegate d2 = new SetAppointmentDelegate(SetAppointment);
            GetBrowserControlDelegate d3 = new GetBrowserControlDelegate(GetBrowserControl);

            // Rows.Find needs a primary key on the registration table.
            DataRow dr = m_dataSetHolder.dataSetAddinRegistrations.Tables[0].Rows.Find(ID);

            if (dr == null)
                return;

            string assemblyFile = Application.StartupPath + "\\" + (string)dr["FileName"];

            if (!System.IO.File.Exists(assemblyFile))
                return;

            bool hasPermission;
            // Any exception while building the proxy or checking permission returns silently, with
            // no message to the user.
            try
            {
                ProspectorOffline.localhost4.Service1Wse svc4 = GetWebService4(30000,
                   m_dataSetHolder.settings.ProxyServer, m_dataSetHolder.settings.ProxyServerAddressSecure, m_dataSetHolder.settings.ProxyServerAddress);
                hasPermission = svc4.UserHasPermission(this.GetUserName(), ID);
            }
            catch
            {
                return;
            }

            if (!hasPermission)
            {
                MessageBox.Show("You do not have permission to run this addin.", "Alert");
                return;
            }

            try
            {
                // The add-in type name comes from the file name. For example, Foo.dll gives type
                // Foo.Class1, which must expose a public static Run taking these eleven arguments
                // in this order. If GetType finds no such type it returns null, and the
                // InvokeMember call then throws into the catch below.
                string FQClassName = Path.GetFileNameWithoutExtension(assemblyFile) + ".Class1";
                Assembly a = Assembly.LoadFrom(assemblyFile);
                Type type = a.GetType(FQClassName);

                type.InvokeMember("Run", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                    null, null,
                    new object[]{GetUserName(),                             
                        GetPassword(),
                        m_dataSetHolder.settings,
                        m_dataSetHolder.qualaDor,
                        m_dataSetHolder.dataSetProspector,
                        m_dataSetHolder.settings.ProxyServer,
                        m_dataSetHolder.settings.ProxyServerAddress,
                        m_dataSetHolder.settings.ProxyServerAddressSecure,
                        d1,
                        d2,
                        d3
                });

                // Redraws after Run returns so changes the add-in made to shared data show up.
                RefreshScreen();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }


        }

        /// <summary>
        /// Callback for add-ins: each call gives a new browser form, not the one embedded in the
        /// main window.
        /// </summary>
        private frmMain GetBrowserControl()
        {
            return new frmMain();
        }
        private delegate frmMain GetBrowserControlDelegate();

        private delegate System.Collections.ArrayList GetContactsDelegate(System.Collections.ArrayList list, string title);

        /// <summary>
        /// The picker opens with the caller's title and list. An OK result returns the picker's
        /// chosen list; any other result gives a new empty ArrayList.
        /// </summary>
        private ArrayList GetContacts(ArrayList list, string title)
        {
            ContactPicker cp = new ContactPicker(title, false, list, m_dataSetHolder);
            cp.ShowDialog();

            if (cp.DialogResult == DialogResult.OK)
            {
                return cp.m_returnContactList;
            }

            return new ArrayList();
        }

        /// <summary>
        /// Callback for add-ins: returns false when no Calendar row has that ID or the dialog is
        /// not closed with OK. The row is passed by ref into the edit dialog, which gets the
        /// existing row rather than a new one.
        /// </summary>
        private bool SetAppointment(long ID)
        {
            DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(ID);

            if (dr == null)
                return false;

            NewAppointment cDlg = new NewAppointment(ref dr, true, m_dataSetHolder);
            cDlg.ShowDialog();

            if (cDlg.DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
        private delegate bool SetAppointmentDelegate(long ID);

        private void getBirthdaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_dataSetHolder.qualaDor.Registered)
            {
                MessageBox.Show("You must register for QualaDor to use this function.", "Alert");
                return;
            }
                    

            Birthdays dlg = new Birthdays(m_svc2, m_dataSetHolder);
            dlg.ShowDialog();

        }

        /// <summary>
        /// Forwards to the calendar control so other forms can add a today entry for a user.
        /// </summary>
        internal void AddToday(long UserID, bool addTask)
        {
            octopusCalendar1.AddToday(UserID, addTask);
        }


        /// <summary>
        /// ReadStoredSettings must come first because the stored password is the key for reading
        /// the data file. The file is then read and written back through WriteDataFiles with that
        /// same password.
        /// </summary>
        private void CheckBackwardCompatibility(DataSet ds)
        {
            this.Cursor = Cursors.WaitCursor;
            


            // read in settings; needed for encryption key
            ReadStoredSettings();


            string read_file_path = Application.StartupPath + @"\data\";

            /* Save off Prospector.dat */
            ReadDataFiles(read_file_path, "", prospectorFileXML, ref dataSetProspector, true, m_dataSetHolder.settings.Password);
            WriteDataFiles(read_file_path, prospectorFileXML, dataSetProspector, m_dataSetHolder.settings.Password);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Help target is chosen in order. UserType 2 gets the local help index. Otherwise
        /// m_QualaDorHomeURL is used when set, else the local offline home page; for example,
        /// UserType 1 with an empty home URL opens help\OfflineHomePage\index.html.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string url = "";
            if (this.m_dataSetHolder.qualaDor.UserType == 2)
                url = Application.StartupPath + "\\help\\index.htm";
            else
                if (!String.IsNullOrEmpty(m_QualaDorHomeURL))
                    url = m_QualaDorHomeURL;
                else
                    url = Application.StartupPath + "\\help\\OfflineHomePage\\index.html";

            AuricWebBrowser awb = new AuricWebBrowser(url);
            awb.Show();
        }

        /// <summary>
        /// Only an OK result sets TerminateApp; cancelling leaves the session running.
        /// </summary>
        private void restoreBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestoreBackup rb = new RestoreBackup();
            rb.ShowDialog();
            if (rb.DialogResult == DialogResult.OK)
            {
                TerminateApp = true;
            }

        }

        /// <summary>
        /// On OK the new password is encrypted with the trimmed, lower-cased user name plus
        /// passwordConst as key. For example, " User1 " gives "user1" + passwordConst.
        /// AcceptChanges marks the row unchanged before WriteXMLFiles saves it.
        /// </summary>
        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangePassword cp = new ChangePassword(GetUserName(), GetPassword(), GetWebService2(30000, m_dataSetHolder));
            cp.ShowDialog();

            if(cp.DialogResult == DialogResult.OK)
            {
                m_dataSetHolder.settings.Password  = Encryption.Encrypt(cp.m_Result,GetUserName().Trim().ToLower() + passwordConst);
                m_dataSetHolder.settings.AcceptChanges();
                WriteXMLFiles();
            }
        }


        /// <summary>
        /// Static service URLs start empty and are shared by all instances.
        /// </summary>
        private static string m_QualaDorURL = "";
        private static string m_WebMailServicesURL = "";
        private static string m_ProspectorAddinServerURL = "";
        internal static string m_SecurityQuestionURL = "";

        private delegate ProspectorOffline.localhost2.Service1Wse InitOCProxy2Delegate();

        /// <summary>
        /// Possible outcomes of a login attempt, separating online, offline and login-only success
        /// from cancel, failure and no connection.
        /// </summary>
        private enum LoginResult
        {
            SuccessOnline,
            SuccessOffline,
            SuccessLoginOnly,
            Cancel,
            LoginFailure,
            NoConnection
        }

        /// <summary>
        /// Static hooks for the email blast callback and email client control, null until assigned.
        /// </summary>
        internal static Delegate m_EmailBlastDelegate = null;
        internal static UserControl m_ocEmailClient = null;
    }
}
