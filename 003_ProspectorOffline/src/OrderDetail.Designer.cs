using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_OrderID;
		private long m_LicenseID;
		private long m_UserID;
		private long m_defaultID;
		private int m_lastTabIndex;
		private int m_x;
		private int m_y;
		private DataRow m_OrderRow;
		private bool m_newOpportunity;
		private bool m_init;
		private bool m_AttachmentServer;
		private bool m_LoadingSummary;
		/// <summary>
		/// Set once the details have been written into the order row. A new opportunity whose
		/// editor closes with this still false is removed again by the caller.
		/// </summary>
		public bool m_orderUpdate;
		private System.Collections.ArrayList m_CFCols;
		private string notSetText;
		private int m_diffHeight;
		private int m_diffWidth;
		private int m_diffHeightTab2;
		private int m_diffWidthTab2;
		private int m_diffWidthTreeGrid;
		private int m_diffButton;
		private int m_diffHeightCalendar;
		private int m_diffWidthCalendar;
		private int m_diffHeightInteractions;
		private int m_diffWidthInteractions;
		private int m_diffHeightForecasts;
		private int m_diffWidthForecasts;
		private int m_diffHeightProducts;
		private int m_diffWidthProducts;
		private int m_diffHeightAttachments;
		private int m_diffWidthAttachments;
		private int m_diffHeightTasks;
		private int m_diffWidthTasks;
		private int m_diffHeightEmails;
		private int m_diffWidthEmails;
		private int m_diffHeightCustom;
		private int m_diffWidthCustom;
		private int m_diffHeightPanel;
		private int m_diffWidthPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageDetails;
		private System.Windows.Forms.TabPage tabPageCustom;
		private System.Windows.Forms.TabPage tabPageProducts;
		private System.Windows.Forms.TabPage tabPageInteractions;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.TabPage tabPageCalendar;
		private System.Windows.Forms.TabPage tabPageAttachments;
		private System.Windows.Forms.TabPage tabPageEmails;
		private System.Windows.Forms.TabPage tabPageForecast;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBox10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboBox11;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox comboBox_Distributor;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.ComboBox comboBox_Representative;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBox_ContractDate;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label_ContractDateCalculated;
		private System.Windows.Forms.CheckBox checkBox_ForecastLock2;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.LinkLabel linkLabel_Account;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label_BusinessTelephone;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label_BusinessFax;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label_MobileTelephone;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label_HomeTelephone;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.LinkLabel linkLabel8;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label_Distributor;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBox_Address;
		private CustomFieldsDS customFieldsDS1;
		private System.Data.DataView dataViewCustomFields;
		private System.Windows.Forms.DataGrid dataGridCustomFields;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleCustom;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCF1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCF2;
		private System.Windows.Forms.Button button23;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPageProductList;
		private System.Windows.Forms.TabPage tabPageProductTree;
		private ProspectProductSummaryDS prospectProductSummaryDS1;
		private System.Data.DataView dataView4;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSum6;
		private System.Windows.Forms.Button buttonAddProduct;
		private System.Windows.Forms.Button button22;
		private System.Windows.Forms.Button button21;
		private System.Windows.Forms.Button button18;
		private System.Windows.Forms.Button button19;
		private System.Windows.Forms.LinkLabel linkLabel7;
		private System.Windows.Forms.Label label_Details;
		private System.Windows.Forms.LinkLabel linkLabel_Custom;
		private System.Windows.Forms.Button button17;
		private ProspectProductsDS prospectProductsDS1;
		private System.Data.DataView dataView5;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD13;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD14;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnPD15;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label44;
		private ProspectProductsDS prospectProductsDS2;
		private System.Data.DataView dataViewTree;
		private System.Windows.Forms.DataGrid dataGridTree;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree13;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree14;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnTree15;
		private System.Windows.Forms.LinkLabel linkLabel_CustomTree;
		private System.Windows.Forms.Button button20;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.TextBox textBox_X;
		private System.Windows.Forms.Button button_Copy;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.ComboBox comboBox_InteractionAccount;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.ComboBox comboBox_InteractionContact;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.ComboBox comboBox_InteractionCategories;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button buttonAddInteraction;
		private System.Windows.Forms.Button buttonDeleteInteraction;
		private ProspectConversationDS prospectConversationDS1;
		private System.Data.DataView dataView1;
		private System.Windows.Forms.DataGrid dataGrid3;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnInt6;
		private System.Windows.Forms.Label label_Account;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.ListBox listBox_Tasks;
		private System.Windows.Forms.MonthCalendar monthCalendarTasks;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.ComboBox comboBox_TaskAccount;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.ComboBox comboBox_TaskContact;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox textBox_NewTask;
		private System.Windows.Forms.CheckBox checkBox_SendEmail;
		private System.Windows.Forms.Button buttonAddTask;
		private System.Windows.Forms.Button buttonDeleteTask;
		private TasksDS tasksDS1;
		private System.Data.DataView dataViewTasks;
		private System.Windows.Forms.DataGrid dataGrid_Tasks;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleTasks;
		private DataGridCheckBoxColumn dataGridColumnTask1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask5;
		private DataGridCheckBoxColumn dataGridColumnTask6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnTask8;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.ComboBox comboBox15;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.ComboBox comboBox16;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.ComboBox comboBox_CalendarAccount;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.ComboBox comboBox_CalendarContact;
		private System.Windows.Forms.Button buttonAddCalendar;
		private System.Windows.Forms.Button buttonEditCalendar;
		private System.Windows.Forms.Button buttonDeleteCalendar;
		private CalendarDS calendarDS1;
		private System.Data.DataView dataView2;
		private System.Windows.Forms.DataGrid dataGrid4;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal4;
		private DataGridCheckBoxColumn dataGridColumnCal5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnCal8;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox comboBox13;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.ComboBox comboBox14;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.LinkLabel linkLabel4;
		private System.Windows.Forms.Label label_AttachmentStats;
		private AttachmentsDS attachmentsDS1;
		private System.Data.DataView dataView3;
		private System.Windows.Forms.DataGrid dataGrid7;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnAtt1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnAtt2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnAtt3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnAtt4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnAtt5;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.ComboBox comboBoxEmailCategory;
		private System.Windows.Forms.LinkLabel linkLabel6;
		private System.Windows.Forms.Button button16;
		private CompanyPageEmails companyPageEmails1;
		private System.Data.DataView dataViewEmails;
		private System.Windows.Forms.DataGrid dataGridEmails;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleEmails;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnEmail7;
		private System.Windows.Forms.Label label46;
		private System.Data.DataSet dataSetForecast;
		private System.Data.DataTable dataTableForecastSummary;
		private System.Data.DataTable dataTableForecastDetails;
		private System.Data.DataColumn dataColumnFS1;
		private System.Data.DataColumn dataColumnFS2;
		private System.Data.DataColumn dataColumnFS3;
		private System.Data.DataColumn dataColumnFS4;
		private System.Data.DataColumn dataColumnFS5;
		private System.Data.DataColumn dataColumnFS6;
		private System.Data.DataColumn dataColumnFS7;
		private System.Data.DataColumn dataColumnFD1;
		private System.Data.DataColumn dataColumnFD2;
		private System.Data.DataColumn dataColumnFD3;
		private System.Data.DataColumn dataColumnFD4;
		private System.Data.DataColumn dataColumnFD5;
		private System.Data.DataColumn dataColumnFD6;
		private System.Data.DataColumn dataColumnFD7;
		private System.Data.DataView dataViewForecastSummary;
		private System.Data.DataView dataViewForecastDetails;
		private System.Windows.Forms.DataGrid dataGrid6;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFS6;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.DataGrid dataGrid5;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyleForc;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFD1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFD2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFD3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFD4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridColumnFD5;
		private System.Windows.Forms.ComboBox comboBox12;
		private System.Windows.Forms.Button button14;

		/// <summary>
		/// Opens the editor on an existing order row. tabIndex picks the tab shown first (see
		/// OrderTabIndex) and defaultID the row selected in that tab's grid.
		/// </summary>
		public OrderDetail(bool newOpportunity, long OrderID, Prospector.dataSetHolderType dataSetHolder, int tabIndex, long defaultID)
		{
			// m_init stays true until OrderDetail_Load has filled the controls and measured the
			// resize offsets, so the change and resize events raised meanwhile do nothing.
			m_init = true;
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_newOpportunity = newOpportunity;
			m_OrderID = OrderID;
			m_lastTabIndex = tabIndex;
			m_defaultID = defaultID;
			m_UserID = dataSetHolder.settings.UserID;
			m_orderUpdate = false;
			notSetText = Translation.GetNotSet(dataSetHolder);

			m_OrderRow = dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
			// The order keeps the license it was created under; an order without one belongs to
			// the user's own license.
			m_LicenseID = m_OrderRow.IsNull("Licenses ID") ? dataSetHolder.settings.LicenseID : (long)m_OrderRow["Licenses ID"];
			checkBox_ForecastLock2.Checked = !m_OrderRow.IsNull("Forecast Lock") && (bool)m_OrderRow["Forecast Lock"];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageDetails = new System.Windows.Forms.TabPage();
			this.tabPageCustom = new System.Windows.Forms.TabPage();
			this.tabPageProducts = new System.Windows.Forms.TabPage();
			this.tabPageInteractions = new System.Windows.Forms.TabPage();
			this.tabPageTasks = new System.Windows.Forms.TabPage();
			this.tabPageCalendar = new System.Windows.Forms.TabPage();
			this.tabPageAttachments = new System.Windows.Forms.TabPage();
			this.tabPageEmails = new System.Windows.Forms.TabPage();
			this.tabPageForecast = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox8 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBox10 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBox11 = new System.Windows.Forms.ComboBox();
			this.label27 = new System.Windows.Forms.Label();
			this.comboBox_Distributor = new System.Windows.Forms.ComboBox();
			this.label28 = new System.Windows.Forms.Label();
			this.comboBox_Representative = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_ContractDate = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label_ContractDateCalculated = new System.Windows.Forms.Label();
			this.checkBox_ForecastLock2 = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label21 = new System.Windows.Forms.Label();
			this.linkLabel_Account = new System.Windows.Forms.LinkLabel();
			this.label22 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.label23 = new System.Windows.Forms.Label();
			this.label_Title = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label_BusinessTelephone = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label_BusinessFax = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label_MobileTelephone = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label_HomeTelephone = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.linkLabel8 = new System.Windows.Forms.LinkLabel();
			this.label49 = new System.Windows.Forms.Label();
			this.label_Distributor = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.textBox_Address = new System.Windows.Forms.TextBox();
			this.customFieldsDS1 = new CustomFieldsDS();
			this.dataViewCustomFields = new System.Data.DataView();
			this.dataGridCustomFields = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyleCustom = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnCF1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnCF2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button23 = new System.Windows.Forms.Button();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPageProductList = new System.Windows.Forms.TabPage();
			this.tabPageProductTree = new System.Windows.Forms.TabPage();
			this.prospectProductSummaryDS1 = new ProspectProductSummaryDS();
			this.dataView4 = new System.Data.DataView();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnSum1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnSum2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnSum3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnSum4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnSum5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnSum6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonAddProduct = new System.Windows.Forms.Button();
			this.button22 = new System.Windows.Forms.Button();
			this.button21 = new System.Windows.Forms.Button();
			this.button18 = new System.Windows.Forms.Button();
			this.button19 = new System.Windows.Forms.Button();
			this.linkLabel7 = new System.Windows.Forms.LinkLabel();
			this.label_Details = new System.Windows.Forms.Label();
			this.linkLabel_Custom = new System.Windows.Forms.LinkLabel();
			this.button17 = new System.Windows.Forms.Button();
			this.prospectProductsDS1 = new ProspectProductsDS();
			this.dataView5 = new System.Data.DataView();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle11 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnPD1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnPD15 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.label44 = new System.Windows.Forms.Label();
			this.prospectProductsDS2 = new ProspectProductsDS();
			this.dataViewTree = new System.Data.DataView();
			this.dataGridTree = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle5 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnTree1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnTree15 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.linkLabel_CustomTree = new System.Windows.Forms.LinkLabel();
			this.button20 = new System.Windows.Forms.Button();
			this.label45 = new System.Windows.Forms.Label();
			this.textBox_X = new System.Windows.Forms.TextBox();
			this.button_Copy = new System.Windows.Forms.Button();
			this.label30 = new System.Windows.Forms.Label();
			this.comboBox_InteractionAccount = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.comboBox_InteractionContact = new System.Windows.Forms.ComboBox();
			this.label32 = new System.Windows.Forms.Label();
			this.comboBox_InteractionCategories = new System.Windows.Forms.ComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.buttonAddInteraction = new System.Windows.Forms.Button();
			this.buttonDeleteInteraction = new System.Windows.Forms.Button();
			this.prospectConversationDS1 = new ProspectConversationDS();
			this.dataView1 = new System.Data.DataView();
			this.dataGrid3 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle3 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnInt1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnInt2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnInt3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnInt4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnInt5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnInt6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label_Account = new System.Windows.Forms.Label();
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.listBox_Tasks = new System.Windows.Forms.ListBox();
			this.monthCalendarTasks = new System.Windows.Forms.MonthCalendar();
			this.label34 = new System.Windows.Forms.Label();
			this.comboBox_TaskAccount = new System.Windows.Forms.ComboBox();
			this.label35 = new System.Windows.Forms.Label();
			this.comboBox_TaskContact = new System.Windows.Forms.ComboBox();
			this.label36 = new System.Windows.Forms.Label();
			this.textBox_NewTask = new System.Windows.Forms.TextBox();
			this.checkBox_SendEmail = new System.Windows.Forms.CheckBox();
			this.buttonAddTask = new System.Windows.Forms.Button();
			this.buttonDeleteTask = new System.Windows.Forms.Button();
			this.tasksDS1 = new TasksDS();
			this.dataViewTasks = new System.Data.DataView();
			this.dataGrid_Tasks = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyleTasks = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnTask1 = new DataGridCheckBoxColumn();
			this.dataGridColumnTask2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnTask3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnTask4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnTask5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnTask6 = new DataGridCheckBoxColumn();
			this.dataGridColumnTask7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnTask8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label38 = new System.Windows.Forms.Label();
			this.comboBox15 = new System.Windows.Forms.ComboBox();
			this.label39 = new System.Windows.Forms.Label();
			this.comboBox16 = new System.Windows.Forms.ComboBox();
			this.label40 = new System.Windows.Forms.Label();
			this.comboBox_CalendarAccount = new System.Windows.Forms.ComboBox();
			this.label41 = new System.Windows.Forms.Label();
			this.comboBox_CalendarContact = new System.Windows.Forms.ComboBox();
			this.buttonAddCalendar = new System.Windows.Forms.Button();
			this.buttonEditCalendar = new System.Windows.Forms.Button();
			this.buttonDeleteCalendar = new System.Windows.Forms.Button();
			this.calendarDS1 = new CalendarDS();
			this.dataView2 = new System.Data.DataView();
			this.dataGrid4 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle4 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnCal1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal5 = new DataGridCheckBoxColumn();
			this.dataGridColumnCal6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnCal8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label26 = new System.Windows.Forms.Label();
			this.comboBox13 = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.comboBox14 = new System.Windows.Forms.ComboBox();
			this.button12 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.label_AttachmentStats = new System.Windows.Forms.Label();
			this.attachmentsDS1 = new AttachmentsDS();
			this.dataView3 = new System.Data.DataView();
			this.dataGrid7 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle7 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnAtt1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnAtt2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnAtt3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnAtt4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnAtt5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label42 = new System.Windows.Forms.Label();
			this.comboBoxEmailCategory = new System.Windows.Forms.ComboBox();
			this.linkLabel6 = new System.Windows.Forms.LinkLabel();
			this.button16 = new System.Windows.Forms.Button();
			this.companyPageEmails1 = new CompanyPageEmails();
			this.dataViewEmails = new System.Data.DataView();
			this.dataGridEmails = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyleEmails = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnEmail1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnEmail7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label46 = new System.Windows.Forms.Label();
			this.dataSetForecast = new System.Data.DataSet();
			this.dataTableForecastSummary = new System.Data.DataTable();
			this.dataTableForecastDetails = new System.Data.DataTable();
			this.dataColumnFS1 = new System.Data.DataColumn();
			this.dataColumnFS2 = new System.Data.DataColumn();
			this.dataColumnFS3 = new System.Data.DataColumn();
			this.dataColumnFS4 = new System.Data.DataColumn();
			this.dataColumnFS5 = new System.Data.DataColumn();
			this.dataColumnFS6 = new System.Data.DataColumn();
			this.dataColumnFS7 = new System.Data.DataColumn();
			this.dataColumnFD1 = new System.Data.DataColumn();
			this.dataColumnFD2 = new System.Data.DataColumn();
			this.dataColumnFD3 = new System.Data.DataColumn();
			this.dataColumnFD4 = new System.Data.DataColumn();
			this.dataColumnFD5 = new System.Data.DataColumn();
			this.dataColumnFD6 = new System.Data.DataColumn();
			this.dataColumnFD7 = new System.Data.DataColumn();
			this.dataViewForecastSummary = new System.Data.DataView();
			this.dataViewForecastDetails = new System.Data.DataView();
			this.dataGrid6 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle6 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnFS1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFS2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFS3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFS4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFS5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFS6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label47 = new System.Windows.Forms.Label();
			this.dataGrid5 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyleForc = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridColumnFD1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFD2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFD3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFD4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridColumnFD5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.comboBox12 = new System.Windows.Forms.ComboBox();
			this.button14 = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPageDetails.SuspendLayout();
			this.tabPageCustom.SuspendLayout();
			this.tabPageProducts.SuspendLayout();
			this.tabPageInteractions.SuspendLayout();
			this.tabPageTasks.SuspendLayout();
			this.tabPageCalendar.SuspendLayout();
			this.tabPageAttachments.SuspendLayout();
			this.tabPageEmails.SuspendLayout();
			this.tabPageForecast.SuspendLayout();
			this.panel8.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPageProductList.SuspendLayout();
			this.tabPageProductTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductSummaryDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductsDS2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetForecast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableForecastSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableForecastDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewForecastSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewForecastDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid5)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(884, 594);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.Controls.Add(this.tabPageDetails);
			this.tabControl1.Controls.Add(this.tabPageCustom);
			this.tabControl1.Controls.Add(this.tabPageProducts);
			this.tabControl1.Controls.Add(this.tabPageInteractions);
			this.tabControl1.Controls.Add(this.tabPageTasks);
			this.tabControl1.Controls.Add(this.tabPageCalendar);
			this.tabControl1.Controls.Add(this.tabPageAttachments);
			this.tabControl1.Controls.Add(this.tabPageEmails);
			this.tabControl1.Controls.Add(this.tabPageForecast);
			// 
			// tabPageDetails
			// 
			this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
			this.tabPageDetails.Name = "tabPageDetails";
			this.tabPageDetails.Size = new System.Drawing.Size(876, 568);
			this.tabPageDetails.TabIndex = 0;
			this.tabPageDetails.Text = "Details";
			this.tabPageDetails.Controls.Add(this.label1);
			this.tabPageDetails.Controls.Add(this.comboBox1);
			this.tabPageDetails.Controls.Add(this.label2);
			this.tabPageDetails.Controls.Add(this.comboBox2);
			this.tabPageDetails.Controls.Add(this.label5);
			this.tabPageDetails.Controls.Add(this.comboBox3);
			this.tabPageDetails.Controls.Add(this.label3);
			this.tabPageDetails.Controls.Add(this.comboBox4);
			this.tabPageDetails.Controls.Add(this.linkLabel1);
			this.tabPageDetails.Controls.Add(this.label4);
			this.tabPageDetails.Controls.Add(this.comboBox5);
			this.tabPageDetails.Controls.Add(this.label6);
			this.tabPageDetails.Controls.Add(this.comboBox6);
			this.tabPageDetails.Controls.Add(this.label7);
			this.tabPageDetails.Controls.Add(this.comboBox7);
			this.tabPageDetails.Controls.Add(this.label8);
			this.tabPageDetails.Controls.Add(this.comboBox8);
			this.tabPageDetails.Controls.Add(this.label9);
			this.tabPageDetails.Controls.Add(this.comboBox9);
			this.tabPageDetails.Controls.Add(this.label10);
			this.tabPageDetails.Controls.Add(this.comboBox10);
			this.tabPageDetails.Controls.Add(this.label11);
			this.tabPageDetails.Controls.Add(this.comboBox11);
			this.tabPageDetails.Controls.Add(this.label27);
			this.tabPageDetails.Controls.Add(this.comboBox_Distributor);
			this.tabPageDetails.Controls.Add(this.label28);
			this.tabPageDetails.Controls.Add(this.comboBox_Representative);
			this.tabPageDetails.Controls.Add(this.label19);
			this.tabPageDetails.Controls.Add(this.textBox_ContractDate);
			this.tabPageDetails.Controls.Add(this.label20);
			this.tabPageDetails.Controls.Add(this.label_ContractDateCalculated);
			this.tabPageDetails.Controls.Add(this.checkBox_ForecastLock2);
			this.tabPageDetails.Controls.Add(this.label12);
			this.tabPageDetails.Controls.Add(this.textBox1);
			this.tabPageDetails.Controls.Add(this.panel8);
			// 
			// tabPageCustom
			// 
			this.tabPageCustom.Location = new System.Drawing.Point(4, 22);
			this.tabPageCustom.Name = "tabPageCustom";
			this.tabPageCustom.Size = new System.Drawing.Size(876, 568);
			this.tabPageCustom.TabIndex = 1;
			this.tabPageCustom.Text = "Custom";
			this.tabPageCustom.Controls.Add(this.dataGridCustomFields);
			this.tabPageCustom.Controls.Add(this.button23);
			// 
			// tabPageProducts
			// 
			this.tabPageProducts.Location = new System.Drawing.Point(4, 22);
			this.tabPageProducts.Name = "tabPageProducts";
			this.tabPageProducts.Size = new System.Drawing.Size(876, 568);
			this.tabPageProducts.TabIndex = 2;
			this.tabPageProducts.Text = "Products";
			this.tabPageProducts.Controls.Add(this.tabControl2);
			// 
			// tabPageInteractions
			// 
			this.tabPageInteractions.Location = new System.Drawing.Point(4, 22);
			this.tabPageInteractions.Name = "tabPageInteractions";
			this.tabPageInteractions.Size = new System.Drawing.Size(876, 568);
			this.tabPageInteractions.TabIndex = 3;
			this.tabPageInteractions.Text = "Interactions";
			this.tabPageInteractions.Controls.Add(this.label30);
			this.tabPageInteractions.Controls.Add(this.comboBox_InteractionAccount);
			this.tabPageInteractions.Controls.Add(this.label31);
			this.tabPageInteractions.Controls.Add(this.comboBox_InteractionContact);
			this.tabPageInteractions.Controls.Add(this.label32);
			this.tabPageInteractions.Controls.Add(this.comboBox_InteractionCategories);
			this.tabPageInteractions.Controls.Add(this.label33);
			this.tabPageInteractions.Controls.Add(this.textBox4);
			this.tabPageInteractions.Controls.Add(this.buttonAddInteraction);
			this.tabPageInteractions.Controls.Add(this.buttonDeleteInteraction);
			this.tabPageInteractions.Controls.Add(this.dataGrid3);
			// 
			// tabPageTasks
			// 
			this.tabPageTasks.Location = new System.Drawing.Point(4, 22);
			this.tabPageTasks.Name = "tabPageTasks";
			this.tabPageTasks.Size = new System.Drawing.Size(876, 568);
			this.tabPageTasks.TabIndex = 4;
			this.tabPageTasks.Text = "Tasks";
			this.tabPageTasks.Controls.Add(this.label_Account);
			this.tabPageTasks.Controls.Add(this.comboBox_Account);
			this.tabPageTasks.Controls.Add(this.label29);
			this.tabPageTasks.Controls.Add(this.listBox_Tasks);
			this.tabPageTasks.Controls.Add(this.monthCalendarTasks);
			this.tabPageTasks.Controls.Add(this.label34);
			this.tabPageTasks.Controls.Add(this.comboBox_TaskAccount);
			this.tabPageTasks.Controls.Add(this.label35);
			this.tabPageTasks.Controls.Add(this.comboBox_TaskContact);
			this.tabPageTasks.Controls.Add(this.label36);
			this.tabPageTasks.Controls.Add(this.textBox_NewTask);
			this.tabPageTasks.Controls.Add(this.checkBox_SendEmail);
			this.tabPageTasks.Controls.Add(this.buttonAddTask);
			this.tabPageTasks.Controls.Add(this.buttonDeleteTask);
			this.tabPageTasks.Controls.Add(this.dataGrid_Tasks);
			// 
			// tabPageCalendar
			// 
			this.tabPageCalendar.Location = new System.Drawing.Point(4, 22);
			this.tabPageCalendar.Name = "tabPageCalendar";
			this.tabPageCalendar.Size = new System.Drawing.Size(876, 568);
			this.tabPageCalendar.TabIndex = 5;
			this.tabPageCalendar.Text = "Calendar";
			this.tabPageCalendar.Controls.Add(this.label38);
			this.tabPageCalendar.Controls.Add(this.comboBox15);
			this.tabPageCalendar.Controls.Add(this.label39);
			this.tabPageCalendar.Controls.Add(this.comboBox16);
			this.tabPageCalendar.Controls.Add(this.label40);
			this.tabPageCalendar.Controls.Add(this.comboBox_CalendarAccount);
			this.tabPageCalendar.Controls.Add(this.label41);
			this.tabPageCalendar.Controls.Add(this.comboBox_CalendarContact);
			this.tabPageCalendar.Controls.Add(this.buttonAddCalendar);
			this.tabPageCalendar.Controls.Add(this.buttonEditCalendar);
			this.tabPageCalendar.Controls.Add(this.buttonDeleteCalendar);
			this.tabPageCalendar.Controls.Add(this.dataGrid4);
			// 
			// tabPageAttachments
			// 
			this.tabPageAttachments.Location = new System.Drawing.Point(4, 22);
			this.tabPageAttachments.Name = "tabPageAttachments";
			this.tabPageAttachments.Size = new System.Drawing.Size(876, 568);
			this.tabPageAttachments.TabIndex = 6;
			this.tabPageAttachments.Text = "Attachments";
			this.tabPageAttachments.Controls.Add(this.label26);
			this.tabPageAttachments.Controls.Add(this.comboBox13);
			this.tabPageAttachments.Controls.Add(this.label37);
			this.tabPageAttachments.Controls.Add(this.comboBox14);
			this.tabPageAttachments.Controls.Add(this.button12);
			this.tabPageAttachments.Controls.Add(this.button13);
			this.tabPageAttachments.Controls.Add(this.linkLabel4);
			this.tabPageAttachments.Controls.Add(this.label_AttachmentStats);
			this.tabPageAttachments.Controls.Add(this.dataGrid7);
			// 
			// tabPageEmails
			// 
			this.tabPageEmails.Location = new System.Drawing.Point(4, 22);
			this.tabPageEmails.Name = "tabPageEmails";
			this.tabPageEmails.Size = new System.Drawing.Size(876, 568);
			this.tabPageEmails.TabIndex = 7;
			this.tabPageEmails.Text = "E-mails";
			this.tabPageEmails.Controls.Add(this.label42);
			this.tabPageEmails.Controls.Add(this.comboBoxEmailCategory);
			this.tabPageEmails.Controls.Add(this.linkLabel6);
			this.tabPageEmails.Controls.Add(this.button16);
			this.tabPageEmails.Controls.Add(this.dataGridEmails);
			// 
			// tabPageForecast
			// 
			this.tabPageForecast.Location = new System.Drawing.Point(4, 22);
			this.tabPageForecast.Name = "tabPageForecast";
			this.tabPageForecast.Size = new System.Drawing.Size(876, 568);
			this.tabPageForecast.TabIndex = 8;
			this.tabPageForecast.Text = "Forecast";
			this.tabPageForecast.Controls.Add(this.label46);
			this.tabPageForecast.Controls.Add(this.dataGrid6);
			this.tabPageForecast.Controls.Add(this.label47);
			this.tabPageForecast.Controls.Add(this.dataGrid5);
			this.tabPageForecast.Controls.Add(this.comboBox12);
			this.tabPageForecast.Controls.Add(this.button14);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(736, 610);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(816, 610);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Cancel";
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Source";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(164, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(240, 21);
			this.comboBox1.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Sales Location";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Location = new System.Drawing.Point(164, 40);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(240, 21);
			this.comboBox2.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 71);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(150, 16);
			this.label5.TabIndex = 7;
			this.label5.Text = "Owner (User)";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.Location = new System.Drawing.Point(164, 68);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(240, 21);
			this.comboBox3.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 99);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Account";
			// 
			// comboBox4
			// 
			this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox4.Location = new System.Drawing.Point(164, 96);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(240, 21);
			this.comboBox4.TabIndex = 10;
			this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(410, 99);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(40, 16);
			this.linkLabel1.TabIndex = 11;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "New...";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 127);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(150, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Contact";
			// 
			// comboBox5
			// 
			this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox5.Location = new System.Drawing.Point(164, 124);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(240, 21);
			this.comboBox5.TabIndex = 13;
			this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 155);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(150, 16);
			this.label6.TabIndex = 14;
			this.label6.Text = "Ship To Location";
			// 
			// comboBox6
			// 
			this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox6.Location = new System.Drawing.Point(164, 152);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(240, 21);
			this.comboBox6.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 183);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(150, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Status";
			// 
			// comboBox7
			// 
			this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox7.Location = new System.Drawing.Point(164, 180);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(240, 21);
			this.comboBox7.TabIndex = 17;
			this.comboBox7.Items.AddRange(new object[] {
				"Inactive",
				"Open",
				"Won",
				"Lost"});
			this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox7_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 211);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(150, 16);
			this.label8.TabIndex = 18;
			this.label8.Text = "Reason";
			// 
			// comboBox8
			// 
			this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox8.Location = new System.Drawing.Point(164, 208);
			this.comboBox8.Name = "comboBox8";
			this.comboBox8.Size = new System.Drawing.Size(240, 21);
			this.comboBox8.TabIndex = 19;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 239);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(150, 16);
			this.label9.TabIndex = 20;
			this.label9.Text = "Sales Cycle";
			// 
			// comboBox9
			// 
			this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox9.Location = new System.Drawing.Point(164, 236);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(240, 21);
			this.comboBox9.TabIndex = 21;
			this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox9_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 267);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(150, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "Sales Cycle Step";
			// 
			// comboBox10
			// 
			this.comboBox10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox10.Location = new System.Drawing.Point(164, 264);
			this.comboBox10.Name = "comboBox10";
			this.comboBox10.Size = new System.Drawing.Size(240, 21);
			this.comboBox10.TabIndex = 23;
			this.comboBox10.SelectedIndexChanged += new System.EventHandler(this.comboBox10_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 295);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(150, 16);
			this.label11.TabIndex = 24;
			this.label11.Text = "Importance";
			// 
			// comboBox11
			// 
			this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox11.Location = new System.Drawing.Point(164, 292);
			this.comboBox11.Name = "comboBox11";
			this.comboBox11.Size = new System.Drawing.Size(240, 21);
			this.comboBox11.TabIndex = 25;
			this.comboBox11.Items.AddRange(new object[] {
				"1",
				"2",
				"3",
				"4",
				"5",
				"6",
				"7",
				"8",
				"9",
				"10"});
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 323);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(150, 16);
			this.label27.TabIndex = 26;
			this.label27.Text = "Distributor";
			// 
			// comboBox_Distributor
			// 
			this.comboBox_Distributor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Distributor.Location = new System.Drawing.Point(164, 320);
			this.comboBox_Distributor.Name = "comboBox_Distributor";
			this.comboBox_Distributor.Size = new System.Drawing.Size(240, 21);
			this.comboBox_Distributor.TabIndex = 27;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 351);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(150, 16);
			this.label28.TabIndex = 28;
			this.label28.Text = "Representative";
			// 
			// comboBox_Representative
			// 
			this.comboBox_Representative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Representative.Location = new System.Drawing.Point(164, 348);
			this.comboBox_Representative.Name = "comboBox_Representative";
			this.comboBox_Representative.Size = new System.Drawing.Size(240, 21);
			this.comboBox_Representative.TabIndex = 29;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 379);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(150, 16);
			this.label19.TabIndex = 30;
			this.label19.Text = "Contract Date (Input)";
			// 
			// textBox_ContractDate
			// 
			this.textBox_ContractDate.Location = new System.Drawing.Point(164, 376);
			this.textBox_ContractDate.Name = "textBox_ContractDate";
			this.textBox_ContractDate.Size = new System.Drawing.Size(100, 20);
			this.textBox_ContractDate.TabIndex = 31;
			this.textBox_ContractDate.Text = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 404);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(150, 16);
			this.label20.TabIndex = 32;
			this.label20.Text = "Contract Date (Calculated)";
			// 
			// label_ContractDateCalculated
			// 
			this.label_ContractDateCalculated.Location = new System.Drawing.Point(164, 404);
			this.label_ContractDateCalculated.Name = "label_ContractDateCalculated";
			this.label_ContractDateCalculated.Size = new System.Drawing.Size(100, 16);
			this.label_ContractDateCalculated.TabIndex = 33;
			this.label_ContractDateCalculated.Text = "";
			// 
			// checkBox_ForecastLock2
			// 
			this.checkBox_ForecastLock2.Location = new System.Drawing.Point(164, 426);
			this.checkBox_ForecastLock2.Name = "checkBox_ForecastLock2";
			this.checkBox_ForecastLock2.Size = new System.Drawing.Size(240, 20);
			this.checkBox_ForecastLock2.TabIndex = 34;
			this.checkBox_ForecastLock2.Text = "Forecast Lock";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 452);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(150, 16);
			this.label12.TabIndex = 35;
			this.label12.Text = "Comments";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(164, 452);
			this.textBox1.Multiline = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(240, 98);
			this.textBox1.TabIndex = 36;
			this.textBox1.Text = "";
			// 
			// panel8
			// 
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Location = new System.Drawing.Point(460, 12);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(404, 538);
			this.panel8.TabIndex = 37;
			this.panel8.Controls.Add(this.label21);
			this.panel8.Controls.Add(this.linkLabel_Account);
			this.panel8.Controls.Add(this.label22);
			this.panel8.Controls.Add(this.linkLabel2);
			this.panel8.Controls.Add(this.label23);
			this.panel8.Controls.Add(this.label_Title);
			this.panel8.Controls.Add(this.label13);
			this.panel8.Controls.Add(this.label_BusinessTelephone);
			this.panel8.Controls.Add(this.label14);
			this.panel8.Controls.Add(this.label_BusinessFax);
			this.panel8.Controls.Add(this.label15);
			this.panel8.Controls.Add(this.label_MobileTelephone);
			this.panel8.Controls.Add(this.label16);
			this.panel8.Controls.Add(this.label_HomeTelephone);
			this.panel8.Controls.Add(this.label17);
			this.panel8.Controls.Add(this.linkLabel8);
			this.panel8.Controls.Add(this.label49);
			this.panel8.Controls.Add(this.label_Distributor);
			this.panel8.Controls.Add(this.label18);
			this.panel8.Controls.Add(this.textBox_Address);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 8);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(110, 16);
			this.label21.TabIndex = 38;
			this.label21.Text = "Account";
			// 
			// linkLabel_Account
			// 
			this.linkLabel_Account.Location = new System.Drawing.Point(124, 8);
			this.linkLabel_Account.Name = "linkLabel_Account";
			this.linkLabel_Account.Size = new System.Drawing.Size(270, 16);
			this.linkLabel_Account.TabIndex = 39;
			this.linkLabel_Account.TabStop = true;
			this.linkLabel_Account.Text = "";
			this.linkLabel_Account.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Account_LinkClicked);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 32);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(110, 16);
			this.label22.TabIndex = 40;
			this.label22.Text = "Contact";
			// 
			// linkLabel2
			// 
			this.linkLabel2.Location = new System.Drawing.Point(124, 32);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(270, 16);
			this.linkLabel2.TabIndex = 41;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 56);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(110, 16);
			this.label23.TabIndex = 42;
			this.label23.Text = "Title";
			// 
			// label_Title
			// 
			this.label_Title.Location = new System.Drawing.Point(124, 56);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(270, 16);
			this.label_Title.TabIndex = 43;
			this.label_Title.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 80);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(110, 16);
			this.label13.TabIndex = 44;
			this.label13.Text = "Business Phone";
			// 
			// label_BusinessTelephone
			// 
			this.label_BusinessTelephone.Location = new System.Drawing.Point(124, 80);
			this.label_BusinessTelephone.Name = "label_BusinessTelephone";
			this.label_BusinessTelephone.Size = new System.Drawing.Size(270, 16);
			this.label_BusinessTelephone.TabIndex = 45;
			this.label_BusinessTelephone.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 104);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(110, 16);
			this.label14.TabIndex = 46;
			this.label14.Text = "Business Fax";
			// 
			// label_BusinessFax
			// 
			this.label_BusinessFax.Location = new System.Drawing.Point(124, 104);
			this.label_BusinessFax.Name = "label_BusinessFax";
			this.label_BusinessFax.Size = new System.Drawing.Size(270, 16);
			this.label_BusinessFax.TabIndex = 47;
			this.label_BusinessFax.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 128);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(110, 16);
			this.label15.TabIndex = 48;
			this.label15.Text = "Mobile Phone";
			// 
			// label_MobileTelephone
			// 
			this.label_MobileTelephone.Location = new System.Drawing.Point(124, 128);
			this.label_MobileTelephone.Name = "label_MobileTelephone";
			this.label_MobileTelephone.Size = new System.Drawing.Size(270, 16);
			this.label_MobileTelephone.TabIndex = 49;
			this.label_MobileTelephone.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 152);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(110, 16);
			this.label16.TabIndex = 50;
			this.label16.Text = "Home Phone";
			// 
			// label_HomeTelephone
			// 
			this.label_HomeTelephone.Location = new System.Drawing.Point(124, 152);
			this.label_HomeTelephone.Name = "label_HomeTelephone";
			this.label_HomeTelephone.Size = new System.Drawing.Size(270, 16);
			this.label_HomeTelephone.TabIndex = 51;
			this.label_HomeTelephone.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 176);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(110, 16);
			this.label17.TabIndex = 52;
			this.label17.Text = "E-mail";
			// 
			// linkLabel8
			// 
			this.linkLabel8.Location = new System.Drawing.Point(124, 176);
			this.linkLabel8.Name = "linkLabel8";
			this.linkLabel8.Size = new System.Drawing.Size(270, 16);
			this.linkLabel8.TabIndex = 53;
			this.linkLabel8.TabStop = true;
			this.linkLabel8.Text = "";
			this.linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel8_LinkClicked);
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(8, 200);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(110, 16);
			this.label49.TabIndex = 54;
			this.label49.Text = "Distributor";
			// 
			// label_Distributor
			// 
			this.label_Distributor.Location = new System.Drawing.Point(124, 200);
			this.label_Distributor.Name = "label_Distributor";
			this.label_Distributor.Size = new System.Drawing.Size(270, 16);
			this.label_Distributor.TabIndex = 55;
			this.label_Distributor.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 224);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(110, 16);
			this.label18.TabIndex = 56;
			this.label18.Text = "Address";
			// 
			// textBox_Address
			// 
			this.textBox_Address.Location = new System.Drawing.Point(124, 224);
			this.textBox_Address.Multiline = true;
			this.textBox_Address.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Address.Name = "textBox_Address";
			this.textBox_Address.Size = new System.Drawing.Size(270, 90);
			this.textBox_Address.TabIndex = 57;
			this.textBox_Address.Text = "";
			this.textBox_Address.ReadOnly = true;
			// 
			// customFieldsDS1
			// 
			this.customFieldsDS1.DataSetName = "CustomFieldsDS";
			// 
			// dataViewCustomFields
			// 
			this.dataViewCustomFields.AllowNew = false;
			this.dataViewCustomFields.Sort = "Sequence";
			this.dataViewCustomFields.Table = this.customFieldsDS1.CustomFields;
			// 
			// dataGridCustomFields
			// 
			this.dataGridCustomFields.CaptionVisible = false;
			this.dataGridCustomFields.DataMember = "";
			this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
			this.dataGridCustomFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridCustomFields.Location = new System.Drawing.Point(8, 8);
			this.dataGridCustomFields.Name = "dataGridCustomFields";
			this.dataGridCustomFields.ReadOnly = true;
			this.dataGridCustomFields.Size = new System.Drawing.Size(860, 512);
			this.dataGridCustomFields.TabIndex = 58;
			this.dataGridCustomFields.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleCustom});
			this.dataGridCustomFields.DoubleClick += new System.EventHandler(this.dataGridCustomFields_DoubleClick);
			// 
			// dataGridTableStyleCustom
			// 
			this.dataGridTableStyleCustom.DataGrid = this.dataGridCustomFields;
			this.dataGridTableStyleCustom.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnCF1,
				this.dataGridTextBoxColumnCF2});
			this.dataGridTableStyleCustom.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleCustom.MappingName = "CustomFields";
			// 
			// dataGridTextBoxColumnCF1
			// 
			this.dataGridTextBoxColumnCF1.Format = "";
			this.dataGridTextBoxColumnCF1.FormatInfo = null;
			this.dataGridTextBoxColumnCF1.HeaderText = "Name";
			this.dataGridTextBoxColumnCF1.MappingName = "Name";
			this.dataGridTextBoxColumnCF1.NullText = "";
			this.dataGridTextBoxColumnCF1.Width = 200;
			// 
			// dataGridTextBoxColumnCF2
			// 
			this.dataGridTextBoxColumnCF2.Format = "";
			this.dataGridTextBoxColumnCF2.FormatInfo = null;
			this.dataGridTextBoxColumnCF2.HeaderText = "Data";
			this.dataGridTextBoxColumnCF2.MappingName = "Data";
			this.dataGridTextBoxColumnCF2.NullText = "";
			this.dataGridTextBoxColumnCF2.Width = 400;
			// 
			// button23
			// 
			this.button23.Location = new System.Drawing.Point(8, 528);
			this.button23.Name = "button23";
			this.button23.Size = new System.Drawing.Size(100, 23);
			this.button23.TabIndex = 59;
			this.button23.Text = "Edit...";
			this.button23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button23.Click += new System.EventHandler(this.button23_Click);
			// 
			// tabControl2
			// 
			this.tabControl2.Location = new System.Drawing.Point(4, 4);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(868, 560);
			this.tabControl2.TabIndex = 60;
			this.tabControl2.Controls.Add(this.tabPageProductList);
			this.tabControl2.Controls.Add(this.tabPageProductTree);
			this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
			// 
			// tabPageProductList
			// 
			this.tabPageProductList.Location = new System.Drawing.Point(4, 22);
			this.tabPageProductList.Name = "tabPageProductList";
			this.tabPageProductList.Size = new System.Drawing.Size(860, 534);
			this.tabPageProductList.TabIndex = 0;
			this.tabPageProductList.Text = "Products";
			this.tabPageProductList.Controls.Add(this.dataGrid2);
			this.tabPageProductList.Controls.Add(this.buttonAddProduct);
			this.tabPageProductList.Controls.Add(this.button22);
			this.tabPageProductList.Controls.Add(this.button21);
			this.tabPageProductList.Controls.Add(this.button18);
			this.tabPageProductList.Controls.Add(this.button19);
			this.tabPageProductList.Controls.Add(this.linkLabel7);
			this.tabPageProductList.Controls.Add(this.label_Details);
			this.tabPageProductList.Controls.Add(this.linkLabel_Custom);
			this.tabPageProductList.Controls.Add(this.button17);
			this.tabPageProductList.Controls.Add(this.dataGrid1);
			// 
			// tabPageProductTree
			// 
			this.tabPageProductTree.Location = new System.Drawing.Point(4, 22);
			this.tabPageProductTree.Name = "tabPageProductTree";
			this.tabPageProductTree.Size = new System.Drawing.Size(860, 534);
			this.tabPageProductTree.TabIndex = 1;
			this.tabPageProductTree.Text = "Product Tree";
			this.tabPageProductTree.Controls.Add(this.treeView1);
			this.tabPageProductTree.Controls.Add(this.label44);
			this.tabPageProductTree.Controls.Add(this.dataGridTree);
			this.tabPageProductTree.Controls.Add(this.linkLabel_CustomTree);
			this.tabPageProductTree.Controls.Add(this.button20);
			this.tabPageProductTree.Controls.Add(this.label45);
			this.tabPageProductTree.Controls.Add(this.textBox_X);
			this.tabPageProductTree.Controls.Add(this.button_Copy);
			// 
			// prospectProductSummaryDS1
			// 
			this.prospectProductSummaryDS1.DataSetName = "ProspectProductSummaryDS";
			// 
			// dataView4
			// 
			this.dataView4.AllowNew = false;
			this.dataView4.Table = this.prospectProductSummaryDS1.ProspectProductSummary;
			// 
			// dataGrid2
			// 
			this.dataGrid2.CaptionVisible = false;
			this.dataGrid2.DataMember = "";
			this.dataGrid2.DataSource = this.dataView4;
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(8, 8);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.ReadOnly = true;
			this.dataGrid2.Size = new System.Drawing.Size(844, 150);
			this.dataGrid2.TabIndex = 61;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle2});
			this.dataGrid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid2.CurrentCellChanged += new System.EventHandler(this.dataGrid2_CurrentCellChanged);
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.DataGrid = this.dataGrid2;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnSum1,
				this.dataGridTextBoxColumnSum2,
				this.dataGridTextBoxColumnSum3,
				this.dataGridTextBoxColumnSum4,
				this.dataGridTextBoxColumnSum5,
				this.dataGridTextBoxColumnSum6});
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "ProspectProductSummary";
			// 
			// dataGridTextBoxColumnSum1
			// 
			this.dataGridTextBoxColumnSum1.Format = "";
			this.dataGridTextBoxColumnSum1.FormatInfo = null;
			this.dataGridTextBoxColumnSum1.HeaderText = "Vendor";
			this.dataGridTextBoxColumnSum1.MappingName = "Vendor";
			this.dataGridTextBoxColumnSum1.NullText = "";
			this.dataGridTextBoxColumnSum1.Width = 120;
			// 
			// dataGridTextBoxColumnSum2
			// 
			this.dataGridTextBoxColumnSum2.Format = "";
			this.dataGridTextBoxColumnSum2.FormatInfo = null;
			this.dataGridTextBoxColumnSum2.HeaderText = "SKU";
			this.dataGridTextBoxColumnSum2.MappingName = "SKU";
			this.dataGridTextBoxColumnSum2.NullText = "";
			this.dataGridTextBoxColumnSum2.Width = 120;
			// 
			// dataGridTextBoxColumnSum3
			// 
			this.dataGridTextBoxColumnSum3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnSum3.Format = "N2";
			this.dataGridTextBoxColumnSum3.FormatInfo = null;
			this.dataGridTextBoxColumnSum3.HeaderText = "Quantity";
			this.dataGridTextBoxColumnSum3.MappingName = "Quantity";
			this.dataGridTextBoxColumnSum3.NullText = "";
			this.dataGridTextBoxColumnSum3.Width = 70;
			// 
			// dataGridTextBoxColumnSum4
			// 
			this.dataGridTextBoxColumnSum4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnSum4.Format = "c";
			this.dataGridTextBoxColumnSum4.FormatInfo = null;
			this.dataGridTextBoxColumnSum4.HeaderText = "Revenue";
			this.dataGridTextBoxColumnSum4.MappingName = "Revenue";
			this.dataGridTextBoxColumnSum4.NullText = "";
			this.dataGridTextBoxColumnSum4.Width = 90;
			// 
			// dataGridTextBoxColumnSum5
			// 
			this.dataGridTextBoxColumnSum5.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnSum5.Format = "c";
			this.dataGridTextBoxColumnSum5.FormatInfo = null;
			this.dataGridTextBoxColumnSum5.HeaderText = "Contribution";
			this.dataGridTextBoxColumnSum5.MappingName = "Contribution";
			this.dataGridTextBoxColumnSum5.NullText = "";
			this.dataGridTextBoxColumnSum5.Width = 90;
			// 
			// dataGridTextBoxColumnSum6
			// 
			this.dataGridTextBoxColumnSum6.Format = "";
			this.dataGridTextBoxColumnSum6.FormatInfo = null;
			this.dataGridTextBoxColumnSum6.HeaderText = "Description";
			this.dataGridTextBoxColumnSum6.MappingName = "Description";
			this.dataGridTextBoxColumnSum6.NullText = "";
			this.dataGridTextBoxColumnSum6.Width = 250;
			// 
			// buttonAddProduct
			// 
			this.buttonAddProduct.Location = new System.Drawing.Point(8, 166);
			this.buttonAddProduct.Name = "buttonAddProduct";
			this.buttonAddProduct.Size = new System.Drawing.Size(110, 23);
			this.buttonAddProduct.TabIndex = 62;
			this.buttonAddProduct.Text = "Add Product...";
			this.buttonAddProduct.Click += new System.EventHandler(this.button_AddProduct);
			// 
			// button22
			// 
			this.button22.Location = new System.Drawing.Point(124, 166);
			this.button22.Name = "button22";
			this.button22.Size = new System.Drawing.Size(130, 23);
			this.button22.TabIndex = 63;
			this.button22.Text = "Add Configuration...";
			this.button22.Click += new System.EventHandler(this.button22_Click);
			// 
			// button21
			// 
			this.button21.Location = new System.Drawing.Point(260, 166);
			this.button21.Name = "button21";
			this.button21.Size = new System.Drawing.Size(110, 23);
			this.button21.TabIndex = 64;
			this.button21.Text = "Edit Product...";
			this.button21.Click += new System.EventHandler(this.button21_Click);
			// 
			// button18
			// 
			this.button18.Location = new System.Drawing.Point(376, 166);
			this.button18.Name = "button18";
			this.button18.Size = new System.Drawing.Size(110, 23);
			this.button18.TabIndex = 65;
			this.button18.Text = "Item Details...";
			this.button18.Click += new System.EventHandler(this.button18_Click);
			// 
			// button19
			// 
			this.button19.Location = new System.Drawing.Point(492, 166);
			this.button19.Name = "button19";
			this.button19.Size = new System.Drawing.Size(150, 23);
			this.button19.TabIndex = 66;
			this.button19.Text = "Send All to Accounting";
			this.button19.Click += new System.EventHandler(this.button19_Click);
			// 
			// linkLabel7
			// 
			this.linkLabel7.Location = new System.Drawing.Point(658, 170);
			this.linkLabel7.Name = "linkLabel7";
			this.linkLabel7.Size = new System.Drawing.Size(60, 16);
			this.linkLabel7.TabIndex = 67;
			this.linkLabel7.TabStop = true;
			this.linkLabel7.Text = "Quote";
			this.linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel7_LinkClicked);
			// 
			// label_Details
			// 
			this.label_Details.Location = new System.Drawing.Point(8, 202);
			this.label_Details.Name = "label_Details";
			this.label_Details.Size = new System.Drawing.Size(400, 16);
			this.label_Details.TabIndex = 68;
			this.label_Details.Text = "Product Details";
			// 
			// linkLabel_Custom
			// 
			this.linkLabel_Custom.Location = new System.Drawing.Point(420, 202);
			this.linkLabel_Custom.Name = "linkLabel_Custom";
			this.linkLabel_Custom.Size = new System.Drawing.Size(150, 16);
			this.linkLabel_Custom.TabIndex = 69;
			this.linkLabel_Custom.TabStop = true;
			this.linkLabel_Custom.Text = "Custom";
			this.linkLabel_Custom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Custom_LinkClicked);
			// 
			// button17
			// 
			this.button17.Location = new System.Drawing.Point(682, 196);
			this.button17.Name = "button17";
			this.button17.Size = new System.Drawing.Size(170, 23);
			this.button17.TabIndex = 70;
			this.button17.Text = "Toggle Accounting Status";
			this.button17.Click += new System.EventHandler(this.button17_Click);
			// 
			// prospectProductsDS1
			// 
			this.prospectProductsDS1.DataSetName = "ProspectProductsDS";
			// 
			// dataView5
			// 
			this.dataView5.AllowDelete = false;
			this.dataView5.AllowNew = false;
			this.dataView5.Table = this.prospectProductsDS1.Products;
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dataView5;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 224);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(844, 302);
			this.dataGrid1.TabIndex = 71;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle11});
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// dataGridTableStyle11
			// 
			this.dataGridTableStyle11.DataGrid = this.dataGrid1;
			this.dataGridTableStyle11.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnPD1,
				this.dataGridTextBoxColumnPD2,
				this.dataGridTextBoxColumnPD3,
				this.dataGridTextBoxColumnPD4,
				this.dataGridTextBoxColumnPD5,
				this.dataGridTextBoxColumnPD6,
				this.dataGridTextBoxColumnPD7,
				this.dataGridTextBoxColumnPD8,
				this.dataGridTextBoxColumnPD9,
				this.dataGridTextBoxColumnPD10,
				this.dataGridTextBoxColumnPD11,
				this.dataGridTextBoxColumnPD12,
				this.dataGridTextBoxColumnPD13,
				this.dataGridTextBoxColumnPD14,
				this.dataGridTextBoxColumnPD15});
			this.dataGridTableStyle11.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle11.MappingName = "Products";
			// 
			// dataGridTextBoxColumnPD1
			// 
			this.dataGridTextBoxColumnPD1.Format = "";
			this.dataGridTextBoxColumnPD1.FormatInfo = null;
			this.dataGridTextBoxColumnPD1.HeaderText = "Serial Number";
			this.dataGridTextBoxColumnPD1.MappingName = "SerialNumber";
			this.dataGridTextBoxColumnPD1.NullText = "";
			this.dataGridTextBoxColumnPD1.Width = 90;
			// 
			// dataGridTextBoxColumnPD2
			// 
			this.dataGridTextBoxColumnPD2.Format = "";
			this.dataGridTextBoxColumnPD2.FormatInfo = null;
			this.dataGridTextBoxColumnPD2.HeaderText = "Accounting Status";
			this.dataGridTextBoxColumnPD2.MappingName = "AccountingStatus";
			this.dataGridTextBoxColumnPD2.NullText = "";
			this.dataGridTextBoxColumnPD2.ReadOnly = true;
			this.dataGridTextBoxColumnPD2.Width = 100;
			// 
			// dataGridTextBoxColumnPD3
			// 
			this.dataGridTextBoxColumnPD3.Format = "";
			this.dataGridTextBoxColumnPD3.FormatInfo = null;
			this.dataGridTextBoxColumnPD3.HeaderText = "Quantity";
			this.dataGridTextBoxColumnPD3.MappingName = "Quantity";
			this.dataGridTextBoxColumnPD3.NullText = "";
			this.dataGridTextBoxColumnPD3.Width = 60;
			// 
			// dataGridTextBoxColumnPD4
			// 
			this.dataGridTextBoxColumnPD4.Format = "";
			this.dataGridTextBoxColumnPD4.FormatInfo = null;
			this.dataGridTextBoxColumnPD4.HeaderText = "Measure";
			this.dataGridTextBoxColumnPD4.MappingName = "Measure";
			this.dataGridTextBoxColumnPD4.NullText = "";
			this.dataGridTextBoxColumnPD4.Width = 60;
			// 
			// dataGridTextBoxColumnPD5
			// 
			this.dataGridTextBoxColumnPD5.Format = "";
			this.dataGridTextBoxColumnPD5.FormatInfo = null;
			this.dataGridTextBoxColumnPD5.HeaderText = "Unit Cost";
			this.dataGridTextBoxColumnPD5.MappingName = "Unit_Cost";
			this.dataGridTextBoxColumnPD5.NullText = "";
			this.dataGridTextBoxColumnPD5.Width = 75;
			// 
			// dataGridTextBoxColumnPD6
			// 
			this.dataGridTextBoxColumnPD6.Format = "";
			this.dataGridTextBoxColumnPD6.FormatInfo = null;
			this.dataGridTextBoxColumnPD6.HeaderText = "Unit List Price";
			this.dataGridTextBoxColumnPD6.MappingName = "Unit_List_Price";
			this.dataGridTextBoxColumnPD6.NullText = "";
			this.dataGridTextBoxColumnPD6.Width = 75;
			// 
			// dataGridTextBoxColumnPD7
			// 
			this.dataGridTextBoxColumnPD7.Format = "";
			this.dataGridTextBoxColumnPD7.FormatInfo = null;
			this.dataGridTextBoxColumnPD7.HeaderText = "Unit Final Price";
			this.dataGridTextBoxColumnPD7.MappingName = "Unit_Final_Price";
			this.dataGridTextBoxColumnPD7.NullText = "";
			this.dataGridTextBoxColumnPD7.Width = 75;
			// 
			// dataGridTextBoxColumnPD8
			// 
			this.dataGridTextBoxColumnPD8.Format = "";
			this.dataGridTextBoxColumnPD8.FormatInfo = null;
			this.dataGridTextBoxColumnPD8.HeaderText = "Discount %";
			this.dataGridTextBoxColumnPD8.MappingName = "Discount";
			this.dataGridTextBoxColumnPD8.NullText = "";
			this.dataGridTextBoxColumnPD8.ReadOnly = true;
			this.dataGridTextBoxColumnPD8.Width = 50;
			// 
			// dataGridTextBoxColumnPD9
			// 
			this.dataGridTextBoxColumnPD9.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnPD9.Format = "c";
			this.dataGridTextBoxColumnPD9.FormatInfo = null;
			this.dataGridTextBoxColumnPD9.HeaderText = "Total Cost";
			this.dataGridTextBoxColumnPD9.MappingName = "Total_Cost";
			this.dataGridTextBoxColumnPD9.NullText = "";
			this.dataGridTextBoxColumnPD9.ReadOnly = true;
			this.dataGridTextBoxColumnPD9.Width = 75;
			// 
			// dataGridTextBoxColumnPD10
			// 
			this.dataGridTextBoxColumnPD10.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnPD10.Format = "c";
			this.dataGridTextBoxColumnPD10.FormatInfo = null;
			this.dataGridTextBoxColumnPD10.HeaderText = "Revenue";
			this.dataGridTextBoxColumnPD10.MappingName = "Total_Price";
			this.dataGridTextBoxColumnPD10.NullText = "";
			this.dataGridTextBoxColumnPD10.ReadOnly = true;
			this.dataGridTextBoxColumnPD10.Width = 75;
			// 
			// dataGridTextBoxColumnPD11
			// 
			this.dataGridTextBoxColumnPD11.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnPD11.Format = "c";
			this.dataGridTextBoxColumnPD11.FormatInfo = null;
			this.dataGridTextBoxColumnPD11.HeaderText = "Contribution";
			this.dataGridTextBoxColumnPD11.MappingName = "Contribution";
			this.dataGridTextBoxColumnPD11.NullText = "";
			this.dataGridTextBoxColumnPD11.ReadOnly = true;
			this.dataGridTextBoxColumnPD11.Width = 75;
			// 
			// dataGridTextBoxColumnPD12
			// 
			this.dataGridTextBoxColumnPD12.Format = "d";
			this.dataGridTextBoxColumnPD12.FormatInfo = null;
			this.dataGridTextBoxColumnPD12.HeaderText = "Production Date";
			this.dataGridTextBoxColumnPD12.MappingName = "Production_Date";
			this.dataGridTextBoxColumnPD12.NullText = "";
			this.dataGridTextBoxColumnPD12.Width = 80;
			// 
			// dataGridTextBoxColumnPD13
			// 
			this.dataGridTextBoxColumnPD13.Format = "d";
			this.dataGridTextBoxColumnPD13.FormatInfo = null;
			this.dataGridTextBoxColumnPD13.HeaderText = "Ship Date";
			this.dataGridTextBoxColumnPD13.MappingName = "Ship_Date";
			this.dataGridTextBoxColumnPD13.NullText = "";
			this.dataGridTextBoxColumnPD13.Width = 80;
			// 
			// dataGridTextBoxColumnPD14
			// 
			this.dataGridTextBoxColumnPD14.Format = "";
			this.dataGridTextBoxColumnPD14.FormatInfo = null;
			this.dataGridTextBoxColumnPD14.HeaderText = "Warranty";
			this.dataGridTextBoxColumnPD14.MappingName = "Warranty";
			this.dataGridTextBoxColumnPD14.NullText = "";
			this.dataGridTextBoxColumnPD14.Width = 80;
			// 
			// dataGridTextBoxColumnPD15
			// 
			this.dataGridTextBoxColumnPD15.Format = "";
			this.dataGridTextBoxColumnPD15.FormatInfo = null;
			this.dataGridTextBoxColumnPD15.HeaderText = "Description";
			this.dataGridTextBoxColumnPD15.MappingName = "Description";
			this.dataGridTextBoxColumnPD15.NullText = "";
			this.dataGridTextBoxColumnPD15.Width = 200;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(8, 8);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(260, 518);
			this.treeView1.TabIndex = 72;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(276, 8);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(400, 16);
			this.label44.TabIndex = 73;
			this.label44.Text = "Product Details";
			// 
			// prospectProductsDS2
			// 
			this.prospectProductsDS2.DataSetName = "ProspectProductsDS";
			// 
			// dataViewTree
			// 
			this.dataViewTree.AllowDelete = false;
			this.dataViewTree.AllowNew = false;
			this.dataViewTree.Table = this.prospectProductsDS2.Products;
			// 
			// dataGridTree
			// 
			this.dataGridTree.CaptionVisible = false;
			this.dataGridTree.DataMember = "";
			this.dataGridTree.DataSource = this.dataViewTree;
			this.dataGridTree.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTree.Location = new System.Drawing.Point(276, 28);
			this.dataGridTree.Name = "dataGridTree";
			this.dataGridTree.Size = new System.Drawing.Size(576, 90);
			this.dataGridTree.TabIndex = 74;
			this.dataGridTree.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle5});
			this.dataGridTree.CurrentCellChanged += new System.EventHandler(this.dataGridTree_CurrentCellChanged);
			// 
			// dataGridTableStyle5
			// 
			this.dataGridTableStyle5.DataGrid = this.dataGridTree;
			this.dataGridTableStyle5.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnTree1,
				this.dataGridTextBoxColumnTree2,
				this.dataGridTextBoxColumnTree3,
				this.dataGridTextBoxColumnTree4,
				this.dataGridTextBoxColumnTree5,
				this.dataGridTextBoxColumnTree6,
				this.dataGridTextBoxColumnTree7,
				this.dataGridTextBoxColumnTree8,
				this.dataGridTextBoxColumnTree9,
				this.dataGridTextBoxColumnTree10,
				this.dataGridTextBoxColumnTree11,
				this.dataGridTextBoxColumnTree12,
				this.dataGridTextBoxColumnTree13,
				this.dataGridTextBoxColumnTree14,
				this.dataGridTextBoxColumnTree15});
			this.dataGridTableStyle5.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle5.MappingName = "Products";
			// 
			// dataGridTextBoxColumnTree1
			// 
			this.dataGridTextBoxColumnTree1.Format = "";
			this.dataGridTextBoxColumnTree1.FormatInfo = null;
			this.dataGridTextBoxColumnTree1.HeaderText = "Serial Number";
			this.dataGridTextBoxColumnTree1.MappingName = "SerialNumber";
			this.dataGridTextBoxColumnTree1.NullText = "";
			this.dataGridTextBoxColumnTree1.Width = 90;
			// 
			// dataGridTextBoxColumnTree2
			// 
			this.dataGridTextBoxColumnTree2.Format = "";
			this.dataGridTextBoxColumnTree2.FormatInfo = null;
			this.dataGridTextBoxColumnTree2.HeaderText = "Accounting Status";
			this.dataGridTextBoxColumnTree2.MappingName = "AccountingStatus";
			this.dataGridTextBoxColumnTree2.NullText = "";
			this.dataGridTextBoxColumnTree2.ReadOnly = true;
			this.dataGridTextBoxColumnTree2.Width = 100;
			// 
			// dataGridTextBoxColumnTree3
			// 
			this.dataGridTextBoxColumnTree3.Format = "";
			this.dataGridTextBoxColumnTree3.FormatInfo = null;
			this.dataGridTextBoxColumnTree3.HeaderText = "Quantity";
			this.dataGridTextBoxColumnTree3.MappingName = "Quantity";
			this.dataGridTextBoxColumnTree3.NullText = "";
			this.dataGridTextBoxColumnTree3.Width = 60;
			// 
			// dataGridTextBoxColumnTree4
			// 
			this.dataGridTextBoxColumnTree4.Format = "";
			this.dataGridTextBoxColumnTree4.FormatInfo = null;
			this.dataGridTextBoxColumnTree4.HeaderText = "Measure";
			this.dataGridTextBoxColumnTree4.MappingName = "Measure";
			this.dataGridTextBoxColumnTree4.NullText = "";
			this.dataGridTextBoxColumnTree4.Width = 60;
			// 
			// dataGridTextBoxColumnTree5
			// 
			this.dataGridTextBoxColumnTree5.Format = "";
			this.dataGridTextBoxColumnTree5.FormatInfo = null;
			this.dataGridTextBoxColumnTree5.HeaderText = "Unit Cost";
			this.dataGridTextBoxColumnTree5.MappingName = "Unit_Cost";
			this.dataGridTextBoxColumnTree5.NullText = "";
			this.dataGridTextBoxColumnTree5.Width = 75;
			// 
			// dataGridTextBoxColumnTree6
			// 
			this.dataGridTextBoxColumnTree6.Format = "";
			this.dataGridTextBoxColumnTree6.FormatInfo = null;
			this.dataGridTextBoxColumnTree6.HeaderText = "Unit List Price";
			this.dataGridTextBoxColumnTree6.MappingName = "Unit_List_Price";
			this.dataGridTextBoxColumnTree6.NullText = "";
			this.dataGridTextBoxColumnTree6.Width = 75;
			// 
			// dataGridTextBoxColumnTree7
			// 
			this.dataGridTextBoxColumnTree7.Format = "";
			this.dataGridTextBoxColumnTree7.FormatInfo = null;
			this.dataGridTextBoxColumnTree7.HeaderText = "Unit Final Price";
			this.dataGridTextBoxColumnTree7.MappingName = "Unit_Final_Price";
			this.dataGridTextBoxColumnTree7.NullText = "";
			this.dataGridTextBoxColumnTree7.Width = 75;
			// 
			// dataGridTextBoxColumnTree8
			// 
			this.dataGridTextBoxColumnTree8.Format = "";
			this.dataGridTextBoxColumnTree8.FormatInfo = null;
			this.dataGridTextBoxColumnTree8.HeaderText = "Discount %";
			this.dataGridTextBoxColumnTree8.MappingName = "Discount";
			this.dataGridTextBoxColumnTree8.NullText = "";
			this.dataGridTextBoxColumnTree8.ReadOnly = true;
			this.dataGridTextBoxColumnTree8.Width = 50;
			// 
			// dataGridTextBoxColumnTree9
			// 
			this.dataGridTextBoxColumnTree9.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnTree9.Format = "c";
			this.dataGridTextBoxColumnTree9.FormatInfo = null;
			this.dataGridTextBoxColumnTree9.HeaderText = "Total Cost";
			this.dataGridTextBoxColumnTree9.MappingName = "Total_Cost";
			this.dataGridTextBoxColumnTree9.NullText = "";
			this.dataGridTextBoxColumnTree9.ReadOnly = true;
			this.dataGridTextBoxColumnTree9.Width = 75;
			// 
			// dataGridTextBoxColumnTree10
			// 
			this.dataGridTextBoxColumnTree10.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnTree10.Format = "c";
			this.dataGridTextBoxColumnTree10.FormatInfo = null;
			this.dataGridTextBoxColumnTree10.HeaderText = "Revenue";
			this.dataGridTextBoxColumnTree10.MappingName = "Total_Price";
			this.dataGridTextBoxColumnTree10.NullText = "";
			this.dataGridTextBoxColumnTree10.ReadOnly = true;
			this.dataGridTextBoxColumnTree10.Width = 75;
			// 
			// dataGridTextBoxColumnTree11
			// 
			this.dataGridTextBoxColumnTree11.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumnTree11.Format = "c";
			this.dataGridTextBoxColumnTree11.FormatInfo = null;
			this.dataGridTextBoxColumnTree11.HeaderText = "Contribution";
			this.dataGridTextBoxColumnTree11.MappingName = "Contribution";
			this.dataGridTextBoxColumnTree11.NullText = "";
			this.dataGridTextBoxColumnTree11.ReadOnly = true;
			this.dataGridTextBoxColumnTree11.Width = 75;
			// 
			// dataGridTextBoxColumnTree12
			// 
			this.dataGridTextBoxColumnTree12.Format = "d";
			this.dataGridTextBoxColumnTree12.FormatInfo = null;
			this.dataGridTextBoxColumnTree12.HeaderText = "Production Date";
			this.dataGridTextBoxColumnTree12.MappingName = "Production_Date";
			this.dataGridTextBoxColumnTree12.NullText = "";
			this.dataGridTextBoxColumnTree12.Width = 80;
			// 
			// dataGridTextBoxColumnTree13
			// 
			this.dataGridTextBoxColumnTree13.Format = "d";
			this.dataGridTextBoxColumnTree13.FormatInfo = null;
			this.dataGridTextBoxColumnTree13.HeaderText = "Ship Date";
			this.dataGridTextBoxColumnTree13.MappingName = "Ship_Date";
			this.dataGridTextBoxColumnTree13.NullText = "";
			this.dataGridTextBoxColumnTree13.Width = 80;
			// 
			// dataGridTextBoxColumnTree14
			// 
			this.dataGridTextBoxColumnTree14.Format = "";
			this.dataGridTextBoxColumnTree14.FormatInfo = null;
			this.dataGridTextBoxColumnTree14.HeaderText = "Warranty";
			this.dataGridTextBoxColumnTree14.MappingName = "Warranty";
			this.dataGridTextBoxColumnTree14.NullText = "";
			this.dataGridTextBoxColumnTree14.Width = 80;
			// 
			// dataGridTextBoxColumnTree15
			// 
			this.dataGridTextBoxColumnTree15.Format = "";
			this.dataGridTextBoxColumnTree15.FormatInfo = null;
			this.dataGridTextBoxColumnTree15.HeaderText = "Description";
			this.dataGridTextBoxColumnTree15.MappingName = "Description";
			this.dataGridTextBoxColumnTree15.NullText = "";
			this.dataGridTextBoxColumnTree15.Width = 200;
			// 
			// linkLabel_CustomTree
			// 
			this.linkLabel_CustomTree.Location = new System.Drawing.Point(276, 128);
			this.linkLabel_CustomTree.Name = "linkLabel_CustomTree";
			this.linkLabel_CustomTree.Size = new System.Drawing.Size(200, 16);
			this.linkLabel_CustomTree.TabIndex = 75;
			this.linkLabel_CustomTree.TabStop = true;
			this.linkLabel_CustomTree.Text = "Custom";
			this.linkLabel_CustomTree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CustomTree_LinkClicked);
			// 
			// button20
			// 
			this.button20.Location = new System.Drawing.Point(276, 152);
			this.button20.Name = "button20";
			this.button20.Size = new System.Drawing.Size(190, 23);
			this.button20.TabIndex = 76;
			this.button20.Text = "Delete Product and Children";
			this.button20.Click += new System.EventHandler(this.button20_Click);
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(276, 189);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(70, 16);
			this.label45.TabIndex = 77;
			this.label45.Text = "Copies (x)";
			// 
			// textBox_X
			// 
			this.textBox_X.Location = new System.Drawing.Point(350, 186);
			this.textBox_X.Name = "textBox_X";
			this.textBox_X.Size = new System.Drawing.Size(50, 20);
			this.textBox_X.TabIndex = 78;
			this.textBox_X.Text = "1";
			// 
			// button_Copy
			// 
			this.button_Copy.Location = new System.Drawing.Point(406, 184);
			this.button_Copy.Name = "button_Copy";
			this.button_Copy.Size = new System.Drawing.Size(220, 23);
			this.button_Copy.TabIndex = 79;
			this.button_Copy.Text = "Copy Product and Children x Times";
			this.button_Copy.Click += new System.EventHandler(this.button_Copy_Click);
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 8);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(200, 16);
			this.label30.TabIndex = 80;
			this.label30.Text = "Account";
			// 
			// comboBox_InteractionAccount
			// 
			this.comboBox_InteractionAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InteractionAccount.Location = new System.Drawing.Point(8, 26);
			this.comboBox_InteractionAccount.Name = "comboBox_InteractionAccount";
			this.comboBox_InteractionAccount.Size = new System.Drawing.Size(200, 21);
			this.comboBox_InteractionAccount.TabIndex = 81;
			this.comboBox_InteractionAccount.SelectedIndexChanged += new System.EventHandler(this.comboBox_InteractionAccount_SelectedIndexChanged);
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(216, 8);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(200, 16);
			this.label31.TabIndex = 82;
			this.label31.Text = "Contact";
			// 
			// comboBox_InteractionContact
			// 
			this.comboBox_InteractionContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InteractionContact.Location = new System.Drawing.Point(216, 26);
			this.comboBox_InteractionContact.Name = "comboBox_InteractionContact";
			this.comboBox_InteractionContact.Size = new System.Drawing.Size(200, 21);
			this.comboBox_InteractionContact.TabIndex = 83;
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(424, 8);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(200, 16);
			this.label32.TabIndex = 84;
			this.label32.Text = "Category";
			// 
			// comboBox_InteractionCategories
			// 
			this.comboBox_InteractionCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InteractionCategories.Location = new System.Drawing.Point(424, 26);
			this.comboBox_InteractionCategories.Name = "comboBox_InteractionCategories";
			this.comboBox_InteractionCategories.Size = new System.Drawing.Size(200, 21);
			this.comboBox_InteractionCategories.TabIndex = 85;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(8, 54);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(200, 16);
			this.label33.TabIndex = 86;
			this.label33.Text = "Interaction";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(8, 72);
			this.textBox4.Multiline = true;
			this.textBox4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(740, 48);
			this.textBox4.TabIndex = 87;
			this.textBox4.Text = "";
			// 
			// buttonAddInteraction
			// 
			this.buttonAddInteraction.Location = new System.Drawing.Point(768, 72);
			this.buttonAddInteraction.Name = "buttonAddInteraction";
			this.buttonAddInteraction.Size = new System.Drawing.Size(100, 23);
			this.buttonAddInteraction.TabIndex = 88;
			this.buttonAddInteraction.Text = "Add";
			this.buttonAddInteraction.Click += new System.EventHandler(this.button_AddInteraction);
			// 
			// buttonDeleteInteraction
			// 
			this.buttonDeleteInteraction.Location = new System.Drawing.Point(768, 100);
			this.buttonDeleteInteraction.Name = "buttonDeleteInteraction";
			this.buttonDeleteInteraction.Size = new System.Drawing.Size(100, 23);
			this.buttonDeleteInteraction.TabIndex = 89;
			this.buttonDeleteInteraction.Text = "Delete";
			this.buttonDeleteInteraction.Click += new System.EventHandler(this.button_DeleteInteraction);
			// 
			// prospectConversationDS1
			// 
			this.prospectConversationDS1.DataSetName = "ProspectConversationDS";
			// 
			// dataView1
			// 
			this.dataView1.AllowNew = false;
			this.dataView1.Sort = "Conversation_Date DESC";
			this.dataView1.Table = this.prospectConversationDS1.Conversations;
			// 
			// dataGrid3
			// 
			this.dataGrid3.CaptionVisible = false;
			this.dataGrid3.DataMember = "";
			this.dataGrid3.DataSource = this.dataView1;
			this.dataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid3.Location = new System.Drawing.Point(8, 130);
			this.dataGrid3.Name = "dataGrid3";
			this.dataGrid3.Size = new System.Drawing.Size(860, 428);
			this.dataGrid3.TabIndex = 90;
			this.dataGrid3.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle3});
			// 
			// dataGridTableStyle3
			// 
			this.dataGridTableStyle3.DataGrid = this.dataGrid3;
			this.dataGridTableStyle3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumnInt1,
				this.dataGridTextBoxColumnInt2,
				this.dataGridTextBoxColumnInt3,
				this.dataGridTextBoxColumnInt4,
				this.dataGridTextBoxColumnInt5,
				this.dataGridTextBoxColumnInt6});
			this.dataGridTableStyle3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle3.MappingName = "Conversations";
			// 
			// dataGridTextBoxColumnInt1
			// 
			this.dataGridTextBoxColumnInt1.Format = "g";
			this.dataGridTextBoxColumnInt1.FormatInfo = null;
			this.dataGridTextBoxColumnInt1.HeaderText = "Date";
			this.dataGridTextBoxColumnInt1.MappingName = "Conversation_Date";
			this.dataGridTextBoxColumnInt1.NullText = "";
			this.dataGridTextBoxColumnInt1.Width = 120;
			// 
			// dataGridTextBoxColumnInt2
			// 
			this.dataGridTextBoxColumnInt2.Format = "";
			this.dataGridTextBoxColumnInt2.FormatInfo = null;
			this.dataGridTextBoxColumnInt2.HeaderText = "User";
			this.dataGridTextBoxColumnInt2.MappingName = "User_Name";
			this.dataGridTextBoxColumnInt2.NullText = "";
			this.dataGridTextBoxColumnInt2.ReadOnly = true;
			this.dataGridTextBoxColumnInt2.Width = 100;
			// 
			// dataGridTextBoxColumnInt3
			// 
			this.dataGridTextBoxColumnInt3.Format = "";
			this.dataGridTextBoxColumnInt3.FormatInfo = null;
			this.dataGridTextBoxColumnInt3.HeaderText = "Category";
			this.dataGridTextBoxColumnInt3.MappingName = "CategoryName";
			this.dataGridTextBoxColumnInt3.NullText = "";
			this.dataGridTextBoxColumnInt3.ReadOnly = true;
			this.dataGridTextBoxColumnInt3.Width = 100;
			// 
			// dataGridTextBoxColumnInt4
			// 
			this.dataGridTextBoxColumnInt4.Format = "";
			this.dataGridTextBoxColumnInt4.FormatInfo = null;
			this.dataGridTextBoxColumnInt4.HeaderText = "Interaction";
			this.dataGridTextBoxColumnInt4.MappingName = "Conversation";
			this.dataGridTextBoxColumnInt4.NullText = "";
			this.dataGridTextBoxColumnInt4.Width = 300;
			// 
			// dataGridTextBoxColumnInt5
			// 
			this.dataGridTextBoxColumnInt5.Format = "";
			this.dataGridTextBoxColumnInt5.FormatInfo = null;
			this.dataGridTextBoxColumnInt5.HeaderText = "Contact";
			this.dataGridTextBoxColumnInt5.MappingName = "Contact";
			this.dataGridTextBoxColumnInt5.NullText = "";
			this.dataGridTextBoxColumnInt5.ReadOnly = true;
			this.dataGridTextBoxColumnInt5.Width = 120;
			// 
			// dataGridTextBoxColumnInt6
			// 
			this.dataGridTextBoxColumnInt6.Format = "";
			this.dataGridTextBoxColumnInt6.FormatInfo = null;
			this.dataGridTextBoxColumnInt6.HeaderText = "Account";
			this.dataGridTextBoxColumnInt6.MappingName = "Account";
			this.dataGridTextBoxColumnInt6.NullText = "";
			this.dataGridTextBoxColumnInt6.ReadOnly = true;
			this.dataGridTextBoxColumnInt6.Width = 120;
			// 
			// label_Account
			// 
			this.label_Account.Location = new System.Drawing.Point(8, 8);
			this.label_Account.Name = "label_Account";
			this.label_Account.Size = new System.Drawing.Size(200, 16);
			this.label_Account.TabIndex = 91;
			this.label_Account.Text = "Account";
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Account.Location = new System.Drawing.Point(8, 26);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(200, 21);
			this.comboBox_Account.TabIndex = 92;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(8, 54);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(200, 16);
			this.label29.TabIndex = 93;
			this.label29.Text = "Assign To";
			// 
			// listBox_Tasks
			// 
			this.listBox_Tasks.Location = new System.Drawing.Point(8, 72);
			this.listBox_Tasks.Name = "listBox_Tasks";
			this.listBox_Tasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox_Tasks.Size = new System.Drawing.Size(200, 95);
			this.listBox_Tasks.TabIndex = 94;
			// 
			// monthCalendarTasks
			// 
			this.monthCalendarTasks.Location = new System.Drawing.Point(216, 8);
			this.monthCalendarTasks.MaxSelectionCount = 1;
			this.monthCalendarTasks.Name = "monthCalendarTasks";
			this.monthCalendarTasks.TabIndex = 95;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(460, 8);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(200, 16);
			this.label34.TabIndex = 96;
			this.label34.Text = "Account";
			// 
			// comboBox_TaskAccount
			// 
			this.comboBox_TaskAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TaskAccount.Location = new System.Drawing.Point(460, 26);
			this.comboBox_TaskAccount.Name = "comboBox_TaskAccount";
			this.comboBox_TaskAccount.Size = new System.Drawing.Size(200, 21);
			this.comboBox_TaskAccount.TabIndex = 97;
			this.comboBox_TaskAccount.SelectedIndexChanged += new System.EventHandler(this.comboBox_TaskAccount_SelectedIndexChanged);
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(668, 8);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(200, 16);
			this.label35.TabIndex = 98;
			this.label35.Text = "Contact";
			// 
			// comboBox_TaskContact
			// 
			this.comboBox_TaskContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TaskContact.Location = new System.Drawing.Point(668, 26);
			this.comboBox_TaskContact.Name = "comboBox_TaskContact";
			this.comboBox_TaskContact.Size = new System.Drawing.Size(200, 21);
			this.comboBox_TaskContact.TabIndex = 99;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(460, 54);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(200, 16);
			this.label36.TabIndex = 100;
			this.label36.Text = "Task";
			// 
			// textBox_NewTask
			// 
			this.textBox_NewTask.Location = new System.Drawing.Point(460, 72);
			this.textBox_NewTask.Multiline = true;
			this.textBox_NewTask.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_NewTask.Name = "textBox_NewTask";
			this.textBox_NewTask.Size = new System.Drawing.Size(300, 64);
			this.textBox_NewTask.TabIndex = 101;
			this.textBox_NewTask.Text = "";
			// 
			// checkBox_SendEmail
			// 
			this.checkBox_SendEmail.Location = new System.Drawing.Point(460, 144);
			this.checkBox_SendEmail.Name = "checkBox_SendEmail";
			this.checkBox_SendEmail.Size = new System.Drawing.Size(200, 20);
			this.checkBox_SendEmail.TabIndex = 102;
			this.checkBox_SendEmail.Text = "Send E-mail";
			// 
			// buttonAddTask
			// 
			this.buttonAddTask.Location = new System.Drawing.Point(768, 72);
			this.buttonAddTask.Name = "buttonAddTask";
			this.buttonAddTask.Size = new System.Drawing.Size(100, 23);
			this.buttonAddTask.TabIndex = 103;
			this.buttonAddTask.Text = "Add";
			this.buttonAddTask.Click += new System.EventHandler(this.buttonAddTask_Click);
			// 
			// buttonDeleteTask
			// 
			this.buttonDeleteTask.Location = new System.Drawing.Point(768, 100);
			this.buttonDeleteTask.Name = "buttonDeleteTask";
			this.buttonDeleteTask.Size = new System.Drawing.Size(100, 23);
			this.buttonDeleteTask.TabIndex = 104;
			this.buttonDeleteTask.Text = "Delete";
			this.buttonDeleteTask.Click += new System.EventHandler(this.buttonDeleteTask_Click);
			// 
			// tasksDS1
			// 
			this.tasksDS1.DataSetName = "TasksDS";
			// 
			// dataViewTasks
			// 
			this.dataViewTasks.AllowNew = false;
			this.dataViewTasks.Sort = "Date DESC";
			this.dataViewTasks.Table = this.tasksDS1.Tasks;
			// 
			// dataGrid_Tasks
			// 
			this.dataGrid_Tasks.CaptionVisible = false;
			this.dataGrid_Tasks.DataMember = "";
			this.dataGrid_Tasks.DataSource = this.dataViewTasks;
			this.dataGrid_Tasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Tasks.Location = new System.Drawing.Point(8, 180);
			this.dataGrid_Tasks.Name = "dataGrid_Tasks";
			this.dataGrid_Tasks.Size = new System.Drawing.Size(860, 378);
			this.dataGrid_Tasks.TabIndex = 105;
			this.dataGrid_Tasks.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleTasks});
			this.dataGrid_Tasks.DoubleClick += new System.EventHandler(this.dataGrid_Tasks_DoubleClick);
			// 
			// dataGridTableStyleTasks
			// 
			this.dataGridTableStyleTasks.DataGrid = this.dataGrid_Tasks;
			this.dataGridTableStyleTasks.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnTask1,
				this.dataGridColumnTask2,
				this.dataGridColumnTask3,
				this.dataGridColumnTask4,
				this.dataGridColumnTask5,
				this.dataGridColumnTask6,
				this.dataGridColumnTask7,
				this.dataGridColumnTask8});
			this.dataGridTableStyleTasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleTasks.MappingName = "Tasks";
			// 
			// dataGridColumnTask1
			// 
			this.dataGridColumnTask1.AllowNull = false;
			this.dataGridColumnTask1.HeaderText = "Completed";
			this.dataGridColumnTask1.MappingName = "Completed";
			this.dataGridColumnTask1.ReadOnly = true;
			this.dataGridColumnTask1.Width = 65;
			// 
			// dataGridColumnTask2
			// 
			this.dataGridColumnTask2.Format = "d";
			this.dataGridColumnTask2.FormatInfo = null;
			this.dataGridColumnTask2.HeaderText = "Date";
			this.dataGridColumnTask2.MappingName = "Date";
			this.dataGridColumnTask2.NullText = "";
			this.dataGridColumnTask2.Width = 80;
			// 
			// dataGridColumnTask3
			// 
			this.dataGridColumnTask3.Format = "";
			this.dataGridColumnTask3.FormatInfo = null;
			this.dataGridColumnTask3.HeaderText = "Task";
			this.dataGridColumnTask3.MappingName = "Description";
			this.dataGridColumnTask3.NullText = "";
			this.dataGridColumnTask3.Width = 260;
			// 
			// dataGridColumnTask4
			// 
			this.dataGridColumnTask4.Format = "";
			this.dataGridColumnTask4.FormatInfo = null;
			this.dataGridColumnTask4.HeaderText = "User";
			this.dataGridColumnTask4.MappingName = "UserName";
			this.dataGridColumnTask4.NullText = "";
			this.dataGridColumnTask4.ReadOnly = true;
			this.dataGridColumnTask4.Width = 100;
			// 
			// dataGridColumnTask5
			// 
			this.dataGridColumnTask5.Format = "";
			this.dataGridColumnTask5.FormatInfo = null;
			this.dataGridColumnTask5.HeaderText = "Sender";
			this.dataGridColumnTask5.MappingName = "Sender";
			this.dataGridColumnTask5.NullText = "";
			this.dataGridColumnTask5.ReadOnly = true;
			this.dataGridColumnTask5.Width = 100;
			// 
			// dataGridColumnTask6
			// 
			this.dataGridColumnTask6.AllowNull = false;
			this.dataGridColumnTask6.HeaderText = "Send E-mail";
			this.dataGridColumnTask6.MappingName = "SendEmail";
			this.dataGridColumnTask6.Width = 70;
			// 
			// dataGridColumnTask7
			// 
			this.dataGridColumnTask7.Format = "";
			this.dataGridColumnTask7.FormatInfo = null;
			this.dataGridColumnTask7.HeaderText = "Contact";
			this.dataGridColumnTask7.MappingName = "Contact";
			this.dataGridColumnTask7.NullText = "";
			this.dataGridColumnTask7.ReadOnly = true;
			this.dataGridColumnTask7.Width = 120;
			// 
			// dataGridColumnTask8
			// 
			this.dataGridColumnTask8.Format = "";
			this.dataGridColumnTask8.FormatInfo = null;
			this.dataGridColumnTask8.HeaderText = "Account";
			this.dataGridColumnTask8.MappingName = "Account";
			this.dataGridColumnTask8.NullText = "";
			this.dataGridColumnTask8.ReadOnly = true;
			this.dataGridColumnTask8.Width = 120;
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(8, 8);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(200, 16);
			this.label38.TabIndex = 106;
			this.label38.Text = "Show";
			// 
			// comboBox15
			// 
			this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox15.Location = new System.Drawing.Point(8, 26);
			this.comboBox15.Name = "comboBox15";
			this.comboBox15.Size = new System.Drawing.Size(200, 21);
			this.comboBox15.TabIndex = 107;
			this.comboBox15.SelectedIndexChanged += new System.EventHandler(this.comboBox15_SelectedIndexChanged);
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(216, 8);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(200, 16);
			this.label39.TabIndex = 108;
			this.label39.Text = "User (new appointments)";
			// 
			// comboBox16
			// 
			this.comboBox16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox16.Location = new System.Drawing.Point(216, 26);
			this.comboBox16.Name = "comboBox16";
			this.comboBox16.Size = new System.Drawing.Size(200, 21);
			this.comboBox16.TabIndex = 109;
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(424, 8);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(200, 16);
			this.label40.TabIndex = 110;
			this.label40.Text = "Account";
			// 
			// comboBox_CalendarAccount
			// 
			this.comboBox_CalendarAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CalendarAccount.Location = new System.Drawing.Point(424, 26);
			this.comboBox_CalendarAccount.Name = "comboBox_CalendarAccount";
			this.comboBox_CalendarAccount.Size = new System.Drawing.Size(200, 21);
			this.comboBox_CalendarAccount.TabIndex = 111;
			this.comboBox_CalendarAccount.SelectedIndexChanged += new System.EventHandler(this.comboBox_CalendarAccount_SelectedIndexChanged);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(632, 8);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(200, 16);
			this.label41.TabIndex = 112;
			this.label41.Text = "Contact";
			// 
			// comboBox_CalendarContact
			// 
			this.comboBox_CalendarContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CalendarContact.Location = new System.Drawing.Point(632, 26);
			this.comboBox_CalendarContact.Name = "comboBox_CalendarContact";
			this.comboBox_CalendarContact.Size = new System.Drawing.Size(200, 21);
			this.comboBox_CalendarContact.TabIndex = 113;
			// 
			// buttonAddCalendar
			// 
			this.buttonAddCalendar.Location = new System.Drawing.Point(8, 56);
			this.buttonAddCalendar.Name = "buttonAddCalendar";
			this.buttonAddCalendar.Size = new System.Drawing.Size(100, 23);
			this.buttonAddCalendar.TabIndex = 114;
			this.buttonAddCalendar.Text = "Add...";
			this.buttonAddCalendar.Click += new System.EventHandler(this.button_AddCalendar);
			// 
			// buttonEditCalendar
			// 
			this.buttonEditCalendar.Location = new System.Drawing.Point(114, 56);
			this.buttonEditCalendar.Name = "buttonEditCalendar";
			this.buttonEditCalendar.Size = new System.Drawing.Size(100, 23);
			this.buttonEditCalendar.TabIndex = 115;
			this.buttonEditCalendar.Text = "Edit...";
			this.buttonEditCalendar.Click += new System.EventHandler(this.button_EditCalendar);
			// 
			// buttonDeleteCalendar
			// 
			this.buttonDeleteCalendar.Location = new System.Drawing.Point(220, 56);
			this.buttonDeleteCalendar.Name = "buttonDeleteCalendar";
			this.buttonDeleteCalendar.Size = new System.Drawing.Size(100, 23);
			this.buttonDeleteCalendar.TabIndex = 116;
			this.buttonDeleteCalendar.Text = "Delete";
			this.buttonDeleteCalendar.Click += new System.EventHandler(this.button_DeleteCalendar);
			// 
			// calendarDS1
			// 
			this.calendarDS1.DataSetName = "CalendarDS";
			// 
			// dataView2
			// 
			this.dataView2.AllowNew = false;
			this.dataView2.Sort = "Start_Time";
			this.dataView2.Table = this.calendarDS1.Calendar;
			// 
			// dataGrid4
			// 
			this.dataGrid4.CaptionVisible = false;
			this.dataGrid4.DataMember = "";
			this.dataGrid4.DataSource = this.dataView2;
			this.dataGrid4.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid4.Location = new System.Drawing.Point(8, 88);
			this.dataGrid4.Name = "dataGrid4";
			this.dataGrid4.ReadOnly = true;
			this.dataGrid4.Size = new System.Drawing.Size(860, 470);
			this.dataGrid4.TabIndex = 117;
			this.dataGrid4.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle4});
			this.dataGrid4.DoubleClick += new System.EventHandler(this.dataGrid4_DoubleClick);
			this.dataGrid4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid4_MouseDown);
			// 
			// dataGridTableStyle4
			// 
			this.dataGridTableStyle4.DataGrid = this.dataGrid4;
			this.dataGridTableStyle4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnCal1,
				this.dataGridColumnCal2,
				this.dataGridColumnCal3,
				this.dataGridColumnCal4,
				this.dataGridColumnCal5,
				this.dataGridColumnCal6,
				this.dataGridColumnCal7,
				this.dataGridColumnCal8});
			this.dataGridTableStyle4.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle4.MappingName = "Calendar";
			// 
			// dataGridColumnCal1
			// 
			this.dataGridColumnCal1.Format = "g";
			this.dataGridColumnCal1.FormatInfo = null;
			this.dataGridColumnCal1.HeaderText = "Start";
			this.dataGridColumnCal1.MappingName = "Start_Time";
			this.dataGridColumnCal1.NullText = "";
			this.dataGridColumnCal1.Width = 120;
			// 
			// dataGridColumnCal2
			// 
			this.dataGridColumnCal2.Format = "";
			this.dataGridColumnCal2.FormatInfo = null;
			this.dataGridColumnCal2.HeaderText = "Duration";
			this.dataGridColumnCal2.MappingName = "Duration";
			this.dataGridColumnCal2.NullText = "";
			this.dataGridColumnCal2.Width = 120;
			// 
			// dataGridColumnCal3
			// 
			this.dataGridColumnCal3.Format = "";
			this.dataGridColumnCal3.FormatInfo = null;
			this.dataGridColumnCal3.HeaderText = "Subject";
			this.dataGridColumnCal3.MappingName = "Subject";
			this.dataGridColumnCal3.NullText = "";
			this.dataGridColumnCal3.Width = 200;
			// 
			// dataGridColumnCal4
			// 
			this.dataGridColumnCal4.Format = "";
			this.dataGridColumnCal4.FormatInfo = null;
			this.dataGridColumnCal4.HeaderText = "Location";
			this.dataGridColumnCal4.MappingName = "Location";
			this.dataGridColumnCal4.NullText = "";
			this.dataGridColumnCal4.Width = 120;
			// 
			// dataGridColumnCal5
			// 
			this.dataGridColumnCal5.AllowNull = false;
			this.dataGridColumnCal5.HeaderText = "All Day";
			this.dataGridColumnCal5.MappingName = "AllDayEvent";
			this.dataGridColumnCal5.Width = 50;
			// 
			// dataGridColumnCal6
			// 
			this.dataGridColumnCal6.Format = "";
			this.dataGridColumnCal6.FormatInfo = null;
			this.dataGridColumnCal6.HeaderText = "User";
			this.dataGridColumnCal6.MappingName = "User";
			this.dataGridColumnCal6.NullText = "";
			this.dataGridColumnCal6.Width = 100;
			// 
			// dataGridColumnCal7
			// 
			this.dataGridColumnCal7.Format = "";
			this.dataGridColumnCal7.FormatInfo = null;
			this.dataGridColumnCal7.HeaderText = "Contact";
			this.dataGridColumnCal7.MappingName = "Contact";
			this.dataGridColumnCal7.NullText = "";
			this.dataGridColumnCal7.Width = 120;
			// 
			// dataGridColumnCal8
			// 
			this.dataGridColumnCal8.Format = "";
			this.dataGridColumnCal8.FormatInfo = null;
			this.dataGridColumnCal8.HeaderText = "Account";
			this.dataGridColumnCal8.MappingName = "Account";
			this.dataGridColumnCal8.NullText = "";
			this.dataGridColumnCal8.Width = 120;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 8);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(200, 16);
			this.label26.TabIndex = 118;
			this.label26.Text = "Show Category";
			// 
			// comboBox13
			// 
			this.comboBox13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox13.Location = new System.Drawing.Point(8, 26);
			this.comboBox13.Name = "comboBox13";
			this.comboBox13.Size = new System.Drawing.Size(200, 21);
			this.comboBox13.TabIndex = 119;
			this.comboBox13.SelectedIndexChanged += new System.EventHandler(this.comboBox13_SelectedIndexChanged);
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(216, 8);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(200, 16);
			this.label37.TabIndex = 120;
			this.label37.Text = "Category of New Attachment";
			// 
			// comboBox14
			// 
			this.comboBox14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox14.Location = new System.Drawing.Point(216, 26);
			this.comboBox14.Name = "comboBox14";
			this.comboBox14.Size = new System.Drawing.Size(200, 21);
			this.comboBox14.TabIndex = 121;
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(424, 24);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(100, 23);
			this.button12.TabIndex = 122;
			this.button12.Text = "Attach File...";
			this.button12.Click += new System.EventHandler(this.button_Attach);
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(530, 24);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(100, 23);
			this.button13.TabIndex = 123;
			this.button13.Text = "Delete";
			this.button13.Click += new System.EventHandler(this.button_DeleteAttachment);
			// 
			// linkLabel4
			// 
			this.linkLabel4.Location = new System.Drawing.Point(640, 28);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(100, 16);
			this.linkLabel4.TabIndex = 124;
			this.linkLabel4.TabStop = true;
			this.linkLabel4.Text = "Save / Open";
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Download);
			// 
			// label_AttachmentStats
			// 
			this.label_AttachmentStats.Location = new System.Drawing.Point(8, 56);
			this.label_AttachmentStats.Name = "label_AttachmentStats";
			this.label_AttachmentStats.Size = new System.Drawing.Size(860, 16);
			this.label_AttachmentStats.TabIndex = 125;
			this.label_AttachmentStats.Text = "";
			this.label_AttachmentStats.ForeColor = System.Drawing.Color.Gray;
			// 
			// attachmentsDS1
			// 
			this.attachmentsDS1.DataSetName = "AttachmentsDS";
			// 
			// dataView3
			// 
			this.dataView3.AllowNew = false;
			this.dataView3.Sort = "FileName";
			this.dataView3.Table = this.attachmentsDS1.Attachments;
			// 
			// dataGrid7
			// 
			this.dataGrid7.CaptionVisible = false;
			this.dataGrid7.DataMember = "";
			this.dataGrid7.DataSource = this.dataView3;
			this.dataGrid7.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid7.Location = new System.Drawing.Point(8, 78);
			this.dataGrid7.Name = "dataGrid7";
			this.dataGrid7.ReadOnly = true;
			this.dataGrid7.Size = new System.Drawing.Size(860, 480);
			this.dataGrid7.TabIndex = 126;
			this.dataGrid7.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle7});
			this.dataGrid7.DoubleClick += new System.EventHandler(this.dataGrid7_DoubleClick);
			this.dataGrid7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid7_MouseDown);
			// 
			// dataGridTableStyle7
			// 
			this.dataGridTableStyle7.DataGrid = this.dataGrid7;
			this.dataGridTableStyle7.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnAtt1,
				this.dataGridColumnAtt2,
				this.dataGridColumnAtt3,
				this.dataGridColumnAtt4,
				this.dataGridColumnAtt5});
			this.dataGridTableStyle7.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle7.MappingName = "Attachments";
			// 
			// dataGridColumnAtt1
			// 
			this.dataGridColumnAtt1.Format = "";
			this.dataGridColumnAtt1.FormatInfo = null;
			this.dataGridColumnAtt1.HeaderText = "File Name";
			this.dataGridColumnAtt1.MappingName = "FileName";
			this.dataGridColumnAtt1.NullText = "";
			this.dataGridColumnAtt1.Width = 220;
			// 
			// dataGridColumnAtt2
			// 
			this.dataGridColumnAtt2.Format = "g";
			this.dataGridColumnAtt2.FormatInfo = null;
			this.dataGridColumnAtt2.HeaderText = "Date";
			this.dataGridColumnAtt2.MappingName = "FileDate";
			this.dataGridColumnAtt2.NullText = "";
			this.dataGridColumnAtt2.Width = 120;
			// 
			// dataGridColumnAtt3
			// 
			this.dataGridColumnAtt3.Format = "";
			this.dataGridColumnAtt3.FormatInfo = null;
			this.dataGridColumnAtt3.HeaderText = "Size";
			this.dataGridColumnAtt3.MappingName = "FileSize";
			this.dataGridColumnAtt3.NullText = "";
			this.dataGridColumnAtt3.Width = 100;
			// 
			// dataGridColumnAtt4
			// 
			this.dataGridColumnAtt4.Format = "";
			this.dataGridColumnAtt4.FormatInfo = null;
			this.dataGridColumnAtt4.HeaderText = "Size on Server";
			this.dataGridColumnAtt4.MappingName = "ZipFileSize";
			this.dataGridColumnAtt4.NullText = "";
			this.dataGridColumnAtt4.Width = 100;
			// 
			// dataGridColumnAtt5
			// 
			this.dataGridColumnAtt5.Format = "";
			this.dataGridColumnAtt5.FormatInfo = null;
			this.dataGridColumnAtt5.HeaderText = "Category";
			this.dataGridColumnAtt5.MappingName = "Category";
			this.dataGridColumnAtt5.NullText = "";
			this.dataGridColumnAtt5.Width = 120;
			// 
			// openFileDialog1
			// 
			// 
			// saveFileDialog1
			// 
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(8, 8);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(200, 16);
			this.label42.TabIndex = 127;
			this.label42.Text = "Category";
			// 
			// comboBoxEmailCategory
			// 
			this.comboBoxEmailCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEmailCategory.Location = new System.Drawing.Point(8, 26);
			this.comboBoxEmailCategory.Name = "comboBoxEmailCategory";
			this.comboBoxEmailCategory.Size = new System.Drawing.Size(200, 21);
			this.comboBoxEmailCategory.TabIndex = 128;
			this.comboBoxEmailCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmailCategory_SelectedIndexChanged);
			// 
			// linkLabel6
			// 
			this.linkLabel6.Location = new System.Drawing.Point(224, 30);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(60, 16);
			this.linkLabel6.TabIndex = 129;
			this.linkLabel6.TabStop = true;
			this.linkLabel6.Text = "Open";
			this.linkLabel6.Click += new System.EventHandler(this.linkLabel6_Click);
			// 
			// button16
			// 
			this.button16.Location = new System.Drawing.Point(300, 24);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(100, 23);
			this.button16.TabIndex = 130;
			this.button16.Text = "Delete";
			this.button16.Click += new System.EventHandler(this.button16_Click);
			// 
			// companyPageEmails1
			// 
			this.companyPageEmails1.DataSetName = "CompanyPageEmails";
			// 
			// dataViewEmails
			// 
			this.dataViewEmails.AllowNew = false;
			this.dataViewEmails.Sort = "Received DESC";
			this.dataViewEmails.Table = this.companyPageEmails1.Email;
			// 
			// dataGridEmails
			// 
			this.dataGridEmails.CaptionVisible = false;
			this.dataGridEmails.DataMember = "";
			this.dataGridEmails.DataSource = this.dataViewEmails;
			this.dataGridEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridEmails.Location = new System.Drawing.Point(8, 56);
			this.dataGridEmails.Name = "dataGridEmails";
			this.dataGridEmails.ReadOnly = true;
			this.dataGridEmails.Size = new System.Drawing.Size(860, 502);
			this.dataGridEmails.TabIndex = 131;
			this.dataGridEmails.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleEmails});
			this.dataGridEmails.DoubleClick += new System.EventHandler(this.dataGridEmails_DoubleClick);
			this.dataGridEmails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridEmails_MouseDown);
			// 
			// dataGridTableStyleEmails
			// 
			this.dataGridTableStyleEmails.DataGrid = this.dataGridEmails;
			this.dataGridTableStyleEmails.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnEmail1,
				this.dataGridColumnEmail2,
				this.dataGridColumnEmail3,
				this.dataGridColumnEmail4,
				this.dataGridColumnEmail5,
				this.dataGridColumnEmail6,
				this.dataGridColumnEmail7});
			this.dataGridTableStyleEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleEmails.MappingName = "Email";
			// 
			// dataGridColumnEmail1
			// 
			this.dataGridColumnEmail1.Format = "g";
			this.dataGridColumnEmail1.FormatInfo = null;
			this.dataGridColumnEmail1.HeaderText = "Received";
			this.dataGridColumnEmail1.MappingName = "Received";
			this.dataGridColumnEmail1.NullText = "";
			this.dataGridColumnEmail1.Width = 120;
			// 
			// dataGridColumnEmail2
			// 
			this.dataGridColumnEmail2.Format = "";
			this.dataGridColumnEmail2.FormatInfo = null;
			this.dataGridColumnEmail2.HeaderText = "Subject";
			this.dataGridColumnEmail2.MappingName = "Subject";
			this.dataGridColumnEmail2.NullText = "";
			this.dataGridColumnEmail2.Width = 220;
			// 
			// dataGridColumnEmail3
			// 
			this.dataGridColumnEmail3.Format = "";
			this.dataGridColumnEmail3.FormatInfo = null;
			this.dataGridColumnEmail3.HeaderText = "Sender";
			this.dataGridColumnEmail3.MappingName = "Sender";
			this.dataGridColumnEmail3.NullText = "";
			this.dataGridColumnEmail3.Width = 140;
			// 
			// dataGridColumnEmail4
			// 
			this.dataGridColumnEmail4.Format = "";
			this.dataGridColumnEmail4.FormatInfo = null;
			this.dataGridColumnEmail4.HeaderText = "Recipient";
			this.dataGridColumnEmail4.MappingName = "Recipient";
			this.dataGridColumnEmail4.NullText = "";
			this.dataGridColumnEmail4.Width = 140;
			// 
			// dataGridColumnEmail5
			// 
			this.dataGridColumnEmail5.Format = "";
			this.dataGridColumnEmail5.FormatInfo = null;
			this.dataGridColumnEmail5.HeaderText = "Size";
			this.dataGridColumnEmail5.MappingName = "Size";
			this.dataGridColumnEmail5.NullText = "";
			this.dataGridColumnEmail5.Width = 80;
			// 
			// dataGridColumnEmail6
			// 
			this.dataGridColumnEmail6.Format = "";
			this.dataGridColumnEmail6.FormatInfo = null;
			this.dataGridColumnEmail6.HeaderText = "Category";
			this.dataGridColumnEmail6.MappingName = "Category";
			this.dataGridColumnEmail6.NullText = "";
			this.dataGridColumnEmail6.Width = 100;
			// 
			// dataGridColumnEmail7
			// 
			this.dataGridColumnEmail7.Format = "";
			this.dataGridColumnEmail7.FormatInfo = null;
			this.dataGridColumnEmail7.HeaderText = "Contact";
			this.dataGridColumnEmail7.MappingName = "Contact";
			this.dataGridColumnEmail7.NullText = "";
			this.dataGridColumnEmail7.Width = 120;
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(8, 8);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(200, 16);
			this.label46.TabIndex = 132;
			this.label46.Text = "Products";
			// 
			// dataSetForecast
			// 
			this.dataSetForecast.DataSetName = "ForecastDS";
			this.dataSetForecast.Locale = new System.Globalization.CultureInfo("en-US");
			this.dataSetForecast.Tables.AddRange(new System.Data.DataTable[] {
				this.dataTableForecastSummary,
				this.dataTableForecastDetails});
			// 
			// dataTableForecastSummary
			// 
			this.dataTableForecastSummary.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumnFS1,
				this.dataColumnFS2,
				this.dataColumnFS3,
				this.dataColumnFS4,
				this.dataColumnFS5,
				this.dataColumnFS6,
				this.dataColumnFS7});
			this.dataTableForecastSummary.TableName = "ForecastSummary";
			// 
			// dataTableForecastDetails
			// 
			this.dataTableForecastDetails.Columns.AddRange(new System.Data.DataColumn[] {
				this.dataColumnFD1,
				this.dataColumnFD2,
				this.dataColumnFD3,
				this.dataColumnFD4,
				this.dataColumnFD5,
				this.dataColumnFD6,
				this.dataColumnFD7});
			this.dataTableForecastDetails.TableName = "ForecastDetails";
			// 
			// dataColumnFS1
			// 
			this.dataColumnFS1.ColumnName = "ProductID";
			this.dataColumnFS1.DataType = typeof(long);
			// 
			// dataColumnFS2
			// 
			this.dataColumnFS2.ColumnName = "Vendor";
			this.dataColumnFS2.DataType = typeof(string);
			// 
			// dataColumnFS3
			// 
			this.dataColumnFS3.ColumnName = "SKU";
			this.dataColumnFS3.DataType = typeof(string);
			// 
			// dataColumnFS4
			// 
			this.dataColumnFS4.ColumnName = "Quantity";
			this.dataColumnFS4.DataType = typeof(decimal);
			// 
			// dataColumnFS5
			// 
			this.dataColumnFS5.ColumnName = "Revenue";
			this.dataColumnFS5.DataType = typeof(decimal);
			// 
			// dataColumnFS6
			// 
			this.dataColumnFS6.ColumnName = "DaysLeadTime";
			this.dataColumnFS6.DataType = typeof(int);
			// 
			// dataColumnFS7
			// 
			this.dataColumnFS7.ColumnName = "Description";
			this.dataColumnFS7.DataType = typeof(string);
			// 
			// dataColumnFD1
			// 
			this.dataColumnFD1.ColumnName = "ID";
			this.dataColumnFD1.DataType = typeof(long);
			// 
			// dataColumnFD2
			// 
			this.dataColumnFD2.ColumnName = "Quantity";
			this.dataColumnFD2.DataType = typeof(decimal);
			// 
			// dataColumnFD3
			// 
			this.dataColumnFD3.ColumnName = "Revenue";
			this.dataColumnFD3.DataType = typeof(decimal);
			// 
			// dataColumnFD4
			// 
			this.dataColumnFD4.ColumnName = "ProductionDate";
			this.dataColumnFD4.DataType = typeof(System.DateTime);
			// 
			// dataColumnFD5
			// 
			this.dataColumnFD5.ColumnName = "ShipDate";
			this.dataColumnFD5.DataType = typeof(System.DateTime);
			// 
			// dataColumnFD6
			// 
			this.dataColumnFD6.ColumnName = "ShipDateCalculated";
			this.dataColumnFD6.DataType = typeof(System.DateTime);
			// 
			// dataColumnFD7
			// 
			this.dataColumnFD7.ColumnName = "AccountingStatusNum";
			this.dataColumnFD7.DataType = typeof(int);
			// 
			// dataViewForecastSummary
			// 
			this.dataViewForecastSummary.AllowNew = false;
			this.dataViewForecastSummary.Sort = "SKU";
			this.dataViewForecastSummary.Table = this.dataTableForecastSummary;
			// 
			// dataViewForecastDetails
			// 
			this.dataViewForecastDetails.AllowDelete = false;
			this.dataViewForecastDetails.AllowNew = false;
			this.dataViewForecastDetails.Sort = "ShipDate";
			this.dataViewForecastDetails.Table = this.dataTableForecastDetails;
			// 
			// dataGrid6
			// 
			this.dataGrid6.CaptionVisible = false;
			this.dataGrid6.DataMember = "";
			this.dataGrid6.DataSource = this.dataViewForecastSummary;
			this.dataGrid6.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid6.Location = new System.Drawing.Point(8, 26);
			this.dataGrid6.Name = "dataGrid6";
			this.dataGrid6.ReadOnly = true;
			this.dataGrid6.Size = new System.Drawing.Size(860, 160);
			this.dataGrid6.TabIndex = 133;
			this.dataGrid6.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle6});
			this.dataGrid6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid6.CurrentCellChanged += new System.EventHandler(this.dataGrid6_CurrentCellChanged);
			// 
			// dataGridTableStyle6
			// 
			this.dataGridTableStyle6.DataGrid = this.dataGrid6;
			this.dataGridTableStyle6.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnFS1,
				this.dataGridColumnFS2,
				this.dataGridColumnFS3,
				this.dataGridColumnFS4,
				this.dataGridColumnFS5,
				this.dataGridColumnFS6});
			this.dataGridTableStyle6.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle6.MappingName = "ForecastSummary";
			// 
			// dataGridColumnFS1
			// 
			this.dataGridColumnFS1.Format = "";
			this.dataGridColumnFS1.FormatInfo = null;
			this.dataGridColumnFS1.HeaderText = "Vendor";
			this.dataGridColumnFS1.MappingName = "Vendor";
			this.dataGridColumnFS1.NullText = "";
			this.dataGridColumnFS1.Width = 120;
			// 
			// dataGridColumnFS2
			// 
			this.dataGridColumnFS2.Format = "";
			this.dataGridColumnFS2.FormatInfo = null;
			this.dataGridColumnFS2.HeaderText = "SKU";
			this.dataGridColumnFS2.MappingName = "SKU";
			this.dataGridColumnFS2.NullText = "";
			this.dataGridColumnFS2.Width = 120;
			// 
			// dataGridColumnFS3
			// 
			this.dataGridColumnFS3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridColumnFS3.Format = "N2";
			this.dataGridColumnFS3.FormatInfo = null;
			this.dataGridColumnFS3.HeaderText = "Quantity";
			this.dataGridColumnFS3.MappingName = "Quantity";
			this.dataGridColumnFS3.NullText = "";
			this.dataGridColumnFS3.Width = 70;
			// 
			// dataGridColumnFS4
			// 
			this.dataGridColumnFS4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridColumnFS4.Format = "c";
			this.dataGridColumnFS4.FormatInfo = null;
			this.dataGridColumnFS4.HeaderText = "Revenue";
			this.dataGridColumnFS4.MappingName = "Revenue";
			this.dataGridColumnFS4.NullText = "";
			this.dataGridColumnFS4.Width = 90;
			// 
			// dataGridColumnFS5
			// 
			this.dataGridColumnFS5.Format = "";
			this.dataGridColumnFS5.FormatInfo = null;
			this.dataGridColumnFS5.HeaderText = "Days Lead Time";
			this.dataGridColumnFS5.MappingName = "DaysLeadTime";
			this.dataGridColumnFS5.NullText = "";
			this.dataGridColumnFS5.Width = 90;
			// 
			// dataGridColumnFS6
			// 
			this.dataGridColumnFS6.Format = "";
			this.dataGridColumnFS6.FormatInfo = null;
			this.dataGridColumnFS6.HeaderText = "Description";
			this.dataGridColumnFS6.MappingName = "Description";
			this.dataGridColumnFS6.NullText = "";
			this.dataGridColumnFS6.Width = 250;
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(8, 194);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(200, 16);
			this.label47.TabIndex = 134;
			this.label47.Text = "Product Details";
			// 
			// dataGrid5
			// 
			this.dataGrid5.CaptionVisible = false;
			this.dataGrid5.DataMember = "";
			this.dataGrid5.DataSource = this.dataViewForecastDetails;
			this.dataGrid5.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid5.Location = new System.Drawing.Point(8, 212);
			this.dataGrid5.Name = "dataGrid5";
			this.dataGrid5.Size = new System.Drawing.Size(860, 310);
			this.dataGrid5.TabIndex = 135;
			this.dataGrid5.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyleForc});
			// 
			// dataGridTableStyleForc
			// 
			this.dataGridTableStyleForc.DataGrid = this.dataGrid5;
			this.dataGridTableStyleForc.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridColumnFD1,
				this.dataGridColumnFD2,
				this.dataGridColumnFD3,
				this.dataGridColumnFD4,
				this.dataGridColumnFD5});
			this.dataGridTableStyleForc.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyleForc.MappingName = "ForecastDetails";
			// 
			// dataGridColumnFD1
			// 
			this.dataGridColumnFD1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridColumnFD1.Format = "N2";
			this.dataGridColumnFD1.FormatInfo = null;
			this.dataGridColumnFD1.HeaderText = "Quantity";
			this.dataGridColumnFD1.MappingName = "Quantity";
			this.dataGridColumnFD1.NullText = "";
			this.dataGridColumnFD1.ReadOnly = true;
			this.dataGridColumnFD1.Width = 70;
			// 
			// dataGridColumnFD2
			// 
			this.dataGridColumnFD2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridColumnFD2.Format = "c";
			this.dataGridColumnFD2.FormatInfo = null;
			this.dataGridColumnFD2.HeaderText = "Revenue";
			this.dataGridColumnFD2.MappingName = "Revenue";
			this.dataGridColumnFD2.NullText = "";
			this.dataGridColumnFD2.ReadOnly = true;
			this.dataGridColumnFD2.Width = 90;
			// 
			// dataGridColumnFD3
			// 
			this.dataGridColumnFD3.Format = "d";
			this.dataGridColumnFD3.FormatInfo = null;
			this.dataGridColumnFD3.HeaderText = "Production Date";
			this.dataGridColumnFD3.MappingName = "ProductionDate";
			this.dataGridColumnFD3.NullText = "";
			this.dataGridColumnFD3.Width = 100;
			// 
			// dataGridColumnFD4
			// 
			this.dataGridColumnFD4.Format = "d";
			this.dataGridColumnFD4.FormatInfo = null;
			this.dataGridColumnFD4.HeaderText = "Ship Date";
			this.dataGridColumnFD4.MappingName = "ShipDate";
			this.dataGridColumnFD4.NullText = "";
			this.dataGridColumnFD4.Width = 100;
			// 
			// dataGridColumnFD5
			// 
			this.dataGridColumnFD5.Format = "d";
			this.dataGridColumnFD5.FormatInfo = null;
			this.dataGridColumnFD5.HeaderText = "Ship Date (Calculated)";
			this.dataGridColumnFD5.MappingName = "ShipDateCalculated";
			this.dataGridColumnFD5.NullText = "";
			this.dataGridColumnFD5.ReadOnly = true;
			this.dataGridColumnFD5.Width = 140;
			// 
			// comboBox12
			// 
			this.comboBox12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox12.Location = new System.Drawing.Point(8, 532);
			this.comboBox12.Name = "comboBox12";
			this.comboBox12.Size = new System.Drawing.Size(460, 21);
			this.comboBox12.TabIndex = 136;
			// 
			// button14
			// 
			this.button14.Location = new System.Drawing.Point(476, 531);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(80, 23);
			this.button14.TabIndex = 137;
			this.button14.Text = "Apply";
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// OrderDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(900, 641);
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "OrderDetail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Opportunity";
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.tabControl1);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OrderDetail_Closing);
			this.Load += new System.EventHandler(this.OrderDetail_Load);
			this.Resize += new System.EventHandler(this.OrderDetail_Resize);
			((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductSummaryDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectProductsDS2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prospectConversationDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tasksDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Tasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyPageEmails1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEmails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetForecast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableForecastSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableForecastDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewForecastSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewForecastDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid5)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageDetails.ResumeLayout(false);
			this.tabPageCustom.ResumeLayout(false);
			this.tabPageProducts.ResumeLayout(false);
			this.tabPageInteractions.ResumeLayout(false);
			this.tabPageTasks.ResumeLayout(false);
			this.tabPageCalendar.ResumeLayout(false);
			this.tabPageAttachments.ResumeLayout(false);
			this.tabPageEmails.ResumeLayout(false);
			this.tabPageForecast.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPageProductList.ResumeLayout(false);
			this.tabPageProductTree.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

