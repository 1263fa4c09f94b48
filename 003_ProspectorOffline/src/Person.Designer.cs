using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class Person : System.Windows.Forms.Form
	{
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_PeopleID;
		private long m_CustomerID;
		private long m_LicenseID;
		private long m_UserID;
		private long m_defaultID;
		private int m_defaultTabIndex;
		private int m_x;
		private int m_y;
		private bool m_init;
		private bool m_AttachmentServer;
		private int m_diffHeight;
		private int m_diffWidth;
		private int m_diffHeightInteractions;
		private int m_diffWidthInteractions;
		private int m_diffHeightCustom;
		private int m_diffWidthCustom;
		private int m_diffHeightTasks;
		private int m_diffWidthTasks;
		private int m_diffHeightCalendar;
		private int m_diffWidthCalendar;
		private int m_diffHeightAttachments;
		private int m_diffWidthAttachments;
		private int m_diffHeightEmails;
		private int m_diffWidthEmails;
		private int m_diffHeightPanel;
		private int m_diffWidthPanel;
		private int m_diffButton;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageContact;
		private System.Windows.Forms.TabPage tabPageCustom;
		private System.Windows.Forms.TabPage tabPageEmails;
		private System.Windows.Forms.TabPage tabPageInteractions;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.TabPage tabPageCalendar;
		private System.Windows.Forms.TabPage tabPageAttachments;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelNameCaption;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label labelAccountCaption;
		private System.Windows.Forms.Label label_Account;
		private System.Windows.Forms.Label labelTitleCaption;
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label labelTelephoneCaption;
		private System.Windows.Forms.Label label_Telephone;
		private System.Windows.Forms.Label labelMobileCaption;
		private System.Windows.Forms.Label label_Mobile;
		private System.Windows.Forms.Label labelEmailCaption;
		private System.Windows.Forms.Label label_Email;
		private System.Windows.Forms.Label labelAddressCaption;
		private System.Windows.Forms.Label label_Address;
		private System.Windows.Forms.DataGrid dataGridCustomFields;
		private System.Windows.Forms.DataGrid dataGridEmails;
		private System.Windows.Forms.Label labelInteractionCategory;
		private System.Windows.Forms.ComboBox comboBox_InteractionCategories;
		private System.Windows.Forms.TextBox textBox_Interactions;
		private System.Windows.Forms.Button button_AddInteraction;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.DataGrid dataGrid_Interactions;
		private System.Windows.Forms.Label labelTaskAccount;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.ListBox listBox_Tasks;
		private System.Windows.Forms.MonthCalendar monthCalendarTasks;
		private System.Windows.Forms.Label labelNewTask;
		private System.Windows.Forms.TextBox textBox_NewTask;
		private System.Windows.Forms.CheckBox checkBox_SendEmail;
		private System.Windows.Forms.Button buttonAddTask;
		private System.Windows.Forms.Button buttonDeleteTask;
		private System.Windows.Forms.DataGrid dataGrid_Tasks;
		private System.Windows.Forms.Label labelCalendarUser;
		private System.Windows.Forms.ComboBox comboBox15;
		private System.Windows.Forms.Label labelCalendarNew;
		private System.Windows.Forms.ComboBox comboBox16;
		private System.Windows.Forms.Button button_AddCalendar;
		private System.Windows.Forms.Button button_EditCalendar;
		private System.Windows.Forms.Button button_DeleteCalendar;
		private System.Windows.Forms.DataGrid dataGrid_Calendar;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox comboBox_AttachmentCategories;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox comboBox_NewFile;
		private System.Windows.Forms.Button button_Attach;
		private System.Windows.Forms.Button button_DeleteAttachment;
		private System.Windows.Forms.LinkLabel linkLabel_Download;
		private System.Windows.Forms.Label label_AttachmentStats;
		private System.Windows.Forms.DataGrid dataGrid_Attachments;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleInteractions;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntDate;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntUser;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntCategory;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntOrder;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntCase;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnIntConversation;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleTasks;
		private DataGridCheckBoxColumn dataGridBoolColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskDate;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskUser;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskSender;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskDescription;
		private DataGridCheckBoxColumn dataGridBoolColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskOrder;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTaskCase;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleCalendar;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalStart;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalDuration;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalSubject;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalLocation;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalUser;
		private DataGridCheckBoxColumn dataGridBoolColumnCalAllDay;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalOrder;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCalCase;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleAttachments;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttFileName;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttFileDate;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttFileSize;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttZipFileSize;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttCategory;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttOrder;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnAttCase;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleCustomFields;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCFName;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCFData;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleEmails;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnEmailSubject;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnEmailSender;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnEmailReceived;
		private ProspectConversationDS prospectConversationDS1;
		private TasksDS tasksDS1;
		private CalendarDS calendarDS1;
		private AttachmentsDS attachmentsDS1;
		private CustomFieldsDS customFieldsDS1;
		private CompanyPageEmails companyPageEmails1;
		private System.Data.DataView dataViewInteractions;
		private System.Data.DataView dataViewTasks;
		private System.Data.DataView dataViewCalendar;
		private System.Data.DataView dataViewAttachments;
		private System.Data.DataView dataViewCustomFields;
		private System.Data.DataView dataViewEmails;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the page of one contact (a People ID, which is also its Customer Contacts key).
		/// defaultTabIndex is the tab to show (3 interactions, 4 tasks, 5 calendar, 6
		/// attachments) and defaultID the row to select on it. The contact's own licence decides
		/// which categories and accounts the page offers.
		/// </summary>
		public Person(long peopleID, Prospector.dataSetHolderType dataSetHolder, int defaultTabIndex, long defaultID)
		{
			// m_init stays true until Person_Load has recorded the resize offsets, so the Resize
			// events raised while the form is built do not move anything.
			m_init = true;
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_PeopleID = peopleID;
			m_defaultTabIndex = defaultTabIndex;
			m_defaultID = defaultID;
			m_UserID = dataSetHolder.settings.UserID;
			m_LicenseID = dataSetHolder.settings.LicenseID;
			DataRow contactRow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(peopleID);
			if (contactRow != null)
			{
				if (!contactRow.IsNull("Licenses ID"))
					m_LicenseID = (long)contactRow["Licenses ID"];
				if (!contactRow.IsNull("Customers ID"))
					m_CustomerID = (long)contactRow["Customers ID"];
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageContact = new System.Windows.Forms.TabPage();
			this.tabPageCustom = new System.Windows.Forms.TabPage();
			this.tabPageEmails = new System.Windows.Forms.TabPage();
			this.tabPageInteractions = new System.Windows.Forms.TabPage();
			this.tabPageTasks = new System.Windows.Forms.TabPage();
			this.tabPageCalendar = new System.Windows.Forms.TabPage();
			this.tabPageAttachments = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelNameCaption = new System.Windows.Forms.Label();
			this.label_Name = new System.Windows.Forms.Label();
			this.labelAccountCaption = new System.Windows.Forms.Label();
			this.label_Account = new System.Windows.Forms.Label();
			this.labelTitleCaption = new System.Windows.Forms.Label();
			this.label_Title = new System.Windows.Forms.Label();
			this.labelTelephoneCaption = new System.Windows.Forms.Label();
			this.label_Telephone = new System.Windows.Forms.Label();
			this.labelMobileCaption = new System.Windows.Forms.Label();
			this.label_Mobile = new System.Windows.Forms.Label();
			this.labelEmailCaption = new System.Windows.Forms.Label();
			this.label_Email = new System.Windows.Forms.Label();
			this.labelAddressCaption = new System.Windows.Forms.Label();
			this.label_Address = new System.Windows.Forms.Label();
			this.dataGridCustomFields = new System.Windows.Forms.DataGrid();
			this.dataGridEmails = new System.Windows.Forms.DataGrid();
			this.labelInteractionCategory = new System.Windows.Forms.Label();
			this.comboBox_InteractionCategories = new System.Windows.Forms.ComboBox();
			this.textBox_Interactions = new System.Windows.Forms.TextBox();
			this.button_AddInteraction = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.dataGrid_Interactions = new System.Windows.Forms.DataGrid();
			this.labelTaskAccount = new System.Windows.Forms.Label();
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.listBox_Tasks = new System.Windows.Forms.ListBox();
			this.monthCalendarTasks = new System.Windows.Forms.MonthCalendar();
			this.labelNewTask = new System.Windows.Forms.Label();
			this.textBox_NewTask = new System.Windows.Forms.TextBox();
			this.checkBox_SendEmail = new System.Windows.Forms.CheckBox();
			this.buttonAddTask = new System.Windows.Forms.Button();
			this.buttonDeleteTask = new System.Windows.Forms.Button();
			this.dataGrid_Tasks = new System.Windows.Forms.DataGrid();
			this.labelCalendarUser = new System.Windows.Forms.Label();
			this.comboBox15 = new System.Windows.Forms.ComboBox();
			this.labelCalendarNew = new System.Windows.Forms.Label();
			this.comboBox16 = new System.Windows.Forms.ComboBox();
			this.button_AddCalendar = new System.Windows.Forms.Button();
			this.button_EditCalendar = new System.Windows.Forms.Button();
			this.button_DeleteCalendar = new System.Windows.Forms.Button();
			this.dataGrid_Calendar = new System.Windows.Forms.DataGrid();
			this.label23 = new System.Windows.Forms.Label();
			this.comboBox_AttachmentCategories = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.comboBox_NewFile = new System.Windows.Forms.ComboBox();
			this.button_Attach = new System.Windows.Forms.Button();
			this.button_DeleteAttachment = new System.Windows.Forms.Button();
			this.linkLabel_Download = new System.Windows.Forms.LinkLabel();
			this.label_AttachmentStats = new System.Windows.Forms.Label();
			this.dataGrid_Attachments = new System.Windows.Forms.DataGrid();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.dataGridTableStyleInteractions = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnIntDate = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnIntUser = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnIntCategory = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnIntOrder = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnIntCase = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnIntConversation = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyleTasks = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridBoolColumn1 = new DataGridCheckBoxColumn();
			this.dataGridTextBoxColumnTaskDate = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTaskUser = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTaskSender = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTaskDescription = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn2 = new DataGridCheckBoxColumn();
			this.dataGridTextBoxColumnTaskOrder = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTaskCase = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyleCalendar = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnCalStart = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCalDuration = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCalSubject = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCalLocation = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCalUser = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumnCalAllDay = new DataGridCheckBoxColumn();
			this.dataGridTextBoxColumnCalOrder = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCalCase = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyleAttachments = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnAttFileName = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttFileDate = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttFileSize = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttZipFileSize = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttCategory = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttOrder = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnAttCase = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyleCustomFields = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnCFName = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCFData = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyleEmails = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnEmailSubject = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnEmailSender = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnEmailReceived = new System.Windows.Forms.DataGridTextBoxColumn();
			this.prospectConversationDS1 = new ProspectConversationDS();
			this.tasksDS1 = new TasksDS();
			this.calendarDS1 = new CalendarDS();
			this.attachmentsDS1 = new AttachmentsDS();
			this.customFieldsDS1 = new CustomFieldsDS();
			this.companyPageEmails1 = new CompanyPageEmails();
			this.dataViewInteractions = new System.Data.DataView();
			this.dataViewTasks = new System.Data.DataView();
			this.dataViewCalendar = new System.Data.DataView();
			this.dataViewAttachments = new System.Data.DataView();
			this.dataViewCustomFields = new System.Data.DataView();
			this.dataViewEmails = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewInteractions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCalendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewAttachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Interactions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Calendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Attachments)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageContact.SuspendLayout();
			this.tabPageCustom.SuspendLayout();
			this.tabPageEmails.SuspendLayout();
			this.tabPageInteractions.SuspendLayout();
			this.tabPageTasks.SuspendLayout();
			this.tabPageCalendar.SuspendLayout();
			this.tabPageAttachments.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageContact);
			this.tabControl1.Controls.Add(this.tabPageCustom);
			this.tabControl1.Controls.Add(this.tabPageEmails);
			this.tabControl1.Controls.Add(this.tabPageInteractions);
			this.tabControl1.Controls.Add(this.tabPageTasks);
			this.tabControl1.Controls.Add(this.tabPageCalendar);
			this.tabControl1.Controls.Add(this.tabPageAttachments);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(860, 500);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageContact
			// 
			this.tabPageContact.Controls.Add(this.panel1);
			this.tabPageContact.Location = new System.Drawing.Point(4, 22);
			this.tabPageContact.Name = "tabPageContact";
			this.tabPageContact.Size = new System.Drawing.Size(852, 474);
			this.tabPageContact.TabIndex = 0;
			this.tabPageContact.Text = "Contact";
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.labelNameCaption);
			this.panel1.Controls.Add(this.label_Name);
			this.panel1.Controls.Add(this.labelAccountCaption);
			this.panel1.Controls.Add(this.label_Account);
			this.panel1.Controls.Add(this.labelTitleCaption);
			this.panel1.Controls.Add(this.label_Title);
			this.panel1.Controls.Add(this.labelTelephoneCaption);
			this.panel1.Controls.Add(this.label_Telephone);
			this.panel1.Controls.Add(this.labelMobileCaption);
			this.panel1.Controls.Add(this.label_Mobile);
			this.panel1.Controls.Add(this.labelEmailCaption);
			this.panel1.Controls.Add(this.label_Email);
			this.panel1.Controls.Add(this.labelAddressCaption);
			this.panel1.Controls.Add(this.label_Address);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(836, 458);
			this.panel1.TabIndex = 0;
			// 
			// labelNameCaption
			// 
			this.labelNameCaption.Location = new System.Drawing.Point(8, 8);
			this.labelNameCaption.Name = "labelNameCaption";
			this.labelNameCaption.Size = new System.Drawing.Size(120, 18);
			this.labelNameCaption.TabIndex = 0;
			this.labelNameCaption.Text = "Name";
			// 
			// label_Name
			// 
			this.label_Name.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.label_Name.Location = new System.Drawing.Point(136, 8);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(560, 18);
			this.label_Name.TabIndex = 1;
			// 
			// labelAccountCaption
			// 
			this.labelAccountCaption.Location = new System.Drawing.Point(8, 34);
			this.labelAccountCaption.Name = "labelAccountCaption";
			this.labelAccountCaption.Size = new System.Drawing.Size(120, 18);
			this.labelAccountCaption.TabIndex = 2;
			this.labelAccountCaption.Text = "Account";
			// 
			// label_Account
			// 
			this.label_Account.Location = new System.Drawing.Point(136, 34);
			this.label_Account.Name = "label_Account";
			this.label_Account.Size = new System.Drawing.Size(560, 18);
			this.label_Account.TabIndex = 3;
			// 
			// labelTitleCaption
			// 
			this.labelTitleCaption.Location = new System.Drawing.Point(8, 60);
			this.labelTitleCaption.Name = "labelTitleCaption";
			this.labelTitleCaption.Size = new System.Drawing.Size(120, 18);
			this.labelTitleCaption.TabIndex = 4;
			this.labelTitleCaption.Text = "Title";
			// 
			// label_Title
			// 
			this.label_Title.Location = new System.Drawing.Point(136, 60);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(560, 18);
			this.label_Title.TabIndex = 5;
			// 
			// labelTelephoneCaption
			// 
			this.labelTelephoneCaption.Location = new System.Drawing.Point(8, 86);
			this.labelTelephoneCaption.Name = "labelTelephoneCaption";
			this.labelTelephoneCaption.Size = new System.Drawing.Size(120, 18);
			this.labelTelephoneCaption.TabIndex = 6;
			this.labelTelephoneCaption.Text = "Business Telephone";
			// 
			// label_Telephone
			// 
			this.label_Telephone.Location = new System.Drawing.Point(136, 86);
			this.label_Telephone.Name = "label_Telephone";
			this.label_Telephone.Size = new System.Drawing.Size(560, 18);
			this.label_Telephone.TabIndex = 7;
			// 
			// labelMobileCaption
			// 
			this.labelMobileCaption.Location = new System.Drawing.Point(8, 112);
			this.labelMobileCaption.Name = "labelMobileCaption";
			this.labelMobileCaption.Size = new System.Drawing.Size(120, 18);
			this.labelMobileCaption.TabIndex = 8;
			this.labelMobileCaption.Text = "Mobile Telephone";
			// 
			// label_Mobile
			// 
			this.label_Mobile.Location = new System.Drawing.Point(136, 112);
			this.label_Mobile.Name = "label_Mobile";
			this.label_Mobile.Size = new System.Drawing.Size(560, 18);
			this.label_Mobile.TabIndex = 9;
			// 
			// labelEmailCaption
			// 
			this.labelEmailCaption.Location = new System.Drawing.Point(8, 138);
			this.labelEmailCaption.Name = "labelEmailCaption";
			this.labelEmailCaption.Size = new System.Drawing.Size(120, 18);
			this.labelEmailCaption.TabIndex = 10;
			this.labelEmailCaption.Text = "Email";
			// 
			// label_Email
			// 
			this.label_Email.Location = new System.Drawing.Point(136, 138);
			this.label_Email.Name = "label_Email";
			this.label_Email.Size = new System.Drawing.Size(560, 18);
			this.label_Email.TabIndex = 11;
			// 
			// labelAddressCaption
			// 
			this.labelAddressCaption.Location = new System.Drawing.Point(8, 164);
			this.labelAddressCaption.Name = "labelAddressCaption";
			this.labelAddressCaption.Size = new System.Drawing.Size(120, 18);
			this.labelAddressCaption.TabIndex = 12;
			this.labelAddressCaption.Text = "Business Address";
			// 
			// label_Address
			// 
			this.label_Address.Location = new System.Drawing.Point(136, 164);
			this.label_Address.Name = "label_Address";
			this.label_Address.Size = new System.Drawing.Size(560, 36);
			this.label_Address.TabIndex = 13;
			// 
			// tabPageCustom
			// 
			this.tabPageCustom.Controls.Add(this.dataGridCustomFields);
			this.tabPageCustom.Location = new System.Drawing.Point(4, 22);
			this.tabPageCustom.Name = "tabPageCustom";
			this.tabPageCustom.Size = new System.Drawing.Size(852, 474);
			this.tabPageCustom.TabIndex = 1;
			this.tabPageCustom.Text = "Custom Fields";
			// 
			// dataGridCustomFields
			// 
			this.dataGridCustomFields.DataMember = "";
			this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
			this.dataGridCustomFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridCustomFields.Location = new System.Drawing.Point(8, 8);
			this.dataGridCustomFields.Name = "dataGridCustomFields";
			this.dataGridCustomFields.ReadOnly = true;
			this.dataGridCustomFields.Size = new System.Drawing.Size(836, 458);
			this.dataGridCustomFields.TabIndex = 0;
			this.dataGridCustomFields.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleCustomFields});
			// 
			// dataGridTableStyleCustomFields
			// 
			this.dataGridTableStyleCustomFields.DataGrid = this.dataGridCustomFields;
			this.dataGridTableStyleCustomFields.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnCFName,
				this.dataGridTextBoxColumnCFData});
			this.dataGridTableStyleCustomFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleCustomFields.MappingName = "CustomFields";
			this.dataGridTableStyleCustomFields.ReadOnly = true;
			// 
			// dataGridTextBoxColumnCFName
			// 
			this.dataGridTextBoxColumnCFName.Format = "";
			this.dataGridTextBoxColumnCFName.FormatInfo = null;
			this.dataGridTextBoxColumnCFName.HeaderText = "Field";
			this.dataGridTextBoxColumnCFName.MappingName = "Name";
			this.dataGridTextBoxColumnCFName.NullText = "";
			this.dataGridTextBoxColumnCFName.ReadOnly = true;
			this.dataGridTextBoxColumnCFName.Width = 150;
			// 
			// dataGridTextBoxColumnCFData
			// 
			this.dataGridTextBoxColumnCFData.Format = "";
			this.dataGridTextBoxColumnCFData.FormatInfo = null;
			this.dataGridTextBoxColumnCFData.HeaderText = "Value";
			this.dataGridTextBoxColumnCFData.MappingName = "Data";
			this.dataGridTextBoxColumnCFData.NullText = "";
			this.dataGridTextBoxColumnCFData.ReadOnly = true;
			this.dataGridTextBoxColumnCFData.Width = 300;
			// 
			// tabPageEmails
			// 
			this.tabPageEmails.Controls.Add(this.dataGridEmails);
			this.tabPageEmails.Location = new System.Drawing.Point(4, 22);
			this.tabPageEmails.Name = "tabPageEmails";
			this.tabPageEmails.Size = new System.Drawing.Size(852, 474);
			this.tabPageEmails.TabIndex = 2;
			this.tabPageEmails.Text = "Emails";
			// 
			// dataGridEmails
			// 
			this.dataGridEmails.DataMember = "";
			this.dataGridEmails.DataSource = this.dataViewEmails;
			this.dataGridEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridEmails.Location = new System.Drawing.Point(8, 8);
			this.dataGridEmails.Name = "dataGridEmails";
			this.dataGridEmails.ReadOnly = true;
			this.dataGridEmails.Size = new System.Drawing.Size(836, 458);
			this.dataGridEmails.TabIndex = 0;
			this.dataGridEmails.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleEmails});
			this.dataGridEmails.DoubleClick += new System.EventHandler(this.dataGridEmails_DoubleClick);
			this.dataGridEmails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Calendar_MouseDown);
			// 
			// dataGridTableStyleEmails
			// 
			this.dataGridTableStyleEmails.DataGrid = this.dataGridEmails;
			this.dataGridTableStyleEmails.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnEmailSubject,
				this.dataGridTextBoxColumnEmailSender,
				this.dataGridTextBoxColumnEmailReceived});
			this.dataGridTableStyleEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleEmails.MappingName = "Email";
			this.dataGridTableStyleEmails.ReadOnly = true;
			// 
			// dataGridTextBoxColumnEmailSubject
			// 
			this.dataGridTextBoxColumnEmailSubject.Format = "";
			this.dataGridTextBoxColumnEmailSubject.FormatInfo = null;
			this.dataGridTextBoxColumnEmailSubject.HeaderText = "Subject";
			this.dataGridTextBoxColumnEmailSubject.MappingName = "Subject";
			this.dataGridTextBoxColumnEmailSubject.NullText = "";
			this.dataGridTextBoxColumnEmailSubject.ReadOnly = true;
			this.dataGridTextBoxColumnEmailSubject.Width = 250;
			// 
			// dataGridTextBoxColumnEmailSender
			// 
			this.dataGridTextBoxColumnEmailSender.Format = "";
			this.dataGridTextBoxColumnEmailSender.FormatInfo = null;
			this.dataGridTextBoxColumnEmailSender.HeaderText = "Sender";
			this.dataGridTextBoxColumnEmailSender.MappingName = "Sender";
			this.dataGridTextBoxColumnEmailSender.NullText = "";
			this.dataGridTextBoxColumnEmailSender.ReadOnly = true;
			this.dataGridTextBoxColumnEmailSender.Width = 200;
			// 
			// dataGridTextBoxColumnEmailReceived
			// 
			this.dataGridTextBoxColumnEmailReceived.Format = "";
			this.dataGridTextBoxColumnEmailReceived.FormatInfo = null;
			this.dataGridTextBoxColumnEmailReceived.HeaderText = "Time Added";
			this.dataGridTextBoxColumnEmailReceived.MappingName = "Received";
			this.dataGridTextBoxColumnEmailReceived.NullText = "";
			this.dataGridTextBoxColumnEmailReceived.ReadOnly = true;
			this.dataGridTextBoxColumnEmailReceived.Width = 130;
			// 
			// tabPageInteractions
			// 
			this.tabPageInteractions.Controls.Add(this.labelInteractionCategory);
			this.tabPageInteractions.Controls.Add(this.comboBox_InteractionCategories);
			this.tabPageInteractions.Controls.Add(this.textBox_Interactions);
			this.tabPageInteractions.Controls.Add(this.button_AddInteraction);
			this.tabPageInteractions.Controls.Add(this.button3);
			this.tabPageInteractions.Controls.Add(this.dataGrid_Interactions);
			this.tabPageInteractions.Location = new System.Drawing.Point(4, 22);
			this.tabPageInteractions.Name = "tabPageInteractions";
			this.tabPageInteractions.Size = new System.Drawing.Size(852, 474);
			this.tabPageInteractions.TabIndex = 3;
			this.tabPageInteractions.Text = "Interactions";
			// 
			// labelInteractionCategory
			// 
			this.labelInteractionCategory.Location = new System.Drawing.Point(8, 11);
			this.labelInteractionCategory.Name = "labelInteractionCategory";
			this.labelInteractionCategory.Size = new System.Drawing.Size(80, 18);
			this.labelInteractionCategory.TabIndex = 0;
			this.labelInteractionCategory.Text = "Category";
			// 
			// comboBox_InteractionCategories
			// 
			this.comboBox_InteractionCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InteractionCategories.Location = new System.Drawing.Point(96, 8);
			this.comboBox_InteractionCategories.Name = "comboBox_InteractionCategories";
			this.comboBox_InteractionCategories.Size = new System.Drawing.Size(200, 21);
			this.comboBox_InteractionCategories.TabIndex = 1;
			// 
			// textBox_Interactions
			// 
			this.textBox_Interactions.Location = new System.Drawing.Point(8, 36);
			this.textBox_Interactions.Multiline = true;
			this.textBox_Interactions.Name = "textBox_Interactions";
			this.textBox_Interactions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Interactions.Size = new System.Drawing.Size(740, 60);
			this.textBox_Interactions.TabIndex = 2;
			// 
			// button_AddInteraction
			// 
			this.button_AddInteraction.Location = new System.Drawing.Point(756, 36);
			this.button_AddInteraction.Name = "button_AddInteraction";
			this.button_AddInteraction.Size = new System.Drawing.Size(88, 24);
			this.button_AddInteraction.TabIndex = 3;
			this.button_AddInteraction.Text = "Add";
			this.button_AddInteraction.Click += new System.EventHandler(this.button_AddInteraction_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(756, 68);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(88, 24);
			this.button3.TabIndex = 4;
			this.button3.Text = "Delete";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// dataGrid_Interactions
			// 
			this.dataGrid_Interactions.DataMember = "";
			this.dataGrid_Interactions.DataSource = this.dataViewInteractions;
			this.dataGrid_Interactions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Interactions.Location = new System.Drawing.Point(8, 104);
			this.dataGrid_Interactions.Name = "dataGrid_Interactions";
			this.dataGrid_Interactions.Size = new System.Drawing.Size(836, 362);
			this.dataGrid_Interactions.TabIndex = 5;
			this.dataGrid_Interactions.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleInteractions});
			// 
			// dataGridTableStyleInteractions
			// 
			this.dataGridTableStyleInteractions.DataGrid = this.dataGrid_Interactions;
			this.dataGridTableStyleInteractions.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnIntDate,
				this.dataGridTextBoxColumnIntUser,
				this.dataGridTextBoxColumnIntCategory,
				this.dataGridTextBoxColumnIntOrder,
				this.dataGridTextBoxColumnIntCase,
				this.dataGridTextBoxColumnIntConversation});
			this.dataGridTableStyleInteractions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleInteractions.MappingName = "Conversations";
			// 
			// dataGridTextBoxColumnIntDate
			// 
			this.dataGridTextBoxColumnIntDate.Format = "";
			this.dataGridTextBoxColumnIntDate.FormatInfo = null;
			this.dataGridTextBoxColumnIntDate.HeaderText = "Date";
			this.dataGridTextBoxColumnIntDate.MappingName = "Conversation_Date";
			this.dataGridTextBoxColumnIntDate.NullText = "";
			this.dataGridTextBoxColumnIntDate.Width = 110;
			// 
			// dataGridTextBoxColumnIntUser
			// 
			this.dataGridTextBoxColumnIntUser.Format = "";
			this.dataGridTextBoxColumnIntUser.FormatInfo = null;
			this.dataGridTextBoxColumnIntUser.HeaderText = "User";
			this.dataGridTextBoxColumnIntUser.MappingName = "User_Name";
			this.dataGridTextBoxColumnIntUser.NullText = "";
			this.dataGridTextBoxColumnIntUser.ReadOnly = true;
			this.dataGridTextBoxColumnIntUser.Width = 90;
			// 
			// dataGridTextBoxColumnIntCategory
			// 
			this.dataGridTextBoxColumnIntCategory.Format = "";
			this.dataGridTextBoxColumnIntCategory.FormatInfo = null;
			this.dataGridTextBoxColumnIntCategory.HeaderText = "Category";
			this.dataGridTextBoxColumnIntCategory.MappingName = "CategoryName";
			this.dataGridTextBoxColumnIntCategory.NullText = "";
			this.dataGridTextBoxColumnIntCategory.ReadOnly = true;
			this.dataGridTextBoxColumnIntCategory.Width = 90;
			// 
			// dataGridTextBoxColumnIntOrder
			// 
			this.dataGridTextBoxColumnIntOrder.Format = "";
			this.dataGridTextBoxColumnIntOrder.FormatInfo = null;
			this.dataGridTextBoxColumnIntOrder.HeaderText = "Opportunity";
			this.dataGridTextBoxColumnIntOrder.MappingName = "OrderID";
			this.dataGridTextBoxColumnIntOrder.NullText = "";
			this.dataGridTextBoxColumnIntOrder.ReadOnly = true;
			this.dataGridTextBoxColumnIntOrder.Width = 75;
			// 
			// dataGridTextBoxColumnIntCase
			// 
			this.dataGridTextBoxColumnIntCase.Format = "";
			this.dataGridTextBoxColumnIntCase.FormatInfo = null;
			this.dataGridTextBoxColumnIntCase.HeaderText = "Case";
			this.dataGridTextBoxColumnIntCase.MappingName = "CaseID";
			this.dataGridTextBoxColumnIntCase.NullText = "";
			this.dataGridTextBoxColumnIntCase.ReadOnly = true;
			this.dataGridTextBoxColumnIntCase.Width = 75;
			// 
			// dataGridTextBoxColumnIntConversation
			// 
			this.dataGridTextBoxColumnIntConversation.Format = "";
			this.dataGridTextBoxColumnIntConversation.FormatInfo = null;
			this.dataGridTextBoxColumnIntConversation.HeaderText = "Interaction";
			this.dataGridTextBoxColumnIntConversation.MappingName = "Conversation";
			this.dataGridTextBoxColumnIntConversation.NullText = "";
			this.dataGridTextBoxColumnIntConversation.Width = 360;
			// 
			// tabPageTasks
			// 
			this.tabPageTasks.Controls.Add(this.labelTaskAccount);
			this.tabPageTasks.Controls.Add(this.comboBox_Account);
			this.tabPageTasks.Controls.Add(this.listBox_Tasks);
			this.tabPageTasks.Controls.Add(this.monthCalendarTasks);
			this.tabPageTasks.Controls.Add(this.labelNewTask);
			this.tabPageTasks.Controls.Add(this.textBox_NewTask);
			this.tabPageTasks.Controls.Add(this.checkBox_SendEmail);
			this.tabPageTasks.Controls.Add(this.buttonAddTask);
			this.tabPageTasks.Controls.Add(this.buttonDeleteTask);
			this.tabPageTasks.Controls.Add(this.dataGrid_Tasks);
			this.tabPageTasks.Location = new System.Drawing.Point(4, 22);
			this.tabPageTasks.Name = "tabPageTasks";
			this.tabPageTasks.Size = new System.Drawing.Size(852, 474);
			this.tabPageTasks.TabIndex = 4;
			this.tabPageTasks.Text = "Tasks";
			// 
			// labelTaskAccount
			// 
			this.labelTaskAccount.Location = new System.Drawing.Point(8, 11);
			this.labelTaskAccount.Name = "labelTaskAccount";
			this.labelTaskAccount.Size = new System.Drawing.Size(60, 18);
			this.labelTaskAccount.TabIndex = 0;
			this.labelTaskAccount.Text = "Account";
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Account.Location = new System.Drawing.Point(70, 8);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(180, 21);
			this.comboBox_Account.TabIndex = 1;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			// 
			// listBox_Tasks
			// 
			this.listBox_Tasks.Location = new System.Drawing.Point(8, 34);
			this.listBox_Tasks.Name = "listBox_Tasks";
			this.listBox_Tasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox_Tasks.Size = new System.Drawing.Size(242, 134);
			this.listBox_Tasks.TabIndex = 2;
			// 
			// monthCalendarTasks
			// 
			this.monthCalendarTasks.Location = new System.Drawing.Point(258, 8);
			this.monthCalendarTasks.MaxSelectionCount = 1;
			this.monthCalendarTasks.Name = "monthCalendarTasks";
			this.monthCalendarTasks.TabIndex = 3;
			// 
			// labelNewTask
			// 
			this.labelNewTask.Location = new System.Drawing.Point(500, 8);
			this.labelNewTask.Name = "labelNewTask";
			this.labelNewTask.Size = new System.Drawing.Size(120, 18);
			this.labelNewTask.TabIndex = 4;
			this.labelNewTask.Text = "New Task";
			// 
			// textBox_NewTask
			// 
			this.textBox_NewTask.Location = new System.Drawing.Point(500, 28);
			this.textBox_NewTask.Multiline = true;
			this.textBox_NewTask.Name = "textBox_NewTask";
			this.textBox_NewTask.Size = new System.Drawing.Size(344, 80);
			this.textBox_NewTask.TabIndex = 5;
			// 
			// checkBox_SendEmail
			// 
			this.checkBox_SendEmail.Location = new System.Drawing.Point(500, 114);
			this.checkBox_SendEmail.Name = "checkBox_SendEmail";
			this.checkBox_SendEmail.Size = new System.Drawing.Size(150, 20);
			this.checkBox_SendEmail.TabIndex = 6;
			this.checkBox_SendEmail.Text = "Send Email";
			// 
			// buttonAddTask
			// 
			this.buttonAddTask.Location = new System.Drawing.Point(660, 142);
			this.buttonAddTask.Name = "buttonAddTask";
			this.buttonAddTask.Size = new System.Drawing.Size(88, 24);
			this.buttonAddTask.TabIndex = 7;
			this.buttonAddTask.Text = "Add";
			this.buttonAddTask.Click += new System.EventHandler(this.buttonAddTask_Click);
			// 
			// buttonDeleteTask
			// 
			this.buttonDeleteTask.Location = new System.Drawing.Point(756, 142);
			this.buttonDeleteTask.Name = "buttonDeleteTask";
			this.buttonDeleteTask.Size = new System.Drawing.Size(88, 24);
			this.buttonDeleteTask.TabIndex = 8;
			this.buttonDeleteTask.Text = "Delete";
			this.buttonDeleteTask.Click += new System.EventHandler(this.buttonDeleteTask_Click);
			// 
			// dataGrid_Tasks
			// 
			this.dataGrid_Tasks.DataMember = "";
			this.dataGrid_Tasks.DataSource = this.dataViewTasks;
			this.dataGrid_Tasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Tasks.Location = new System.Drawing.Point(8, 176);
			this.dataGrid_Tasks.Name = "dataGrid_Tasks";
			this.dataGrid_Tasks.Size = new System.Drawing.Size(836, 290);
			this.dataGrid_Tasks.TabIndex = 9;
			this.dataGrid_Tasks.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleTasks});
			this.dataGrid_Tasks.DoubleClick += new System.EventHandler(this.dataGrid_Tasks_DoubleClick);
			// 
			// dataGridTableStyleTasks
			// 
			this.dataGridTableStyleTasks.DataGrid = this.dataGrid_Tasks;
			this.dataGridTableStyleTasks.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridBoolColumn1,
				this.dataGridTextBoxColumnTaskDate,
				this.dataGridTextBoxColumnTaskUser,
				this.dataGridTextBoxColumnTaskSender,
				this.dataGridTextBoxColumnTaskDescription,
				this.dataGridBoolColumn2,
				this.dataGridTextBoxColumnTaskOrder,
				this.dataGridTextBoxColumnTaskCase});
			this.dataGridTableStyleTasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleTasks.MappingName = "Tasks";
			// 
			// dataGridBoolColumn1
			// 
			this.dataGridBoolColumn1.AllowNull = false;
			this.dataGridBoolColumn1.HeaderText = "Completed";
			this.dataGridBoolColumn1.MappingName = "Completed";
			this.dataGridBoolColumn1.Width = 70;
			// 
			// dataGridTextBoxColumnTaskDate
			// 
			this.dataGridTextBoxColumnTaskDate.Format = "d";
			this.dataGridTextBoxColumnTaskDate.FormatInfo = null;
			this.dataGridTextBoxColumnTaskDate.HeaderText = "Date";
			this.dataGridTextBoxColumnTaskDate.MappingName = "Date";
			this.dataGridTextBoxColumnTaskDate.NullText = "";
			this.dataGridTextBoxColumnTaskDate.Width = 80;
			// 
			// dataGridTextBoxColumnTaskUser
			// 
			this.dataGridTextBoxColumnTaskUser.Format = "";
			this.dataGridTextBoxColumnTaskUser.FormatInfo = null;
			this.dataGridTextBoxColumnTaskUser.HeaderText = "User";
			this.dataGridTextBoxColumnTaskUser.MappingName = "UserName";
			this.dataGridTextBoxColumnTaskUser.NullText = "";
			this.dataGridTextBoxColumnTaskUser.ReadOnly = true;
			this.dataGridTextBoxColumnTaskUser.Width = 90;
			// 
			// dataGridTextBoxColumnTaskSender
			// 
			this.dataGridTextBoxColumnTaskSender.Format = "";
			this.dataGridTextBoxColumnTaskSender.FormatInfo = null;
			this.dataGridTextBoxColumnTaskSender.HeaderText = "Sender";
			this.dataGridTextBoxColumnTaskSender.MappingName = "Sender";
			this.dataGridTextBoxColumnTaskSender.NullText = "";
			this.dataGridTextBoxColumnTaskSender.ReadOnly = true;
			this.dataGridTextBoxColumnTaskSender.Width = 90;
			// 
			// dataGridTextBoxColumnTaskDescription
			// 
			this.dataGridTextBoxColumnTaskDescription.Format = "";
			this.dataGridTextBoxColumnTaskDescription.FormatInfo = null;
			this.dataGridTextBoxColumnTaskDescription.HeaderText = "Description";
			this.dataGridTextBoxColumnTaskDescription.MappingName = "Description";
			this.dataGridTextBoxColumnTaskDescription.NullText = "";
			this.dataGridTextBoxColumnTaskDescription.Width = 260;
			// 
			// dataGridBoolColumn2
			// 
			this.dataGridBoolColumn2.AllowNull = false;
			this.dataGridBoolColumn2.HeaderText = "Send Email";
			this.dataGridBoolColumn2.MappingName = "SendEmail";
			this.dataGridBoolColumn2.Width = 70;
			// 
			// dataGridTextBoxColumnTaskOrder
			// 
			this.dataGridTextBoxColumnTaskOrder.Format = "";
			this.dataGridTextBoxColumnTaskOrder.FormatInfo = null;
			this.dataGridTextBoxColumnTaskOrder.HeaderText = "Opportunity";
			this.dataGridTextBoxColumnTaskOrder.MappingName = "OrderID";
			this.dataGridTextBoxColumnTaskOrder.NullText = "";
			this.dataGridTextBoxColumnTaskOrder.ReadOnly = true;
			this.dataGridTextBoxColumnTaskOrder.Width = 75;
			// 
			// dataGridTextBoxColumnTaskCase
			// 
			this.dataGridTextBoxColumnTaskCase.Format = "";
			this.dataGridTextBoxColumnTaskCase.FormatInfo = null;
			this.dataGridTextBoxColumnTaskCase.HeaderText = "Case";
			this.dataGridTextBoxColumnTaskCase.MappingName = "CaseID";
			this.dataGridTextBoxColumnTaskCase.NullText = "";
			this.dataGridTextBoxColumnTaskCase.ReadOnly = true;
			this.dataGridTextBoxColumnTaskCase.Width = 75;
			// 
			// tabPageCalendar
			// 
			this.tabPageCalendar.Controls.Add(this.labelCalendarUser);
			this.tabPageCalendar.Controls.Add(this.comboBox15);
			this.tabPageCalendar.Controls.Add(this.labelCalendarNew);
			this.tabPageCalendar.Controls.Add(this.comboBox16);
			this.tabPageCalendar.Controls.Add(this.button_AddCalendar);
			this.tabPageCalendar.Controls.Add(this.button_EditCalendar);
			this.tabPageCalendar.Controls.Add(this.button_DeleteCalendar);
			this.tabPageCalendar.Controls.Add(this.dataGrid_Calendar);
			this.tabPageCalendar.Location = new System.Drawing.Point(4, 22);
			this.tabPageCalendar.Name = "tabPageCalendar";
			this.tabPageCalendar.Size = new System.Drawing.Size(852, 474);
			this.tabPageCalendar.TabIndex = 5;
			this.tabPageCalendar.Text = "Calendar";
			// 
			// labelCalendarUser
			// 
			this.labelCalendarUser.Location = new System.Drawing.Point(8, 11);
			this.labelCalendarUser.Name = "labelCalendarUser";
			this.labelCalendarUser.Size = new System.Drawing.Size(60, 18);
			this.labelCalendarUser.TabIndex = 0;
			this.labelCalendarUser.Text = "User";
			// 
			// comboBox15
			// 
			this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox15.Location = new System.Drawing.Point(70, 8);
			this.comboBox15.Name = "comboBox15";
			this.comboBox15.Size = new System.Drawing.Size(160, 21);
			this.comboBox15.TabIndex = 1;
			this.comboBox15.SelectedIndexChanged += new System.EventHandler(this.comboBox15_SelectedIndexChanged);
			// 
			// labelCalendarNew
			// 
			this.labelCalendarNew.Location = new System.Drawing.Point(250, 11);
			this.labelCalendarNew.Name = "labelCalendarNew";
			this.labelCalendarNew.Size = new System.Drawing.Size(120, 18);
			this.labelCalendarNew.TabIndex = 2;
			this.labelCalendarNew.Text = "New appointment for";
			// 
			// comboBox16
			// 
			this.comboBox16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox16.Location = new System.Drawing.Point(372, 8);
			this.comboBox16.Name = "comboBox16";
			this.comboBox16.Size = new System.Drawing.Size(160, 21);
			this.comboBox16.TabIndex = 3;
			// 
			// button_AddCalendar
			// 
			this.button_AddCalendar.Location = new System.Drawing.Point(564, 6);
			this.button_AddCalendar.Name = "button_AddCalendar";
			this.button_AddCalendar.Size = new System.Drawing.Size(88, 24);
			this.button_AddCalendar.TabIndex = 4;
			this.button_AddCalendar.Text = "Add";
			this.button_AddCalendar.Click += new System.EventHandler(this.button_AddCalendar_Click);
			// 
			// button_EditCalendar
			// 
			this.button_EditCalendar.Location = new System.Drawing.Point(660, 6);
			this.button_EditCalendar.Name = "button_EditCalendar";
			this.button_EditCalendar.Size = new System.Drawing.Size(88, 24);
			this.button_EditCalendar.TabIndex = 5;
			this.button_EditCalendar.Text = "Edit";
			this.button_EditCalendar.Click += new System.EventHandler(this.button_EditCalendar_Click);
			// 
			// button_DeleteCalendar
			// 
			this.button_DeleteCalendar.Location = new System.Drawing.Point(756, 6);
			this.button_DeleteCalendar.Name = "button_DeleteCalendar";
			this.button_DeleteCalendar.Size = new System.Drawing.Size(88, 24);
			this.button_DeleteCalendar.TabIndex = 6;
			this.button_DeleteCalendar.Text = "Delete";
			this.button_DeleteCalendar.Click += new System.EventHandler(this.button_DeleteCalendar_Click);
			// 
			// dataGrid_Calendar
			// 
			this.dataGrid_Calendar.DataMember = "";
			this.dataGrid_Calendar.DataSource = this.dataViewCalendar;
			this.dataGrid_Calendar.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Calendar.Location = new System.Drawing.Point(8, 40);
			this.dataGrid_Calendar.Name = "dataGrid_Calendar";
			this.dataGrid_Calendar.ReadOnly = true;
			this.dataGrid_Calendar.Size = new System.Drawing.Size(836, 426);
			this.dataGrid_Calendar.TabIndex = 7;
			this.dataGrid_Calendar.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleCalendar});
			this.dataGrid_Calendar.DoubleClick += new System.EventHandler(this.dataGrid_Calendar_DoubleClick);
			this.dataGrid_Calendar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Calendar_MouseDown);
			// 
			// dataGridTableStyleCalendar
			// 
			this.dataGridTableStyleCalendar.DataGrid = this.dataGrid_Calendar;
			this.dataGridTableStyleCalendar.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnCalStart,
				this.dataGridTextBoxColumnCalDuration,
				this.dataGridTextBoxColumnCalSubject,
				this.dataGridTextBoxColumnCalLocation,
				this.dataGridTextBoxColumnCalUser,
				this.dataGridBoolColumnCalAllDay,
				this.dataGridTextBoxColumnCalOrder,
				this.dataGridTextBoxColumnCalCase});
			this.dataGridTableStyleCalendar.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleCalendar.MappingName = "Calendar";
			this.dataGridTableStyleCalendar.ReadOnly = true;
			// 
			// dataGridTextBoxColumnCalStart
			// 
			this.dataGridTextBoxColumnCalStart.Format = "g";
			this.dataGridTextBoxColumnCalStart.FormatInfo = null;
			this.dataGridTextBoxColumnCalStart.HeaderText = "Start Time";
			this.dataGridTextBoxColumnCalStart.MappingName = "Start_Time";
			this.dataGridTextBoxColumnCalStart.NullText = "";
			this.dataGridTextBoxColumnCalStart.ReadOnly = true;
			this.dataGridTextBoxColumnCalStart.Width = 110;
			// 
			// dataGridTextBoxColumnCalDuration
			// 
			this.dataGridTextBoxColumnCalDuration.Format = "";
			this.dataGridTextBoxColumnCalDuration.FormatInfo = null;
			this.dataGridTextBoxColumnCalDuration.HeaderText = "Duration";
			this.dataGridTextBoxColumnCalDuration.MappingName = "Duration";
			this.dataGridTextBoxColumnCalDuration.NullText = "";
			this.dataGridTextBoxColumnCalDuration.ReadOnly = true;
			this.dataGridTextBoxColumnCalDuration.Width = 120;
			// 
			// dataGridTextBoxColumnCalSubject
			// 
			this.dataGridTextBoxColumnCalSubject.Format = "";
			this.dataGridTextBoxColumnCalSubject.FormatInfo = null;
			this.dataGridTextBoxColumnCalSubject.HeaderText = "Subject";
			this.dataGridTextBoxColumnCalSubject.MappingName = "Subject";
			this.dataGridTextBoxColumnCalSubject.NullText = "";
			this.dataGridTextBoxColumnCalSubject.ReadOnly = true;
			this.dataGridTextBoxColumnCalSubject.Width = 200;
			// 
			// dataGridTextBoxColumnCalLocation
			// 
			this.dataGridTextBoxColumnCalLocation.Format = "";
			this.dataGridTextBoxColumnCalLocation.FormatInfo = null;
			this.dataGridTextBoxColumnCalLocation.HeaderText = "Location";
			this.dataGridTextBoxColumnCalLocation.MappingName = "Location";
			this.dataGridTextBoxColumnCalLocation.NullText = "";
			this.dataGridTextBoxColumnCalLocation.ReadOnly = true;
			this.dataGridTextBoxColumnCalLocation.Width = 100;
			// 
			// dataGridTextBoxColumnCalUser
			// 
			this.dataGridTextBoxColumnCalUser.Format = "";
			this.dataGridTextBoxColumnCalUser.FormatInfo = null;
			this.dataGridTextBoxColumnCalUser.HeaderText = "User";
			this.dataGridTextBoxColumnCalUser.MappingName = "User";
			this.dataGridTextBoxColumnCalUser.NullText = "";
			this.dataGridTextBoxColumnCalUser.ReadOnly = true;
			this.dataGridTextBoxColumnCalUser.Width = 90;
			// 
			// dataGridBoolColumnCalAllDay
			// 
			this.dataGridBoolColumnCalAllDay.AllowNull = false;
			this.dataGridBoolColumnCalAllDay.HeaderText = "All Day Event";
			this.dataGridBoolColumnCalAllDay.MappingName = "AllDayEvent";
			this.dataGridBoolColumnCalAllDay.ReadOnly = true;
			this.dataGridBoolColumnCalAllDay.Width = 75;
			// 
			// dataGridTextBoxColumnCalOrder
			// 
			this.dataGridTextBoxColumnCalOrder.Format = "";
			this.dataGridTextBoxColumnCalOrder.FormatInfo = null;
			this.dataGridTextBoxColumnCalOrder.HeaderText = "Opportunity";
			this.dataGridTextBoxColumnCalOrder.MappingName = "OrderID";
			this.dataGridTextBoxColumnCalOrder.NullText = "";
			this.dataGridTextBoxColumnCalOrder.ReadOnly = true;
			this.dataGridTextBoxColumnCalOrder.Width = 75;
			// 
			// dataGridTextBoxColumnCalCase
			// 
			this.dataGridTextBoxColumnCalCase.Format = "";
			this.dataGridTextBoxColumnCalCase.FormatInfo = null;
			this.dataGridTextBoxColumnCalCase.HeaderText = "Case";
			this.dataGridTextBoxColumnCalCase.MappingName = "CaseID";
			this.dataGridTextBoxColumnCalCase.NullText = "";
			this.dataGridTextBoxColumnCalCase.ReadOnly = true;
			this.dataGridTextBoxColumnCalCase.Width = 75;
			// 
			// tabPageAttachments
			// 
			this.tabPageAttachments.Controls.Add(this.label23);
			this.tabPageAttachments.Controls.Add(this.comboBox_AttachmentCategories);
			this.tabPageAttachments.Controls.Add(this.label26);
			this.tabPageAttachments.Controls.Add(this.comboBox_NewFile);
			this.tabPageAttachments.Controls.Add(this.button_Attach);
			this.tabPageAttachments.Controls.Add(this.button_DeleteAttachment);
			this.tabPageAttachments.Controls.Add(this.linkLabel_Download);
			this.tabPageAttachments.Controls.Add(this.label_AttachmentStats);
			this.tabPageAttachments.Controls.Add(this.dataGrid_Attachments);
			this.tabPageAttachments.Location = new System.Drawing.Point(4, 22);
			this.tabPageAttachments.Name = "tabPageAttachments";
			this.tabPageAttachments.Size = new System.Drawing.Size(852, 474);
			this.tabPageAttachments.TabIndex = 6;
			this.tabPageAttachments.Text = "Attachments";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 11);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(60, 18);
			this.label23.TabIndex = 0;
			this.label23.Text = "Category";
			// 
			// comboBox_AttachmentCategories
			// 
			this.comboBox_AttachmentCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_AttachmentCategories.Location = new System.Drawing.Point(70, 8);
			this.comboBox_AttachmentCategories.Name = "comboBox_AttachmentCategories";
			this.comboBox_AttachmentCategories.Size = new System.Drawing.Size(160, 21);
			this.comboBox_AttachmentCategories.TabIndex = 1;
			this.comboBox_AttachmentCategories.SelectedIndexChanged += new System.EventHandler(this.comboBox_AttachmentCategories_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(250, 11);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(110, 18);
			this.label26.TabIndex = 2;
			this.label26.Text = "New file category";
			// 
			// comboBox_NewFile
			// 
			this.comboBox_NewFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_NewFile.Location = new System.Drawing.Point(362, 8);
			this.comboBox_NewFile.Name = "comboBox_NewFile";
			this.comboBox_NewFile.Size = new System.Drawing.Size(160, 21);
			this.comboBox_NewFile.TabIndex = 3;
			// 
			// button_Attach
			// 
			this.button_Attach.Location = new System.Drawing.Point(564, 6);
			this.button_Attach.Name = "button_Attach";
			this.button_Attach.Size = new System.Drawing.Size(88, 24);
			this.button_Attach.TabIndex = 4;
			this.button_Attach.Text = "Attach";
			this.button_Attach.Visible = false;
			// 
			// button_DeleteAttachment
			// 
			this.button_DeleteAttachment.Location = new System.Drawing.Point(660, 6);
			this.button_DeleteAttachment.Name = "button_DeleteAttachment";
			this.button_DeleteAttachment.Size = new System.Drawing.Size(88, 24);
			this.button_DeleteAttachment.TabIndex = 5;
			this.button_DeleteAttachment.Text = "Delete";
			this.button_DeleteAttachment.Visible = false;
			// 
			// linkLabel_Download
			// 
			this.linkLabel_Download.Location = new System.Drawing.Point(756, 11);
			this.linkLabel_Download.Name = "linkLabel_Download";
			this.linkLabel_Download.Size = new System.Drawing.Size(88, 18);
			this.linkLabel_Download.TabIndex = 6;
			this.linkLabel_Download.TabStop = true;
			this.linkLabel_Download.Text = "Open";
			this.linkLabel_Download.Visible = false;
			// 
			// label_AttachmentStats
			// 
			this.label_AttachmentStats.ForeColor = System.Drawing.Color.Gray;
			this.label_AttachmentStats.Location = new System.Drawing.Point(8, 36);
			this.label_AttachmentStats.Name = "label_AttachmentStats";
			this.label_AttachmentStats.Size = new System.Drawing.Size(836, 18);
			this.label_AttachmentStats.TabIndex = 7;
			// 
			// dataGrid_Attachments
			// 
			this.dataGrid_Attachments.DataMember = "";
			this.dataGrid_Attachments.DataSource = this.dataViewAttachments;
			this.dataGrid_Attachments.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Attachments.Location = new System.Drawing.Point(8, 58);
			this.dataGrid_Attachments.Name = "dataGrid_Attachments";
			this.dataGrid_Attachments.ReadOnly = true;
			this.dataGrid_Attachments.Size = new System.Drawing.Size(836, 408);
			this.dataGrid_Attachments.TabIndex = 8;
			this.dataGrid_Attachments.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleAttachments});
			// 
			// dataGridTableStyleAttachments
			// 
			this.dataGridTableStyleAttachments.DataGrid = this.dataGrid_Attachments;
			this.dataGridTableStyleAttachments.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnAttFileName,
				this.dataGridTextBoxColumnAttFileDate,
				this.dataGridTextBoxColumnAttFileSize,
				this.dataGridTextBoxColumnAttZipFileSize,
				this.dataGridTextBoxColumnAttCategory,
				this.dataGridTextBoxColumnAttOrder,
				this.dataGridTextBoxColumnAttCase});
			this.dataGridTableStyleAttachments.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleAttachments.MappingName = "Attachments";
			this.dataGridTableStyleAttachments.ReadOnly = true;
			// 
			// dataGridTextBoxColumnAttFileName
			// 
			this.dataGridTextBoxColumnAttFileName.Format = "";
			this.dataGridTextBoxColumnAttFileName.FormatInfo = null;
			this.dataGridTextBoxColumnAttFileName.HeaderText = "File Name";
			this.dataGridTextBoxColumnAttFileName.MappingName = "FileName";
			this.dataGridTextBoxColumnAttFileName.NullText = "";
			this.dataGridTextBoxColumnAttFileName.ReadOnly = true;
			this.dataGridTextBoxColumnAttFileName.Width = 200;
			// 
			// dataGridTextBoxColumnAttFileDate
			// 
			this.dataGridTextBoxColumnAttFileDate.Format = "g";
			this.dataGridTextBoxColumnAttFileDate.FormatInfo = null;
			this.dataGridTextBoxColumnAttFileDate.HeaderText = "File Date";
			this.dataGridTextBoxColumnAttFileDate.MappingName = "FileDate";
			this.dataGridTextBoxColumnAttFileDate.NullText = "";
			this.dataGridTextBoxColumnAttFileDate.ReadOnly = true;
			this.dataGridTextBoxColumnAttFileDate.Width = 110;
			// 
			// dataGridTextBoxColumnAttFileSize
			// 
			this.dataGridTextBoxColumnAttFileSize.Format = "";
			this.dataGridTextBoxColumnAttFileSize.FormatInfo = null;
			this.dataGridTextBoxColumnAttFileSize.HeaderText = "File Size";
			this.dataGridTextBoxColumnAttFileSize.MappingName = "FileSize";
			this.dataGridTextBoxColumnAttFileSize.NullText = "";
			this.dataGridTextBoxColumnAttFileSize.ReadOnly = true;
			this.dataGridTextBoxColumnAttFileSize.Width = 100;
			// 
			// dataGridTextBoxColumnAttZipFileSize
			// 
			this.dataGridTextBoxColumnAttZipFileSize.Format = "";
			this.dataGridTextBoxColumnAttZipFileSize.FormatInfo = null;
			this.dataGridTextBoxColumnAttZipFileSize.HeaderText = "Space Used";
			this.dataGridTextBoxColumnAttZipFileSize.MappingName = "ZipFileSize";
			this.dataGridTextBoxColumnAttZipFileSize.NullText = "";
			this.dataGridTextBoxColumnAttZipFileSize.ReadOnly = true;
			this.dataGridTextBoxColumnAttZipFileSize.Width = 100;
			// 
			// dataGridTextBoxColumnAttCategory
			// 
			this.dataGridTextBoxColumnAttCategory.Format = "";
			this.dataGridTextBoxColumnAttCategory.FormatInfo = null;
			this.dataGridTextBoxColumnAttCategory.HeaderText = "Category";
			this.dataGridTextBoxColumnAttCategory.MappingName = "Category";
			this.dataGridTextBoxColumnAttCategory.NullText = "";
			this.dataGridTextBoxColumnAttCategory.ReadOnly = true;
			this.dataGridTextBoxColumnAttCategory.Width = 100;
			// 
			// dataGridTextBoxColumnAttOrder
			// 
			this.dataGridTextBoxColumnAttOrder.Format = "";
			this.dataGridTextBoxColumnAttOrder.FormatInfo = null;
			this.dataGridTextBoxColumnAttOrder.HeaderText = "Opportunity";
			this.dataGridTextBoxColumnAttOrder.MappingName = "OrderID";
			this.dataGridTextBoxColumnAttOrder.NullText = "";
			this.dataGridTextBoxColumnAttOrder.ReadOnly = true;
			this.dataGridTextBoxColumnAttOrder.Width = 75;
			// 
			// dataGridTextBoxColumnAttCase
			// 
			this.dataGridTextBoxColumnAttCase.Format = "";
			this.dataGridTextBoxColumnAttCase.FormatInfo = null;
			this.dataGridTextBoxColumnAttCase.HeaderText = "Case";
			this.dataGridTextBoxColumnAttCase.MappingName = "CaseID";
			this.dataGridTextBoxColumnAttCase.NullText = "";
			this.dataGridTextBoxColumnAttCase.ReadOnly = true;
			this.dataGridTextBoxColumnAttCase.Width = 75;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(680, 520);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "Details...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button2.Location = new System.Drawing.Point(776, 520);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 24);
			this.button2.TabIndex = 2;
			this.button2.Text = "Close";
			// 
			// prospectConversationDS1
			// 
			this.prospectConversationDS1.DataSetName = "ProspectConversationDS";
			this.prospectConversationDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// tasksDS1
			// 
			this.tasksDS1.DataSetName = "TasksDS";
			this.tasksDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// calendarDS1
			// 
			this.calendarDS1.DataSetName = "CalendarDS";
			this.calendarDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// attachmentsDS1
			// 
			this.attachmentsDS1.DataSetName = "AttachmentsDS";
			this.attachmentsDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// customFieldsDS1
			// 
			this.customFieldsDS1.DataSetName = "CustomFieldsDS";
			this.customFieldsDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// companyPageEmails1
			// 
			this.companyPageEmails1.DataSetName = "CompanyPageEmails";
			this.companyPageEmails1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dataViewInteractions
			// 
			this.dataViewInteractions.AllowNew = false;
			this.dataViewInteractions.Sort = "Conversation_Date DESC";
			this.dataViewInteractions.Table = this.prospectConversationDS1.Conversations;
			// 
			// dataViewTasks
			// 
			this.dataViewTasks.AllowNew = false;
			this.dataViewTasks.Sort = "Date DESC";
			this.dataViewTasks.Table = this.tasksDS1.Tasks;
			// 
			// dataViewCalendar
			// 
			this.dataViewCalendar.AllowNew = false;
			this.dataViewCalendar.Sort = "Start_Time DESC";
			this.dataViewCalendar.Table = this.calendarDS1.Calendar;
			// 
			// dataViewAttachments
			// 
			this.dataViewAttachments.AllowNew = false;
			this.dataViewAttachments.Sort = "FileDate DESC";
			this.dataViewAttachments.Table = this.attachmentsDS1.Attachments;
			// 
			// dataViewCustomFields
			// 
			this.dataViewCustomFields.AllowNew = false;
			this.dataViewCustomFields.Sort = "Sequence";
			this.dataViewCustomFields.Table = this.customFieldsDS1.CustomFields;
			// 
			// dataViewEmails
			// 
			this.dataViewEmails.AllowNew = false;
			this.dataViewEmails.Sort = "Received DESC";
			this.dataViewEmails.Table = this.companyPageEmails1.Email;
			// 
			// Person
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(876, 552);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Person";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contact";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Person_ClosingEmptyGrids);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Person_Closing);
			this.HandleCreated += new System.EventHandler(this.Person_HandleCreated);
			this.Load += new System.EventHandler(this.Person_Load);
			this.Resize += new System.EventHandler(this.Person_Resize);
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewInteractions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCalendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewAttachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Interactions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Calendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Attachments)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tabPageContact.ResumeLayout(false);
			this.tabPageCustom.ResumeLayout(false);
			this.tabPageEmails.ResumeLayout(false);
			this.tabPageInteractions.ResumeLayout(false);
			this.tabPageInteractions.PerformLayout();
			this.tabPageTasks.ResumeLayout(false);
			this.tabPageTasks.PerformLayout();
			this.tabPageCalendar.ResumeLayout(false);
			this.tabPageAttachments.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
