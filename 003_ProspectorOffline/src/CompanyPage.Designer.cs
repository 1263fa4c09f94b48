using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class CompanyPage : System.Windows.Forms.Form
	{
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_CustomerID;
		private long m_LicenseID;
		private long m_UserID;
		private long m_defaultID;
		private int m_defaultTabIndex;
		private int m_x;
		private int m_y;
		private bool m_init;
		private bool m_AttachmentServer;
		private System.Collections.ArrayList m_CFCols;
		private System.Collections.ArrayList m_CFCols2;
		private System.Collections.ArrayList m_CFColsCases;
		private System.Collections.ArrayList m_CFCols2Cases;
		private int m_diffHeight;
		private int m_diffWidth;
		private int m_diffHeightCalendar;
		private int m_diffWidthCalendar;
		private int m_diffHeightInteractions;
		private int m_diffWidthInteractions;
		private int m_diffHeightLocations;
		private int m_diffWidthLocations;
		private int m_diffHeightContacts;
		private int m_diffWidthContacts;
		private int m_diffHeightAttachments;
		private int m_diffWidthAttachments;
		private int m_diffHeightTasks;
		private int m_diffWidthTasks;
		private int m_diffHeightOpportunities;
		private int m_diffWidthOpportunities;
		private int m_diffHeightEmails;
		private int m_diffWidthEmails;
		private int m_diffHeightCustom;
		private int m_diffWidthCustom;
		private int m_diffHeightCases;
		private int m_diffWidthCases;
		private int m_diffHeightPanel;
		private int m_diffWidthPanel;
		private int m_diffHeightTab3;
		private int m_diffWidthTab3;
		private int m_diffHeightPurchases;
		private int m_diffWidthPurchases;
		private int m_diffHeightPurchases2;
		private int m_diffWidthPurchases2;

		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.LinkLabel linkLabel4;
		private System.Windows.Forms.Label label_Description;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Label labelNameEdit;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label labelWebPageEdit;
		private System.Windows.Forms.TextBox textBox_WebPage;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Label labelDescriptionEdit;
		private System.Windows.Forms.TextBox textBox_Description;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageLocations;
		private System.Windows.Forms.TabPage tabPageCustom;
		private System.Windows.Forms.TabPage tabPageContacts;
		private System.Windows.Forms.TabPage tabPageInteractions;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.TabPage tabPageCalendar;
		private System.Windows.Forms.TabPage tabPageAttachments;
		private System.Windows.Forms.TabPage tabPageEmails;
		private System.Windows.Forms.TabPage tabPagePurchases;
		private System.Windows.Forms.TabPage tabPageOpportunities;
		private System.Windows.Forms.TabPage tabPageCases;
		private System.Windows.Forms.Label labelNewLocation;
		private System.Windows.Forms.TextBox textBox_LocationName;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.LinkLabel linkLabelCFEdit;
		private System.Windows.Forms.DataGrid dataGridCustomFields;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.LinkLabel linkLabelIntCatEdit;
		private System.Windows.Forms.ComboBox comboBox_InteractionContact;
		private System.Windows.Forms.DataGrid dataGrid_Interactions;
		private System.Windows.Forms.Label label_Account;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.ListBox listBox_Tasks;
		private System.Windows.Forms.MonthCalendar monthCalendarTasks;
		private System.Windows.Forms.TextBox textBox_NewTask;
		private System.Windows.Forms.ComboBox comboBox_TaskContact;
		private System.Windows.Forms.CheckBox checkBox_SendEmail;
		private System.Windows.Forms.Button buttonAddTask;
		private System.Windows.Forms.Button buttonDeleteTask;
		private System.Windows.Forms.DataGrid dataGrid_Tasks;
		private System.Windows.Forms.Label labelCalendarUser;
		private System.Windows.Forms.ComboBox comboBox15;
		private System.Windows.Forms.Label labelCalendarNew;
		private System.Windows.Forms.ComboBox comboBox16;
		private System.Windows.Forms.ComboBox comboBox_CalendarContact;
		private System.Windows.Forms.Button button_AddCalendar;
		private System.Windows.Forms.Button button_EditCalendar;
		private System.Windows.Forms.Button button_DeleteCalendar;
		private System.Windows.Forms.DataGrid dataGrid_Calendar;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox comboBox_NewFile;
		private System.Windows.Forms.Button button_Attach;
		private System.Windows.Forms.Button button_DeleteAttachment;
		private System.Windows.Forms.LinkLabel linkLabel_Download;
		private System.Windows.Forms.LinkLabel linkLabelEditCategories;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox comboBox_AttachmentCategories;
		private System.Windows.Forms.Label label_AttachmentStats;
		private System.Windows.Forms.DataGrid dataGrid_Attachments;
		private System.Windows.Forms.Label labelEmailCategory;
		private System.Windows.Forms.ComboBox comboBoxEmailCategory;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Button button_deleteEmail;
		private System.Windows.Forms.DataGrid dataGridEmails;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox_Product;
		private System.Windows.Forms.TabControl tabControl3;
		private System.Windows.Forms.TabPage tabPagePurchaseList;
		private System.Windows.Forms.TabPage tabPageReplacements;
		private System.Windows.Forms.DataGrid dataGridPurchases;
		private System.Windows.Forms.Button button_Replace;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.DataGrid dataGridPurchases2;
		private System.Windows.Forms.Label labelFilter;
		private System.Windows.Forms.ComboBox comboBox_Filter;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ComboBox comboBox_Status;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.DataGrid dataGridCases;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle3;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle4;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle5;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle6;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle7;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle8;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle10;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle11;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e1_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e1_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e1_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e1_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e1_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e3_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e3_1;
		private DataGridHyperLinkColumn dataGridHyperLinkColumn_e3_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e4_6;
		private DataGridCheckBoxColumn dataGridBoolColumn_e5_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_6;
		private DataGridCheckBoxColumn dataGridBoolColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e5_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e6_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e7_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e8_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e10_11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e11_11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_6;
		private ContactInfoColumn contactInfoColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_13;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_14;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_15;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e2_16;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_0;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_4;
		private CaseContactInfoColumn caseContactInfoColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn_e9_11;
		private CompanyPageLocationsDS companyPageLocationsDS1;
		private CompanyPageOrdersDS companyPageOrdersDS1;
		private CasesDS casesDS1;
		private CustomFieldsDS customFieldsDS1;
		private PurchasesDS purchasesDS1;
		private PurchasesDS purchasesDS2;
		private TasksDS tasksDS1;
		private CalendarDS calendarDS1;
		private AttachmentsDS attachmentsDS1;
		private CompanyPageEmails companyPageEmails1;
		private ProspectConversationDS prospectConversationDS1;
		private System.Data.DataView dataView1;
		private System.Data.DataView dataView2;
		private System.Data.DataView dataViewCases;
		private System.Data.DataView dataViewCustomFields;
		private System.Data.DataView dataViewPurchases;
		private System.Data.DataView dataViewPurchases2;
		private System.Data.DataView dataViewTasks;
		private System.Data.DataView dataViewCalendar;
		private System.Data.DataView dataViewAttachments;
		private System.Data.DataView dataViewEmails;
		private System.Data.DataView dataViewInteractions;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the page of one account. defaultTabIndex is a CompanyPageTabIndex position and
		/// defaultID the row (task, appointment, interaction, attachment or e-mail) to select on it.
		/// The account's licence decides whether the page can be edited (see CompanyPage_Load).
		/// </summary>
		public CompanyPage(long customerID, Prospector.dataSetHolderType dataSetHolder, int defaultTabIndex, long defaultID)
		{
			// m_init stays true until CompanyPage_Load has recorded the resize offsets, so the
			// Resize events raised while the form is built do not move anything.
			m_init = true;
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_CustomerID = customerID;
			m_defaultTabIndex = defaultTabIndex;
			m_defaultID = defaultID;
			m_UserID = dataSetHolder.settings.UserID;
			m_LicenseID = dataSetHolder.settings.LicenseID;
			DataRow customerRow = dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(customerID);
			if (customerRow != null && !customerRow.IsNull("Licenses ID"))
			{
				m_LicenseID = (long)customerRow["Licenses ID"];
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
			this.label_Name = new System.Windows.Forms.Label();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.label_Description = new System.Windows.Forms.Label();
			this.button14 = new System.Windows.Forms.Button();
			this.labelNameEdit = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.labelWebPageEdit = new System.Windows.Forms.Label();
			this.textBox_WebPage = new System.Windows.Forms.TextBox();
			this.button9 = new System.Windows.Forms.Button();
			this.labelDescriptionEdit = new System.Windows.Forms.Label();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.button10 = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageLocations = new System.Windows.Forms.TabPage();
			this.tabPageCustom = new System.Windows.Forms.TabPage();
			this.tabPageContacts = new System.Windows.Forms.TabPage();
			this.tabPageInteractions = new System.Windows.Forms.TabPage();
			this.tabPageTasks = new System.Windows.Forms.TabPage();
			this.tabPageCalendar = new System.Windows.Forms.TabPage();
			this.tabPageAttachments = new System.Windows.Forms.TabPage();
			this.tabPageEmails = new System.Windows.Forms.TabPage();
			this.tabPagePurchases = new System.Windows.Forms.TabPage();
			this.tabPageOpportunities = new System.Windows.Forms.TabPage();
			this.tabPageCases = new System.Windows.Forms.TabPage();
			this.labelNewLocation = new System.Windows.Forms.Label();
			this.textBox_LocationName = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.button16 = new System.Windows.Forms.Button();
			this.linkLabelCFEdit = new System.Windows.Forms.LinkLabel();
			this.dataGridCustomFields = new System.Windows.Forms.DataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.linkLabelIntCatEdit = new System.Windows.Forms.LinkLabel();
			this.comboBox_InteractionContact = new System.Windows.Forms.ComboBox();
			this.dataGrid_Interactions = new System.Windows.Forms.DataGrid();
			this.label_Account = new System.Windows.Forms.Label();
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.listBox_Tasks = new System.Windows.Forms.ListBox();
			this.monthCalendarTasks = new System.Windows.Forms.MonthCalendar();
			this.textBox_NewTask = new System.Windows.Forms.TextBox();
			this.comboBox_TaskContact = new System.Windows.Forms.ComboBox();
			this.checkBox_SendEmail = new System.Windows.Forms.CheckBox();
			this.buttonAddTask = new System.Windows.Forms.Button();
			this.buttonDeleteTask = new System.Windows.Forms.Button();
			this.dataGrid_Tasks = new System.Windows.Forms.DataGrid();
			this.labelCalendarUser = new System.Windows.Forms.Label();
			this.comboBox15 = new System.Windows.Forms.ComboBox();
			this.labelCalendarNew = new System.Windows.Forms.Label();
			this.comboBox16 = new System.Windows.Forms.ComboBox();
			this.comboBox_CalendarContact = new System.Windows.Forms.ComboBox();
			this.button_AddCalendar = new System.Windows.Forms.Button();
			this.button_EditCalendar = new System.Windows.Forms.Button();
			this.button_DeleteCalendar = new System.Windows.Forms.Button();
			this.dataGrid_Calendar = new System.Windows.Forms.DataGrid();
			this.label26 = new System.Windows.Forms.Label();
			this.comboBox_NewFile = new System.Windows.Forms.ComboBox();
			this.button_Attach = new System.Windows.Forms.Button();
			this.button_DeleteAttachment = new System.Windows.Forms.Button();
			this.linkLabel_Download = new System.Windows.Forms.LinkLabel();
			this.linkLabelEditCategories = new System.Windows.Forms.LinkLabel();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBox_AttachmentCategories = new System.Windows.Forms.ComboBox();
			this.label_AttachmentStats = new System.Windows.Forms.Label();
			this.dataGrid_Attachments = new System.Windows.Forms.DataGrid();
			this.labelEmailCategory = new System.Windows.Forms.Label();
			this.comboBoxEmailCategory = new System.Windows.Forms.ComboBox();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.button_deleteEmail = new System.Windows.Forms.Button();
			this.dataGridEmails = new System.Windows.Forms.DataGrid();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBox_Product = new System.Windows.Forms.ComboBox();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.tabPagePurchaseList = new System.Windows.Forms.TabPage();
			this.tabPageReplacements = new System.Windows.Forms.TabPage();
			this.dataGridPurchases = new System.Windows.Forms.DataGrid();
			this.button_Replace = new System.Windows.Forms.Button();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.dataGridPurchases2 = new System.Windows.Forms.DataGrid();
			this.labelFilter = new System.Windows.Forms.Label();
			this.comboBox_Filter = new System.Windows.Forms.ComboBox();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.labelStatus = new System.Windows.Forms.Label();
			this.comboBox_Status = new System.Windows.Forms.ComboBox();
			this.button12 = new System.Windows.Forms.Button();
			this.button15 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.dataGridCases = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle3 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle4 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle5 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle6 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle7 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle8 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle10 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle11 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle9 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_e1_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e1_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e1_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e1_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e1_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e3_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e3_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridHyperLinkColumn_e3_2 = new DataGridHyperLinkColumn();
			this.dataGridTextBoxColumn_e4_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e4_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn_e5_0 = new DataGridCheckBoxColumn();
			this.dataGridTextBoxColumn_e5_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e5_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e5_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e5_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e5_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e5_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn2 = new DataGridCheckBoxColumn();
			this.dataGridTextBoxColumn_e5_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e6_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e7_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e8_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e10_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e11_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.contactInfoColumn1 = new ContactInfoColumn(this);
			this.dataGridTextBoxColumn_e2_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_15 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e2_16 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_0 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.caseContactInfoColumn1 = new CaseContactInfoColumn(this);
			this.dataGridTextBoxColumn_e9_6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn_e9_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.companyPageLocationsDS1 = new CompanyPageLocationsDS();
			this.companyPageOrdersDS1 = new CompanyPageOrdersDS();
			this.casesDS1 = new CasesDS();
			this.customFieldsDS1 = new CustomFieldsDS();
			this.purchasesDS1 = new PurchasesDS();
			this.purchasesDS2 = new PurchasesDS();
			this.tasksDS1 = new TasksDS();
			this.calendarDS1 = new CalendarDS();
			this.attachmentsDS1 = new AttachmentsDS();
			this.companyPageEmails1 = new CompanyPageEmails();
			this.prospectConversationDS1 = new ProspectConversationDS();
			this.dataView1 = new System.Data.DataView();
			this.dataView2 = new System.Data.DataView();
			this.dataViewCases = new System.Data.DataView();
			this.dataViewCustomFields = new System.Data.DataView();
			this.dataViewPurchases = new System.Data.DataView();
			this.dataViewPurchases2 = new System.Data.DataView();
			this.dataViewTasks = new System.Data.DataView();
			this.dataViewCalendar = new System.Data.DataView();
			this.dataViewAttachments = new System.Data.DataView();
			this.dataViewEmails = new System.Data.DataView();
			this.dataViewInteractions = new System.Data.DataView();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.companyPageLocationsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageOrdersDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.casesDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesDS2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewPurchases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewPurchases2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCalendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewAttachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewInteractions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Interactions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Calendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Attachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPurchases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPurchases2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCases)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageLocations.SuspendLayout();
			this.tabPageCustom.SuspendLayout();
			this.tabPageContacts.SuspendLayout();
			this.tabPageInteractions.SuspendLayout();
			this.tabPageTasks.SuspendLayout();
			this.tabPageCalendar.SuspendLayout();
			this.tabPageAttachments.SuspendLayout();
			this.tabPageEmails.SuspendLayout();
			this.tabPagePurchases.SuspendLayout();
			this.tabPageOpportunities.SuspendLayout();
			this.tabPageCases.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl3.SuspendLayout();
			this.tabPagePurchaseList.SuspendLayout();
			this.tabPageReplacements.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Name
			// 
			this.label_Name.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Name.Location = new System.Drawing.Point(8, 8);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(380, 20);
			this.label_Name.TabIndex = 0;
			// 
			// linkLabel4
			// 
			this.linkLabel4.Location = new System.Drawing.Point(8, 32);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(380, 18);
			this.linkLabel4.TabIndex = 1;
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
			// 
			// label_Description
			// 
			this.label_Description.Location = new System.Drawing.Point(8, 52);
			this.label_Description.Name = "label_Description";
			this.label_Description.Size = new System.Drawing.Size(380, 20);
			this.label_Description.TabIndex = 2;
			// 
			// button14
			// 
			this.button14.Text = "Edit Details";
			this.button14.Location = new System.Drawing.Point(8, 74);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(90, 23);
			this.button14.TabIndex = 3;
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// labelNameEdit
			// 
			this.labelNameEdit.Text = "Name";
			this.labelNameEdit.Location = new System.Drawing.Point(400, 10);
			this.labelNameEdit.Name = "labelNameEdit";
			this.labelNameEdit.Size = new System.Drawing.Size(80, 18);
			this.labelNameEdit.TabIndex = 4;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(480, 8);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(300, 21);
			this.textBox_Name.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.Text = "Rename";
			this.button1.Location = new System.Drawing.Point(788, 7);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 23);
			this.button1.TabIndex = 6;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// labelWebPageEdit
			// 
			this.labelWebPageEdit.Text = "Web Page";
			this.labelWebPageEdit.Location = new System.Drawing.Point(400, 38);
			this.labelWebPageEdit.Name = "labelWebPageEdit";
			this.labelWebPageEdit.Size = new System.Drawing.Size(80, 18);
			this.labelWebPageEdit.TabIndex = 7;
			// 
			// textBox_WebPage
			// 
			this.textBox_WebPage.Location = new System.Drawing.Point(480, 36);
			this.textBox_WebPage.Name = "textBox_WebPage";
			this.textBox_WebPage.Size = new System.Drawing.Size(300, 21);
			this.textBox_WebPage.TabIndex = 8;
			// 
			// button9
			// 
			this.button9.Text = "Set";
			this.button9.Location = new System.Drawing.Point(788, 35);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(90, 23);
			this.button9.TabIndex = 9;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// labelDescriptionEdit
			// 
			this.labelDescriptionEdit.Text = "Description";
			this.labelDescriptionEdit.Location = new System.Drawing.Point(400, 66);
			this.labelDescriptionEdit.Name = "labelDescriptionEdit";
			this.labelDescriptionEdit.Size = new System.Drawing.Size(80, 18);
			this.labelDescriptionEdit.TabIndex = 10;
			// 
			// textBox_Description
			// 
			this.textBox_Description.Location = new System.Drawing.Point(480, 64);
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.Size = new System.Drawing.Size(300, 21);
			this.textBox_Description.TabIndex = 11;
			// 
			// button10
			// 
			this.button10.Text = "Set";
			this.button10.Location = new System.Drawing.Point(788, 63);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(90, 23);
			this.button10.TabIndex = 12;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageLocations);
			this.tabControl1.Controls.Add(this.tabPageCustom);
			this.tabControl1.Controls.Add(this.tabPageContacts);
			this.tabControl1.Controls.Add(this.tabPageInteractions);
			this.tabControl1.Controls.Add(this.tabPageTasks);
			this.tabControl1.Controls.Add(this.tabPageCalendar);
			this.tabControl1.Controls.Add(this.tabPageAttachments);
			this.tabControl1.Controls.Add(this.tabPageEmails);
			this.tabControl1.Controls.Add(this.tabPagePurchases);
			this.tabControl1.Controls.Add(this.tabPageOpportunities);
			this.tabControl1.Controls.Add(this.tabPageCases);
			this.tabControl1.Location = new System.Drawing.Point(8, 104);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(876, 496);
			this.tabControl1.TabIndex = 13;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageLocations
			// 
			this.tabPageLocations.Controls.Add(this.labelNewLocation);
			this.tabPageLocations.Controls.Add(this.textBox_LocationName);
			this.tabPageLocations.Controls.Add(this.button2);
			this.tabPageLocations.Controls.Add(this.button7);
			this.tabPageLocations.Controls.Add(this.button8);
			this.tabPageLocations.Controls.Add(this.dataGrid1);
			this.tabPageLocations.Text = "Locations";
			this.tabPageLocations.Name = "tabPageLocations";
			this.tabPageLocations.TabIndex = 14;
			// 
			// tabPageCustom
			// 
			this.tabPageCustom.Controls.Add(this.button16);
			this.tabPageCustom.Controls.Add(this.linkLabelCFEdit);
			this.tabPageCustom.Controls.Add(this.dataGridCustomFields);
			this.tabPageCustom.Text = "Custom";
			this.tabPageCustom.Name = "tabPageCustom";
			this.tabPageCustom.TabIndex = 15;
			// 
			// tabPageContacts
			// 
			this.tabPageContacts.Controls.Add(this.panel1);
			this.tabPageContacts.Text = "Contacts";
			this.tabPageContacts.Name = "tabPageContacts";
			this.tabPageContacts.TabIndex = 16;
			// 
			// tabPageInteractions
			// 
			this.tabPageInteractions.Controls.Add(this.linkLabelIntCatEdit);
			this.tabPageInteractions.Controls.Add(this.comboBox_InteractionContact);
			this.tabPageInteractions.Controls.Add(this.dataGrid_Interactions);
			this.tabPageInteractions.Text = "Interactions";
			this.tabPageInteractions.Name = "tabPageInteractions";
			this.tabPageInteractions.TabIndex = 17;
			// 
			// tabPageTasks
			// 
			this.tabPageTasks.Controls.Add(this.label_Account);
			this.tabPageTasks.Controls.Add(this.comboBox_Account);
			this.tabPageTasks.Controls.Add(this.listBox_Tasks);
			this.tabPageTasks.Controls.Add(this.monthCalendarTasks);
			this.tabPageTasks.Controls.Add(this.textBox_NewTask);
			this.tabPageTasks.Controls.Add(this.comboBox_TaskContact);
			this.tabPageTasks.Controls.Add(this.checkBox_SendEmail);
			this.tabPageTasks.Controls.Add(this.buttonAddTask);
			this.tabPageTasks.Controls.Add(this.buttonDeleteTask);
			this.tabPageTasks.Controls.Add(this.dataGrid_Tasks);
			this.tabPageTasks.Text = "Tasks";
			this.tabPageTasks.Name = "tabPageTasks";
			this.tabPageTasks.TabIndex = 18;
			// 
			// tabPageCalendar
			// 
			this.tabPageCalendar.Controls.Add(this.labelCalendarUser);
			this.tabPageCalendar.Controls.Add(this.comboBox15);
			this.tabPageCalendar.Controls.Add(this.labelCalendarNew);
			this.tabPageCalendar.Controls.Add(this.comboBox16);
			this.tabPageCalendar.Controls.Add(this.comboBox_CalendarContact);
			this.tabPageCalendar.Controls.Add(this.button_AddCalendar);
			this.tabPageCalendar.Controls.Add(this.button_EditCalendar);
			this.tabPageCalendar.Controls.Add(this.button_DeleteCalendar);
			this.tabPageCalendar.Controls.Add(this.dataGrid_Calendar);
			this.tabPageCalendar.Text = "Calendar";
			this.tabPageCalendar.Name = "tabPageCalendar";
			this.tabPageCalendar.TabIndex = 19;
			// 
			// tabPageAttachments
			// 
			this.tabPageAttachments.Controls.Add(this.label26);
			this.tabPageAttachments.Controls.Add(this.comboBox_NewFile);
			this.tabPageAttachments.Controls.Add(this.button_Attach);
			this.tabPageAttachments.Controls.Add(this.button_DeleteAttachment);
			this.tabPageAttachments.Controls.Add(this.linkLabel_Download);
			this.tabPageAttachments.Controls.Add(this.linkLabelEditCategories);
			this.tabPageAttachments.Controls.Add(this.label14);
			this.tabPageAttachments.Controls.Add(this.comboBox_AttachmentCategories);
			this.tabPageAttachments.Controls.Add(this.label_AttachmentStats);
			this.tabPageAttachments.Controls.Add(this.dataGrid_Attachments);
			this.tabPageAttachments.Text = "Attachments";
			this.tabPageAttachments.Name = "tabPageAttachments";
			this.tabPageAttachments.TabIndex = 20;
			// 
			// tabPageEmails
			// 
			this.tabPageEmails.Controls.Add(this.labelEmailCategory);
			this.tabPageEmails.Controls.Add(this.comboBoxEmailCategory);
			this.tabPageEmails.Controls.Add(this.linkLabel2);
			this.tabPageEmails.Controls.Add(this.button_deleteEmail);
			this.tabPageEmails.Controls.Add(this.dataGridEmails);
			this.tabPageEmails.Text = "E-mails";
			this.tabPageEmails.Name = "tabPageEmails";
			this.tabPageEmails.TabIndex = 21;
			// 
			// tabPagePurchases
			// 
			this.tabPagePurchases.Controls.Add(this.label9);
			this.tabPagePurchases.Controls.Add(this.comboBox_Product);
			this.tabPagePurchases.Controls.Add(this.tabControl3);
			this.tabPagePurchases.Text = "Purchases";
			this.tabPagePurchases.Name = "tabPagePurchases";
			this.tabPagePurchases.TabIndex = 22;
			// 
			// tabPageOpportunities
			// 
			this.tabPageOpportunities.Controls.Add(this.labelFilter);
			this.tabPageOpportunities.Controls.Add(this.comboBox_Filter);
			this.tabPageOpportunities.Controls.Add(this.dataGrid2);
			this.tabPageOpportunities.Text = "Opportunities";
			this.tabPageOpportunities.Name = "tabPageOpportunities";
			this.tabPageOpportunities.TabIndex = 23;
			// 
			// tabPageCases
			// 
			this.tabPageCases.Controls.Add(this.labelStatus);
			this.tabPageCases.Controls.Add(this.comboBox_Status);
			this.tabPageCases.Controls.Add(this.button12);
			this.tabPageCases.Controls.Add(this.button15);
			this.tabPageCases.Controls.Add(this.button13);
			this.tabPageCases.Controls.Add(this.dataGridCases);
			this.tabPageCases.Text = "Cases";
			this.tabPageCases.Name = "tabPageCases";
			this.tabPageCases.TabIndex = 24;
			// 
			// labelNewLocation
			// 
			this.labelNewLocation.Text = "New Location";
			this.labelNewLocation.Location = new System.Drawing.Point(8, 11);
			this.labelNewLocation.Name = "labelNewLocation";
			this.labelNewLocation.Size = new System.Drawing.Size(90, 18);
			this.labelNewLocation.TabIndex = 25;
			// 
			// textBox_LocationName
			// 
			this.textBox_LocationName.Location = new System.Drawing.Point(100, 8);
			this.textBox_LocationName.Name = "textBox_LocationName";
			this.textBox_LocationName.Size = new System.Drawing.Size(200, 21);
			this.textBox_LocationName.TabIndex = 26;
			// 
			// button2
			// 
			this.button2.Text = "Add";
			this.button2.Location = new System.Drawing.Point(308, 7);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 23);
			this.button2.TabIndex = 27;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button7
			// 
			this.button7.Text = "Edit";
			this.button7.Location = new System.Drawing.Point(392, 7);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(80, 23);
			this.button7.TabIndex = 28;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button8
			// 
			this.button8.Text = "Delete";
			this.button8.Location = new System.Drawing.Point(476, 7);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(80, 23);
			this.button8.TabIndex = 29;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataSource = this.dataView1;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Location = new System.Drawing.Point(8, 40);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(850, 420);
			this.dataGrid1.TabIndex = 30;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Calendar_MouseDown);
			// 
			// button16
			// 
			this.button16.Text = "Edit";
			this.button16.Location = new System.Drawing.Point(8, 7);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(80, 23);
			this.button16.TabIndex = 31;
			this.button16.Click += new System.EventHandler(this.button16_Click_1);
			// 
			// linkLabelCFEdit
			// 
			this.linkLabelCFEdit.Text = "Edit Custom Fields";
			this.linkLabelCFEdit.Location = new System.Drawing.Point(100, 11);
			this.linkLabelCFEdit.Name = "linkLabelCFEdit";
			this.linkLabelCFEdit.Size = new System.Drawing.Size(200, 18);
			this.linkLabelCFEdit.TabIndex = 32;
			this.linkLabelCFEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCFEdit_LinkClicked);
			// 
			// dataGridCustomFields
			// 
			this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
			this.dataGridCustomFields.DataMember = "";
			this.dataGridCustomFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridCustomFields.ReadOnly = true;
			this.dataGridCustomFields.Location = new System.Drawing.Point(8, 40);
			this.dataGridCustomFields.Name = "dataGridCustomFields";
			this.dataGridCustomFields.Size = new System.Drawing.Size(850, 420);
			this.dataGridCustomFields.TabIndex = 33;
			this.dataGridCustomFields.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle3});
			this.dataGridCustomFields.DoubleClick += new System.EventHandler(this.dataGridCustomFields_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.button4);
			this.panel1.Controls.Add(this.button5);
			this.panel1.Controls.Add(this.button6);
			this.panel1.Controls.Add(this.button11);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.treeView1);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(850, 452);
			this.panel1.TabIndex = 34;
			// 
			// button3
			// 
			this.button3.Text = "Edit";
			this.button3.Location = new System.Drawing.Point(0, 0);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(80, 23);
			this.button3.TabIndex = 35;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Visible = false;
			this.button4.Location = new System.Drawing.Point(0, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(80, 23);
			this.button4.TabIndex = 36;
			// 
			// button5
			// 
			this.button5.Visible = false;
			this.button5.Location = new System.Drawing.Point(0, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(80, 23);
			this.button5.TabIndex = 37;
			// 
			// button6
			// 
			this.button6.Visible = false;
			this.button6.Location = new System.Drawing.Point(0, 0);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(80, 23);
			this.button6.TabIndex = 38;
			// 
			// button11
			// 
			this.button11.Visible = false;
			this.button11.Location = new System.Drawing.Point(0, 0);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(80, 23);
			this.button11.TabIndex = 39;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(90, 4);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(500, 18);
			this.label8.TabIndex = 40;
			// 
			// label5
			// 
			this.label5.Text = "Contacts";
			this.label5.Location = new System.Drawing.Point(0, 30);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(300, 18);
			this.label5.TabIndex = 41;
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(0, 50);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(840, 400);
			this.treeView1.TabIndex = 42;
			// 
			// linkLabelIntCatEdit
			// 
			this.linkLabelIntCatEdit.Text = "Edit Categories";
			this.linkLabelIntCatEdit.Location = new System.Drawing.Point(8, 11);
			this.linkLabelIntCatEdit.Name = "linkLabelIntCatEdit";
			this.linkLabelIntCatEdit.Size = new System.Drawing.Size(200, 18);
			this.linkLabelIntCatEdit.TabIndex = 43;
			this.linkLabelIntCatEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelIntCatEdit_LinkClicked);
			// 
			// comboBox_InteractionContact
			// 
			this.comboBox_InteractionContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InteractionContact.Location = new System.Drawing.Point(220, 8);
			this.comboBox_InteractionContact.Name = "comboBox_InteractionContact";
			this.comboBox_InteractionContact.Size = new System.Drawing.Size(200, 21);
			this.comboBox_InteractionContact.TabIndex = 44;
			// 
			// dataGrid_Interactions
			// 
			this.dataGrid_Interactions.DataSource = this.dataViewInteractions;
			this.dataGrid_Interactions.DataMember = "";
			this.dataGrid_Interactions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Interactions.Location = new System.Drawing.Point(8, 40);
			this.dataGrid_Interactions.Name = "dataGrid_Interactions";
			this.dataGrid_Interactions.Size = new System.Drawing.Size(850, 420);
			this.dataGrid_Interactions.TabIndex = 45;
			this.dataGrid_Interactions.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle4});
			// 
			// label_Account
			// 
			this.label_Account.Text = "Account";
			this.label_Account.Location = new System.Drawing.Point(8, 11);
			this.label_Account.Name = "label_Account";
			this.label_Account.Size = new System.Drawing.Size(60, 18);
			this.label_Account.TabIndex = 46;
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Account.Location = new System.Drawing.Point(70, 8);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(180, 21);
			this.comboBox_Account.TabIndex = 47;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			// 
			// listBox_Tasks
			// 
			this.listBox_Tasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox_Tasks.Location = new System.Drawing.Point(8, 34);
			this.listBox_Tasks.Name = "listBox_Tasks";
			this.listBox_Tasks.Size = new System.Drawing.Size(242, 134);
			this.listBox_Tasks.TabIndex = 48;
			// 
			// monthCalendarTasks
			// 
			this.monthCalendarTasks.MaxSelectionCount = 1;
			this.monthCalendarTasks.Location = new System.Drawing.Point(258, 8);
			this.monthCalendarTasks.Name = "monthCalendarTasks";
			this.monthCalendarTasks.Size = new System.Drawing.Size(230, 160);
			this.monthCalendarTasks.TabIndex = 49;
			// 
			// textBox_NewTask
			// 
			this.textBox_NewTask.Multiline = true;
			this.textBox_NewTask.Location = new System.Drawing.Point(500, 8);
			this.textBox_NewTask.Name = "textBox_NewTask";
			this.textBox_NewTask.Size = new System.Drawing.Size(260, 90);
			this.textBox_NewTask.TabIndex = 50;
			// 
			// comboBox_TaskContact
			// 
			this.comboBox_TaskContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TaskContact.Location = new System.Drawing.Point(500, 104);
			this.comboBox_TaskContact.Name = "comboBox_TaskContact";
			this.comboBox_TaskContact.Size = new System.Drawing.Size(260, 21);
			this.comboBox_TaskContact.TabIndex = 51;
			// 
			// checkBox_SendEmail
			// 
			this.checkBox_SendEmail.Text = "Send Email";
			this.checkBox_SendEmail.Location = new System.Drawing.Point(500, 132);
			this.checkBox_SendEmail.Name = "checkBox_SendEmail";
			this.checkBox_SendEmail.Size = new System.Drawing.Size(200, 20);
			this.checkBox_SendEmail.TabIndex = 52;
			// 
			// buttonAddTask
			// 
			this.buttonAddTask.Text = "Add";
			this.buttonAddTask.Location = new System.Drawing.Point(770, 8);
			this.buttonAddTask.Name = "buttonAddTask";
			this.buttonAddTask.Size = new System.Drawing.Size(80, 23);
			this.buttonAddTask.TabIndex = 53;
			this.buttonAddTask.Click += new System.EventHandler(this.buttonAddTask_Click);
			// 
			// buttonDeleteTask
			// 
			this.buttonDeleteTask.Text = "Delete";
			this.buttonDeleteTask.Location = new System.Drawing.Point(770, 36);
			this.buttonDeleteTask.Name = "buttonDeleteTask";
			this.buttonDeleteTask.Size = new System.Drawing.Size(80, 23);
			this.buttonDeleteTask.TabIndex = 54;
			this.buttonDeleteTask.Click += new System.EventHandler(this.buttonDeleteTask_Click);
			// 
			// dataGrid_Tasks
			// 
			this.dataGrid_Tasks.DataSource = this.dataViewTasks;
			this.dataGrid_Tasks.DataMember = "";
			this.dataGrid_Tasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Tasks.Location = new System.Drawing.Point(8, 180);
			this.dataGrid_Tasks.Name = "dataGrid_Tasks";
			this.dataGrid_Tasks.Size = new System.Drawing.Size(850, 280);
			this.dataGrid_Tasks.TabIndex = 55;
			this.dataGrid_Tasks.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle5});
			this.dataGrid_Tasks.DoubleClick += new System.EventHandler(this.dataGrid_Tasks_DoubleClick);
			// 
			// labelCalendarUser
			// 
			this.labelCalendarUser.Text = "User";
			this.labelCalendarUser.Location = new System.Drawing.Point(8, 11);
			this.labelCalendarUser.Name = "labelCalendarUser";
			this.labelCalendarUser.Size = new System.Drawing.Size(40, 18);
			this.labelCalendarUser.TabIndex = 56;
			// 
			// comboBox15
			// 
			this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox15.Location = new System.Drawing.Point(50, 8);
			this.comboBox15.Name = "comboBox15";
			this.comboBox15.Size = new System.Drawing.Size(150, 21);
			this.comboBox15.TabIndex = 57;
			this.comboBox15.SelectedIndexChanged += new System.EventHandler(this.comboBox15_SelectedIndexChanged);
			// 
			// labelCalendarNew
			// 
			this.labelCalendarNew.Text = "New for";
			this.labelCalendarNew.Location = new System.Drawing.Point(210, 11);
			this.labelCalendarNew.Name = "labelCalendarNew";
			this.labelCalendarNew.Size = new System.Drawing.Size(50, 18);
			this.labelCalendarNew.TabIndex = 58;
			// 
			// comboBox16
			// 
			this.comboBox16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox16.Location = new System.Drawing.Point(262, 8);
			this.comboBox16.Name = "comboBox16";
			this.comboBox16.Size = new System.Drawing.Size(150, 21);
			this.comboBox16.TabIndex = 59;
			// 
			// comboBox_CalendarContact
			// 
			this.comboBox_CalendarContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CalendarContact.Location = new System.Drawing.Point(420, 8);
			this.comboBox_CalendarContact.Name = "comboBox_CalendarContact";
			this.comboBox_CalendarContact.Size = new System.Drawing.Size(180, 21);
			this.comboBox_CalendarContact.TabIndex = 60;
			// 
			// button_AddCalendar
			// 
			this.button_AddCalendar.Text = "Add";
			this.button_AddCalendar.Location = new System.Drawing.Point(608, 7);
			this.button_AddCalendar.Name = "button_AddCalendar";
			this.button_AddCalendar.Size = new System.Drawing.Size(80, 23);
			this.button_AddCalendar.TabIndex = 61;
			this.button_AddCalendar.Click += new System.EventHandler(this.button_AddCalendar_Click);
			// 
			// button_EditCalendar
			// 
			this.button_EditCalendar.Text = "Edit";
			this.button_EditCalendar.Location = new System.Drawing.Point(692, 7);
			this.button_EditCalendar.Name = "button_EditCalendar";
			this.button_EditCalendar.Size = new System.Drawing.Size(80, 23);
			this.button_EditCalendar.TabIndex = 62;
			this.button_EditCalendar.Click += new System.EventHandler(this.button_EditCalendar_Click);
			// 
			// button_DeleteCalendar
			// 
			this.button_DeleteCalendar.Text = "Delete";
			this.button_DeleteCalendar.Location = new System.Drawing.Point(776, 7);
			this.button_DeleteCalendar.Name = "button_DeleteCalendar";
			this.button_DeleteCalendar.Size = new System.Drawing.Size(80, 23);
			this.button_DeleteCalendar.TabIndex = 63;
			this.button_DeleteCalendar.Click += new System.EventHandler(this.button_DeleteCalendar_Click);
			// 
			// dataGrid_Calendar
			// 
			this.dataGrid_Calendar.DataSource = this.dataViewCalendar;
			this.dataGrid_Calendar.DataMember = "";
			this.dataGrid_Calendar.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Calendar.ReadOnly = true;
			this.dataGrid_Calendar.Location = new System.Drawing.Point(8, 40);
			this.dataGrid_Calendar.Name = "dataGrid_Calendar";
			this.dataGrid_Calendar.Size = new System.Drawing.Size(850, 420);
			this.dataGrid_Calendar.TabIndex = 64;
			this.dataGrid_Calendar.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle6});
			this.dataGrid_Calendar.DoubleClick += new System.EventHandler(this.dataGrid_Calendar_DoubleClick);
			this.dataGrid_Calendar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Calendar_MouseDown);
			// 
			// label26
			// 
			this.label26.Text = "New File";
			this.label26.Location = new System.Drawing.Point(8, 11);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(90, 18);
			this.label26.TabIndex = 65;
			// 
			// comboBox_NewFile
			// 
			this.comboBox_NewFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_NewFile.Location = new System.Drawing.Point(100, 8);
			this.comboBox_NewFile.Name = "comboBox_NewFile";
			this.comboBox_NewFile.Size = new System.Drawing.Size(180, 21);
			this.comboBox_NewFile.TabIndex = 66;
			// 
			// button_Attach
			// 
			this.button_Attach.Text = "Attach";
			this.button_Attach.Location = new System.Drawing.Point(288, 7);
			this.button_Attach.Name = "button_Attach";
			this.button_Attach.Size = new System.Drawing.Size(80, 23);
			this.button_Attach.TabIndex = 67;
			this.button_Attach.Click += new System.EventHandler(this.button_Attach_Click);
			// 
			// button_DeleteAttachment
			// 
			this.button_DeleteAttachment.Text = "Delete";
			this.button_DeleteAttachment.Location = new System.Drawing.Point(372, 7);
			this.button_DeleteAttachment.Name = "button_DeleteAttachment";
			this.button_DeleteAttachment.Size = new System.Drawing.Size(80, 23);
			this.button_DeleteAttachment.TabIndex = 68;
			this.button_DeleteAttachment.Click += new System.EventHandler(this.button_DeleteAttachment_Click);
			// 
			// linkLabel_Download
			// 
			this.linkLabel_Download.Text = "Open";
			this.linkLabel_Download.Location = new System.Drawing.Point(460, 11);
			this.linkLabel_Download.Name = "linkLabel_Download";
			this.linkLabel_Download.Size = new System.Drawing.Size(100, 18);
			this.linkLabel_Download.TabIndex = 69;
			this.linkLabel_Download.Click += new System.EventHandler(this.linkLabel_Download_Click);
			// 
			// linkLabelEditCategories
			// 
			this.linkLabelEditCategories.Text = "Edit Categories";
			this.linkLabelEditCategories.Location = new System.Drawing.Point(570, 11);
			this.linkLabelEditCategories.Name = "linkLabelEditCategories";
			this.linkLabelEditCategories.Size = new System.Drawing.Size(200, 18);
			this.linkLabelEditCategories.TabIndex = 70;
			this.linkLabelEditCategories.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEditCategories_LinkClicked);
			// 
			// label14
			// 
			this.label14.Text = "Category";
			this.label14.Location = new System.Drawing.Point(8, 39);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(90, 18);
			this.label14.TabIndex = 71;
			// 
			// comboBox_AttachmentCategories
			// 
			this.comboBox_AttachmentCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_AttachmentCategories.Location = new System.Drawing.Point(100, 36);
			this.comboBox_AttachmentCategories.Name = "comboBox_AttachmentCategories";
			this.comboBox_AttachmentCategories.Size = new System.Drawing.Size(180, 21);
			this.comboBox_AttachmentCategories.TabIndex = 72;
			this.comboBox_AttachmentCategories.SelectedIndexChanged += new System.EventHandler(this.comboBox_AttachmentCategories_SelectedIndexChanged);
			// 
			// label_AttachmentStats
			// 
			this.label_AttachmentStats.Location = new System.Drawing.Point(288, 39);
			this.label_AttachmentStats.Name = "label_AttachmentStats";
			this.label_AttachmentStats.Size = new System.Drawing.Size(560, 18);
			this.label_AttachmentStats.TabIndex = 73;
			// 
			// dataGrid_Attachments
			// 
			this.dataGrid_Attachments.DataSource = this.dataViewAttachments;
			this.dataGrid_Attachments.DataMember = "";
			this.dataGrid_Attachments.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Attachments.ReadOnly = true;
			this.dataGrid_Attachments.Location = new System.Drawing.Point(8, 66);
			this.dataGrid_Attachments.Name = "dataGrid_Attachments";
			this.dataGrid_Attachments.Size = new System.Drawing.Size(850, 394);
			this.dataGrid_Attachments.TabIndex = 74;
			this.dataGrid_Attachments.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle7});
			this.dataGrid_Attachments.DoubleClick += new System.EventHandler(this.dataGrid_Attachments_DoubleClick);
			this.dataGrid_Attachments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Attachments_MouseDown);
			// 
			// labelEmailCategory
			// 
			this.labelEmailCategory.Text = "Category";
			this.labelEmailCategory.Location = new System.Drawing.Point(8, 11);
			this.labelEmailCategory.Name = "labelEmailCategory";
			this.labelEmailCategory.Size = new System.Drawing.Size(90, 18);
			this.labelEmailCategory.TabIndex = 75;
			// 
			// comboBoxEmailCategory
			// 
			this.comboBoxEmailCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEmailCategory.Location = new System.Drawing.Point(100, 8);
			this.comboBoxEmailCategory.Name = "comboBoxEmailCategory";
			this.comboBoxEmailCategory.Size = new System.Drawing.Size(180, 21);
			this.comboBoxEmailCategory.TabIndex = 76;
			this.comboBoxEmailCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmailCategory_SelectedIndexChanged);
			// 
			// linkLabel2
			// 
			this.linkLabel2.Text = "Open";
			this.linkLabel2.Location = new System.Drawing.Point(290, 11);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(80, 18);
			this.linkLabel2.TabIndex = 77;
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// button_deleteEmail
			// 
			this.button_deleteEmail.Text = "Delete";
			this.button_deleteEmail.Location = new System.Drawing.Point(380, 7);
			this.button_deleteEmail.Name = "button_deleteEmail";
			this.button_deleteEmail.Size = new System.Drawing.Size(80, 23);
			this.button_deleteEmail.TabIndex = 78;
			this.button_deleteEmail.Click += new System.EventHandler(this.button_deleteEmail_Click);
			// 
			// dataGridEmails
			// 
			this.dataGridEmails.DataSource = this.dataViewEmails;
			this.dataGridEmails.DataMember = "";
			this.dataGridEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridEmails.ReadOnly = true;
			this.dataGridEmails.Location = new System.Drawing.Point(8, 40);
			this.dataGridEmails.Name = "dataGridEmails";
			this.dataGridEmails.Size = new System.Drawing.Size(850, 420);
			this.dataGridEmails.TabIndex = 79;
			this.dataGridEmails.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle8});
			this.dataGridEmails.DoubleClick += new System.EventHandler(this.dataGridEmails_DoubleClick);
			this.dataGridEmails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridEmails_MouseDown);
			// 
			// label9
			// 
			this.label9.Text = "Product";
			this.label9.Location = new System.Drawing.Point(8, 11);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(90, 18);
			this.label9.TabIndex = 80;
			// 
			// comboBox_Product
			// 
			this.comboBox_Product.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Product.Location = new System.Drawing.Point(100, 8);
			this.comboBox_Product.Name = "comboBox_Product";
			this.comboBox_Product.Size = new System.Drawing.Size(200, 21);
			this.comboBox_Product.TabIndex = 81;
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tabPagePurchaseList);
			this.tabControl3.Controls.Add(this.tabPageReplacements);
			this.tabControl3.Location = new System.Drawing.Point(8, 36);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.Size = new System.Drawing.Size(850, 424);
			this.tabControl3.TabIndex = 82;
			// 
			// tabPagePurchaseList
			// 
			this.tabPagePurchaseList.Controls.Add(this.dataGridPurchases);
			this.tabPagePurchaseList.Text = "Purchases";
			this.tabPagePurchaseList.Name = "tabPagePurchaseList";
			this.tabPagePurchaseList.TabIndex = 83;
			// 
			// tabPageReplacements
			// 
			this.tabPageReplacements.Controls.Add(this.button_Replace);
			this.tabPageReplacements.Controls.Add(this.treeView2);
			this.tabPageReplacements.Controls.Add(this.dataGridPurchases2);
			this.tabPageReplacements.Text = "Replacements";
			this.tabPageReplacements.Name = "tabPageReplacements";
			this.tabPageReplacements.TabIndex = 84;
			// 
			// dataGridPurchases
			// 
			this.dataGridPurchases.DataSource = this.dataViewPurchases;
			this.dataGridPurchases.DataMember = "";
			this.dataGridPurchases.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridPurchases.ReadOnly = true;
			this.dataGridPurchases.Location = new System.Drawing.Point(4, 4);
			this.dataGridPurchases.Name = "dataGridPurchases";
			this.dataGridPurchases.Size = new System.Drawing.Size(830, 388);
			this.dataGridPurchases.TabIndex = 85;
			this.dataGridPurchases.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle10});
			// 
			// button_Replace
			// 
			this.button_Replace.Text = "Replace";
			this.button_Replace.Location = new System.Drawing.Point(4, 4);
			this.button_Replace.Name = "button_Replace";
			this.button_Replace.Size = new System.Drawing.Size(80, 23);
			this.button_Replace.TabIndex = 86;
			this.button_Replace.Click += new System.EventHandler(this.button16_Click);
			// 
			// treeView2
			// 
			this.treeView2.HideSelection = false;
			this.treeView2.Location = new System.Drawing.Point(4, 32);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(250, 360);
			this.treeView2.TabIndex = 87;
			this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
			// 
			// dataGridPurchases2
			// 
			this.dataGridPurchases2.DataSource = this.dataViewPurchases2;
			this.dataGridPurchases2.DataMember = "";
			this.dataGridPurchases2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridPurchases2.ReadOnly = true;
			this.dataGridPurchases2.Location = new System.Drawing.Point(260, 32);
			this.dataGridPurchases2.Name = "dataGridPurchases2";
			this.dataGridPurchases2.Size = new System.Drawing.Size(574, 360);
			this.dataGridPurchases2.TabIndex = 88;
			this.dataGridPurchases2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle11});
			// 
			// labelFilter
			// 
			this.labelFilter.Text = "Show";
			this.labelFilter.Location = new System.Drawing.Point(8, 11);
			this.labelFilter.Name = "labelFilter";
			this.labelFilter.Size = new System.Drawing.Size(60, 18);
			this.labelFilter.TabIndex = 89;
			// 
			// comboBox_Filter
			// 
			this.comboBox_Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Filter.Items.AddRange(new object[] {
				"All",
				"Inactive",
				"Open",
				"Won",
				"Lost"});
			this.comboBox_Filter.Location = new System.Drawing.Point(70, 8);
			this.comboBox_Filter.Name = "comboBox_Filter";
			this.comboBox_Filter.Size = new System.Drawing.Size(150, 21);
			this.comboBox_Filter.TabIndex = 90;
			this.comboBox_Filter.SelectedIndexChanged += new System.EventHandler(this.comboBox_Filter_SelectedIndexChanged);
			// 
			// dataGrid2
			// 
			this.dataGrid2.DataSource = this.dataView2;
			this.dataGrid2.DataMember = "";
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.ReadOnly = true;
			this.dataGrid2.Location = new System.Drawing.Point(8, 40);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(850, 420);
			this.dataGrid2.TabIndex = 91;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle2});
			// 
			// labelStatus
			// 
			this.labelStatus.Text = "Status";
			this.labelStatus.Location = new System.Drawing.Point(8, 11);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(60, 18);
			this.labelStatus.TabIndex = 92;
			// 
			// comboBox_Status
			// 
			this.comboBox_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Status.Items.AddRange(new object[] {
				"All",
				"Pending",
				"Open",
				"Closed-Resolved",
				"Closed-Unresolved"});
			this.comboBox_Status.Location = new System.Drawing.Point(70, 8);
			this.comboBox_Status.Name = "comboBox_Status";
			this.comboBox_Status.Size = new System.Drawing.Size(150, 21);
			this.comboBox_Status.TabIndex = 93;
			this.comboBox_Status.SelectedIndexChanged += new System.EventHandler(this.comboBox_Status_SelectedIndexChanged);
			// 
			// button12
			// 
			this.button12.Text = "New";
			this.button12.Location = new System.Drawing.Point(230, 7);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(80, 23);
			this.button12.TabIndex = 94;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button15
			// 
			this.button15.Text = "Edit";
			this.button15.Location = new System.Drawing.Point(314, 7);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(80, 23);
			this.button15.TabIndex = 95;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// button13
			// 
			this.button13.Text = "Delete";
			this.button13.Location = new System.Drawing.Point(398, 7);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(80, 23);
			this.button13.TabIndex = 96;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// dataGridCases
			// 
			this.dataGridCases.DataSource = this.dataViewCases;
			this.dataGridCases.DataMember = "";
			this.dataGridCases.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridCases.ReadOnly = true;
			this.dataGridCases.Location = new System.Drawing.Point(8, 40);
			this.dataGridCases.Name = "dataGridCases";
			this.dataGridCases.Size = new System.Drawing.Size(850, 420);
			this.dataGridCases.TabIndex = 97;
			this.dataGridCases.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle9});
			this.dataGridCases.DoubleClick += new System.EventHandler(this.dataGridCases_DoubleClick);
			this.dataGridCases.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridCases_MouseDown);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e1_0,
				this.dataGridTextBoxColumn_e1_1,
				this.dataGridTextBoxColumn_e1_2,
				this.dataGridTextBoxColumn_e1_3,
				this.dataGridTextBoxColumn_e1_4});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "CompanyPageLocations";
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e1_0
			// 
			this.dataGridTextBoxColumn_e1_0.Format = "";
			this.dataGridTextBoxColumn_e1_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e1_0.HeaderText = "Name";
			this.dataGridTextBoxColumn_e1_0.MappingName = "Name";
			this.dataGridTextBoxColumn_e1_0.NullText = "";
			this.dataGridTextBoxColumn_e1_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e1_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e1_1
			// 
			this.dataGridTextBoxColumn_e1_1.Format = "";
			this.dataGridTextBoxColumn_e1_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e1_1.HeaderText = "Address";
			this.dataGridTextBoxColumn_e1_1.MappingName = "Address";
			this.dataGridTextBoxColumn_e1_1.NullText = "";
			this.dataGridTextBoxColumn_e1_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e1_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e1_2
			// 
			this.dataGridTextBoxColumn_e1_2.Format = "";
			this.dataGridTextBoxColumn_e1_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e1_2.HeaderText = "Telephone";
			this.dataGridTextBoxColumn_e1_2.MappingName = "Telephone";
			this.dataGridTextBoxColumn_e1_2.NullText = "";
			this.dataGridTextBoxColumn_e1_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e1_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e1_3
			// 
			this.dataGridTextBoxColumn_e1_3.Format = "";
			this.dataGridTextBoxColumn_e1_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e1_3.HeaderText = "Fax";
			this.dataGridTextBoxColumn_e1_3.MappingName = "Fax";
			this.dataGridTextBoxColumn_e1_3.NullText = "";
			this.dataGridTextBoxColumn_e1_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e1_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e1_4
			// 
			this.dataGridTextBoxColumn_e1_4.Format = "";
			this.dataGridTextBoxColumn_e1_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e1_4.HeaderText = "Description";
			this.dataGridTextBoxColumn_e1_4.MappingName = "Description";
			this.dataGridTextBoxColumn_e1_4.NullText = "";
			this.dataGridTextBoxColumn_e1_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e1_4.Width = 75;
			// 
			// dataGridTableStyle3
			// 
			this.dataGridTableStyle3.DataGrid = this.dataGridCustomFields;
			this.dataGridTableStyle3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e3_0,
				this.dataGridTextBoxColumn_e3_1,
				this.dataGridHyperLinkColumn_e3_2});
			this.dataGridTableStyle3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle3.MappingName = "CustomFields";
			this.dataGridTableStyle3.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e3_0
			// 
			this.dataGridTextBoxColumn_e3_0.Format = "";
			this.dataGridTextBoxColumn_e3_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e3_0.HeaderText = "Field";
			this.dataGridTextBoxColumn_e3_0.MappingName = "Name";
			this.dataGridTextBoxColumn_e3_0.NullText = "";
			this.dataGridTextBoxColumn_e3_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e3_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e3_1
			// 
			this.dataGridTextBoxColumn_e3_1.Format = "";
			this.dataGridTextBoxColumn_e3_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e3_1.HeaderText = "Value";
			this.dataGridTextBoxColumn_e3_1.MappingName = "Data";
			this.dataGridTextBoxColumn_e3_1.NullText = "";
			this.dataGridTextBoxColumn_e3_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e3_1.Width = 75;
			// 
			// dataGridHyperLinkColumn_e3_2
			// 
			this.dataGridHyperLinkColumn_e3_2.HeaderText = "Link";
			this.dataGridHyperLinkColumn_e3_2.MappingName = "URL";
			this.dataGridHyperLinkColumn_e3_2.NullText = "";
			this.dataGridHyperLinkColumn_e3_2.ReadOnly = true;
			this.dataGridHyperLinkColumn_e3_2.Width = 75;
			// 
			// dataGridTableStyle4
			// 
			this.dataGridTableStyle4.DataGrid = this.dataGrid_Interactions;
			this.dataGridTableStyle4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e4_0,
				this.dataGridTextBoxColumn_e4_1,
				this.dataGridTextBoxColumn_e4_2,
				this.dataGridTextBoxColumn_e4_3,
				this.dataGridTextBoxColumn_e4_4,
				this.dataGridTextBoxColumn_e4_5,
				this.dataGridTextBoxColumn_e4_6});
			this.dataGridTableStyle4.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle4.MappingName = "Conversations";
			// 
			// dataGridTextBoxColumn_e4_0
			// 
			this.dataGridTextBoxColumn_e4_0.Format = "";
			this.dataGridTextBoxColumn_e4_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_0.HeaderText = "User";
			this.dataGridTextBoxColumn_e4_0.MappingName = "User_Name";
			this.dataGridTextBoxColumn_e4_0.NullText = "";
			this.dataGridTextBoxColumn_e4_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e4_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_1
			// 
			this.dataGridTextBoxColumn_e4_1.Format = "";
			this.dataGridTextBoxColumn_e4_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_1.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e4_1.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e4_1.NullText = "";
			this.dataGridTextBoxColumn_e4_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e4_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_2
			// 
			this.dataGridTextBoxColumn_e4_2.Format = "";
			this.dataGridTextBoxColumn_e4_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_2.HeaderText = "Case";
			this.dataGridTextBoxColumn_e4_2.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e4_2.NullText = "";
			this.dataGridTextBoxColumn_e4_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e4_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_3
			// 
			this.dataGridTextBoxColumn_e4_3.Format = "";
			this.dataGridTextBoxColumn_e4_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_3.HeaderText = "Contact";
			this.dataGridTextBoxColumn_e4_3.MappingName = "Contact";
			this.dataGridTextBoxColumn_e4_3.NullText = "";
			this.dataGridTextBoxColumn_e4_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e4_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_4
			// 
			this.dataGridTextBoxColumn_e4_4.Format = "";
			this.dataGridTextBoxColumn_e4_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_4.HeaderText = "Category";
			this.dataGridTextBoxColumn_e4_4.MappingName = "CategoryName";
			this.dataGridTextBoxColumn_e4_4.NullText = "";
			this.dataGridTextBoxColumn_e4_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e4_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_5
			// 
			this.dataGridTextBoxColumn_e4_5.Format = "";
			this.dataGridTextBoxColumn_e4_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_5.HeaderText = "Date";
			this.dataGridTextBoxColumn_e4_5.MappingName = "Conversation_Date";
			this.dataGridTextBoxColumn_e4_5.NullText = "";
			this.dataGridTextBoxColumn_e4_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e4_6
			// 
			this.dataGridTextBoxColumn_e4_6.Format = "";
			this.dataGridTextBoxColumn_e4_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e4_6.HeaderText = "Interaction";
			this.dataGridTextBoxColumn_e4_6.MappingName = "Conversation";
			this.dataGridTextBoxColumn_e4_6.NullText = "";
			this.dataGridTextBoxColumn_e4_6.Width = 75;
			// 
			// dataGridTableStyle5
			// 
			this.dataGridTableStyle5.DataGrid = this.dataGrid_Tasks;
			this.dataGridTableStyle5.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridBoolColumn_e5_0,
				this.dataGridTextBoxColumn_e5_1,
				this.dataGridTextBoxColumn_e5_2,
				this.dataGridTextBoxColumn_e5_3,
				this.dataGridTextBoxColumn_e5_4,
				this.dataGridTextBoxColumn_e5_5,
				this.dataGridTextBoxColumn_e5_6,
				this.dataGridBoolColumn2,
				this.dataGridTextBoxColumn_e5_8});
			this.dataGridTableStyle5.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle5.MappingName = "Tasks";
			// 
			// dataGridBoolColumn_e5_0
			// 
			this.dataGridBoolColumn_e5_0.AllowNull = false;
			this.dataGridBoolColumn_e5_0.HeaderText = "Completed";
			this.dataGridBoolColumn_e5_0.MappingName = "Completed";
			this.dataGridBoolColumn_e5_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_1
			// 
			this.dataGridTextBoxColumn_e5_1.Format = "";
			this.dataGridTextBoxColumn_e5_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_1.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e5_1.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e5_1.NullText = "";
			this.dataGridTextBoxColumn_e5_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e5_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_2
			// 
			this.dataGridTextBoxColumn_e5_2.Format = "";
			this.dataGridTextBoxColumn_e5_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_2.HeaderText = "Case";
			this.dataGridTextBoxColumn_e5_2.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e5_2.NullText = "";
			this.dataGridTextBoxColumn_e5_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e5_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_3
			// 
			this.dataGridTextBoxColumn_e5_3.Format = "";
			this.dataGridTextBoxColumn_e5_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_3.HeaderText = "Contact";
			this.dataGridTextBoxColumn_e5_3.MappingName = "Contact";
			this.dataGridTextBoxColumn_e5_3.NullText = "";
			this.dataGridTextBoxColumn_e5_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e5_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_4
			// 
			this.dataGridTextBoxColumn_e5_4.Format = "";
			this.dataGridTextBoxColumn_e5_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_4.HeaderText = "To";
			this.dataGridTextBoxColumn_e5_4.MappingName = "UserName";
			this.dataGridTextBoxColumn_e5_4.NullText = "";
			this.dataGridTextBoxColumn_e5_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e5_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_5
			// 
			this.dataGridTextBoxColumn_e5_5.Format = "";
			this.dataGridTextBoxColumn_e5_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_5.HeaderText = "From";
			this.dataGridTextBoxColumn_e5_5.MappingName = "Sender";
			this.dataGridTextBoxColumn_e5_5.NullText = "";
			this.dataGridTextBoxColumn_e5_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e5_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_6
			// 
			this.dataGridTextBoxColumn_e5_6.Format = "";
			this.dataGridTextBoxColumn_e5_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_6.HeaderText = "Date";
			this.dataGridTextBoxColumn_e5_6.MappingName = "Date";
			this.dataGridTextBoxColumn_e5_6.NullText = "";
			this.dataGridTextBoxColumn_e5_6.Width = 75;
			// 
			// dataGridBoolColumn2
			// 
			this.dataGridBoolColumn2.AllowNull = false;
			this.dataGridBoolColumn2.HeaderText = "Send Email";
			this.dataGridBoolColumn2.MappingName = "SendEmail";
			this.dataGridBoolColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn_e5_8
			// 
			this.dataGridTextBoxColumn_e5_8.Format = "";
			this.dataGridTextBoxColumn_e5_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e5_8.HeaderText = "Description";
			this.dataGridTextBoxColumn_e5_8.MappingName = "Description";
			this.dataGridTextBoxColumn_e5_8.NullText = "";
			this.dataGridTextBoxColumn_e5_8.Width = 75;
			// 
			// dataGridTableStyle6
			// 
			this.dataGridTableStyle6.DataGrid = this.dataGrid_Calendar;
			this.dataGridTableStyle6.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e6_0,
				this.dataGridTextBoxColumn_e6_1,
				this.dataGridTextBoxColumn_e6_2,
				this.dataGridTextBoxColumn_e6_3,
				this.dataGridTextBoxColumn_e6_4,
				this.dataGridTextBoxColumn_e6_5,
				this.dataGridTextBoxColumn_e6_6,
				this.dataGridTextBoxColumn_e6_7});
			this.dataGridTableStyle6.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle6.MappingName = "Calendar";
			this.dataGridTableStyle6.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e6_0
			// 
			this.dataGridTextBoxColumn_e6_0.Format = "";
			this.dataGridTextBoxColumn_e6_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_0.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e6_0.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e6_0.NullText = "";
			this.dataGridTextBoxColumn_e6_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_1
			// 
			this.dataGridTextBoxColumn_e6_1.Format = "";
			this.dataGridTextBoxColumn_e6_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_1.HeaderText = "Case";
			this.dataGridTextBoxColumn_e6_1.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e6_1.NullText = "";
			this.dataGridTextBoxColumn_e6_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_2
			// 
			this.dataGridTextBoxColumn_e6_2.Format = "";
			this.dataGridTextBoxColumn_e6_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_2.HeaderText = "Contact";
			this.dataGridTextBoxColumn_e6_2.MappingName = "Contact";
			this.dataGridTextBoxColumn_e6_2.NullText = "";
			this.dataGridTextBoxColumn_e6_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_3
			// 
			this.dataGridTextBoxColumn_e6_3.Format = "";
			this.dataGridTextBoxColumn_e6_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_3.HeaderText = "Start Time";
			this.dataGridTextBoxColumn_e6_3.MappingName = "Start_Time";
			this.dataGridTextBoxColumn_e6_3.NullText = "";
			this.dataGridTextBoxColumn_e6_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_4
			// 
			this.dataGridTextBoxColumn_e6_4.Format = "";
			this.dataGridTextBoxColumn_e6_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_4.HeaderText = "Duration";
			this.dataGridTextBoxColumn_e6_4.MappingName = "Duration";
			this.dataGridTextBoxColumn_e6_4.NullText = "";
			this.dataGridTextBoxColumn_e6_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_5
			// 
			this.dataGridTextBoxColumn_e6_5.Format = "";
			this.dataGridTextBoxColumn_e6_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_5.HeaderText = "Subject";
			this.dataGridTextBoxColumn_e6_5.MappingName = "Subject";
			this.dataGridTextBoxColumn_e6_5.NullText = "";
			this.dataGridTextBoxColumn_e6_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_6
			// 
			this.dataGridTextBoxColumn_e6_6.Format = "";
			this.dataGridTextBoxColumn_e6_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_6.HeaderText = "Location";
			this.dataGridTextBoxColumn_e6_6.MappingName = "Location";
			this.dataGridTextBoxColumn_e6_6.NullText = "";
			this.dataGridTextBoxColumn_e6_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e6_7
			// 
			this.dataGridTextBoxColumn_e6_7.Format = "";
			this.dataGridTextBoxColumn_e6_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e6_7.HeaderText = "User";
			this.dataGridTextBoxColumn_e6_7.MappingName = "User";
			this.dataGridTextBoxColumn_e6_7.NullText = "";
			this.dataGridTextBoxColumn_e6_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e6_7.Width = 75;
			// 
			// dataGridTableStyle7
			// 
			this.dataGridTableStyle7.DataGrid = this.dataGrid_Attachments;
			this.dataGridTableStyle7.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e7_0,
				this.dataGridTextBoxColumn_e7_1,
				this.dataGridTextBoxColumn_e7_2,
				this.dataGridTextBoxColumn_e7_3,
				this.dataGridTextBoxColumn_e7_4,
				this.dataGridTextBoxColumn_e7_5,
				this.dataGridTextBoxColumn_e7_6,
				this.dataGridTextBoxColumn_e7_7});
			this.dataGridTableStyle7.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle7.MappingName = "Attachments";
			this.dataGridTableStyle7.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e7_0
			// 
			this.dataGridTextBoxColumn_e7_0.Format = "";
			this.dataGridTextBoxColumn_e7_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_0.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e7_0.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e7_0.NullText = "";
			this.dataGridTextBoxColumn_e7_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_1
			// 
			this.dataGridTextBoxColumn_e7_1.Format = "";
			this.dataGridTextBoxColumn_e7_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_1.HeaderText = "Case";
			this.dataGridTextBoxColumn_e7_1.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e7_1.NullText = "";
			this.dataGridTextBoxColumn_e7_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_2
			// 
			this.dataGridTextBoxColumn_e7_2.Format = "";
			this.dataGridTextBoxColumn_e7_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_2.HeaderText = "Contact";
			this.dataGridTextBoxColumn_e7_2.MappingName = "Contact";
			this.dataGridTextBoxColumn_e7_2.NullText = "";
			this.dataGridTextBoxColumn_e7_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_3
			// 
			this.dataGridTextBoxColumn_e7_3.Format = "";
			this.dataGridTextBoxColumn_e7_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_3.HeaderText = "Name";
			this.dataGridTextBoxColumn_e7_3.MappingName = "FileName";
			this.dataGridTextBoxColumn_e7_3.NullText = "";
			this.dataGridTextBoxColumn_e7_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_4
			// 
			this.dataGridTextBoxColumn_e7_4.Format = "";
			this.dataGridTextBoxColumn_e7_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_4.HeaderText = "Category";
			this.dataGridTextBoxColumn_e7_4.MappingName = "Category";
			this.dataGridTextBoxColumn_e7_4.NullText = "";
			this.dataGridTextBoxColumn_e7_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_5
			// 
			this.dataGridTextBoxColumn_e7_5.Format = "";
			this.dataGridTextBoxColumn_e7_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_5.HeaderText = "Size";
			this.dataGridTextBoxColumn_e7_5.MappingName = "FileSize";
			this.dataGridTextBoxColumn_e7_5.NullText = "";
			this.dataGridTextBoxColumn_e7_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_6
			// 
			this.dataGridTextBoxColumn_e7_6.Format = "";
			this.dataGridTextBoxColumn_e7_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_6.HeaderText = "Size On Server";
			this.dataGridTextBoxColumn_e7_6.MappingName = "ZipFileSize";
			this.dataGridTextBoxColumn_e7_6.NullText = "";
			this.dataGridTextBoxColumn_e7_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e7_7
			// 
			this.dataGridTextBoxColumn_e7_7.Format = "";
			this.dataGridTextBoxColumn_e7_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e7_7.HeaderText = "Time Added";
			this.dataGridTextBoxColumn_e7_7.MappingName = "FileDate";
			this.dataGridTextBoxColumn_e7_7.NullText = "";
			this.dataGridTextBoxColumn_e7_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e7_7.Width = 75;
			// 
			// dataGridTableStyle8
			// 
			this.dataGridTableStyle8.DataGrid = this.dataGridEmails;
			this.dataGridTableStyle8.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e8_0,
				this.dataGridTextBoxColumn_e8_1,
				this.dataGridTextBoxColumn_e8_2,
				this.dataGridTextBoxColumn_e8_3,
				this.dataGridTextBoxColumn_e8_4,
				this.dataGridTextBoxColumn_e8_5,
				this.dataGridTextBoxColumn_e8_6,
				this.dataGridTextBoxColumn_e8_7,
				this.dataGridTextBoxColumn_e8_8});
			this.dataGridTableStyle8.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle8.MappingName = "Email";
			this.dataGridTableStyle8.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e8_0
			// 
			this.dataGridTextBoxColumn_e8_0.Format = "";
			this.dataGridTextBoxColumn_e8_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_0.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e8_0.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e8_0.NullText = "";
			this.dataGridTextBoxColumn_e8_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_1
			// 
			this.dataGridTextBoxColumn_e8_1.Format = "";
			this.dataGridTextBoxColumn_e8_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_1.HeaderText = "Case";
			this.dataGridTextBoxColumn_e8_1.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e8_1.NullText = "";
			this.dataGridTextBoxColumn_e8_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_2
			// 
			this.dataGridTextBoxColumn_e8_2.Format = "";
			this.dataGridTextBoxColumn_e8_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_2.HeaderText = "Contact";
			this.dataGridTextBoxColumn_e8_2.MappingName = "Contact";
			this.dataGridTextBoxColumn_e8_2.NullText = "";
			this.dataGridTextBoxColumn_e8_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_3
			// 
			this.dataGridTextBoxColumn_e8_3.Format = "";
			this.dataGridTextBoxColumn_e8_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_3.HeaderText = "Category";
			this.dataGridTextBoxColumn_e8_3.MappingName = "Category";
			this.dataGridTextBoxColumn_e8_3.NullText = "";
			this.dataGridTextBoxColumn_e8_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_4
			// 
			this.dataGridTextBoxColumn_e8_4.Format = "";
			this.dataGridTextBoxColumn_e8_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_4.HeaderText = "Subject";
			this.dataGridTextBoxColumn_e8_4.MappingName = "Subject";
			this.dataGridTextBoxColumn_e8_4.NullText = "";
			this.dataGridTextBoxColumn_e8_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_5
			// 
			this.dataGridTextBoxColumn_e8_5.Format = "";
			this.dataGridTextBoxColumn_e8_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_5.HeaderText = "Time Added";
			this.dataGridTextBoxColumn_e8_5.MappingName = "Received";
			this.dataGridTextBoxColumn_e8_5.NullText = "";
			this.dataGridTextBoxColumn_e8_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_6
			// 
			this.dataGridTextBoxColumn_e8_6.Format = "";
			this.dataGridTextBoxColumn_e8_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_6.HeaderText = "Size On Server";
			this.dataGridTextBoxColumn_e8_6.MappingName = "Size";
			this.dataGridTextBoxColumn_e8_6.NullText = "";
			this.dataGridTextBoxColumn_e8_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_7
			// 
			this.dataGridTextBoxColumn_e8_7.Format = "";
			this.dataGridTextBoxColumn_e8_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_7.HeaderText = "Sender";
			this.dataGridTextBoxColumn_e8_7.MappingName = "Sender";
			this.dataGridTextBoxColumn_e8_7.NullText = "";
			this.dataGridTextBoxColumn_e8_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_7.Width = 75;
			// 
			// dataGridTextBoxColumn_e8_8
			// 
			this.dataGridTextBoxColumn_e8_8.Format = "";
			this.dataGridTextBoxColumn_e8_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e8_8.HeaderText = "Recipient";
			this.dataGridTextBoxColumn_e8_8.MappingName = "Recipient";
			this.dataGridTextBoxColumn_e8_8.NullText = "";
			this.dataGridTextBoxColumn_e8_8.ReadOnly = true;
			this.dataGridTextBoxColumn_e8_8.Width = 75;
			// 
			// dataGridTableStyle10
			// 
			this.dataGridTableStyle10.DataGrid = this.dataGridPurchases;
			this.dataGridTableStyle10.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e10_0,
				this.dataGridTextBoxColumn_e10_1,
				this.dataGridTextBoxColumn_e10_2,
				this.dataGridTextBoxColumn_e10_3,
				this.dataGridTextBoxColumn_e10_4,
				this.dataGridTextBoxColumn_e10_5,
				this.dataGridTextBoxColumn_e10_6,
				this.dataGridTextBoxColumn_e10_7,
				this.dataGridTextBoxColumn_e10_8,
				this.dataGridTextBoxColumn_e10_9,
				this.dataGridTextBoxColumn_e10_10,
				this.dataGridTextBoxColumn_e10_11});
			this.dataGridTableStyle10.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle10.MappingName = "Purchases";
			this.dataGridTableStyle10.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e10_0
			// 
			this.dataGridTextBoxColumn_e10_0.Format = "";
			this.dataGridTextBoxColumn_e10_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_0.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e10_0.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e10_0.NullText = "";
			this.dataGridTextBoxColumn_e10_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_1
			// 
			this.dataGridTextBoxColumn_e10_1.Format = "";
			this.dataGridTextBoxColumn_e10_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_1.HeaderText = "Case";
			this.dataGridTextBoxColumn_e10_1.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e10_1.NullText = "";
			this.dataGridTextBoxColumn_e10_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_2
			// 
			this.dataGridTextBoxColumn_e10_2.Format = "";
			this.dataGridTextBoxColumn_e10_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_2.HeaderText = "Account Location";
			this.dataGridTextBoxColumn_e10_2.MappingName = "AccountLocation";
			this.dataGridTextBoxColumn_e10_2.NullText = "";
			this.dataGridTextBoxColumn_e10_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_3
			// 
			this.dataGridTextBoxColumn_e10_3.Format = "";
			this.dataGridTextBoxColumn_e10_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_3.HeaderText = "Vendor";
			this.dataGridTextBoxColumn_e10_3.MappingName = "Vendor";
			this.dataGridTextBoxColumn_e10_3.NullText = "";
			this.dataGridTextBoxColumn_e10_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_4
			// 
			this.dataGridTextBoxColumn_e10_4.Format = "";
			this.dataGridTextBoxColumn_e10_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_4.HeaderText = "SKU";
			this.dataGridTextBoxColumn_e10_4.MappingName = "SKU";
			this.dataGridTextBoxColumn_e10_4.NullText = "";
			this.dataGridTextBoxColumn_e10_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_5
			// 
			this.dataGridTextBoxColumn_e10_5.Format = "";
			this.dataGridTextBoxColumn_e10_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_5.HeaderText = "Serial Number";
			this.dataGridTextBoxColumn_e10_5.MappingName = "SerialNumber";
			this.dataGridTextBoxColumn_e10_5.NullText = "";
			this.dataGridTextBoxColumn_e10_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_6
			// 
			this.dataGridTextBoxColumn_e10_6.Format = "";
			this.dataGridTextBoxColumn_e10_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_6.HeaderText = "Quantity";
			this.dataGridTextBoxColumn_e10_6.MappingName = "Quantity";
			this.dataGridTextBoxColumn_e10_6.NullText = "";
			this.dataGridTextBoxColumn_e10_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_7
			// 
			this.dataGridTextBoxColumn_e10_7.Format = "";
			this.dataGridTextBoxColumn_e10_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_7.HeaderText = "Measure";
			this.dataGridTextBoxColumn_e10_7.MappingName = "Measure";
			this.dataGridTextBoxColumn_e10_7.NullText = "";
			this.dataGridTextBoxColumn_e10_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_7.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_8
			// 
			this.dataGridTextBoxColumn_e10_8.Format = "d";
			this.dataGridTextBoxColumn_e10_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_8.HeaderText = "Production Date";
			this.dataGridTextBoxColumn_e10_8.MappingName = "ProductionDate";
			this.dataGridTextBoxColumn_e10_8.NullText = "";
			this.dataGridTextBoxColumn_e10_8.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_8.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_9
			// 
			this.dataGridTextBoxColumn_e10_9.Format = "d";
			this.dataGridTextBoxColumn_e10_9.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_9.HeaderText = "Ship Date";
			this.dataGridTextBoxColumn_e10_9.MappingName = "ShipDate";
			this.dataGridTextBoxColumn_e10_9.NullText = "";
			this.dataGridTextBoxColumn_e10_9.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_9.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_10
			// 
			this.dataGridTextBoxColumn_e10_10.Format = "";
			this.dataGridTextBoxColumn_e10_10.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_10.HeaderText = "Warranty";
			this.dataGridTextBoxColumn_e10_10.MappingName = "Warranty";
			this.dataGridTextBoxColumn_e10_10.NullText = "";
			this.dataGridTextBoxColumn_e10_10.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_10.Width = 75;
			// 
			// dataGridTextBoxColumn_e10_11
			// 
			this.dataGridTextBoxColumn_e10_11.Format = "";
			this.dataGridTextBoxColumn_e10_11.FormatInfo = null;
			this.dataGridTextBoxColumn_e10_11.HeaderText = "Replaces";
			this.dataGridTextBoxColumn_e10_11.MappingName = "Replaces";
			this.dataGridTextBoxColumn_e10_11.NullText = "";
			this.dataGridTextBoxColumn_e10_11.ReadOnly = true;
			this.dataGridTextBoxColumn_e10_11.Width = 75;
			// 
			// dataGridTableStyle11
			// 
			this.dataGridTableStyle11.DataGrid = this.dataGridPurchases2;
			this.dataGridTableStyle11.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e11_0,
				this.dataGridTextBoxColumn_e11_1,
				this.dataGridTextBoxColumn_e11_2,
				this.dataGridTextBoxColumn_e11_3,
				this.dataGridTextBoxColumn_e11_4,
				this.dataGridTextBoxColumn_e11_5,
				this.dataGridTextBoxColumn_e11_6,
				this.dataGridTextBoxColumn_e11_7,
				this.dataGridTextBoxColumn_e11_8,
				this.dataGridTextBoxColumn_e11_9,
				this.dataGridTextBoxColumn_e11_10,
				this.dataGridTextBoxColumn_e11_11});
			this.dataGridTableStyle11.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle11.MappingName = "Purchases";
			this.dataGridTableStyle11.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e11_0
			// 
			this.dataGridTextBoxColumn_e11_0.Format = "";
			this.dataGridTextBoxColumn_e11_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_0.HeaderText = "Opportunity";
			this.dataGridTextBoxColumn_e11_0.MappingName = "OrderID";
			this.dataGridTextBoxColumn_e11_0.NullText = "";
			this.dataGridTextBoxColumn_e11_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_1
			// 
			this.dataGridTextBoxColumn_e11_1.Format = "";
			this.dataGridTextBoxColumn_e11_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_1.HeaderText = "Case";
			this.dataGridTextBoxColumn_e11_1.MappingName = "CaseID";
			this.dataGridTextBoxColumn_e11_1.NullText = "";
			this.dataGridTextBoxColumn_e11_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_2
			// 
			this.dataGridTextBoxColumn_e11_2.Format = "";
			this.dataGridTextBoxColumn_e11_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_2.HeaderText = "Account Location";
			this.dataGridTextBoxColumn_e11_2.MappingName = "AccountLocation";
			this.dataGridTextBoxColumn_e11_2.NullText = "";
			this.dataGridTextBoxColumn_e11_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_3
			// 
			this.dataGridTextBoxColumn_e11_3.Format = "";
			this.dataGridTextBoxColumn_e11_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_3.HeaderText = "Vendor";
			this.dataGridTextBoxColumn_e11_3.MappingName = "Vendor";
			this.dataGridTextBoxColumn_e11_3.NullText = "";
			this.dataGridTextBoxColumn_e11_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_4
			// 
			this.dataGridTextBoxColumn_e11_4.Format = "";
			this.dataGridTextBoxColumn_e11_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_4.HeaderText = "SKU";
			this.dataGridTextBoxColumn_e11_4.MappingName = "SKU";
			this.dataGridTextBoxColumn_e11_4.NullText = "";
			this.dataGridTextBoxColumn_e11_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_5
			// 
			this.dataGridTextBoxColumn_e11_5.Format = "";
			this.dataGridTextBoxColumn_e11_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_5.HeaderText = "Serial Number";
			this.dataGridTextBoxColumn_e11_5.MappingName = "SerialNumber";
			this.dataGridTextBoxColumn_e11_5.NullText = "";
			this.dataGridTextBoxColumn_e11_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_6
			// 
			this.dataGridTextBoxColumn_e11_6.Format = "";
			this.dataGridTextBoxColumn_e11_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_6.HeaderText = "Quantity";
			this.dataGridTextBoxColumn_e11_6.MappingName = "Quantity";
			this.dataGridTextBoxColumn_e11_6.NullText = "";
			this.dataGridTextBoxColumn_e11_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_7
			// 
			this.dataGridTextBoxColumn_e11_7.Format = "";
			this.dataGridTextBoxColumn_e11_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_7.HeaderText = "Measure";
			this.dataGridTextBoxColumn_e11_7.MappingName = "Measure";
			this.dataGridTextBoxColumn_e11_7.NullText = "";
			this.dataGridTextBoxColumn_e11_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_7.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_8
			// 
			this.dataGridTextBoxColumn_e11_8.Format = "d";
			this.dataGridTextBoxColumn_e11_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_8.HeaderText = "Production Date";
			this.dataGridTextBoxColumn_e11_8.MappingName = "ProductionDate";
			this.dataGridTextBoxColumn_e11_8.NullText = "";
			this.dataGridTextBoxColumn_e11_8.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_8.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_9
			// 
			this.dataGridTextBoxColumn_e11_9.Format = "d";
			this.dataGridTextBoxColumn_e11_9.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_9.HeaderText = "Ship Date";
			this.dataGridTextBoxColumn_e11_9.MappingName = "ShipDate";
			this.dataGridTextBoxColumn_e11_9.NullText = "";
			this.dataGridTextBoxColumn_e11_9.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_9.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_10
			// 
			this.dataGridTextBoxColumn_e11_10.Format = "";
			this.dataGridTextBoxColumn_e11_10.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_10.HeaderText = "Warranty";
			this.dataGridTextBoxColumn_e11_10.MappingName = "Warranty";
			this.dataGridTextBoxColumn_e11_10.NullText = "";
			this.dataGridTextBoxColumn_e11_10.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_10.Width = 75;
			// 
			// dataGridTextBoxColumn_e11_11
			// 
			this.dataGridTextBoxColumn_e11_11.Format = "";
			this.dataGridTextBoxColumn_e11_11.FormatInfo = null;
			this.dataGridTextBoxColumn_e11_11.HeaderText = "Replaces";
			this.dataGridTextBoxColumn_e11_11.MappingName = "Replaces";
			this.dataGridTextBoxColumn_e11_11.NullText = "";
			this.dataGridTextBoxColumn_e11_11.ReadOnly = true;
			this.dataGridTextBoxColumn_e11_11.Width = 75;
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.DataGrid = this.dataGrid2;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e2_0,
				this.dataGridTextBoxColumn_e2_1,
				this.dataGridTextBoxColumn_e2_2,
				this.dataGridTextBoxColumn_e2_3,
				this.dataGridTextBoxColumn_e2_4,
				this.dataGridTextBoxColumn_e2_5,
				this.dataGridTextBoxColumn_e2_6,
				this.contactInfoColumn1,
				this.dataGridTextBoxColumn_e2_8,
				this.dataGridTextBoxColumn_e2_9,
				this.dataGridTextBoxColumn_e2_10,
				this.dataGridTextBoxColumn_e2_11,
				this.dataGridTextBoxColumn_e2_12,
				this.dataGridTextBoxColumn_e2_13,
				this.dataGridTextBoxColumn_e2_14,
				this.dataGridTextBoxColumn_e2_15,
				this.dataGridTextBoxColumn_e2_16});
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "CompanyPageOrders";
			this.dataGridTableStyle2.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e2_0
			// 
			this.dataGridTextBoxColumn_e2_0.Format = "";
			this.dataGridTextBoxColumn_e2_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_0.HeaderText = "ID";
			this.dataGridTextBoxColumn_e2_0.MappingName = "ID";
			this.dataGridTextBoxColumn_e2_0.NullText = "";
			this.dataGridTextBoxColumn_e2_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_1
			// 
			this.dataGridTextBoxColumn_e2_1.Format = "";
			this.dataGridTextBoxColumn_e2_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_1.HeaderText = "Owner";
			this.dataGridTextBoxColumn_e2_1.MappingName = "Account";
			this.dataGridTextBoxColumn_e2_1.NullText = "";
			this.dataGridTextBoxColumn_e2_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_2
			// 
			this.dataGridTextBoxColumn_e2_2.Format = "";
			this.dataGridTextBoxColumn_e2_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_2.HeaderText = "Owner";
			this.dataGridTextBoxColumn_e2_2.MappingName = "User";
			this.dataGridTextBoxColumn_e2_2.NullText = "";
			this.dataGridTextBoxColumn_e2_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_3
			// 
			this.dataGridTextBoxColumn_e2_3.Format = "";
			this.dataGridTextBoxColumn_e2_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_3.HeaderText = "Lead Source";
			this.dataGridTextBoxColumn_e2_3.MappingName = "LeadSource";
			this.dataGridTextBoxColumn_e2_3.NullText = "";
			this.dataGridTextBoxColumn_e2_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_4
			// 
			this.dataGridTextBoxColumn_e2_4.Format = "";
			this.dataGridTextBoxColumn_e2_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_4.HeaderText = "Sales Location";
			this.dataGridTextBoxColumn_e2_4.MappingName = "SalesLocation";
			this.dataGridTextBoxColumn_e2_4.NullText = "";
			this.dataGridTextBoxColumn_e2_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_4.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_5
			// 
			this.dataGridTextBoxColumn_e2_5.Format = "";
			this.dataGridTextBoxColumn_e2_5.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_5.HeaderText = "Account";
			this.dataGridTextBoxColumn_e2_5.MappingName = "Company";
			this.dataGridTextBoxColumn_e2_5.NullText = "";
			this.dataGridTextBoxColumn_e2_5.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_5.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_6
			// 
			this.dataGridTextBoxColumn_e2_6.Format = "";
			this.dataGridTextBoxColumn_e2_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_6.HeaderText = "Account Location";
			this.dataGridTextBoxColumn_e2_6.MappingName = "CompanyLocation";
			this.dataGridTextBoxColumn_e2_6.NullText = "";
			this.dataGridTextBoxColumn_e2_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_6.Width = 75;
			// 
			// contactInfoColumn1
			// 
			this.contactInfoColumn1.HeaderText = "Contact";
			this.contactInfoColumn1.MappingName = "Contact";
			this.contactInfoColumn1.NullText = "";
			this.contactInfoColumn1.ReadOnly = true;
			this.contactInfoColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_8
			// 
			this.dataGridTextBoxColumn_e2_8.Format = "d";
			this.dataGridTextBoxColumn_e2_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_8.HeaderText = "Start Date";
			this.dataGridTextBoxColumn_e2_8.MappingName = "StartDate";
			this.dataGridTextBoxColumn_e2_8.NullText = "";
			this.dataGridTextBoxColumn_e2_8.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_8.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_9
			// 
			this.dataGridTextBoxColumn_e2_9.Format = "";
			this.dataGridTextBoxColumn_e2_9.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_9.HeaderText = "Vendor";
			this.dataGridTextBoxColumn_e2_9.MappingName = "Vendor";
			this.dataGridTextBoxColumn_e2_9.NullText = "";
			this.dataGridTextBoxColumn_e2_9.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_9.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_10
			// 
			this.dataGridTextBoxColumn_e2_10.Format = "";
			this.dataGridTextBoxColumn_e2_10.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_10.HeaderText = "First Product Type";
			this.dataGridTextBoxColumn_e2_10.MappingName = "FirstProduct";
			this.dataGridTextBoxColumn_e2_10.NullText = "";
			this.dataGridTextBoxColumn_e2_10.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_10.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_11
			// 
			this.dataGridTextBoxColumn_e2_11.Format = "N2";
			this.dataGridTextBoxColumn_e2_11.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_11.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_e2_11.HeaderText = "Total Revenue";
			this.dataGridTextBoxColumn_e2_11.MappingName = "TotalRevenue";
			this.dataGridTextBoxColumn_e2_11.NullText = "";
			this.dataGridTextBoxColumn_e2_11.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_11.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_12
			// 
			this.dataGridTextBoxColumn_e2_12.Format = "";
			this.dataGridTextBoxColumn_e2_12.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_12.HeaderText = "Sales Cycle Step";
			this.dataGridTextBoxColumn_e2_12.MappingName = "SalesCycleStep";
			this.dataGridTextBoxColumn_e2_12.NullText = "";
			this.dataGridTextBoxColumn_e2_12.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_12.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_13
			// 
			this.dataGridTextBoxColumn_e2_13.Format = "";
			this.dataGridTextBoxColumn_e2_13.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_13.HeaderText = "Importance";
			this.dataGridTextBoxColumn_e2_13.MappingName = "Importance";
			this.dataGridTextBoxColumn_e2_13.NullText = "";
			this.dataGridTextBoxColumn_e2_13.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_13.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_14
			// 
			this.dataGridTextBoxColumn_e2_14.Format = "";
			this.dataGridTextBoxColumn_e2_14.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_14.HeaderText = "Status";
			this.dataGridTextBoxColumn_e2_14.MappingName = "Status";
			this.dataGridTextBoxColumn_e2_14.NullText = "";
			this.dataGridTextBoxColumn_e2_14.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_14.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_15
			// 
			this.dataGridTextBoxColumn_e2_15.Format = "d";
			this.dataGridTextBoxColumn_e2_15.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_15.HeaderText = "Last Status Change";
			this.dataGridTextBoxColumn_e2_15.MappingName = "LastStatusChange";
			this.dataGridTextBoxColumn_e2_15.NullText = "";
			this.dataGridTextBoxColumn_e2_15.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_15.Width = 75;
			// 
			// dataGridTextBoxColumn_e2_16
			// 
			this.dataGridTextBoxColumn_e2_16.Format = "";
			this.dataGridTextBoxColumn_e2_16.FormatInfo = null;
			this.dataGridTextBoxColumn_e2_16.HeaderText = "Comments";
			this.dataGridTextBoxColumn_e2_16.MappingName = "Comments";
			this.dataGridTextBoxColumn_e2_16.NullText = "";
			this.dataGridTextBoxColumn_e2_16.ReadOnly = true;
			this.dataGridTextBoxColumn_e2_16.Width = 75;
			// 
			// dataGridTableStyle9
			// 
			this.dataGridTableStyle9.DataGrid = this.dataGridCases;
			this.dataGridTableStyle9.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn_e9_0,
				this.dataGridTextBoxColumn_e9_1,
				this.dataGridTextBoxColumn_e9_2,
				this.dataGridTextBoxColumn_e9_3,
				this.dataGridTextBoxColumn_e9_4,
				this.caseContactInfoColumn1,
				this.dataGridTextBoxColumn_e9_6,
				this.dataGridTextBoxColumn_e9_7,
				this.dataGridTextBoxColumn_e9_8,
				this.dataGridTextBoxColumn_e9_9,
				this.dataGridTextBoxColumn_e9_10,
				this.dataGridTextBoxColumn_e9_11});
			this.dataGridTableStyle9.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle9.MappingName = "Cases";
			this.dataGridTableStyle9.ReadOnly = true;
			// 
			// dataGridTextBoxColumn_e9_0
			// 
			this.dataGridTextBoxColumn_e9_0.Format = "";
			this.dataGridTextBoxColumn_e9_0.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_0.HeaderText = "ID";
			this.dataGridTextBoxColumn_e9_0.MappingName = "ID";
			this.dataGridTextBoxColumn_e9_0.NullText = "";
			this.dataGridTextBoxColumn_e9_0.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_0.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_1
			// 
			this.dataGridTextBoxColumn_e9_1.Format = "";
			this.dataGridTextBoxColumn_e9_1.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_1.HeaderText = "Owner";
			this.dataGridTextBoxColumn_e9_1.MappingName = "User";
			this.dataGridTextBoxColumn_e9_1.NullText = "";
			this.dataGridTextBoxColumn_e9_1.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_1.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_2
			// 
			this.dataGridTextBoxColumn_e9_2.Format = "";
			this.dataGridTextBoxColumn_e9_2.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_2.HeaderText = "Case Reason";
			this.dataGridTextBoxColumn_e9_2.MappingName = "CaseReason";
			this.dataGridTextBoxColumn_e9_2.NullText = "";
			this.dataGridTextBoxColumn_e9_2.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_2.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_3
			// 
			this.dataGridTextBoxColumn_e9_3.Format = "";
			this.dataGridTextBoxColumn_e9_3.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_3.HeaderText = "Account";
			this.dataGridTextBoxColumn_e9_3.MappingName = "Company";
			this.dataGridTextBoxColumn_e9_3.NullText = "";
			this.dataGridTextBoxColumn_e9_3.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_3.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_4
			// 
			this.dataGridTextBoxColumn_e9_4.Format = "";
			this.dataGridTextBoxColumn_e9_4.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_4.HeaderText = "Account Location";
			this.dataGridTextBoxColumn_e9_4.MappingName = "Company_Location";
			this.dataGridTextBoxColumn_e9_4.NullText = "";
			this.dataGridTextBoxColumn_e9_4.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_4.Width = 75;
			// 
			// caseContactInfoColumn1
			// 
			this.caseContactInfoColumn1.HeaderText = "Contact";
			this.caseContactInfoColumn1.MappingName = "Contact";
			this.caseContactInfoColumn1.NullText = "";
			this.caseContactInfoColumn1.ReadOnly = true;
			this.caseContactInfoColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_6
			// 
			this.dataGridTextBoxColumn_e9_6.Format = "d";
			this.dataGridTextBoxColumn_e9_6.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_6.HeaderText = "Start Date";
			this.dataGridTextBoxColumn_e9_6.MappingName = "Start_Date";
			this.dataGridTextBoxColumn_e9_6.NullText = "";
			this.dataGridTextBoxColumn_e9_6.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_6.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_7
			// 
			this.dataGridTextBoxColumn_e9_7.Format = "";
			this.dataGridTextBoxColumn_e9_7.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_7.HeaderText = "Case Cycle Step";
			this.dataGridTextBoxColumn_e9_7.MappingName = "Case_Cycle_Step";
			this.dataGridTextBoxColumn_e9_7.NullText = "";
			this.dataGridTextBoxColumn_e9_7.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_7.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_8
			// 
			this.dataGridTextBoxColumn_e9_8.Format = "";
			this.dataGridTextBoxColumn_e9_8.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_8.HeaderText = "Importance";
			this.dataGridTextBoxColumn_e9_8.MappingName = "Importance";
			this.dataGridTextBoxColumn_e9_8.NullText = "";
			this.dataGridTextBoxColumn_e9_8.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_8.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_9
			// 
			this.dataGridTextBoxColumn_e9_9.Format = "";
			this.dataGridTextBoxColumn_e9_9.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_9.HeaderText = "Status";
			this.dataGridTextBoxColumn_e9_9.MappingName = "Status";
			this.dataGridTextBoxColumn_e9_9.NullText = "";
			this.dataGridTextBoxColumn_e9_9.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_9.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_10
			// 
			this.dataGridTextBoxColumn_e9_10.Format = "d";
			this.dataGridTextBoxColumn_e9_10.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_10.HeaderText = "Last Status Change";
			this.dataGridTextBoxColumn_e9_10.MappingName = "Last_Status_Change";
			this.dataGridTextBoxColumn_e9_10.NullText = "";
			this.dataGridTextBoxColumn_e9_10.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_10.Width = 75;
			// 
			// dataGridTextBoxColumn_e9_11
			// 
			this.dataGridTextBoxColumn_e9_11.Format = "";
			this.dataGridTextBoxColumn_e9_11.FormatInfo = null;
			this.dataGridTextBoxColumn_e9_11.HeaderText = "Comments";
			this.dataGridTextBoxColumn_e9_11.MappingName = "Comments";
			this.dataGridTextBoxColumn_e9_11.NullText = "";
			this.dataGridTextBoxColumn_e9_11.ReadOnly = true;
			this.dataGridTextBoxColumn_e9_11.Width = 75;
			// 
			// companyPageLocationsDS1
			// 
			this.companyPageLocationsDS1.DataSetName = "CompanyPageLocationsDS";
			this.companyPageLocationsDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// companyPageOrdersDS1
			// 
			this.companyPageOrdersDS1.DataSetName = "CompanyPageOrdersDS";
			this.companyPageOrdersDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// casesDS1
			// 
			this.casesDS1.DataSetName = "CasesDS";
			this.casesDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// customFieldsDS1
			// 
			this.customFieldsDS1.DataSetName = "CustomFieldsDS";
			this.customFieldsDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// purchasesDS1
			// 
			this.purchasesDS1.DataSetName = "PurchasesDS";
			this.purchasesDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// purchasesDS2
			// 
			this.purchasesDS2.DataSetName = "PurchasesDS";
			this.purchasesDS2.Locale = new System.Globalization.CultureInfo("en-US");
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
			// companyPageEmails1
			// 
			this.companyPageEmails1.DataSetName = "CompanyPageEmails";
			this.companyPageEmails1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// prospectConversationDS1
			// 
			this.prospectConversationDS1.DataSetName = "ProspectConversationDS";
			this.prospectConversationDS1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dataView1
			// 
			this.dataView1.AllowNew = false;
			this.dataView1.Table = this.companyPageLocationsDS1.CompanyPageLocations;
			// 
			// dataView2
			// 
			this.dataView2.AllowNew = false;
			this.dataView2.Table = this.companyPageOrdersDS1.CompanyPageOrders;
			// 
			// dataViewCases
			// 
			this.dataViewCases.AllowNew = false;
			this.dataViewCases.Table = this.casesDS1.Cases;
			// 
			// dataViewCustomFields
			// 
			this.dataViewCustomFields.AllowNew = false;
			this.dataViewCustomFields.Sort = "Sequence";
			this.dataViewCustomFields.Table = this.customFieldsDS1.CustomFields;
			// 
			// dataViewPurchases
			// 
			this.dataViewPurchases.AllowNew = false;
			this.dataViewPurchases.Table = this.purchasesDS1.Purchases;
			// 
			// dataViewPurchases2
			// 
			this.dataViewPurchases2.AllowNew = false;
			this.dataViewPurchases2.Table = this.purchasesDS2.Purchases;
			// 
			// dataViewTasks
			// 
			this.dataViewTasks.AllowNew = false;
			this.dataViewTasks.Table = this.tasksDS1.Tasks;
			// 
			// dataViewCalendar
			// 
			this.dataViewCalendar.AllowNew = false;
			this.dataViewCalendar.Table = this.calendarDS1.Calendar;
			// 
			// dataViewAttachments
			// 
			this.dataViewAttachments.AllowNew = false;
			this.dataViewAttachments.Table = this.attachmentsDS1.Attachments;
			// 
			// dataViewEmails
			// 
			this.dataViewEmails.AllowNew = false;
			this.dataViewEmails.Table = this.companyPageEmails1.Email;
			// 
			// dataViewInteractions
			// 
			this.dataViewInteractions.AllowNew = false;
			this.dataViewInteractions.Table = this.prospectConversationDS1.Conversations;
			// 
			// CompanyPage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(892, 608);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button10);
			this.Controls.Add(this.textBox_Description);
			this.Controls.Add(this.labelDescriptionEdit);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.textBox_WebPage);
			this.Controls.Add(this.labelWebPageEdit);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.labelNameEdit);
			this.Controls.Add(this.button14);
			this.Controls.Add(this.label_Description);
			this.Controls.Add(this.linkLabel4);
			this.Controls.Add(this.label_Name);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "CompanyPage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Account";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CompanyPage_Closing);
			this.Load += new System.EventHandler(this.CompanyPage_Load);
			this.Resize += new System.EventHandler(this.CompanyPage_Resize);
			this.HandleCreated += new System.EventHandler(this.CompanyPage_HandleCreated);
			((System.ComponentModel.ISupportInitialize)(this.companyPageLocationsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageOrdersDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.casesDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesDS2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCases)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewPurchases)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewPurchases2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCalendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewAttachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewInteractions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Interactions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Calendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Attachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPurchases)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPurchases2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCases)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageLocations.ResumeLayout(false);
			this.tabPageCustom.ResumeLayout(false);
			this.tabPageContacts.ResumeLayout(false);
			this.tabPageInteractions.ResumeLayout(false);
			this.tabPageTasks.ResumeLayout(false);
			this.tabPageCalendar.ResumeLayout(false);
			this.tabPageAttachments.ResumeLayout(false);
			this.tabPageEmails.ResumeLayout(false);
			this.tabPagePurchases.ResumeLayout(false);
			this.tabPageOpportunities.ResumeLayout(false);
			this.tabPageCases.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl3.ResumeLayout(false);
			this.tabPagePurchaseList.ResumeLayout(false);
			this.tabPageReplacements.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
