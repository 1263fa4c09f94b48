using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class Prospector
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.storedSettings1 = new StoredSettings();
			this.qualaDorDS1 = new QualaDorDS();
			this.webSyncSettingsDataSet = new WebSyncSettingsDataSet();
			this.webSyncMappingDataSet = new WebSyncMappingDataSet();
			this.dataSetProspector = new System.Data.DataSet();
			this.dataSetEntryID = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataTable2 = new System.Data.DataTable();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataTable3 = new System.Data.DataTable();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataTable4 = new System.Data.DataTable();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataSetPhotos = new System.Data.DataSet();
			this.dataTable5 = new System.Data.DataTable();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataColumn13 = new System.Data.DataColumn();
			this.dataSetAddinRegistrations = new System.Data.DataSet();
			this.dataTable6 = new System.Data.DataTable();
			this.dataColumn14 = new System.Data.DataColumn();
			this.dataColumn15 = new System.Data.DataColumn();
			this.dataColumn16 = new System.Data.DataColumn();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changePasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.emailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.todayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.opportunitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.casesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.accountsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.interactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.attachmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.emailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.productsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.documentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.outlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.outlookExpressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.webMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.casesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.servicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupServicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.updateProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.getBirthdaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.button3 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.button7 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.button5 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button6 = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.qualaDor1 = new QualaDor();
			this.calTasks1 = new CalTasks();
			this.contactGUI1 = new ContactGUI();
			this.prospectsForm1 = new ProspectsForm();
			this.cases1 = new Cases();
			this.emailControl1 = new EmailControl();
			this.octopusCalendar1 = new OctopusCalendar();
			this.frmMain1 = new csExWBControl.frmMain();
			this.menuStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// storedSettings1
			// 
			this.storedSettings1.DataSetName = "StoredSettings";
			// 
			// qualaDorDS1
			// 
			this.qualaDorDS1.DataSetName = "QualaDorDS";
			// 
			// dataSetProspector
			// 
			this.dataSetProspector.DataSetName = "dataSetProspector";
			// 
			// dataSetEntryID
			// 
			this.dataSetEntryID.DataSetName = "EntryIDs";
			this.dataSetEntryID.Tables.AddRange(new System.Data.DataTable[] {
				this.dataTable1,
				this.dataTable2,
				this.dataTable3,
				this.dataTable4});
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn1,
				this.dataColumn2});
			this.dataTable1.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn1};
			this.dataTable1.TableName = "Contacts";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "ID";
			this.dataColumn1.DataType = typeof(long);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "EntryID";
			this.dataColumn2.DataType = typeof(string);
			// 
			// dataTable2
			// 
			this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn3,
				this.dataColumn4});
			this.dataTable2.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn3};
			this.dataTable2.TableName = "Calendar";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "ID";
			this.dataColumn3.DataType = typeof(long);
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "EntryID";
			this.dataColumn4.DataType = typeof(string);
			// 
			// dataTable3
			// 
			this.dataTable3.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn5,
				this.dataColumn6});
			this.dataTable3.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn5};
			this.dataTable3.TableName = "Tasks";
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "ID";
			this.dataColumn5.DataType = typeof(long);
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "EntryID";
			this.dataColumn6.DataType = typeof(string);
			// 
			// dataTable4
			// 
			this.dataTable4.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn7,
				this.dataColumn8});
			this.dataTable4.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn7};
			this.dataTable4.TableName = "Folders";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "ID";
			this.dataColumn7.DataType = typeof(long);
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "EntryID";
			this.dataColumn8.DataType = typeof(string);
			// 
			// dataSetPhotos
			// 
			this.dataSetPhotos.DataSetName = "Photos";
			this.dataSetPhotos.Tables.AddRange(new System.Data.DataTable[] {
				this.dataTable5});
			// 
			// dataTable5
			// 
			this.dataTable5.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn9,
				this.dataColumn10,
				this.dataColumn11,
				this.dataColumn12,
				this.dataColumn13});
			this.dataTable5.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn9};
			this.dataTable5.TableName = "Photos";
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "ID";
			this.dataColumn9.DataType = typeof(long);
			// 
			// dataColumn10
			// 
			this.dataColumn10.ColumnName = "Path";
			this.dataColumn10.DataType = typeof(string);
			// 
			// dataColumn11
			// 
			this.dataColumn11.ColumnName = "PhotoAttachmentServer";
			this.dataColumn11.DataType = typeof(string);
			// 
			// dataColumn12
			// 
			this.dataColumn12.ColumnName = "PhotoAttachmentServerPassword";
			this.dataColumn12.DataType = typeof(string);
			// 
			// dataColumn13
			// 
			this.dataColumn13.ColumnName = "PhotoURL";
			this.dataColumn13.DataType = typeof(string);
			// 
			// dataSetAddinRegistrations
			// 
			this.dataSetAddinRegistrations.DataSetName = "AddinRegistrations";
			this.dataSetAddinRegistrations.Tables.AddRange(new System.Data.DataTable[] {
				this.dataTable6});
			// 
			// dataTable6
			// 
			this.dataTable6.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumn14,
				this.dataColumn15,
				this.dataColumn16});
			this.dataTable6.PrimaryKey = new System.Data.DataColumn[] {
				this.dataColumn14};
			this.dataTable6.TableName = "AddinRegistrations";
			// 
			// dataColumn14
			// 
			this.dataColumn14.ColumnName = "ID";
			this.dataColumn14.DataType = typeof(long);
			// 
			// dataColumn15
			// 
			this.dataColumn15.ColumnName = "Name";
			this.dataColumn15.DataType = typeof(string);
			// 
			// dataColumn16
			// 
			this.dataColumn16.ColumnName = "FileName";
			this.dataColumn16.DataType = typeof(string);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.actionsToolStripMenuItem,
				this.toolStripMenuItem2,
				this.servicesToolStripMenuItem,
				this.toolStripMenuItem3,
				this.helpToolStripMenuItem,
				this.toolStripTextBox1,
				this.toolStripMenuItem1,
				this.toolStripMenuItem4});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(992, 27);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.syncToolStripMenuItem,
				this.restoreBackupToolStripMenuItem,
				this.changePasswordToolStripMenuItem,
				this.toolStripSeparator1,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// syncToolStripMenuItem
			// 
			this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
			this.syncToolStripMenuItem.Text = "Sync";
			this.syncToolStripMenuItem.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// restoreBackupToolStripMenuItem
			// 
			this.restoreBackupToolStripMenuItem.Name = "restoreBackupToolStripMenuItem";
			this.restoreBackupToolStripMenuItem.Text = "Restore Backup";
			this.restoreBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreBackupToolStripMenuItem_Click);
			// 
			// changePasswordToolStripMenuItem
			// 
			this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
			this.changePasswordToolStripMenuItem.Text = "Change Password";
			this.changePasswordToolStripMenuItem.Click += new System.EventHandler(this.changePasswordToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// actionsToolStripMenuItem
			// 
			this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.homeToolStripMenuItem,
				this.emailToolStripMenuItem,
				this.todayToolStripMenuItem,
				this.contactsToolStripMenuItem,
				this.opportunitiesToolStripMenuItem,
				this.casesToolStripMenuItem,
				this.calendarToolStripMenuItem,
				this.toolStripSeparator2,
				this.accountsToolStripMenuItem,
				this.interactionsToolStripMenuItem,
				this.attachmentsToolStripMenuItem,
				this.emailsToolStripMenuItem,
				this.productsToolStripMenuItem,
				this.documentsToolStripMenuItem});
			this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
			this.actionsToolStripMenuItem.Text = "&Actions";
			// 
			// homeToolStripMenuItem
			// 
			this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
			this.homeToolStripMenuItem.Text = "Home";
			this.homeToolStripMenuItem.Click += new System.EventHandler(this.button3_Click);
			// 
			// emailToolStripMenuItem
			// 
			this.emailToolStripMenuItem.Name = "emailToolStripMenuItem";
			this.emailToolStripMenuItem.Text = "Email/Chat";
			this.emailToolStripMenuItem.Click += new System.EventHandler(this.button7_Click);
			// 
			// todayToolStripMenuItem
			// 
			this.todayToolStripMenuItem.Name = "todayToolStripMenuItem";
			this.todayToolStripMenuItem.Text = "Today";
			this.todayToolStripMenuItem.Click += new System.EventHandler(this.button5_Click);
			// 
			// contactsToolStripMenuItem
			// 
			this.contactsToolStripMenuItem.Name = "contactsToolStripMenuItem";
			this.contactsToolStripMenuItem.Text = "Address Book";
			this.contactsToolStripMenuItem.Click += new System.EventHandler(this.button2_Click);
			// 
			// opportunitiesToolStripMenuItem
			// 
			this.opportunitiesToolStripMenuItem.Name = "opportunitiesToolStripMenuItem";
			this.opportunitiesToolStripMenuItem.Text = "Opportunities";
			this.opportunitiesToolStripMenuItem.Click += new System.EventHandler(this.button1_Click);
			// 
			// casesToolStripMenuItem
			// 
			this.casesToolStripMenuItem.Name = "casesToolStripMenuItem";
			this.casesToolStripMenuItem.Text = "Cases";
			this.casesToolStripMenuItem.Click += new System.EventHandler(this.button6_Click);
			// 
			// calendarToolStripMenuItem
			// 
			this.calendarToolStripMenuItem.Name = "calendarToolStripMenuItem";
			this.calendarToolStripMenuItem.Text = "Calendar";
			this.calendarToolStripMenuItem.Click += new System.EventHandler(this.button4_Click);
			// 
			// accountsToolStripMenuItem
			// 
			this.accountsToolStripMenuItem.Name = "accountsToolStripMenuItem";
			this.accountsToolStripMenuItem.Text = "Accounts";
			this.accountsToolStripMenuItem.Click += new System.EventHandler(this.menuItem20_Click);
			// 
			// interactionsToolStripMenuItem
			// 
			this.interactionsToolStripMenuItem.Name = "interactionsToolStripMenuItem";
			this.interactionsToolStripMenuItem.Text = "Interactions";
			this.interactionsToolStripMenuItem.Click += new System.EventHandler(this.menuItem21_Click);
			// 
			// attachmentsToolStripMenuItem
			// 
			this.attachmentsToolStripMenuItem.Name = "attachmentsToolStripMenuItem";
			this.attachmentsToolStripMenuItem.Text = "Attachments";
			this.attachmentsToolStripMenuItem.Click += new System.EventHandler(this.menuItem22_Click);
			// 
			// emailsToolStripMenuItem
			// 
			this.emailsToolStripMenuItem.Name = "emailsToolStripMenuItem";
			this.emailsToolStripMenuItem.Text = "Emails";
			this.emailsToolStripMenuItem.Click += new System.EventHandler(this.menuItem23_Click);
			// 
			// productsToolStripMenuItem
			// 
			this.productsToolStripMenuItem.Name = "productsToolStripMenuItem";
			this.productsToolStripMenuItem.Text = "Products";
			this.productsToolStripMenuItem.Click += new System.EventHandler(this.menuItem24_Click);
			// 
			// documentsToolStripMenuItem
			// 
			this.documentsToolStripMenuItem.Name = "documentsToolStripMenuItem";
			this.documentsToolStripMenuItem.Text = "&Documents";
			this.documentsToolStripMenuItem.Click += new System.EventHandler(this.menuItem9_Click_1);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.outlookToolStripMenuItem,
				this.outlookExpressToolStripMenuItem,
				this.webMailToolStripMenuItem,
				this.excelToolStripMenuItem,
				this.casesToolStripMenuItem1});
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Text = "Import Data";
			// 
			// outlookToolStripMenuItem
			// 
			this.outlookToolStripMenuItem.Name = "outlookToolStripMenuItem";
			this.outlookToolStripMenuItem.Text = "Outlook";
			this.outlookToolStripMenuItem.Click += new System.EventHandler(this.outlookToolStripMenuItem_Click);
			// 
			// outlookExpressToolStripMenuItem
			// 
			this.outlookExpressToolStripMenuItem.Name = "outlookExpressToolStripMenuItem";
			this.outlookExpressToolStripMenuItem.Text = "Windows Mail";
			this.outlookExpressToolStripMenuItem.Click += new System.EventHandler(this.outlookExpressToolStripMenuItem_Click);
			// 
			// webMailToolStripMenuItem
			// 
			this.webMailToolStripMenuItem.Name = "webMailToolStripMenuItem";
			this.webMailToolStripMenuItem.Text = "WebMail";
			this.webMailToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			// 
			// excelToolStripMenuItem
			// 
			this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
			this.excelToolStripMenuItem.Text = "Excel";
			this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
			// 
			// casesToolStripMenuItem1
			// 
			this.casesToolStripMenuItem1.Name = "casesToolStripMenuItem1";
			this.casesToolStripMenuItem1.Text = "Cases";
			this.casesToolStripMenuItem1.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// servicesToolStripMenuItem
			// 
			this.servicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.setupServicesToolStripMenuItem});
			this.servicesToolStripMenuItem.Name = "servicesToolStripMenuItem";
			this.servicesToolStripMenuItem.Text = "Services";
			// 
			// setupServicesToolStripMenuItem
			// 
			this.setupServicesToolStripMenuItem.Name = "setupServicesToolStripMenuItem";
			this.setupServicesToolStripMenuItem.Text = "Setup Services";
			this.setupServicesToolStripMenuItem.Click += new System.EventHandler(this.setupServicesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.updateProfileToolStripMenuItem,
				this.getBirthdaysToolStripMenuItem});
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Text = "QualaDor";
			// 
			// updateProfileToolStripMenuItem
			// 
			this.updateProfileToolStripMenuItem.Name = "updateProfileToolStripMenuItem";
			this.updateProfileToolStripMenuItem.Text = "Invite";
			this.updateProfileToolStripMenuItem.Click += new System.EventHandler(this.updateProfileToolStripMenuItem_Click);
			// 
			// getBirthdaysToolStripMenuItem
			// 
			this.getBirthdaysToolStripMenuItem.Name = "getBirthdaysToolStripMenuItem";
			this.getBirthdaysToolStripMenuItem.Text = "Get Birthdays";
			this.getBirthdaysToolStripMenuItem.Click += new System.EventHandler(this.getBirthdaysToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpToolStripMenuItem1,
				this.toolStripSeparator3,
				this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Text = "Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Text = "Search";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Text = "Web";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// toolStripTextBox1
			// 
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.Size = new System.Drawing.Size(160, 23);
			this.toolStripTextBox1.Text = "Search the web";
			this.toolStripTextBox1.Enter += new System.EventHandler(this.toolStripTextBox1_Enter);
			this.toolStripTextBox1.Leave += new System.EventHandler(this.toolStripTextBox1_Leave);
			this.toolStripTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyDown);
			this.toolStripTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripTextBox1_MouseUp);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 27);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.qualaDor1,
				this.calTasks1,
				this.contactGUI1,
				this.prospectsForm1,
				this.cases1,
				this.emailControl1,
				this.octopusCalendar1,
				this.frmMain1});
			this.splitContainer1.Size = new System.Drawing.Size(992, 646);
			this.splitContainer1.SplitterDistance = 126;
			this.splitContainer1.TabIndex = 1;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.button3,
				this.label3,
				this.button7,
				this.label5,
				this.button5,
				this.label4,
				this.button2,
				this.label2,
				this.button1,
				this.label1,
				this.button6,
				this.label8,
				this.button4,
				this.label6});
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(126, 646);
			this.flowLayoutPanel1.TabIndex = 0;
			this.flowLayoutPanel1.Visible = false;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// button3
			// 
			this.button3.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(64, 48);
			this.button3.TabIndex = 0;
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label3
			// 
			this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Home";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button7
			// 
			this.button7.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(64, 48);
			this.button7.TabIndex = 2;
			this.button7.UseVisualStyleBackColor = false;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// label5
			// 
			this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(98, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "Email/Chat";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button5
			// 
			this.button5.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(64, 48);
			this.button5.TabIndex = 4;
			this.button5.UseVisualStyleBackColor = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label4
			// 
			this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Today";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button2
			// 
			this.button2.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(64, 48);
			this.button2.TabIndex = 6;
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label2
			// 
			this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Address Book";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button1
			// 
			this.button1.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(64, 48);
			this.button1.TabIndex = 8;
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Opportunities";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button6
			// 
			this.button6.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(64, 48);
			this.button6.TabIndex = 10;
			this.button6.UseVisualStyleBackColor = false;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// label8
			// 
			this.label8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(98, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "Cases";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button4
			// 
			this.button4.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(64, 48);
			this.button4.TabIndex = 12;
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label6
			// 
			this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(98, 16);
			this.label6.TabIndex = 13;
			this.label6.Text = "Calendar";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// qualaDor1
			// 
			this.qualaDor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaDor1.Location = new System.Drawing.Point(0, 0);
			this.qualaDor1.Name = "qualaDor1";
			this.qualaDor1.Size = new System.Drawing.Size(862, 646);
			this.qualaDor1.TabIndex = 0;
			// 
			// calTasks1
			// 
			this.calTasks1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calTasks1.Location = new System.Drawing.Point(0, 0);
			this.calTasks1.Name = "calTasks1";
			this.calTasks1.Size = new System.Drawing.Size(862, 646);
			this.calTasks1.TabIndex = 1;
			// 
			// contactGUI1
			// 
			this.contactGUI1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contactGUI1.Location = new System.Drawing.Point(0, 0);
			this.contactGUI1.Name = "contactGUI1";
			this.contactGUI1.Size = new System.Drawing.Size(862, 646);
			this.contactGUI1.TabIndex = 2;
			// 
			// prospectsForm1
			// 
			this.prospectsForm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.prospectsForm1.Location = new System.Drawing.Point(0, 0);
			this.prospectsForm1.Name = "prospectsForm1";
			this.prospectsForm1.Size = new System.Drawing.Size(862, 646);
			this.prospectsForm1.TabIndex = 3;
			// 
			// cases1
			// 
			this.cases1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cases1.Location = new System.Drawing.Point(0, 0);
			this.cases1.Name = "cases1";
			this.cases1.Size = new System.Drawing.Size(862, 646);
			this.cases1.TabIndex = 4;
			// 
			// emailControl1
			// 
			this.emailControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emailControl1.Location = new System.Drawing.Point(0, 0);
			this.emailControl1.Name = "emailControl1";
			this.emailControl1.Size = new System.Drawing.Size(862, 646);
			this.emailControl1.TabIndex = 5;
			// 
			// octopusCalendar1
			// 
			this.octopusCalendar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.octopusCalendar1.Location = new System.Drawing.Point(0, 0);
			this.octopusCalendar1.Name = "octopusCalendar1";
			this.octopusCalendar1.Size = new System.Drawing.Size(862, 646);
			this.octopusCalendar1.TabIndex = 6;
			// 
			// frmMain1
			// 
			this.frmMain1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frmMain1.Location = new System.Drawing.Point(0, 0);
			this.frmMain1.Name = "frmMain1";
			this.frmMain1.Size = new System.Drawing.Size(862, 646);
			this.frmMain1.TabIndex = 7;
			// 
			// Prospector
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(992, 673);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Prospector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Prospector";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Prospector_Closing);
			this.Load += new System.EventHandler(this.Prospector_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
