/*
 * Dialog that gathers login details and sync choices before a sync run: the Outlook folders and
 * contact categories to include, the calendar and contacts switches, web options, and registered
 * webmail accounts with per-account categories. The constructor starts a background read of the
 * default Outlook store (InitOutlookObjects), which fills a folder table and a raw list of contact
 * keywords. Opening the Outlook tab, pressing Sync or closing the form waits for that read with
 * EndInvoke; only after that are the folder tree and category list built. Webmail options load
 * once, on first use, through a WebSync type found by reflection in an assembly fetched with the
 * proxy settings. Checkbox handlers keep the tree, both category lists and the contacts switch in
 * step, using guard flags that stop their own changes from cascading. On Sync, the chosen values
 * go into public fields and properties for the caller, and webmail rows in the shared dataset
 * holder are updated.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Redemption;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline {
    /// <summary>
    /// The caller reads the outcome from the public fields and properties once the dialog has
    /// closed; m_LoginOnly separates a plain login from a login with sync.
    /// </summary>
    public class Login : System.Windows.Forms.Form {
        /// <summary>
        /// Chooses the button layout in Login_Load. Startup hides Login when m_All is set, Manual
        /// relabels Sync and Cancel and hides Login, and Exit relabels all three buttons.
        /// </summary>
        public enum LoginType { Startup, Manual, Exit };

        /// <summary>
        /// Fixed positions of the two items at the head of every category list, placed there by
        /// PopulateCategoriesListView and PopulateWebMailCategories before any real category.
        /// </summary>
        private enum CategoryIndex {
            All = 0,
            Unassigned = 1
        }

        /// <summary>
        /// Appended only to the display text of a category that is deleted in the dataset but still
        /// found in Outlook; the item's Name keeps the plain category name, so lookups by Name are
        /// unaffected.
        /// </summary>
        private const string OutlookDelete = "(delete from Outlook)";

        /// <summary>
        /// SetGlobalProperties fills exactly one of this list and syncFolderIDList and sets the
        /// other to null. This one is used when the tree was built from Outlook entry IDs.
        /// </summary>
        private System.Collections.ArrayList m_syncFolderEntryIDs;
        public System.Collections.ArrayList syncFolderEntryIDList {
            get { return this.m_syncFolderEntryIDs; }
            set { this.m_syncFolderEntryIDs = value; }
        }
        /// <summary>
        /// Filled instead of syncFolderEntryIDList when the tree came from the dataset's Folders
        /// table.
        /// </summary>
        private System.Collections.ArrayList m_syncFolderIDs;
        public System.Collections.ArrayList syncFolderIDList {
            get { return this.m_syncFolderIDs; }
            set { this.m_syncFolderIDs = value; }
        }
        /// <summary>
        /// Null after Sync either when contacts sync was off or when the All item was checked, so
        /// the caller must handle null.
        /// </summary>
        private System.Collections.ArrayList m_syncCategories=null;
        public System.Collections.ArrayList syncCategoryList {
            get { return this.m_syncCategories; }
            set { this.m_syncCategories = value; }
        }
        /// <summary>
        /// Distinct non-null keyword values gathered from Outlook contacts, built by
        /// InitCategoriesSnapshot from m_master.
        /// </summary>
        private System.Collections.ArrayList m_unique = new System.Collections.ArrayList();

        public System.Collections.ArrayList OutlookUniqueCategories
        {
            get { return m_unique; }
            set { m_unique = value; }
        }


        /// <summary>
        /// Receives modifiedDataSet (renamed and deleted categories) in SetGlobalProperties, only
        /// when contacts sync is on.
        /// </summary>
        private System.Data.DataSet m_ModifiedCategories;
        public System.Data.DataSet ModifiedCategoriesDS {
            get { return this.m_ModifiedCategories; }
            set { this.m_ModifiedCategories = value; }
        }
        /// <summary>
        /// Set before any webmail work starts, so InitWebmailLogins runs once even if that first
        /// run fails part way.
        /// </summary>
        private bool m_initWebMailLoginsCalled = false;
        /// <summary>
        /// True while RefreshWebSyncDgView rebuilds the grid; the selection and category-check
        /// handlers return early so the rebuild writes nothing back to the settings rows.
        /// </summary>
        private bool m_webSyncDgViewRefresh = false;

        /// <summary>
        /// Assembly from Prospector.GetOctopusAssembly; when it is null the WebMail tab is removed,
        /// and it is passed on to the credentials dialog.
        /// </summary>
        private Assembly m_octopusAssembly = null;
        /// <summary>
        /// Same signature as InitOutlookObjects, so that method can run on a pool thread through
        /// BeginInvoke and have its out values collected with EndInvoke.
        /// </summary>
        internal delegate void OutlookObjectsDelegate(bool createFromDataSet,
            out bool outlookInException, 
            out bool contactsInException, 
            out bool calendarInException,
            out string OutlookExceptionMessage);
        /// <summary>
        /// The BeginInvoke/EndInvoke pair must go through this same delegate instance.
        /// </summary>
        private OutlookObjectsDelegate _dlg_outlookObjects = null;
        /// <summary>
        /// Stays null when Outlook is absent or the session could not be opened; every EndInvoke
        /// site runs only after that case has returned early or has been checked.
        /// </summary>
        private IAsyncResult m_asyncOutlook = null;

        /// <summary>
        /// These four hold real values only after EndInvoke; the out arguments passed to
        /// BeginInvoke receive nothing.
        /// </summary>
        private bool outlookInException = false;
        private bool contactsInException = false;
        private bool calendarInException = false;
        private string OutlookExceptionMessage = "";

        private Label label1;
        private Label label2;
        private Button SyncButton;
        private Button cancelBTN;
        private TextBox textBox_UserName;
        public string m_UserName;
        private TextBox textBox_Password;
        public string m_Password;
        public bool m_SavePassword;


        /// <summary>
        /// The session and utilities live for the form. root and deletedItemsFolder are set on the
        /// worker thread and released and nulled by CloseOutlookObjects when that worker finishes.
        /// </summary>
        private RDOSession ns = null;
        private MAPIUtils utils = null;
        private RDOFolder root = null;
        private RDOFolder deletedItemsFolder = null;
        /// <summary>
        /// Set when the default store lacks the Unicode flag; MAPICategories then asks for 8-bit
        /// rather than Unicode multi-valued strings.
        /// </summary>
        private bool ansi = false;
        private dataSetHolderType m_dataSetHolder;

       

        /// <summary>
        /// Every keyword value read from every contact, duplicates included, appended by
        /// MAPICategories on the worker thread; the 1000 is only the starting capacity.
        /// </summary>
        private System.Collections.ArrayList m_master = new System.Collections.ArrayList(1000);

        /// <summary>
        /// Filled by InitOutlookObjects; each stays empty when its default folder could not be read
        /// and the fallback search did not set it.
        /// </summary>
        private String deletedItemsFolderEntryID = "";
        private String defaultContactFolderEntryID = "";
        private String defaultCalendarFolderEntryID = "";
        private String defaultTasksFolderEntryID = "";


        /// <summary>
        /// Indices of category items to re-check when the contacts switch is turned back on.
        /// PopulateCategoriesListView seeds it, and UpdateSyncCategoryIndicesList overwrites it
        /// when the switch goes off.
        /// </summary>
        private System.Collections.ArrayList syncCategoryIndices = new System.Collections.ArrayList();

        /// <summary>
        /// Flat folder table (entry ID, name, parent entry ID, item type, default flag);
        /// GenerateSchema gives it columns only when the tree is read from Outlook.
        /// </summary>
        private DataTable dtFolder = new DataTable();


        private string m_defaultUser;
        private string m_defaultPassword;
        private bool m_defaultSavePassword;
        /// <summary>
        /// Node names of folders to sync. DefaultCheck and UpdateSyncFolderIDsList rebuild it, and
        /// SetFromSyncFolderIDsList re-applies it to the tree.
        /// </summary>
        private System.Collections.ArrayList syncFolderIDs = new System.Collections.ArrayList();
        private System.Collections.ArrayList syncCategories = new System.Collections.ArrayList();

        /// <summary>
        /// Names of top-level nodes chosen for removal; RemoveNodes deletes them only after
        /// enumeration ends, because the node collection cannot change during a foreach.
        /// </summary>
        private System.Collections.ArrayList removeList = new System.Collections.ArrayList();

        public bool m_syncOutlookCalendar;
        public bool m_syncOutlookContacts;
        public bool m_syncAttachments;
        public bool m_All;
        private CheckBox checkBox_SyncOutlookCalendar;
        private CheckBox checkBox_SyncOutlookContacts;
        private CheckBox checkBox_SavePassword;
        private TabControl tabControl1;
        private TabPage tabPageLogin;
        private TabPage tabPageOutlook;
        private TreeView treeView1;
        /// <summary>
        /// Entry IDs supplied by OutlookComponent.InitRougeFoldersEntryIDs; folders with these IDs
        /// are skipped together with their subtrees in the folder walk and the category walk.
        /// </summary>
        private System.Collections.ArrayList m_rougeFolderEntryIDs = new System.Collections.ArrayList();

        /// <summary>
        /// While true, RecursiveCheckSetTrue records descendant names in syncFolderIDs instead of
        /// checking the nodes.
        /// </summary>
        private bool defaultCheck;
        /// <summary>
        /// While true, treeView1_AfterCheck does nothing, so restoring saved checks does not spread
        /// to children.
        /// </summary>
        private bool retrieveFlag;
        /// <summary>
        /// Re-entry guard shared by both category ItemCheck handlers while they set the All item or
        /// every item in code.
        /// </summary>
        private bool categoryAllSetFlag;
        /// <summary>
        /// True when the dataset already holds folders; the tree is then built from the dataset
        /// instead of from Outlook, and folder IDs rather than entry IDs are published.
        /// </summary>
        private bool m_createFromDataSet = true;
        private DataTable folderTable;
        /// <summary>
        /// Cleared when Outlook is missing, cannot be opened, or fails to read; Outlook sync is
        /// then forced off in SyncButton_Click.
        /// </summary>
        private bool m_OutlookExists = true;
        /// <summary>
        /// Maps a category's current name to its original name after a rename; keyed on Current so
        /// GetSyncCategoryList can look up checked items.
        /// </summary>
        private DataTable tempCurrentOriginalCategories;
        /// <summary>
        /// Holds the modifiedCategories and deletedCategories tables that InitModifiedDataSet
        /// always adds, even when it stops early.
        /// </summary>
        private DataSet modifiedDataSet = new DataSet();

        private System.Collections.ArrayList m_webMailCategories = new System.Collections.ArrayList();

        /// <summary>
        /// Set once the Outlook tree and categories have been built, even after a failure, so
        /// InitOutlookSnapshot runs once. Until then categoryListView_ItemCheck ignores checks.
        /// </summary>
        private bool m_InitOutlookSnapshot = false;



        /// <summary>
        /// Sync options returned by WebSync, copied into two typed tables that are looked up by
        /// domain and by webmail ID.
        /// </summary>
        private SyncOptionsDataSet ds_syncOptions = new SyncOptionsDataSet();
        private SyncOptionsDataSet.SyncOptions_FindByDomainDataTable dt_syncOptions_findByDomain = new SyncOptionsDataSet.SyncOptions_FindByDomainDataTable();
        private SyncOptionsDataSet.SyncOptions_FindByWebMailIDDataTable dt_syncOptions_findByWebMailID = new SyncOptionsDataSet.SyncOptions_FindByWebMailIDDataTable();

        
        
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private Label ContactLabel;
        private Label CategoriesLabel;
        private Label label4;
        private ListView categoryListView;
        private ColumnHeader categoriesColumn;
        private Label disableCalendarSyncLabel;
        private Label disableContactSyncLabel;
        private TabPage tabPageWeb;
        private CheckBox checkBox_All;
        private CheckBox checkBox_SyncAttachments;
        private TabPage tabPageWebMail;
        private Button buttonLogin;
        private LoginType m_loginType;
        public bool m_LoginOnly = false;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button webMail_Unreg;
        private Button webMail_Reg;
        private Label label5;
        private Label label3;
        private DataGridView webSyncDgView;
        private ListView listView_WebMail;
        private ColumnHeader webMailTypeColumn;
        private DataGridViewCheckBoxColumn Sync;
        private DataGridViewTextBoxColumn WebMailType;
        private DataGridViewLinkColumn Edit;
        private DataGridViewTextBoxColumn Email;
        private DataGridViewTextBoxColumn Password;
        private DataGridViewTextBoxColumn blank;
        private DataGridViewTextBoxColumn WebMailID;
        private Label label19;
        private FlowLayoutPanel flowLayoutPanel2;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel1;
        private SplitContainer splitContainer2;
        private ListView webMailCategoriesList;
        private ColumnHeader columnHeader1;
        private Label webMailCategoriesLabel;
        private LinkLabel linkLabel3;
        /// <summary>
        /// Account whose categories webMailCategoriesList is showing; UpdateWebMailSyncCategories
        /// writes the list back to this account's row before the list is rebuilt.
        /// </summary>
        private string m_currentUserName = string.Empty;
        private long m_currentWebMailID = -1;
        /// <summary>
        /// Cleared to veto one close; Login_FormClosing cancels that close and sets it back to
        /// true.
        /// </summary>
        private bool m_CanClose = true;
       
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        public Login(string defaultUser, string defaultPassword, bool defaultSavePassword, bool syncOutlookCalendar, bool syncOutlookContacts, bool syncAttachments, bool all, dataSetHolderType dataSetHolder, LoginType loginType) {
            // The holder is stored before anything else, because every later step, translation
            // included, reads settings from it.
            this.m_dataSetHolder = dataSetHolder;

            InitializeComponent();
                
            m_defaultUser = defaultUser;
            m_defaultPassword = defaultPassword;
            m_defaultSavePassword = defaultSavePassword;
            m_syncOutlookCalendar = syncOutlookCalendar;
            m_syncOutlookContacts = syncOutlookContacts;
            m_syncAttachments = syncAttachments;
            m_All = all;
            // Starts false so the first Outlook tab visit or Sync builds the tree and category
            // list.
            this.m_InitOutlookSnapshot = false;
            // Tree checkboxes are turned on here rather than in the designer code; all folder
            // selection depends on them.
            this.treeView1.CheckBoxes = true;
            m_loginType = loginType;

            m_LoginOnly = false;

            // Without Outlook the constructor stops here: no modified-category tables and no
            // background read, and m_asyncOutlook stays null.
            if (!GlobalFunctions.OutlookExists()) {
                m_OutlookExists = false;
                return;
            }
            try {
                // Any failure opening the session or the utilities drops Outlook support for this
                // dialog and releases what was opened.
                this.ns = GlobalFunctions.GetRDOSession();
                this.utils = GlobalFunctions.GetRDOUtils();
            }
            catch {
                this.CloseOutlookObjects();
                m_OutlookExists = false;
                return;
            }

            //if there are no outlook folders, build the folder tree from Outlook
            if (m_dataSetHolder.dataSetProspector.Tables["Folders"] == null || m_dataSetHolder.dataSetEntryID.Tables["Folders"] == null || m_dataSetHolder.dataSetProspector.Tables["Folders"].Rows.Count == 0) {
                m_createFromDataSet = false;
            }

            // Must run before the Outlook snapshot, since MergeOutlookAndDatatableCategoriesTemp
            // looks up both tables this adds to modifiedDataSet.
            InitModifiedDataSet();
           
            _dlg_outlookObjects = new OutlookObjectsDelegate(this.InitOutlookObjects);
            // Starts the Outlook read on a pool thread so the dialog can show meanwhile; the
            // results are picked up by EndInvoke in InitOutlookSnapshot or Login_FormClosing.
            m_asyncOutlook = _dlg_outlookObjects.BeginInvoke(
                m_createFromDataSet, out outlookInException,  out contactsInException, out calendarInException, out OutlookExceptionMessage, null, null);
        }


      
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.SyncButton = new System.Windows.Forms.Button();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.checkBox_SyncOutlookCalendar = new System.Windows.Forms.CheckBox();
            this.checkBox_SyncOutlookContacts = new System.Windows.Forms.CheckBox();
            this.checkBox_SavePassword = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLogin = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageWeb = new System.Windows.Forms.TabPage();
            this.checkBox_All = new System.Windows.Forms.CheckBox();
            this.checkBox_SyncAttachments = new System.Windows.Forms.CheckBox();
            this.tabPageOutlook = new System.Windows.Forms.TabPage();
            this.disableCalendarSyncLabel = new System.Windows.Forms.Label();
            this.disableContactSyncLabel = new System.Windows.Forms.Label();
            this.ContactLabel = new System.Windows.Forms.Label();
            this.CategoriesLabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.categoryListView = new System.Windows.Forms.ListView();
            this.categoriesColumn = new System.Windows.Forms.ColumnHeader();
            this.tabPageWebMail = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.webSyncDgView = new System.Windows.Forms.DataGridView();
            this.Sync = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.WebMailType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.blank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WebMailID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.webMailCategoriesList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listView_WebMail = new System.Windows.Forms.ListView();
            this.webMailTypeColumn = new System.Windows.Forms.ColumnHeader();
            this.webMail_Unreg = new System.Windows.Forms.Button();
            this.webMail_Reg = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.webMailCategoriesLabel = new System.Windows.Forms.Label();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tabControl1.SuspendLayout();
            this.tabPageLogin.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageWeb.SuspendLayout();
            this.tabPageOutlook.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPageWebMail.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webSyncDgView)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 7;
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(126, 30);
            this.textBox_UserName.MaxLength = 50;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(218, 21);
            this.textBox_UserName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password";
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(126, 54);
            this.textBox_Password.MaxLength = 50;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(218, 21);
            this.textBox_Password.TabIndex = 2;
            // 
            // SyncButton
            // 
            this.SyncButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.SyncButton.BackColor = System.Drawing.SystemColors.Control;
            this.SyncButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SyncButton.Location = new System.Drawing.Point(3, 3);
            this.SyncButton.Name = "SyncButton";
            this.SyncButton.Size = new System.Drawing.Size(123, 23);
            this.SyncButton.TabIndex = 4;
            this.SyncButton.Text = "Login and &Sync";
            this.SyncButton.UseVisualStyleBackColor = false;
            this.SyncButton.Click += new System.EventHandler(this.SyncButton_Click);
            this.SyncButton.Click += new System.EventHandler(this.SyncButton_AfterClick);
            // 
            // cancelBTN
            // 
            this.cancelBTN.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelBTN.BackColor = System.Drawing.SystemColors.Control;
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Location = new System.Drawing.Point(213, 3);
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.Size = new System.Drawing.Size(75, 23);
            this.cancelBTN.TabIndex = 6;
            this.cancelBTN.Text = "&Exit";
            this.cancelBTN.UseVisualStyleBackColor = false;
            this.cancelBTN.Click += new System.EventHandler(this.cancelBTN_Click);
            // 
            // checkBox_SyncOutlookCalendar
            // 
            this.checkBox_SyncOutlookCalendar.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SyncOutlookCalendar.Location = new System.Drawing.Point(6, 6);
            this.checkBox_SyncOutlookCalendar.Name = "checkBox_SyncOutlookCalendar";
            this.checkBox_SyncOutlookCalendar.Size = new System.Drawing.Size(240, 24);
            this.checkBox_SyncOutlookCalendar.TabIndex = 1;
            this.checkBox_SyncOutlookCalendar.Text = "Sync with Outlook Calendar && Tasks";
            this.checkBox_SyncOutlookCalendar.UseVisualStyleBackColor = false;
            // 
            // checkBox_SyncOutlookContacts
            // 
            this.checkBox_SyncOutlookContacts.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SyncOutlookContacts.Location = new System.Drawing.Point(6, 30);
            this.checkBox_SyncOutlookContacts.Name = "checkBox_SyncOutlookContacts";
            this.checkBox_SyncOutlookContacts.Size = new System.Drawing.Size(240, 24);
            this.checkBox_SyncOutlookContacts.TabIndex = 2;
            this.checkBox_SyncOutlookContacts.Text = "Sync with Outlook Contacts";
            this.checkBox_SyncOutlookContacts.UseVisualStyleBackColor = false;
            this.checkBox_SyncOutlookContacts.CheckedChanged += new System.EventHandler(this.checkBox_SyncOutlookContacts_CheckedChanged);
            // 
            // checkBox_SavePassword
            // 
            this.checkBox_SavePassword.Location = new System.Drawing.Point(126, 86);
            this.checkBox_SavePassword.Name = "checkBox_SavePassword";
            this.checkBox_SavePassword.Size = new System.Drawing.Size(152, 24);
            this.checkBox_SavePassword.TabIndex = 3;
            this.checkBox_SavePassword.Text = "Save Password";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageLogin);
            this.tabControl1.Controls.Add(this.tabPageWeb);
            this.tabControl1.Controls.Add(this.tabPageOutlook);
            this.tabControl1.Controls.Add(this.tabPageWebMail);
            this.tabControl1.Location = new System.Drawing.Point(8, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(823, 359);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageLogin
            // 
            this.tabPageLogin.Controls.Add(this.linkLabel1);
            this.tabPageLogin.Controls.Add(this.flowLayoutPanel2);
            this.tabPageLogin.Controls.Add(this.label1);
            this.tabPageLogin.Controls.Add(this.groupBox1);
            this.tabPageLogin.Location = new System.Drawing.Point(4, 22);
            this.tabPageLogin.Name = "tabPageLogin";
            this.tabPageLogin.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLogin.Size = new System.Drawing.Size(815, 333);
            this.tabPageLogin.TabIndex = 0;
            this.tabPageLogin.Text = "Login";
            this.tabPageLogin.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(16, 219);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(70, 13);
            this.linkLabel1.TabIndex = 17;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Proxy Server";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowLayoutPanel2.BackgroundImage")));
            this.flowLayoutPanel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanel2.Controls.Add(this.label19);
            this.flowLayoutPanel2.Controls.Add(this.linkLabel2);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(16, 8);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(782, 64);
            this.flowLayoutPanel2.TabIndex = 14;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(764, 34);
            this.label19.TabIndex = 13;
            this.label19.Text = resources.GetString("label19.Text");
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.linkLabel2.Location = new System.Drawing.Point(3, 34);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(160, 17);
            this.linkLabel2.TabIndex = 14;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "What Gets Synchronized";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.linkLabel3);
            this.groupBox1.Controls.Add(this.checkBox_SavePassword);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_UserName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_Password);
            this.groupBox1.Location = new System.Drawing.Point(16, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(782, 131);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Login";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 23);
            this.label4.TabIndex = 13;
            this.label4.Text = "User Name";
            // 
            // tabPageWeb
            // 
            this.tabPageWeb.Controls.Add(this.checkBox_All);
            this.tabPageWeb.Controls.Add(this.checkBox_SyncAttachments);
            this.tabPageWeb.Location = new System.Drawing.Point(4, 22);
            this.tabPageWeb.Name = "tabPageWeb";
            this.tabPageWeb.Size = new System.Drawing.Size(815, 333);
            this.tabPageWeb.TabIndex = 2;
            this.tabPageWeb.Text = "Web";
            this.tabPageWeb.UseVisualStyleBackColor = true;
            // 
            // checkBox_All
            // 
            this.checkBox_All.Location = new System.Drawing.Point(20, 34);
            this.checkBox_All.Name = "checkBox_All";
            this.checkBox_All.Size = new System.Drawing.Size(240, 24);
            this.checkBox_All.TabIndex = 15;
            this.checkBox_All.Text = "Download All from Server";
            // 
            // checkBox_SyncAttachments
            // 
            this.checkBox_SyncAttachments.Location = new System.Drawing.Point(20, 16);
            this.checkBox_SyncAttachments.Name = "checkBox_SyncAttachments";
            this.checkBox_SyncAttachments.Size = new System.Drawing.Size(240, 24);
            this.checkBox_SyncAttachments.TabIndex = 14;
            this.checkBox_SyncAttachments.Text = "Sync Attachments && Emails";
            // 
            // tabPageOutlook
            // 
            this.tabPageOutlook.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPageOutlook.Controls.Add(this.disableCalendarSyncLabel);
            this.tabPageOutlook.Controls.Add(this.disableContactSyncLabel);
            this.tabPageOutlook.Controls.Add(this.ContactLabel);
            this.tabPageOutlook.Controls.Add(this.CategoriesLabel);
            this.tabPageOutlook.Controls.Add(this.checkBox_SyncOutlookCalendar);
            this.tabPageOutlook.Controls.Add(this.checkBox_SyncOutlookContacts);
            this.tabPageOutlook.Controls.Add(this.splitContainer1);
            this.tabPageOutlook.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutlook.Name = "tabPageOutlook";
            this.tabPageOutlook.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOutlook.Size = new System.Drawing.Size(815, 333);
            this.tabPageOutlook.TabIndex = 1;
            this.tabPageOutlook.Text = "Outlook";
            this.tabPageOutlook.UseVisualStyleBackColor = true;
            this.tabPageOutlook.SizeChanged += new System.EventHandler(this.tabPageOutlook_SizeChanged);
            // 
            // disableCalendarSyncLabel
            // 
            this.disableCalendarSyncLabel.AutoSize = true;
            this.disableCalendarSyncLabel.ForeColor = System.Drawing.Color.Blue;
            this.disableCalendarSyncLabel.Location = new System.Drawing.Point(233, 11);
            this.disableCalendarSyncLabel.Name = "disableCalendarSyncLabel";
            this.disableCalendarSyncLabel.Size = new System.Drawing.Size(0, 13);
            this.disableCalendarSyncLabel.TabIndex = 8;
            // 
            // disableContactSyncLabel
            // 
            this.disableContactSyncLabel.AutoSize = true;
            this.disableContactSyncLabel.ForeColor = System.Drawing.Color.Blue;
            this.disableContactSyncLabel.Location = new System.Drawing.Point(233, 35);
            this.disableContactSyncLabel.Name = "disableContactSyncLabel";
            this.disableContactSyncLabel.Size = new System.Drawing.Size(0, 13);
            this.disableContactSyncLabel.TabIndex = 7;
            // 
            // ContactLabel
            // 
            this.ContactLabel.AutoSize = true;
            this.ContactLabel.BackColor = System.Drawing.Color.Transparent;
            this.ContactLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ContactLabel.Location = new System.Drawing.Point(7, 61);
            this.ContactLabel.Name = "ContactLabel";
            this.ContactLabel.Size = new System.Drawing.Size(48, 13);
            this.ContactLabel.TabIndex = 6;
            this.ContactLabel.Text = "Folders";
            // 
            // CategoriesLabel
            // 
            this.CategoriesLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CategoriesLabel.AutoSize = true;
            this.CategoriesLabel.BackColor = System.Drawing.Color.Transparent;
            this.CategoriesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.CategoriesLabel.Location = new System.Drawing.Point(384, 61);
            this.CategoriesLabel.Name = "CategoriesLabel";
            this.CategoriesLabel.Size = new System.Drawing.Size(68, 13);
            this.CategoriesLabel.TabIndex = 5;
            this.CategoriesLabel.Text = "Categories";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Location = new System.Drawing.Point(8, 80);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.categoryListView);
            this.splitContainer1.Size = new System.Drawing.Size(770, 235);
            this.splitContainer1.SplitterDistance = 359;
            this.splitContainer1.SplitterWidth = 20;
            this.splitContainer1.TabIndex = 4;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(359, 235);
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // categoryListView
            // 
            this.categoryListView.CheckBoxes = true;
            this.categoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.categoriesColumn});
            this.categoryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.categoryListView.Location = new System.Drawing.Point(0, 0);
            this.categoryListView.Name = "categoryListView";
            this.categoryListView.Size = new System.Drawing.Size(391, 235);
            this.categoryListView.TabIndex = 0;
            this.categoryListView.UseCompatibleStateImageBehavior = false;
            this.categoryListView.View = System.Windows.Forms.View.Details;
            this.categoryListView.SelectedIndexChanged += new System.EventHandler(this.categoryListView_SelectedIndexChanged);
            this.categoryListView.SizeChanged += new System.EventHandler(this.categoryListView_SizeChanged);
            this.categoryListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.categoryListView_ItemCheck);
            // 
            // categoriesColumn
            // 
            this.categoriesColumn.Text = "categories";
            this.categoriesColumn.Width = 247;
            // 
            // tabPageWebMail
            // 
            this.tabPageWebMail.Controls.Add(this.splitContainer2);
            this.tabPageWebMail.Controls.Add(this.listView_WebMail);
            this.tabPageWebMail.Controls.Add(this.webMail_Unreg);
            this.tabPageWebMail.Controls.Add(this.webMail_Reg);
            this.tabPageWebMail.Controls.Add(this.label5);
            this.tabPageWebMail.Controls.Add(this.label3);
            this.tabPageWebMail.Controls.Add(this.webMailCategoriesLabel);
            this.tabPageWebMail.Location = new System.Drawing.Point(4, 22);
            this.tabPageWebMail.Name = "tabPageWebMail";
            this.tabPageWebMail.Size = new System.Drawing.Size(815, 333);
            this.tabPageWebMail.TabIndex = 4;
            this.tabPageWebMail.Text = "WebMail";
            this.tabPageWebMail.UseVisualStyleBackColor = true;
            this.tabPageWebMail.SizeChanged += new System.EventHandler(this.tabPageWebMail_SizeChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(233, 40);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.webSyncDgView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.webMailCategoriesList);
            this.splitContainer2.Size = new System.Drawing.Size(565, 277);
            this.splitContainer2.SplitterDistance = 340;
            this.splitContainer2.SplitterWidth = 30;
            this.splitContainer2.TabIndex = 8;
            // 
            // webSyncDgView
            // 
            this.webSyncDgView.AllowUserToAddRows = false;
            this.webSyncDgView.AllowUserToDeleteRows = false;
            this.webSyncDgView.AllowUserToResizeRows = false;
            this.webSyncDgView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.webSyncDgView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.webSyncDgView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.webSyncDgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.webSyncDgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sync,
            this.WebMailType,
            this.Edit,
            this.Email,
            this.Password,
            this.blank,
            this.WebMailID});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.webSyncDgView.DefaultCellStyle = dataGridViewCellStyle1;
            this.webSyncDgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSyncDgView.Location = new System.Drawing.Point(0, 0);
            this.webSyncDgView.MultiSelect = false;
            this.webSyncDgView.Name = "webSyncDgView";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.webSyncDgView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.webSyncDgView.RowHeadersVisible = false;
            this.webSyncDgView.RowTemplate.Height = 25;
            this.webSyncDgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.webSyncDgView.Size = new System.Drawing.Size(340, 277);
            this.webSyncDgView.TabIndex = 6;
            this.webSyncDgView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.webSyncDgView_CellClick);
            this.webSyncDgView.SelectionChanged += new System.EventHandler(this.webSyncDgView_SelectionChanged);
            // 
            // Sync
            // 
            this.Sync.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Sync.HeaderText = "Sync";
            this.Sync.Name = "Sync";
            this.Sync.Width = 36;
            // 
            // WebMailType
            // 
            this.WebMailType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.WebMailType.HeaderText = "Type";
            this.WebMailType.Name = "WebMailType";
            this.WebMailType.ReadOnly = true;
            this.WebMailType.Width = 56;
            // 
            // Edit
            // 
            this.Edit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.Edit.DefaultCellStyle = dataGridViewCellStyle3;
            this.Edit.HeaderText = "";
            this.Edit.Name = "Edit";
            this.Edit.ReadOnly = true;
            this.Edit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Edit.Text = "Edit";
            this.Edit.UseColumnTextForLinkValue = true;
            this.Edit.Width = 5;
            // 
            // Email
            // 
            this.Email.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Email.HeaderText = "Email";
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Width = 56;
            // 
            // Password
            // 
            this.Password.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Password.HeaderText = "Password";
            this.Password.Name = "Password";
            this.Password.ReadOnly = true;
            this.Password.Width = 78;
            // 
            // blank
            // 
            this.blank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.blank.HeaderText = "";
            this.blank.Name = "blank";
            this.blank.ReadOnly = true;
            // 
            // WebMailID
            // 
            this.WebMailID.HeaderText = "";
            this.WebMailID.Name = "WebMailID";
            this.WebMailID.ReadOnly = true;
            this.WebMailID.Visible = false;
            this.WebMailID.Width = 19;
            // 
            // webMailCategoriesList
            // 
            this.webMailCategoriesList.CheckBoxes = true;
            this.webMailCategoriesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.webMailCategoriesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMailCategoriesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.webMailCategoriesList.Location = new System.Drawing.Point(0, 0);
            this.webMailCategoriesList.Name = "webMailCategoriesList";
            this.webMailCategoriesList.Size = new System.Drawing.Size(195, 277);
            this.webMailCategoriesList.TabIndex = 1;
            this.webMailCategoriesList.UseCompatibleStateImageBehavior = false;
            this.webMailCategoriesList.View = System.Windows.Forms.View.Details;
            this.webMailCategoriesList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.webMailCategoriesList_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "categories";
            this.columnHeader1.Width = 247;
            // 
            // listView_WebMail
            // 
            this.listView_WebMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView_WebMail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.webMailTypeColumn});
            this.listView_WebMail.FullRowSelect = true;
            this.listView_WebMail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_WebMail.Location = new System.Drawing.Point(16, 40);
            this.listView_WebMail.Name = "listView_WebMail";
            this.listView_WebMail.Size = new System.Drawing.Size(114, 277);
            this.listView_WebMail.TabIndex = 7;
            this.listView_WebMail.UseCompatibleStateImageBehavior = false;
            this.listView_WebMail.View = System.Windows.Forms.View.Details;
            // 
            // webMailTypeColumn
            // 
            this.webMailTypeColumn.Width = 110;
            // 
            // webMail_Unreg
            // 
            this.webMail_Unreg.Location = new System.Drawing.Point(138, 187);
            this.webMail_Unreg.Name = "webMail_Unreg";
            this.webMail_Unreg.Size = new System.Drawing.Size(82, 23);
            this.webMail_Unreg.TabIndex = 5;
            this.webMail_Unreg.Text = "<- Remove";
            this.webMail_Unreg.UseVisualStyleBackColor = true;
            this.webMail_Unreg.Click += new System.EventHandler(this.button2_Click);
            // 
            // webMail_Reg
            // 
            this.webMail_Reg.Location = new System.Drawing.Point(138, 141);
            this.webMail_Reg.Name = "webMail_Reg";
            this.webMail_Reg.Size = new System.Drawing.Size(82, 23);
            this.webMail_Reg.TabIndex = 4;
            this.webMail_Reg.Text = "Select ->";
            this.webMail_Reg.UseVisualStyleBackColor = true;
            this.webMail_Reg.Click += new System.EventHandler(this.webMail_Reg_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(230, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Registered WebMails  (check to sync)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Select WebMail Type";
            // 
            // webMailCategoriesLabel
            // 
            this.webMailCategoriesLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.webMailCategoriesLabel.Location = new System.Drawing.Point(600, 8);
            this.webMailCategoriesLabel.Name = "webMailCategoriesLabel";
            this.webMailCategoriesLabel.Size = new System.Drawing.Size(161, 37);
            this.webMailCategoriesLabel.TabIndex = 9;
            this.webMailCategoriesLabel.Text = "Choose Sync Categories            (for EACH Webmail)";
            // 
            // buttonLogin
            // 
            this.buttonLogin.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLogin.Location = new System.Drawing.Point(132, 3);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(75, 23);
            this.buttonLogin.TabIndex = 5;
            this.buttonLogin.Text = "&Login";
            this.buttonLogin.UseVisualStyleBackColor = false;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.SyncButton);
            this.flowLayoutPanel1.Controls.Add(this.buttonLogin);
            this.flowLayoutPanel1.Controls.Add(this.cancelBTN);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(276, 375);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(291, 29);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(368, 56);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(93, 13);
            this.linkLabel3.TabIndex = 14;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Forgot Password?";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // Login
            // 
            this.AcceptButton = this.SyncButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.cancelBTN;
            this.ClientSize = new System.Drawing.Size(843, 409);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sync";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.Load += new System.EventHandler(this.Login_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLogin.ResumeLayout(false);
            this.tabPageLogin.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageWeb.ResumeLayout(false);
            this.tabPageOutlook.ResumeLayout(false);
            this.tabPageOutlook.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabPageWebMail.ResumeLayout(false);
            this.tabPageWebMail.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webSyncDgView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Builds modifiedDataSet from the row states of the holder's Categories table. Modified
        /// rows become original-to-current pairs, deleted rows become original names, and a reverse
        /// current-to-original map is kept for GetSyncCategoryList.
        /// </summary>
        private void InitModifiedDataSet() {


            DataTable modifiedCategoriesTable = new DataTable("modifiedCategories");
            modifiedCategoriesTable.Columns.Add("Original", System.Type.GetType("System.String"));
            modifiedCategoriesTable.Columns.Add("Current", System.Type.GetType("System.String"));

            DataColumn[] modifiedCatKey = new DataColumn[1];
            modifiedCatKey[0] = modifiedCategoriesTable.Columns["Original"];
            // Keyed on Original so the same original name is listed once and Rows.Find can test
            // membership.
            modifiedCategoriesTable.PrimaryKey = modifiedCatKey;

            DataTable deletedCategoriesTable = new DataTable("deletedCategories");
            deletedCategoriesTable.Columns.Add("Original", System.Type.GetType("System.String"));

            DataColumn[] deletedCatKey = new DataColumn[1];
            deletedCatKey[0] = deletedCategoriesTable.Columns["Original"];
            deletedCategoriesTable.PrimaryKey = deletedCatKey;

            tempCurrentOriginalCategories = new DataTable();
            tempCurrentOriginalCategories.Columns.Add("Current", System.Type.GetType("System.String"));
            tempCurrentOriginalCategories.Columns.Add("Original", System.Type.GetType("System.String"));

            DataColumn[] tempCurrentOriginalKey = new DataColumn[1];
            tempCurrentOriginalKey[0] = tempCurrentOriginalCategories.Columns["Current"];
            // Keyed on Current: a checked item's Name is a current name, and this table maps it
            // back to the original.
            tempCurrentOriginalCategories.PrimaryKey = tempCurrentOriginalKey;

            

            try {

                if (m_dataSetHolder.dataSetProspector.Tables["Categories"] == null) {
                    // Without a Categories table both result tables stay empty; the finally block
                    // still adds them, so later lookups find the tables.
                    return;
                }
                
                DataTable dt_Cats = new DataTable();
                dt_Cats = m_dataSetHolder.dataSetProspector.Tables["Categories"].Copy();
                // RemoveCategoryDupes deletes duplicate names in the holder's own table and
                // returns a fresh copy, so the loop below sees those duplicates as Deleted rows.
                dt_Cats = RemoveCategoryDupes(dt_Cats, ref m_dataSetHolder);

                DataColumn[] catKey = new DataColumn[1];
                catKey[0] = dt_Cats.Columns["Name"];
                // Assigning the key throws if the copy still holds duplicate names; the empty
                // catch then leaves both tables as they are so far.
                dt_Cats.PrimaryKey = catKey;

                string originalCategoryName;
                foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Categories"].Rows) {
                    // A Modified row keeps its name from before the edit in the Original version,
                    // which is how a rename is detected.
                    if (dr.RowState == DataRowState.Modified) {

                        originalCategoryName = (string)dr["Name", DataRowVersion.Original];
                        DataRow drSearch = modifiedCategoriesTable.Rows.Find(originalCategoryName);
                        DataRow drSearchCat = dt_Cats.Rows.Find(originalCategoryName);

                        // Recorded only when the old name is new to this table and no longer a
                        // name in the de-duplicated copy. For example, renaming Customers to
                        // Clients gives Original=Customers, Current=Clients.
                        if (drSearch == null && drSearchCat == null) {
                            //not already in modified table
                            DataRow newRow = modifiedCategoriesTable.NewRow();
                            newRow["Original"] = originalCategoryName;
                            newRow["Current"] = dr["Name", DataRowVersion.Current].ToString();
                            modifiedCategoriesTable.Rows.Add(newRow);
                        }
                    }
                    else if (dr.RowState == DataRowState.Deleted) {
                        string dt_categoryName = dr["Name", DataRowVersion.Original].ToString();
                        DataRow drSearch = deletedCategoriesTable.Rows.Find(dt_categoryName);
                        DataRow drSearchCat = dt_Cats.Rows.Find(dt_categoryName);
                        // Skipped when the deleted name still exists in the copy, for example when
                        // a duplicate was removed but one row with that name remains.
                        if (drSearch == null && drSearchCat == null) {
                            //not already in deleted table
                            DataRow newRow = deletedCategoriesTable.NewRow();
                            newRow["Original"] = dt_categoryName;
                            deletedCategoriesTable.Rows.Add(newRow);
                        }
                    }
                }

                foreach (DataRow dr in modifiedCategoriesTable.Rows) {
                    string currentCategoryName = dr["Current"].ToString();
                    // A current name that is also some row's original name is part of a chain of
                    // renames and gets no reverse entry. With A renamed to B alone, B is not an
                    // original, so Current=B maps to Original=A.
                    DataRow drSearch = modifiedCategoriesTable.Rows.Find(currentCategoryName);
                    if (drSearch == null) {
                        DataRow newRow = tempCurrentOriginalCategories.NewRow();
                        newRow["Current"] = currentCategoryName;
                        newRow["Original"] = dr["Original"].ToString();
                        tempCurrentOriginalCategories.Rows.Add(newRow);
                    }
                }
            }
            catch { }

            finally {
                // The finally block guarantees both tables exist in modifiedDataSet even after an
                // exception.
                modifiedDataSet.Tables.Add(modifiedCategoriesTable);
                modifiedDataSet.Tables.Add(deletedCategoriesTable);
            }
        }

        /// <summary>
        /// Returns a copy of the holder's Categories table after deleting every row whose Name was
        /// already seen. The first row in table order wins; for example, Sales with ID 4 and Sales
        /// with ID 9 lose ID 9.
        /// </summary>
        private DataTable RemoveCategoryDupes(DataTable CopyCategoryTable, ref dataSetHolderType m_dataSetHolder) {

            // Clone copies the schema only; the temporary key on Name makes Rows.Find a duplicate
            // test.
            DataTable temp = m_dataSetHolder.dataSetProspector.Tables["Categories"].Clone();
            
            DataColumn[] key = new DataColumn[1];
            key[0] = temp.Columns["Name"];
            temp.PrimaryKey = key;

            ArrayList deletedCategoryIDs = new ArrayList();

            foreach (DataRow dr in CopyCategoryTable.Rows) {
                // Rows already deleted are skipped; their current values cannot be read.
                if (dr.RowState != DataRowState.Deleted) {
                    try {
                        if (temp.Rows.Find(dr["Name"]) == null) {
                            temp.ImportRow(dr);
                        }
                        else {
                            deletedCategoryIDs.Add((long)dr["ID"]);
                        }
                    }
                    catch {
                        // A row that cannot be imported, for example one whose Name breaks the
                        // temporary key, is treated as a duplicate and deleted as well.
                        deletedCategoryIDs.Add((long)dr["ID"]);
                    }
                }
            }

            DataRow drCat;

            foreach (long id in deletedCategoryIDs) {
                // Rows.Find with an ID needs the holder's Categories table to have its primary key
                // on that ID; the deletes are done after the loop so the table being walked is not
                // changed during it.
                drCat = m_dataSetHolder.dataSetProspector.Tables["Categories"].Rows.Find(id);
                if (drCat != null) {
                    drCat.Delete();
                }
            }
            
            // The copy keeps the rows just deleted, in Deleted state, so the caller's loop sees
            // them.
            return m_dataSetHolder.dataSetProspector.Tables["Categories"].Copy();
        }

        
        /// <summary>
        /// Builds the Outlook tab the first time it is needed: it waits for the background read,
        /// then fills the folder tree and category list, and switches off contact or calendar sync
        /// where default folders were missing. Any failure removes the Outlook tab.
        /// </summary>
        private void InitOutlookSnapshot(bool showProgress) {
            // Also reached after an earlier failure; OutlookExHandler checks the tab is present
            // before removing it, so repeat calls do no harm.
            if (!m_OutlookExists) {
                this.OutlookExHandler(new Exception("Outlook does not exist."));
                return;
            }
            if (!m_InitOutlookSnapshot){

                // Repaints the tab before the blocking work so it is not left half drawn.
                this.tabPageOutlook.Update();
                // The progress window is always created; it is shown only when showProgress is
                // true. SyncButton_Click passes false.
                SyncWindow syncWindow = new SyncWindow(m_dataSetHolder);
                if (showProgress) {
                    syncWindow.Show();
                }
                syncWindow.Text = Translation.Translate("Initializing...", m_dataSetHolder);
                syncWindow.SetLabel(Translation.Translate("Reading from Outlook...", m_dataSetHolder));
                syncWindow.SetValue(20);
                try {
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    // Waits at most about four seconds here, advancing the bar 10 points whenever
                    // the elapsed time lands on a whole second. Starting at 20, the bar reaches at
                    // most 60 before it is set to 70. After the wait, EndInvoke still blocks until
                    // the read is done.
                    while (!m_asyncOutlook.IsCompleted && sw.ElapsedMilliseconds < 4001) {
                        
                        if (sw.ElapsedMilliseconds % 1000 == 0) {
                            syncWindow.SetValue(syncWindow.GetValue() + 10);
                            // Spins until the clock leaves this millisecond, so one second
                            // boundary adds only one step.
                            while (sw.ElapsedMilliseconds % 1000 == 0) { ; }
                        }
                        if (syncWindow.GetValue() == 100) {
                            syncWindow.SetValue(0);
                        }
                    }
                    syncWindow.SetValue(70);
                    
                    // EndInvoke returns the worker's out values and rethrows any exception it
                    // raised; the catch below then treats that as an Outlook failure.
                    _dlg_outlookObjects.EndInvoke(out outlookInException,
                        out contactsInException, out calendarInException, out OutlookExceptionMessage, m_asyncOutlook);

                    if (outlookInException) {
                        this.OutlookExHandler(new Exception(OutlookExceptionMessage));
                        return;
                    }

                    syncWindow.SetValue(80);

                    // Both snapshot builders read dtFolder and m_master, which the worker filled,
                    // so they must run after EndInvoke.
                    InitFolderSnapshot();
                    InitCategoriesSnapshot();

                    if (m_createFromDataSet) {
                        // With a dataset-built tree, running the handler now applies or saves the
                        // selections to match the contacts switch as it stands.
                        this.checkBox_SyncOutlookContacts_CheckedChanged(null, null);
                    }

                    if (contactsInException) {
                        // The contacts and calendar checks come after the tree is built, so the
                        // controls being disabled already hold their content.
                        this.DisableContactSync();
                        
                    }
                    if (calendarInException) {
                        this.DisableCalendarTasksSync();
                    }
                }
                catch (Exception ex) {
                    ex.ToString();
                    OutlookExHandler(ex);
                }
                finally {
                    syncWindow.SetValue(100);
                    syncWindow.Close();
                    // Set in finally so a failed snapshot is not retried; the progress window is
                    // closed on every path.
                    m_InitOutlookSnapshot = true;
                }
            }
        }

        /// <summary>
        /// Hides the Outlook tab and marks Outlook as unavailable. SyncButton_Click then forces
        /// both Outlook sync flags off, and later snapshot calls return at once.
        /// </summary>
        private void OutlookExHandler(Exception ex) {
            if (tabControl1.TabPages.Contains(tabPageOutlook)) {
                this.tabControl1.TabPages.Remove(tabPageOutlook);
            }
            m_OutlookExists = false;
        }

        /// <summary>
        /// A tree read from Outlook keeps only top-level branches that contain contact folders, and
        /// starts with the default contacts branch selected. A tree from the dataset is rebuilt as
        /// stored.
        /// </summary>
        private void InitFolderSnapshot() {
            if (!m_createFromDataSet) {
                GlobalFunctions.CreateTree(this.dtFolder, this.treeView1, m_createFromDataSet);
                this.RemoveFoldersWithoutContacts();
                DefaultCheck();
            }
            else {
                this.CreateTreeFromDataSet();
            }
            GlobalFunctions.SetTreeViewImages(this.treeView1);
        }
        

        /// <summary>
        /// Called only on the worker thread, before GetFoldersFromOutlook fills the table; running
        /// it twice would add the columns twice.
        /// </summary>
        private void GenerateSchema() {

            dtFolder.Columns.Add("FolderEntryID", typeof(System.String));
            dtFolder.Columns.Add("Name", typeof(System.String));
            dtFolder.Columns.Add("ParentEntryID", typeof(System.String));
            dtFolder.Columns.Add("FolderType", typeof(System.String));
            dtFolder.Columns.Add("Default", typeof(System.Boolean));

            System.Data.DataColumn[] folPK = new DataColumn[1];
            folPK[0] = dtFolder.Columns["FolderEntryID"];

            dtFolder.PrimaryKey = folPK;

        }
        

        /// <summary>
        /// Runs on a pool thread. It opens the default store, notes whether it is ANSI, locates the
        /// deleted-items and default contact, calendar and tasks folders, optionally reads the
        /// folder tree, then collects contact keywords. Failures come back through the out values
        /// rather than as exceptions.
        /// </summary>
        internal void InitOutlookObjects(bool createFromDataSet,
            out bool outlookInException, 
            out bool contactsInException, 
            out bool calenadarInException,
            out string OutlookExceptionMessage) {

            outlookInException = contactsInException = calenadarInException = false;
            OutlookExceptionMessage = "";

            try {
                
                RDOStores stores = this.ns.Stores;
                RDOStore storeDefault = (RDOStore)stores.DefaultStore;

                // The mask field says whether the store accepts Unicode; when the Unicode bit is
                // clear the store is treated as ANSI.
                object o = storeDefault.get_Fields(GlobalConstants.PR_STORE_UNICODE_MASK);
                if (((int)o & GlobalConstants.STORE_UNICODE_OK) == 0) {
                    this.ansi = true;
                }

                // root is used by SearchDefaultFolder, GetFoldersFromOutlook and the category walk
                // below; it must be set before any of them runs.
                root = ((RDOStore)storeDefault).IPMRootFolder;

                this.deletedItemsFolder = ((RDOSession)ns).GetDefaultFolder(rdoDefaultFolders.olFolderDeletedItems);
                this.deletedItemsFolderEntryID = this.deletedItemsFolder.EntryID;

                // Folders on this list, and their subtrees, are skipped by every walk that
                // follows.
                m_rougeFolderEntryIDs = OutlookComponent.InitRougeFoldersEntryIDs(ns);
                
                RDOFolder contactFol = null;
                RDOFolder calenadarFol = null;
                RDOFolder tasksFol = null;

                try {
                    contactFol = ((RDOSession)ns).GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                    this.defaultContactFolderEntryID = contactFol.EntryID;
                } catch (Exception ex) {
                    OutlookExceptionMessage = ex.ToString();
                    // When Outlook cannot give the default contacts folder, a same-type folder
                    // directly under root is searched for and made the default; only when that
                    // also fails is contact sync marked as broken.
                    contactFol = SearchDefaultFolder(rdoDefaultFolders.olFolderContacts, rdoItemType.olContactItem, ns);
                    if (contactFol == null) {
                        contactsInException = true;
                    }
                    else {
                        defaultContactFolderEntryID = contactFol.EntryID;
                    }
                }
                finally {
                    if (contactFol != null) {
                        // Only the entry ID is kept, so the folder wrapper is released right away.
                        try { System.Runtime.InteropServices.Marshal.ReleaseComObject(contactFol); } catch {}
                    }
                }

                try {
                    calenadarFol = ((RDOSession)ns).GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                    this.defaultCalendarFolderEntryID = calenadarFol.EntryID;
                } catch {
                    // Calendar uses the same fallback; tasks below follows it too, and a missing
                    // tasks folder also sets calenadarInException, because calendar and tasks are
                    // switched off together.
                    calenadarFol = SearchDefaultFolder(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, ns);
                }
                finally {
                    if (calenadarFol == null) {
                        calenadarInException = true;
                    }
                    else {
                        try { System.Runtime.InteropServices.Marshal.ReleaseComObject(calenadarFol); } catch {}
                    }
                }
                try {
                    tasksFol = ((RDOSession)ns).GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                    this.defaultTasksFolderEntryID = tasksFol.EntryID;
                } catch {
                    tasksFol = SearchDefaultFolder(rdoDefaultFolders.olFolderTasks, rdoItemType.olTaskItem, ns);
                }
                finally {
                    if (tasksFol == null) {
                        calenadarInException = true;
                    }
                    else {
                        try { System.Runtime.InteropServices.Marshal.ReleaseComObject(tasksFol); } catch {}
                    }
                }


                // The folder table is read from Outlook only when the dataset has no folders to
                // build the tree from.
                if (!createFromDataSet) {
                    this.GenerateSchema();
                    this.GetFoldersFromOutlook();
                }


                RDOFolders subFols = root.Folders;
                // Every top-level folder except those on the rouge list is searched for contact
                // keywords; a failing folder is skipped and its wrapper is still released.
                foreach (RDOFolder fol in subFols) {
                    try {
                        if (!m_rougeFolderEntryIDs.Contains(fol.EntryID)) {
                            RecursiveCategoryFetch(fol);
                        }
                    }
                    catch { }
                    finally {
                        try {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(fol);
                        }
                        catch { }
                    }
                }

                try {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(subFols);
                } catch { }

                try {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(storeDefault);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(stores);
                }
                catch { }

            } catch (Exception ex) {
                OutlookExceptionMessage = ex.ToString();
                outlookInException = true;
            } finally {
                // Always runs, so root and deletedItemsFolder are released and nulled once the
                // worker returns.
                this.CloseOutlookObjects();
            }
        }

        /// <summary>
        /// Fallback when Outlook cannot give a default folder. Among root's direct children of the
        /// wanted item type, a folder named contacts, calendar or tasks (matched
        /// case-insensitively) wins; otherwise the single candidate is used. With two candidates
        /// such as Work and Home and no name match, null is returned.
        /// </summary>
        private RDOFolder SearchDefaultFolder(rdoDefaultFolders folderType, rdoItemType defaultItemType, RDOSession ns) {

            string defaultContactsEntryID = "";
            System.Collections.ArrayList appoitmentFolderEntryIDs = new System.Collections.ArrayList();
            RDOFolder2 rdoTarget = null;

            try {
                RDOFolders subFols = root.Folders;
                
                foreach (RDOFolder fol in subFols) {
                    try {

                        // Only folders whose default item type matches are candidates.
                        if (fol.DefaultItemType != (int)defaultItemType) {
                            continue;
                        }
                        if (folderType == rdoDefaultFolders.olFolderContacts &&
                            fol.Name.ToLower() == "contacts") {
                            defaultContactsEntryID = fol.EntryID;
                        }
                        else if (folderType == rdoDefaultFolders.olFolderCalendar &&
                            fol.Name.ToLower() == "calendar"){
                            defaultContactsEntryID = fol.EntryID;
                        }
                        else if(folderType == rdoDefaultFolders.olFolderTasks &&
                            fol.Name.ToLower() == "tasks") {
                            defaultContactsEntryID = fol.EntryID;
                        }
                        else {
                            // Same-type folders whose names do not match collect here; they are
                            // used only if exactly one exists.
                            appoitmentFolderEntryIDs.Add(fol.EntryID);
                        }
                    }
                    catch { }
                    finally {
                        try {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(fol);
                        }
                        catch { }
                    }
                }

                try {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(subFols);
                } catch { }

                // An entry ID longer than one character counts as a name match found, and it takes
                // precedence over the candidate list.
                if (defaultContactsEntryID.Length > 1) {
                    rdoTarget = (RDOFolder2)ns.GetFolderFromID(defaultContactsEntryID, ns.Stores.DefaultStore.EntryID, Missing.Value);
                    // Marks the chosen folder as the store's default for this folder type, so
                    // later default-folder lookups find it.
                    rdoTarget.SetAsDefaultFolder((int)folderType);
                }
                else if (appoitmentFolderEntryIDs.Count == 1) {
                    rdoTarget = (RDOFolder2)ns.GetFolderFromID((string)appoitmentFolderEntryIDs[0], ns.Stores.DefaultStore.EntryID, Missing.Value);
                    rdoTarget.SetAsDefaultFolder((int)folderType);
                }
            }
            catch {
                // Any COM failure during the search reports the folder as not found.
                rdoTarget = null;
            }
            return (RDOFolder)rdoTarget;
        }

        /// <summary>
        /// Unchecking contacts fires checkBox_SyncOutlookContacts_CheckedChanged, which saves and
        /// then clears the tree and category checks.
        /// </summary>
        private void DisableContactSync() {
            this.treeView1.Enabled = false;
            this.categoryListView.Enabled = false;
            this.checkBox_SyncOutlookContacts.Checked = false;
            // The notice is written only while the calendar checkbox is still enabled.
            if (this.checkBox_SyncOutlookCalendar.Enabled) {
                this.disableContactSyncLabel.Text = Translation.Translate("Outlook is missing some default folders", m_dataSetHolder);
            }
        }

        /// <summary>
        /// Calendar and tasks share one checkbox, so a missing default folder for either disables
        /// both.
        /// </summary>
        private void DisableCalendarTasksSync() {
            this.checkBox_SyncOutlookCalendar.Checked = false;
            this.checkBox_SyncOutlookCalendar.Enabled = false;
            if (this.checkBox_SyncOutlookContacts.Enabled) {
                this.disableCalendarSyncLabel.Text = Translation.Translate("Outlook is missing some default folders", m_dataSetHolder);
            }
        }

        /// <summary>
        /// Releases the two folder wrappers kept in fields and nulls them, so nothing uses root
        /// after the worker ends; failures here are ignored.
        /// </summary>
        private void CloseOutlookObjects() {
            try {
                if (this.deletedItemsFolder != null) {
                    try {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.deletedItemsFolder);
                    } catch { }
                    finally {
                        this.deletedItemsFolder = null;
                    }
                }

                if (this.root != null) {
                    try {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.root);
                    } catch { }
                    finally {
                        this.root = null;
                    }
                }

                // Forces a garbage collection after the COM releases.
                GC.Collect();
            }
            catch (Exception ex) {
                ex.ToString();
            }
        }
        
       
        /// <summary>
        /// Fills dtFolder with root's children and, through Recursive, every descendant, giving
        /// top-level rows a null parent. Rouge folders and the deleted-items folder are left out; a
        /// folder that throws is skipped along with its subtree.
        /// </summary>
        private void GetFoldersFromOutlook() {

            RDOFolders subFols = root.Folders;
            DataRow newRow;

            foreach (RDOFolder fol in subFols) {
                try {
                    
                    if (m_rougeFolderEntryIDs.Contains(fol.EntryID)) {
                        continue;
                    }
                    if (fol.EntryID == this.deletedItemsFolderEntryID) {
                        continue;
                    }
                    

                    newRow = dtFolder.NewRow();

                    newRow["FolderEntryID"] = fol.EntryID;
                    newRow["Name"] = fol.Name;
                    newRow["ParentEntryID"] = System.DBNull.Value;
                    // The item type is stored in the FolderType column; HasContactFolders later
                    // compares a node's Tag with the contact item type.
                    newRow["FolderType"] = fol.DefaultItemType;
                    // Only the top-level default contacts folder is flagged as Default at this
                    // level.
                    if (fol.EntryID == this.defaultContactFolderEntryID) {
                        newRow["Default"] = true;
                    }
                    else {
                        newRow["Default"] = false;
                    }

                    this.dtFolder.Rows.Add(newRow);

                    // PR_SUBFOLDERS is a flag read from the folder, so folders without children
                    // are not opened.
                    if ((bool)fol.get_Fields(GlobalConstants.PR_SUBFOLDERS)) {
                        Recursive(fol);
                    }
                }
                catch {}
                finally {
                    try {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(fol);
                    }
                    catch { }
                }
                
            }
            
            try {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(subFols);
            } catch { }

            // Marks all rows as unchanged once loading is done.
            this.dtFolder.AcceptChanges();
        }



        /// <summary>
        /// Adds every descendant of folder to dtFolder depth first, each with its parent's entry
        /// ID, and stops at rouge folders. A row is flagged Default when its parent is the default
        /// contacts folder.
        /// </summary>
        public void Recursive(RDOFolder folder) {

            if (m_rougeFolderEntryIDs.Contains(folder.EntryID)) {
                return;
            }

            DataRow newRow;
            RDOFolders subFols = folder.Folders;
            
            foreach (RDOFolder fol in subFols) {
                try {
                    

                    newRow = dtFolder.NewRow();

                    newRow["FolderEntryID"] = fol.EntryID;
                    newRow["Name"] = fol.Name;
                    // The parent entry ID is what lets the tree builder nest the rows.
                    newRow["ParentEntryID"] = fol.Parent.EntryID;
                    newRow["FolderType"] = fol.DefaultItemType;
                    if (folder.EntryID == this.defaultContactFolderEntryID) {
                        newRow["Default"] = true;
                    }
                    else {
                        newRow["Default"] = false;
                    }

                    this.dtFolder.Rows.Add(newRow);

                    if ((bool)fol.get_Fields(GlobalConstants.PR_SUBFOLDERS)) {
                        this.Recursive(fol);
                    } 

                }
                catch {}
                finally {
                    try {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(fol);
                    }
                    catch { }
                }
            }

            try {
                if (subFols != null) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(subFols);
                }
            } catch { }
        }

        /// <summary>
        /// Appends every keyword value of every contact in folder to m_master. The first item is
        /// checked to be a contact and also provides the object used to resolve the Keywords named
        /// property; a MAPI table then reads that one column for all items.
        /// </summary>
        public void MAPICategories(RDOFolder folder) {
            
            
            try {
                RDOContactItem item;
                RDOItems items = folder.Items;

                
                // An empty folder, or one whose first item is not a contact, is left unread.
                if (items.Count > 0) {
                    object rdoObj = items.GetFirst();
                    if (rdoObj == null || !(rdoObj is RDOContactItem)) {
                        try {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(items);
                            
                            if (rdoObj != null) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(rdoObj);
                            }
                        }
                        catch { }
                        return;
                    }
                    item = (RDOContactItem)rdoObj;
                }
                else {
                    try {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(items);
                    }
                    catch { }
                    return;
                }
                
                Type table;
                // The table type is created from its ProgID through Redemption's helper.
                table = Redemption.ProgIDs.GetTypeFromProgID("Octopus2.MAPITable");
                MAPITable t = (MAPITable)Activator.CreateInstance(table);

                Object[] cols = new Object[1];
                // The resolved property tag is combined with the multi-valued string type; 8-bit
                // strings are asked for when the store is ANSI, Unicode otherwise.
                if (this.ansi) {
                    cols[0] = this.utils.GetIDsFromNames(item.MAPIOBJECT, "{00020329-0000-0000-C000-000000000046}", "Keywords", false) | GlobalConstants.PT_MV_STRING8;
                }
                else {
                    cols[0] = this.utils.GetIDsFromNames(item.MAPIOBJECT, "{00020329-0000-0000-C000-000000000046}", "Keywords", false) | GlobalConstants.PT_MV_UNICODE;
                }
                t.Item = folder.Items;
                
                t.Columns = cols;

                // Each row is an object array; its multi-valued keyword cell is itself an object
                // array, and its members are appended. A row that fails to read is skipped.
                for (int j = 0; j < t.RowCount; j++) {
                    try {
                        Object[] row = (Object[])t.GetRow();
                        foreach (object o2 in row) {
                            if (o2 is Object[]) {
                                this.m_master.AddRange((Object[])o2);
                            }
                        }
                    }
                    catch { }
                }
                

                System.Runtime.InteropServices.Marshal.ReleaseComObject(t);
                
            }
            catch {return;}
        }

        /// <summary>
        /// Removes top-level branches that contain no contact folder at any depth, then expands the
        /// rest.
        /// </summary>
        private void RemoveFoldersWithoutContacts() {

            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes) {
                if (!this.HasContactFolders(tn)) {
                    removeList.Add(tn.Name);
                }
            }
            RemoveNodes();
            treeView1.ExpandAll();
        }

       
        /// <summary>
        /// Removes every top-level node whose Name is in removeList, then expands each remaining
        /// branch.
        /// </summary>
        private void RemoveNodes() {
            System.Windows.Forms.TreeNode[] tn;
            foreach (string s in removeList) {
                tn = treeView1.Nodes.Find(s, false);
                if (tn.Length > 0) {
                    tn[0].Remove();
                }
                tn = null;
            }
            foreach (System.Windows.Forms.TreeNode node in treeView1.Nodes) {
                node.ExpandAll();
            }
        }

        /// <summary>
        /// In DefaultCheck mode it records every descendant's name in syncFolderIDs without
        /// checking any node. Otherwise it checks only the direct children; each of those checks
        /// fires treeView1_AfterCheck, which recurses, so the whole subtree ends up checked.
        /// </summary>
        private void RecursiveCheckSetTrue(System.Windows.Forms.TreeNode parentNode) {

            foreach (System.Windows.Forms.TreeNode node in parentNode.Nodes) {
                if (this.defaultCheck) {
                    this.syncFolderIDs.Add(node.Name);
                    this.RecursiveCheckSetTrue(node);
                }
                else {
                    node.Checked = true;
                }
            }
        }

        /// <summary>
        /// Unchecks the direct children only; AfterCheck then repeats this for each child, clearing
        /// the whole subtree.
        /// </summary>
        private void RecursiveCheckSetFalse(System.Windows.Forms.TreeNode parentNode) {

            foreach (System.Windows.Forms.TreeNode node in parentNode.Nodes) {
                node.Checked = false;
            }
        }

        /// <summary>
        /// True when this node or any descendant has a Tag equal to the contact item type. The Tag
        /// must hold an int item type, as the cast assumes.
        /// </summary>
        private bool HasContactFolders(System.Windows.Forms.TreeNode folNode) {
            if ((int)folNode.Tag == (int)rdoItemType.olContactItem) {
                return true;
            }
            foreach (System.Windows.Forms.TreeNode node in folNode.Nodes) {
                if (HasContactFolders(node)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Makes sure both snapshots exist, asks for confirmation, then copies every choice into
        /// the public fields and properties. The folder and category lists are published only when
        /// contacts sync is on.
        /// </summary>
        private void SyncButton_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            
            // Both inits are needed because the message and the saved options read the Outlook
            // checkboxes and the webmail grid. false keeps the progress windows hidden.
            this.InitOutlookSnapshot(false);
            this.InitWebmailLogins(false);


            string jobsMessage = "You have requested the following syncs:\n\n";
            // Offline relativity users get no server sync, so the server line is left out for
            // them.
            if (m_dataSetHolder.qualaDor.UserType != (int)ProspectorCommon.UserTypeEnum.OfflineRelativityUser) {
                jobsMessage += "Online Server\n";
            }
            if (this.checkBox_SyncOutlookCalendar.Checked) {
                jobsMessage += "Outlook Calendar & Tasks\n";
            }
            if (this.checkBox_SyncOutlookContacts.Checked) {
                jobsMessage += "Outlook Contacts\n";
            }
            foreach (DataGridViewRow row in this.webSyncDgView.Rows) {
                // The Sync cell always holds a bool, because RefreshWebSyncDgView writes one into
                // every row.
                if ((bool)row.Cells["Sync"].Value) {
                    jobsMessage += row.Cells["WebMailType"].Value + "-" + row.Cells["Email"].Value + "\n";
                }
            }
            jobsMessage += "\nAre you sure you want to continue?";

            this.Cursor = Cursors.Default;


            // SyncButton_AfterClick sets DialogResult OK after this handler returns, so the form
            // would close then.
            // m_CanClose = false makes FormClosing cancel that one close.
            if (MessageBox.Show(jobsMessage, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.No) {
                m_CanClose = false;
                return;
            }

            // Hidden here because the folder and category gathering below can take a while before
            // Close runs.
            this.Visible = false;

            this.m_UserName = this.textBox_UserName.Text;//input
            this.m_Password = this.textBox_Password.Text;//input
            this.m_SavePassword = this.checkBox_SavePassword.Checked;
            
            
            
            // Without Outlook both Outlook flags are forced off, whatever the hidden checkboxes
            // say.
            if (this.m_OutlookExists) {
                this.m_syncOutlookCalendar = this.checkBox_SyncOutlookCalendar.Checked;
                this.m_syncOutlookContacts = this.checkBox_SyncOutlookContacts.Checked;
            }
            else {
                this.m_syncOutlookCalendar = false;
                this.m_syncOutlookContacts = false;
            }

            this.m_syncAttachments = this.checkBox_SyncAttachments.Checked;
            this.m_All = this.checkBox_All.Checked;

            if (m_syncOutlookContacts) {
                // Order matters: the folder and category lists must be gathered before
                // SetGlobalProperties publishes them.
                this.UpdateSyncFolderIDsList();
                this.GetSyncCategoryList();
                this.SetGlobalProperties();
            }

            // Copied for every grid row, whatever the contacts choice.
            UpdateWebmailSettings();
            this.Close();
        }

        private void SyncButton_AfterClick(object sender, EventArgs e) {
            // Runs after SyncButton_Click. Mono raises FormClosing as soon as DialogResult is set,
            // so a DialogResult on the button itself closed the form before the No could veto it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Copies each grid row's Sync checkbox to the settings row found by webmail ID and user
        /// name; rows missing or deleted from the settings are skipped.
        /// </summary>
        private void UpdateWebmailSettings() {
            WebSyncSettingsDataSet.WebSyncSettingsRow wr = null;
            foreach (DataGridViewRow row in this.webSyncDgView.Rows) {
                long id = (long)row.Cells["WebMailID"].Value;
                string userName = (string)row.Cells["Email"].Value;
                wr = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(id, userName);
                if (wr != null && wr.RowState != DataRowState.Deleted) {
                    wr.Sync = (bool)row.Cells["Sync"].Value;
                }
            }
        }


        /// <summary>
        /// Gathers the Names of checked category items, adds the original name of each renamed one,
        /// and records the Unassigned choice in settings. If All is checked the list becomes null,
        /// meaning no category filter.
        /// </summary>
        private void GetSyncCategoryList() {
            try {
                this.syncCategories.Clear();
                foreach (ListViewItem li in this.categoryListView.CheckedItems) {
                    // The All and Unassigned items were added without a Name, so they contribute
                    // empty strings here.
                    syncCategories.Add(li.Name);
                }


                DataRow dr;
                System.Collections.ArrayList array = new System.Collections.ArrayList();
                foreach (object o in syncCategories) {
                    // For example, a checked Clients that was renamed from Customers adds
                    // Customers too, so contacts still tagged with the old name match.
                    dr = tempCurrentOriginalCategories.Rows.Find(o.ToString());
                    if (dr != null) {
                        array.Add(dr["Original"]);
                    }
                }
                if (array.Count > 0) {
                    this.syncCategories.AddRange(array.ToArray());
                }

                if (categoryListView.CheckedIndices.Contains((int)CategoryIndex.Unassigned)) {
                    m_dataSetHolder.settings.CategoryUnassigned = true;
                }
                else {
                    m_dataSetHolder.settings.CategoryUnassigned = false;
                }
                // The Unassigned flag is committed to settings at once.
                m_dataSetHolder.settings.AcceptChanges();

                if (categoryListView.CheckedIndices.Contains((int)CategoryIndex.All)) {
                    // Set to null after Unassigned has been read, so SetGlobalProperties publishes
                    // null.
                    this.syncCategories = null;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void CreateTreeFromDataSet() {

            this.treeView1.Nodes.Clear();
            // Works on a copy, so building the tree does not touch the holder's Folders table.
            this.folderTable = m_dataSetHolder.dataSetProspector.Tables["Folders"].Copy();

            GlobalFunctions.CreateTree(this.folderTable, this.treeView1, m_createFromDataSet);


            this.treeView1.ExpandAll();
        }

        /// <summary>
        /// De-duplicates the raw keywords into m_unique, ignoring nulls, then fills the list.
        /// Contains is a linear search, so the cost grows with the square of the keyword count.
        /// </summary>
        private void InitCategoriesSnapshot() {
            foreach(object o in m_master){
                if (o != null) {
                    if (!m_unique.Contains(o)) {
                        m_unique.Add(o);
                    }
                }
            }
            PopulateCategoriesListView();
        }

       

        /// <summary>
        /// Puts All and Unassigned first, then either the merged dataset categories, checked by
        /// their Sync flag, or every Outlook category. Indices to check are recorded in
        /// syncCategoryIndices, and All is checked when every other item is.
        /// </summary>
        private void PopulateCategoriesListView() {

            categoryListView.Items.Add(Translation.Translate("[...All...]", m_dataSetHolder));
            ListViewItem unassigned = categoryListView.Items.Add(Translation.Translate(GlobalConstants.categoryUnassignedString, m_dataSetHolder));
            if (m_dataSetHolder.settings.CategoryUnassigned) {
                // These checks fire categoryListView_ItemCheck, but it ignores them while
                // m_InitOutlookSnapshot is false, so populating does not cascade.
                unassigned.Checked = true;
                syncCategoryIndices.Add(unassigned.Index);
            }
            


                
          
            ListViewItem newItem;
            if (m_dataSetHolder.dataSetProspector.Tables["Categories"] != null) {

                DataTable dataTable = MergeOutlookAndDatatableCategoriesTemp();

                

                foreach (DataRow dr in dataTable.Rows) {
                    if (dr.RowState != DataRowState.Deleted) {
                        // Rows that came from the dataset have a null Deleted cell, so IsNull must
                        // be tested before the cast.
                        if (!dr.IsNull("Deleted") && (bool)dr["Deleted"]) {
                            newItem = categoryListView.Items.Add(dr["Name"].ToString() + " " + OutlookDelete);
                        }
                        else {
                            newItem = categoryListView.Items.Add(dr["Name"].ToString());
                        }
                        newItem.Name = dr["Name"].ToString();
                        if ((bool)dr["Sync"]) {
                            newItem.Checked = true;
                            this.syncCategoryIndices.Add(newItem.Index);
                        }
                    }
                }
            }
            else {
                // Without a dataset table the Outlook categories are added unchecked, but their
                // indices are recorded, so they are all checked once the contacts switch is on.
                foreach (object o in m_unique) {
                    newItem = categoryListView.Items.Add(o.ToString());
                    newItem.Name = o.ToString();
                    this.syncCategoryIndices.Add(newItem.Index);
                }
            }
            // For example, with 6 items where 5 (everything but All) are checked, All is checked
            // too.
            if (categoryListView.CheckedIndices.Count == (categoryListView.Items.Count - 1)) {
                categoryListView.Items[0].Checked = true;
            }
        }

        /// <summary>
        /// Returns a copy of the dataset's Categories with a Deleted column, plus a row for each
        /// Outlook category the dataset lacks. Those rows are set to sync and marked Deleted when
        /// the dataset deleted that name.
        /// </summary>
        private DataTable MergeOutlookAndDatatableCategoriesTemp() {

            DataTable temp =  m_dataSetHolder.dataSetProspector.Tables["Categories"].Copy();
            temp.Columns.Add("Deleted", System.Type.GetType("System.Boolean"));

            DataColumn[] key = new DataColumn[1];
            key[0] = temp.Columns["Name"];
            temp.PrimaryKey = key;

            DataRow dr;
            foreach (object o in m_unique) {
                // Outlook names that are a renamed category's original name are not added again;
                // the renamed row already stands for them.
                if (temp.Rows.Find(o.ToString()) == null) {
                    
                    if (modifiedDataSet.Tables["modifiedCategories"].Rows.Find(o.ToString()) == null) {
                        dr = temp.NewRow();
                        dr["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
                        dr["Users ID"] = m_dataSetHolder.settings.UserID;
                        dr["Name"] = o.ToString();
                        dr["Sync"] = true;
                        // For example, when Outlook still has Vendors but the dataset deleted it,
                        // the row is shown with the delete-from-Outlook suffix.
                        if (modifiedDataSet.Tables["deletedCategories"].Rows.Find(o.ToString()) != null) {
                            dr["Deleted"] = true;
                        }
                        else {
                            dr["Deleted"] = false;
                        }

                        temp.Rows.Add(dr);
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Walks folder and its descendants depth first, reading keywords from contact folders
        /// only. The deleted-items and rouge folders stop the walk, and a failing subfolder is
        /// skipped.
        /// </summary>
        private void RecursiveCategoryFetch(RDOFolder folder) {

            
            if (folder.EntryID == this.deletedItemsFolderEntryID) {
                return;
            }

            if (m_rougeFolderEntryIDs.Contains(folder.EntryID)) {
                return;
            }

            if (folder.DefaultItemType == (int)rdoItemType.olContactItem) {
                this.MAPICategories(folder);
            }

            try {
                
                if ((bool)folder.get_Fields(GlobalConstants.PR_SUBFOLDERS)) {
                    RDOFolders subfols = folder.Folders;
                    foreach (RDOFolder fol in subfols) {
                        try {
                            
                            this.RecursiveCategoryFetch(fol);
                        }
                        catch {}
                        finally {
                            try {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(fol);
                            }
                            catch { }
                        }
                    }
                }

            }
            catch { }
            
        }

        /// <summary>
        /// Starts from the default contacts branch: if a top-level node's Name matches the default
        /// contacts entry ID, it and all its descendants go into syncFolderIDs. No node is checked
        /// here; the checks are applied later from the list.
        /// </summary>
        private void DefaultCheck() {
            this.defaultCheck = true;
            this.syncFolderIDs.Clear();
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes) {
                    if (tn.Name == defaultContactFolderEntryID) {
                    this.syncFolderIDs.Add(tn.Name);
                    this.RecursiveCheckSetTrue(tn);
                    break;
                }
            }
            // Reset so later checks by the user cascade through the tree again.
            this.defaultCheck = false;
            this.treeView1.ExpandAll();
        }

        /// <summary>
        /// Rebuilds syncFolderIDs from the tree's checked nodes at every depth; a checked child is
        /// included even when its parent is unchecked.
        /// </summary>
        private void UpdateSyncFolderIDsList()
        {
            this.syncFolderIDs.Clear();
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes) {
                if (tn.Checked) {
                    syncFolderIDs.Add(tn.Name);
                }
                UpdateSyncFolderIDsListRecursive(tn);
            }
        }

        /// <summary>
        /// Saves the checked indices so the same items can be re-checked later.
        /// </summary>
        private void UpdateSyncCategoryIndicesList() {
            this.syncCategoryIndices.Clear();
            this.syncCategoryIndices.AddRange(this.categoryListView.CheckedIndices);
        }

        private void UpdateSyncFolderIDsListRecursive(TreeNode parent) {  
            foreach (TreeNode tn in parent.Nodes) {
                if (tn.Checked) {
                    syncFolderIDs.Add(tn.Name);
                }
                UpdateSyncFolderIDsListRecursive(tn);
            }
        }

        /// <summary>
        /// Checks every node named in syncFolderIDs anywhere in the tree. retrieveFlag keeps
        /// AfterCheck from checking children that were not saved.
        /// </summary>
        private void SetFromSyncFolderIDsList() {
            this.retrieveFlag = true;
            System.Windows.Forms.TreeNode[] n;
            foreach (string s in this.syncFolderIDs) {
                n = this.treeView1.Nodes.Find(s, true);
                if (n != null) {
                    n[0].Checked = true;
                }
            }
            this.retrieveFlag = false;
        }

        /// <summary>
        /// Re-checks the saved indices. Each check fires categoryListView_ItemCheck, which may also
        /// check All.
        /// </summary>
        private void SetFromSyncCategoryIndicesList() {
            foreach (int i in this.syncCategoryIndices) {
                this.categoryListView.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Unchecking a top-level node cascades through AfterCheck to its subtree; categories are
        /// unchecked only at the saved indices, and each uncheck also unchecks All.
        /// </summary>
        private void SetCheckBoxesFalse() {
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes) {
                tn.Checked = false;
            }
            foreach (int i in this.syncCategoryIndices) {
                this.categoryListView.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Turning contacts on restores the saved folder and category selections. Turning it off
        /// saves the current ones before clearing them; the order keeps the user's choices.
        /// </summary>
        private void checkBox_SyncOutlookContacts_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_SyncOutlookContacts.Checked) {
                this.SetFromSyncFolderIDsList();
                this.SetFromSyncCategoryIndicesList();
            }
            else if (!this.checkBox_SyncOutlookContacts.Checked) {
                this.UpdateSyncFolderIDsList();
                this.UpdateSyncCategoryIndicesList();
                this.SetCheckBoxesFalse();
            }
        }


        /// <summary>
        /// Checking a node also turns on contacts sync, which restores saved selections, and then
        /// checks the node's whole subtree. Unchecking clears the subtree.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e) {
            
            if (this.retrieveFlag) {
                return;
            }

            if (e.Node.Checked) {

                // Turning contacts on runs its CheckedChanged handler first, so the saved
                // selections come back before this node's children are checked.
                if (!this.checkBox_SyncOutlookContacts.Checked) {
                    this.checkBox_SyncOutlookContacts.Checked = true;
                }

                RecursiveCheckSetTrue(e.Node);
            }
            else if (!e.Node.Checked) {
                RecursiveCheckSetFalse(e.Node);
            }
            
            e.Node.ExpandAll();

        }

        /// <summary>
        /// Disables attachment sync when the license has no attachment space or has used more than
        /// its limit; for example, 600 used against a limit of 500 unchecks and disables the box.
        /// Local server users are not checked.
        /// </summary>
        private void CheckAttachmentSpace() {
            if (m_dataSetHolder.qualaDor.UserType == (int)ProspectorCommon.UserTypeEnum.LocalServerUser) {
                return;
            }

            // Rows.Find needs the AttachmentServerSpace table to be keyed on license ID.
            DataRow attachmentServerInfoRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_dataSetHolder.settings.LicenseID);
            long attachmentSpaceAll = GlobalFunctions.GetAttachmentServerMaxBytes(m_dataSetHolder.settings.LicenseID, m_dataSetHolder);
            if ((attachmentSpaceAll == 0) || (long)(attachmentServerInfoRow["SpaceUsed"]) > attachmentSpaceAll) {
                checkBox_SyncAttachments.Checked = false;
                checkBox_SyncAttachments.Enabled = false;
            }
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // Translated before the buttons are relabelled below, so those texts are set
            // afterwards with their own translations.
            Translation.TranslateForm(this, m_dataSetHolder);

            this.textBox_UserName.Text = m_defaultUser;
            // The saved password is filled in only when the settings allow saving it.
            if (m_dataSetHolder.settings.SavePassword) {
                this.textBox_Password.Text = m_defaultPassword;
            }
            this.checkBox_SavePassword.Checked = m_defaultSavePassword;
            this.checkBox_SyncOutlookCalendar.Checked = m_syncOutlookCalendar;
            this.checkBox_SyncOutlookContacts.Checked = m_syncOutlookContacts;
            this.checkBox_SyncAttachments.Checked = m_syncAttachments;
            // Run after the attachments checkbox is set from the saved value, so it can override
            // that value.
            CheckAttachmentSpace();
            this.checkBox_All.Checked = m_All;

            if (m_All) {
                // Once download-all is on it cannot be turned off from this dialog.
                this.checkBox_All.Enabled = false;
            }

            // Focus goes to the password when a user name is already known.
            if (this.m_defaultUser.Trim() != "") {
                this.textBox_Password.Select();
            }
            else {
                this.textBox_UserName.Select();
            }

            switch (this.m_loginType) {
                case LoginType.Startup:
                    if (this.m_All) {
                        this.buttonLogin.Visible = false;
                    }
                    break;

                case LoginType.Manual:
                    this.SyncButton.Text = Translation.Translate("&Sync", m_dataSetHolder);
                    this.cancelBTN.Text = Translation.Translate("&Cancel", m_dataSetHolder);
                    this.buttonLogin.Visible = false;
                    break;

                case LoginType.Exit:
                    this.SyncButton.Text = Translation.Translate("&Sync and Exit", m_dataSetHolder);
                    this.buttonLogin.Text = Translation.Translate("&Exit", m_dataSetHolder);
                    this.cancelBTN.Text = Translation.Translate("&Cancel", m_dataSetHolder);
                    break;
            }
            // Offline relativity users have no server, so the Web tab is removed.
            if (m_dataSetHolder.qualaDor.UserType == (int)ProspectorCommon.UserTypeEnum.OfflineRelativityUser) {
                this.tabControl1.TabPages.Remove(this.tabPageWeb);
            }
        }

        /// <summary>
        /// Loads webmail sync options once. It reads webmail categories, fetches the WebSync
        /// assembly, calls its static GetSyncOptions by reflection, fills the type list and the
        /// option tables, then shows the registered accounts. The WebMail tab is removed when the
        /// assembly or the options are unavailable.
        /// </summary>
        private void InitWebmailLogins(bool showProgress) {
            if (m_initWebMailLoginsCalled) {
                return;
            }
            m_initWebMailLoginsCalled = true;

            this.tabPageWebMail.Update();
            // Settings rows are committed first, so later deletes and additions start from a clean
            // state.
            m_dataSetHolder.webSyncSettingsDataSet.AcceptChanges();

            SyncWindow syncWindow;
            GlobalFunctions.InitProgressWindow(out syncWindow, showProgress,m_dataSetHolder, Translation.Translate("Initializing...", m_dataSetHolder),Translation.Translate("Please wait...", m_dataSetHolder));

            try {
                if (showProgress) {
                    syncWindow.Show();
                }

                dt_syncOptions_findByDomain = (SyncOptionsDataSet.SyncOptions_FindByDomainDataTable)ds_syncOptions.SyncOptions_FindByDomain;
                dt_syncOptions_findByWebMailID = (SyncOptionsDataSet.SyncOptions_FindByWebMailIDDataTable)ds_syncOptions.SyncOptions_FindByWebMailID;
                syncWindow.SetValue(35);
                
                m_webMailCategories = CategoryManager.GetWebMailCategories(m_dataSetHolder);
                m_webMailCategories = CategoryManager.TrimAndUnique(ref m_webMailCategories);
                syncWindow.SetValue(55);

                m_octopusAssembly = Prospector.GetOctopusAssembly(this.m_dataSetHolder.settings.ProxyServer,
                        this.m_dataSetHolder.settings.ProxyServerAddressSecure,
                        this.m_dataSetHolder.settings.ProxyServerAddress);
                syncWindow.SetValue(70);
                if (m_octopusAssembly == null) {
                    this.tabControl1.TabPages.Remove(this.tabControl1.TabPages["tabPageWebMail"]);
                    return;
                }
                string temp1 = "WebSyncLib.WebSync";
                Type webSync = m_octopusAssembly.GetType(temp1);
                // GetSyncOptions is expected to return an object array holding a DataTable of
                // options at index 0 and an ImageList of icons at index 1.
                object o = webSync.InvokeMember("GetSyncOptions", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
                syncWindow.SetValue(85);
                if ( o== null  || !(o is object[])) {
                    this.tabControl1.TabPages.Remove(this.tabControl1.TabPages["tabPageWebMail"]);
                    return;
                }



                DataTable dataTable = (DataTable)(o as object[])[0];
                ImageList il = (ImageList)(o as object[])[1];
                listView_WebMail.SmallImageList = il;

                foreach (DataRow dr in dataTable.Rows) {
                    try {
                        // Each option row is copied into both typed tables; a row that either
                        // table rejects is skipped.
                        this.dt_syncOptions_findByDomain.ImportRow(dr);
                        dt_syncOptions_findByWebMailID.ImportRow(dr);
                    }
                    catch (Exception ex) {
                        ex.ToString();
                    }
                }

                WebSyncComponent.UpdateWebSyncSettings(this.ds_syncOptions, m_dataSetHolder);

                string temp;
                ListViewItem item;
                int imageIndex;
                foreach (SyncOptionsDataSet.SyncOptions_FindByDomainRow row in dt_syncOptions_findByDomain.Rows) {
                    // Only webmail IDs below 5000 are offered as types the user can register.
                    if (row.WebMailID < 5000) {
                        temp = row.Name;
                        item = new ListViewItem(temp);
                        item.Name = row.WebMailID.ToString();
                        // Icons are keyed by the webmail ID as text; -1 means no icon, and the
                        // item keeps its default image.
                        imageIndex = il.Images.IndexOfKey(item.Name);
                        if (imageIndex != -1) {
                            item.ImageIndex = imageIndex;
                        }
                        listView_WebMail.Items.Add(item);
                    }
                }
                // Builds the grid, which in turn fills the category list for the first account.
                RefreshWebSyncDgView();
            }
            catch (Exception ex) {
                ex.ToString();
            }
            finally {
                // The progress window is closed on every path, including the early returns.
                GlobalFunctions.CloseProgressWindow(ref syncWindow);
            }
        }

      

        /// <summary>
        /// Rebuilds the webmail category list for the selected account: All and Unassigned first,
        /// then the webmail categories, then each registered account's default category that exists
        /// in the dataset and is not already listed. The account's saved choices are then checked
        /// and it becomes the current account.
        /// </summary>
        private void PopulateWebMailCategories() {
            DataGridViewRow row = null;
            string titleStr = string.Empty;
            if (webSyncDgView.SelectedRows.Count > 0) {
                row = webSyncDgView.SelectedRows[0];
                titleStr = (string)row.Cells["WebMailType"].Value + "(" + (string)row.Cells["Email"].Value + ")";
            }
            if (titleStr == string.Empty) {
                titleStr = Translation.Translate("Available Categories", m_dataSetHolder);
            }
            // Clear also removes the columns, so the column is added again with the account as its
            // title; width -2 sizes it to the header text.
            this.webMailCategoriesList.Clear();
            
            
            webMailCategoriesList.Columns.Add(titleStr, -2, HorizontalAlignment.Left);
            webMailCategoriesList.Items.Add(Translation.Translate("[...All...]", m_dataSetHolder));
            webMailCategoriesList.Items.Add(Translation.Translate(GlobalConstants.categoryUnassignedString, m_dataSetHolder));

            
                ListViewItem newItem;
                foreach (string s in this.m_webMailCategories) {
                    newItem = webMailCategoriesList.Items.Add(s);
                    newItem.Name = s;
                }

                ArrayList masterCategories = CategoryManager.GetAllCategoriesFromDataSet(m_dataSetHolder);

                foreach (WebSyncSettingsDataSet.WebSyncSettingsRow wr in m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.Rows) {
                    if (wr.RowState != DataRowState.Deleted) {
                        // Account defaults are added only when they exist among the dataset's
                        // categories and are not webmail categories already listed.
                        if (wr.WebMailID < 5000 && (wr.DefaultCategory != string.Empty
                            && masterCategories.Contains(wr.DefaultCategory)
                            && !m_webMailCategories.Contains(wr.DefaultCategory))) {

                                newItem = webMailCategoriesList.Items.Add(wr.DefaultCategory);
                                newItem.Name = wr.DefaultCategory;
                        }
                    }
                }
                //fix "all/unassigned" check box
                //set sync categories and sync unassigned options
                WebSyncSettingsDataSet.WebSyncSettingsRow wr2;

                if (row != null) {
                    wr2 = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName((long)row.Cells["WebMailID"].Value,
                        (string)row.Cells["Email"].Value);
                    if (wr2 != null && wr2.RowState != DataRowState.Deleted) {
                        m_currentWebMailID = wr2.WebMailID;
                        m_currentUserName = wr2.UserName;
                        // The current account is recorded before the checks are applied, so
                        // UpdateWebMailSyncCategories later writes back to this same row.
                        this.SetWebMailListCheckBoxes(wr2);
                    }
                }
                else {
                    // With no selection nothing is written back on the next selection change.
                    m_currentWebMailID = -1;
                    m_currentUserName = string.Empty;
                }

                // For example, with 6 items and 5 checked (all but All), All is checked too.
                if (webMailCategoriesList.CheckedIndices.Count == (webMailCategoriesList.Items.Count - 1)) {
                    webMailCategoriesList.Items[0].Checked = true;
                }
            

        }

        /// <summary>
        /// Checks Unassigned when the row asks for it. A null SyncCategories checks nothing else,
        /// an empty string checks every item, and a CSV checks the items whose Name it lists.
        /// UpdateWebMailSyncCategories writes these same three forms.
        /// </summary>
        private void SetWebMailListCheckBoxes(WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow) {
            if (webSyncSettingsRow.SyncUnassigned) {
                webMailCategoriesList.Items[1].Checked = true;
            }
            if (webSyncSettingsRow.IsSyncCategoriesNull()) {
                return;
            }
            if (webSyncSettingsRow.SyncCategories == string.Empty) {
                SetWebMailListCheckBoxesAll();
                return;
            }
            ArrayList syncCategories = new ArrayList(CategoryManager.GetCategoriesFromCSV(webSyncSettingsRow.SyncCategories));
            // The fixed All and Unassigned items have empty Names, so a CSV never checks them
            // here.
            foreach (ListViewItem item in webMailCategoriesList.Items) {
                if (syncCategories.Contains(item.Name)) {
                    item.Checked = true;
                }
            }
        }

        private void SetWebMailListCheckBoxesAll() {
            foreach (ListViewItem item in webMailCategoriesList.Items) {
                item.Checked = true;
            }
        }

        

        /// <summary>
        /// Returns the type name for a webmail ID, or an empty string when the ID is unknown; the
        /// null row's failure is caught.
        /// </summary>
        private string GetWebMailType(long WebMailID) {
            try {
                SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow r = dt_syncOptions_findByWebMailID.FindByWebMailID(WebMailID);
                return r.Name;

            }
            catch {
                return "";
            }
        }

        /// <summary>
        /// Rebuilds the grid from the non-deleted settings rows with IDs up to 5000, selects the
        /// first row and refreshes the category list. The refresh flag stops the selection and
        /// category handlers from writing back during the rebuild.
        /// </summary>
        private void RefreshWebSyncDgView() {
            m_webSyncDgViewRefresh = true;
            webSyncDgView.Rows.Clear();
           
            foreach (WebSyncSettingsDataSet.WebSyncSettingsRow r in this.m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.Rows) {
                if(r.RowState != DataRowState.Deleted && r.WebMailID <= 5000) {

                    int index = webSyncDgView.Rows.Add();
                    
                    DataGridViewRow currentRow = webSyncDgView.Rows[index];
                    currentRow.Cells["Sync"].Value = r.Sync;
                    currentRow.Cells["WebMailType"].Value = GetWebMailType(r.WebMailID);
                    currentRow.Cells["Email"].Value = r.UserName;
                    // The real password stays in the settings row; the grid shows only a mask.
                    currentRow.Cells["Password"].Value = "**********";
                    currentRow.Cells["WebMailID"].Value = r.WebMailID;

                    SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow syncOptionsDataRow = dt_syncOptions_findByWebMailID.FindByWebMailID(r.WebMailID);
                    if (syncOptionsDataRow != null) {
                        // An account type whose options reported an exception is forced off in
                        // both the settings row and the grid, locked, and given the exception text
                        // as its error.
                        if (syncOptionsDataRow.InException) {
                            r.Sync = false;
                            currentRow.Cells["Sync"].Value = false; ;
                            currentRow.Cells["Sync"].ReadOnly = true;
                            currentRow.Cells["Sync"].ErrorText = syncOptionsDataRow.ExceptionString;
                        }
                    }
                }
            }
            if (webSyncDgView.Rows.Count > 0) {
                // Selecting row 0 gives PopulateWebMailCategories an account to show.
                webSyncDgView.Rows[0].Selected = true;
            }
            PopulateWebMailCategories();
            // Cleared last, after the category list has been rebuilt and its checks applied.
            m_webSyncDgViewRefresh = false;
        }

        /// <summary>
        /// Keeps the All item in step with the others and turns contacts sync on when the user
        /// checks a category. ItemCheck fires before the state changes, so the counts seen here
        /// exclude the item being changed.
        /// </summary>
        private void categoryListView_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (categoryAllSetFlag) {
                return;
            }
            // Checks are ignored until the snapshot is built, so populating the list cannot switch
            // contacts sync on.
            if (e.NewValue == CheckState.Checked && m_InitOutlookSnapshot) {

                if (!checkBox_SyncOutlookContacts.Checked) {
                    checkBox_SyncOutlookContacts.Checked = true;
                }

                // The guard flag stops each programmatic check from re-entering this handler.
                if (e.Index == (int)CategoryIndex.All) {
                    this.categoryAllSetFlag = true;
                    for (int i = 0; i < this.categoryListView.Items.Count; i++) {
                        this.categoryListView.Items[i].Checked = true;
                    }
                    this.categoryAllSetFlag = false;
                }
                else if (this.categoryListView.CheckedIndices.Count
                    == (this.categoryListView.Items.Count - 2)) {
                    this.categoryListView.Items[(int)CategoryIndex.All].Checked = true;
                }
            }
            else if (e.NewValue == CheckState.Unchecked) {
                this.categoryAllSetFlag = true;
                this.categoryListView.Items[(int)CategoryIndex.All].Checked = false;
                this.categoryAllSetFlag = false;
            }
        }

        

        /// <summary>
        /// Publishes the gathered lists: folder IDs go to the property that matches where the tree
        /// came from, with the other set to null. The category list (null meaning all) and the
        /// modified-categories dataset go along with them.
        /// </summary>
        private void SetGlobalProperties()
        {
            
            if (!m_createFromDataSet) {
                this.syncFolderEntryIDList = this.syncFolderIDs;
                this.syncFolderIDList = null;
            }
            else {
                this.syncFolderIDList = this.syncFolderIDs;
                this.syncFolderEntryIDList = null;
            }
            
            if (syncCategories != null) {
                this.syncCategoryList = this.syncCategories;
            }
            else {
                this.syncCategoryList = null;
            }

            this.ModifiedCategoriesDS = modifiedDataSet;
        }

        /// <summary>
        /// Closing comes from the button's DialogResult of Cancel and the form's CancelButton
        /// setting, not from this handler.
        /// </summary>
        private void cancelBTN_Click(object sender, EventArgs e) {
           
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The proxy dialog receives the dataset holder.
            Proxy proxyForm = new Proxy(m_dataSetHolder);
            proxyForm.ShowDialog();
        }

        private void categoryListView_SelectedIndexChanged(object sender, EventArgs e) {

        }

        private void categoryListView_SizeChanged(object sender, EventArgs e) {
            CategoriesLabelAlign();
        }

        private void CategoriesLabelAlign() {
            
            // Places the label just right of the splitter; with the designer values that is 8 +
            // 359 + 20 = 387.
            CategoriesLabel.Location = new Point(this.splitContainer1.Location.X + splitContainer1.SplitterDistance + splitContainer1.SplitterWidth, CategoriesLabel.Location.Y);

        }

        private void tabPageOutlook_SizeChanged(object sender, EventArgs e) {
            CategoriesLabelAlign();
        }

        /// <summary>
        /// Returns OK with m_LoginOnly set, so the caller logs in without a sync. The folder and
        /// category lists are not gathered on this path.
        /// </summary>
        private void buttonLogin_Click(object sender, EventArgs e) {
            this.m_UserName = this.textBox_UserName.Text;//input
            this.m_Password = this.textBox_Password.Text;//input
            this.m_SavePassword = this.checkBox_SavePassword.Checked;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            m_LoginOnly = true;
            this.Close();
        }

        /// <summary>
        /// Deletes the settings rows of the selected accounts after confirmation, then rebuilds the
        /// grid. If a selected row has no settings row, it returns without refreshing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            if (webSyncDgView.SelectedRows.Count > 0) {
                DialogResult dr = Translation.Confirmation("Are you sure you want to unregister the selected e-mails", m_dataSetHolder);
                if (dr == DialogResult.No) {
                    return;
                }
                foreach (DataGridViewRow row in webSyncDgView.SelectedRows) {
                    if (row != null) {
                        long id = Convert.ToInt64(row.Cells["WebMailID"].Value);
                        string email = (string)row.Cells["Email"].Value;
                        WebSyncSettingsDataSet.WebSyncSettingsRow wr = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(id, email);
                        if (wr == null) {
                            return;
                        }
                        // Delete only marks the row; the grid rebuild skips deleted rows, so the
                        // account disappears from view.
                        wr.Delete();
                    }
                }
                RefreshWebSyncDgView();
            }
            else {
                Translation.Alert("Please select a registered e-mail address", m_dataSetHolder);
            }
        }

        

        /// <summary>
        /// Opens the credentials dialog when the Edit link cell is clicked, and on OK copies the
        /// edited account into its settings row.
        /// </summary>
        private void webSyncDgView_CellClick(object sender, DataGridViewCellEventArgs e) {
            
            // Header cells have an index of -1. OR-ing with -1 gives -1, so the test catches
            // either index being -1: -1 | 3 is -1, while 2 | 3 is 3.
            if ((e.RowIndex | e.ColumnIndex) == -1) {
                return;
            }
            DataGridViewRow row = this.webSyncDgView.Rows[e.RowIndex];
            if (row == null) {
                return;
            }
            // The Edit column is the only link column, so this picks out clicks on Edit.
            if (webSyncDgView.Columns[e.ColumnIndex].CellType == typeof(DataGridViewLinkCell)) {
                long WebMailID = Convert.ToInt64(row.Cells["WebMailID"].Value);
                string Email = (string)row.Cells["Email"].Value;
                WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(WebMailID, Email);
                
                if (webSyncSettingsRow == null) {
                    return;
                }
                WebmailCredentials webmailCredentials = new WebmailCredentials(WebSyncOperation.RegisterWebMail, WebMailID, Email, webSyncSettingsRow.Password, m_octopusAssembly, ds_syncOptions,this.m_dataSetHolder, null);

                DialogResult dr = webmailCredentials.ShowDialog();
                if (dr == DialogResult.OK && webSyncSettingsRow != null) {
                    webSyncSettingsRow.UserName = webmailCredentials.m_Email;
                    webSyncSettingsRow.Password = webmailCredentials.m_Password;
                    webSyncSettingsRow.WebMailID = webmailCredentials.m_WebMailID;
                    webSyncSettingsRow.DefaultCategory = webmailCredentials.m_defaultCategory;
                    // Editing resets the account's sync categories to its default category alone.
                    webSyncSettingsRow.SyncCategories = webmailCredentials.m_defaultCategory;
                    // Makes sure the chosen default category exists in the dataset before the grid
                    // and lists are rebuilt.
                    CategoryManager.AddCategoryToDataSet(webmailCredentials.m_defaultCategory, m_dataSetHolder);

                    RefreshWebSyncDgView();
                }
            }

        }

        /// <summary>
        /// Registers a new account of the selected type, or with no type when nothing is selected
        /// (webmail ID -1, empty domain), through the credentials dialog. The new settings row
        /// starts with sync off and takes its login page fields from the sync options.
        /// </summary>
        private void webMail_Reg_Click(object sender, EventArgs e) {
        
            string domain = "";
            long WebMailID = -1;
           
            Image image = null;
            if (this.listView_WebMail.SelectedItems.Count > 0) {


                ListViewItem selectedItem = listView_WebMail.SelectedItems[0];

                WebMailID = Convert.ToInt64(selectedItem.Name);

                SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow r = dt_syncOptions_findByWebMailID.FindByWebMailID(WebMailID);
                if (r != null) {
                    // The selected type's suffix is offered to the dialog as the starting domain.
                    domain = r.Suffix;
                }
                if (selectedItem.ImageIndex >= 0) {
                    image = selectedItem.ImageList.Images[selectedItem.ImageIndex];
                }

                
            }
            WebmailCredentials webmailCredentials = new WebmailCredentials(WebSyncOperation.RegisterWebMail, WebMailID, domain, "",m_octopusAssembly, ds_syncOptions, this.m_dataSetHolder, image);

            DialogResult dr = webmailCredentials.ShowDialog();
            if (dr == DialogResult.OK) {

                WebSyncSettingsDataSet.WebSyncSettingsRow newRow = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.NewWebSyncSettingsRow();
                newRow.UserName = webmailCredentials.m_Email;
                newRow.Password = webmailCredentials.m_Password;
                newRow.WebMailID = webmailCredentials.m_WebMailID;
                newRow.DefaultCategory = webmailCredentials.m_defaultCategory;
                newRow.SyncCategories = webmailCredentials.m_defaultCategory;
                CategoryManager.AddCategoryToDataSet(webmailCredentials.m_defaultCategory, m_dataSetHolder);
                newRow.Domain = GetDomainString(ref webmailCredentials);
                // New accounts start unsynced; the user ticks Sync in the grid.
                newRow.Sync = false;
                newRow.AllowModify = false;
                SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow syncOptionsRow = dt_syncOptions_findByWebMailID.FindByWebMailID(newRow.WebMailID);
                if (syncOptionsRow != null) {
                    newRow.Host = syncOptionsRow.Host;
                    newRow.WebMailURL = syncOptionsRow.WebMailURL;
                    newRow.txtBoxPasswordID = syncOptionsRow.txtBoxPasswordID;
                    newRow.txtBoxUserNameID = syncOptionsRow.txtBoxUserNameID;
                    newRow.btnLoginID = syncOptionsRow.btnLoginID;
                }

                try {
                    // Adding fails when the account is already registered, which is reported to
                    // the user.
                    m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.AddWebSyncSettingsRow(newRow);
                    RefreshWebSyncDgView();
                }
                catch (Exception ex) {
                    ex.ToString();
                    Translation.Alert("This account has already been registered!", m_dataSetHolder);
                }
                finally {
                    // Commits the settings rows whether the add succeeded or not.
                    m_dataSetHolder.webSyncSettingsDataSet.AcceptChanges();
                }
                
                
            }
        }

        /// <summary>
        /// Picks the domain for a new account. IDs above 10000 take it from the sync options (empty
        /// when not found), IDs from 0 to 10000 use what the user entered, and negative IDs give an
        /// empty string. For example, ID 10500 is looked up, while ID 12 uses the entered domain.
        /// </summary>
        private string GetDomainString(ref WebmailCredentials wc) {
            try {
                string domain = "";
                if (wc.m_WebMailID > 10000) {
                    SyncOptionsDataSet.SyncOptions_FindByWebMailIDRow r = dt_syncOptions_findByWebMailID.FindByWebMailID(wc.m_WebMailID);
                    if (r == null) {
                        return "";
                    }
                    domain = r.Domain;
                }
                else if (wc.m_WebMailID >= 0) {
                    domain = wc.m_Domain;
                }

                return domain == null ? "" : domain;
            }
            catch {
                return "";
            }
        }

        /// <summary>
        /// Both tabs are built lazily on first selection, with a progress window shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.tabControl1.SelectedTab == this.tabPageOutlook) {
                InitOutlookSnapshot(true);
            }
            if (this.tabControl1.SelectedTab == this.tabPageWebMail) {
                InitWebmailLogins(true);
            }
        }

        private void tabPageWebMail_SizeChanged(object sender, EventArgs e) {
            WebMailCategoriesLabelAlign();
        }

        /// <summary>
        /// Places the label just right of the splitter; with the designer values that is 233 + 340
        /// + 30 = 603.
        /// </summary>
        private void WebMailCategoriesLabelAlign() {

            webMailCategoriesLabel.Location = new Point(this.splitContainer2.Location.X + splitContainer2.SplitterDistance + splitContainer2.SplitterWidth, webMailCategoriesLabel.Location.Y);

        }

        

        /// <summary>
        /// Link cells are repainted on every selection change, even during a refresh. Otherwise the
        /// old account's category choices are saved before the list is rebuilt for the new one, and
        /// that order keeps the choices from being lost.
        /// </summary>
        private void webSyncDgView_SelectionChanged(object sender, EventArgs e) {
            GlobalFunctions.PaintLinkCells(webSyncDgView, dgViewTypes.WebMail, false);
            if (m_webSyncDgViewRefresh) {
                return;
            }
            UpdateWebMailSyncCategories();
            PopulateWebMailCategories();
        }

        /// <summary>
        /// Writes the category list's state back to the current account's settings row. All gives
        /// an empty string plus Unassigned; otherwise a CSV of checked names plus the Unassigned
        /// item's state. No current account, or a missing or deleted row, writes nothing.
        /// </summary>
        private void UpdateWebMailSyncCategories() {

            if (m_currentWebMailID == -1) {
                return;
            }

            if (m_currentUserName == string.Empty) {
                return;
            }

            WebSyncSettingsDataSet.WebSyncSettingsRow webSyncSettingsRow = m_dataSetHolder.webSyncSettingsDataSet.WebSyncSettings.FindByWebMailIDUserName(m_currentWebMailID, m_currentUserName);
            if (webSyncSettingsRow == null) {
                return;
            }
            if (webSyncSettingsRow.RowState == DataRowState.Deleted) {
                return;
            }
            // Cleared first, so with nothing but possibly Unassigned checked the column stays
            // null, which SetWebMailListCheckBoxes reads as no categories.
            webSyncSettingsRow.SetSyncCategoriesNull();
            if (webMailCategoriesList.Items[0].Checked) {
                webSyncSettingsRow.SyncCategories = string.Empty;
                webSyncSettingsRow.SyncUnassigned = true;
            }
            else {
                ArrayList categoryArray = new ArrayList();
                foreach (ListViewItem item in webMailCategoriesList.Items) {
                    // Skips the All and Unassigned items, whose Names are empty.
                    if (item.Name == string.Empty) {
                        continue;
                    }
                    if (item.Checked) {
                        categoryArray.Add(item.Name);
                    }
                }
                string syncCategories = CategoryManager.GetCategoryStringFromArrayList(ref categoryArray);
                if (syncCategories != string.Empty) {
                    webSyncSettingsRow.SyncCategories = syncCategories;
                }
                webSyncSettingsRow.SyncUnassigned = webMailCategoriesList.Items[1].Checked;
            }
            
        }

        /// <summary>
        /// Same All-item rules as categoryListView_ItemCheck, without the contacts switch; checks
        /// are ignored while the grid is being rebuilt. For example, with 6 items and 4 checked,
        /// checking a fifth non-All item checks All.
        /// </summary>
        private void webMailCategoriesList_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (m_webSyncDgViewRefresh) {
                return;
            }
            if (categoryAllSetFlag) {
                return;
            }
            if (e.NewValue == CheckState.Checked) {
                if (e.Index == (int)CategoryIndex.All) {
                    this.categoryAllSetFlag = true;
                    SetWebMailListCheckBoxesAll();
                    this.categoryAllSetFlag = false;
                }
                else if (webMailCategoriesList.CheckedIndices.Count == (webMailCategoriesList.Items.Count - 2)) {
                    webMailCategoriesList.Items[(int)CategoryIndex.All].Checked = true;
                }
            }
            else if (e.NewValue == CheckState.Unchecked) {
                this.categoryAllSetFlag = true;
                webMailCategoriesList.Items[(int)CategoryIndex.All].Checked = false;
                this.categoryAllSetFlag = false;
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The help page is read from the help folder under the application's startup path.
            string syncedUrl = Application.StartupPath + "\\help\\whatgetssynced.htm";
            AuricWebBrowser wb = new AuricWebBrowser(syncedUrl);
            wb.Show();
        }

        /// <summary>
        /// Honours a one-time veto, then hides the form, waits for a still-running Outlook read and
        /// saves the current account's categories. Any failure is ignored so the close goes ahead.
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e) {
            if (!m_CanClose) {
                m_CanClose = true;
                e.Cancel = true;
                return;
            }
            this.Visible = false;
            try {
                
                // EndInvoke blocks until the worker finishes, so the form never closes while the
                // worker is still using the Outlook session.
                if (m_asyncOutlook != null && !m_asyncOutlook.IsCompleted) {
                    _dlg_outlookObjects.EndInvoke(out outlookInException,
                                out contactsInException, out calendarInException, out OutlookExceptionMessage, m_asyncOutlook);          
                }
                this.UpdateWebMailSyncCategories();

                
            }
            catch{}
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The typed user name is trimmed and its spaces are turned into plus signs before it
            // is appended as the u query value.
            string passwordURL = Prospector.m_SecurityQuestionURL + "?u=" + textBox_UserName.Text.Trim().Replace(" ", "+");
            AuricWebBrowser wb = new AuricWebBrowser(passwordURL);
            wb.Show();
        }
       
        
        
    }
}
