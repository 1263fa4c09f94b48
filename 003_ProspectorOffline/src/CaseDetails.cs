/*
 * Edits one row of the shared Cases table in a modal dialog. On Load the row is found by ID and
 * its values fill the detail controls. The account and cycle-type combos drive the dependent
 * location, contact and cycle-step lists, and read-only grids list the case's interactions, tasks
 * and appointments. Nothing is written until Update, which copies the controls back into the row
 * and, for a replacement case without an order, adds a won order holding a copied order item. The
 * m_init flag mutes the cascading refills while Load places the stored selections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Creates or edits one case: owner, account, location, contact, reason, case cycle, status,
	/// importance, start date, comments and resolution. The Cases row already exists when the
	/// form opens (a new case is added by the caller); Update writes it and sets m_CaseUpdate, so
	/// a caller can delete a new row that was never saved. Opened with a replaceOrderItemID, the
	/// saved case also records a won replacement order whose item replaces that purchased item.
	/// </summary>
	public class CaseDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only Interactions, Tasks and Calendar match a tab of this form; Details, Custom,
		/// Products or any other number leave the Details tab selected, because the switch in Load
		/// has no case for them.
		/// </summary>
		public enum CaseTabIndex { Details, Custom, Products, Interactions, Tasks, Calendar };

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageDetails;
		private System.Windows.Forms.TabPage tabPageInteractions;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.TabPage tabPageCalendar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_User;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_Location;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox_Contact;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox_Reason;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_CycleType;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_CycleStep;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox_Status;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox_Importance;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Start;
		private System.Windows.Forms.CheckBox checkBox_CustomerView;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_Comments;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_Resolution;
		private System.Windows.Forms.Label label_Replaces;
		private System.Windows.Forms.TextBox textBox_SerialNumber;
		private System.Windows.Forms.DataGrid dataGridInteractions;
		private System.Windows.Forms.DataGrid dataGridTasks;
		private System.Windows.Forms.DataGrid dataGridCalendar;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// True once Update has written the case.
		/// </summary>
		public bool m_CaseUpdate;

		/// <summary>
		/// Rows of its dataset are changed in place, but only by button1_Click and AddReplacement,
		/// so Cancel leaves the case row exactly as it was.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		private bool m_isNew;
		/// <summary>
		/// Primary key of the Cases row, and also the value FillActivities compares with each
		/// activity's Cases ID.
		/// </summary>
		private long m_CaseID;
		private int m_defaultTabIndex;
		/// <summary>
		/// ID of the interaction, task or appointment to select; it is looked up only in the grid
		/// of the tab chosen by m_defaultTabIndex.
		/// </summary>
		private long m_defaultID;
		/// <summary>
		/// Order Items ID of the purchased item being replaced; 0 means no replacement, which keeps
		/// the serial number field hidden and skips AddReplacement.
		/// </summary>
		private long m_ReplaceOrderItemID;
		/// <summary>
		/// Null when Load found no case row; Update then stays disabled and button1_Click returns
		/// at once.
		/// </summary>
		private DataRow m_CaseRow;
		/// <summary>
		/// Read from the case row; it filters the user and account lists and is written to a
		/// replacement order.
		/// </summary>
		private long m_LicenseID;
		/// <summary>
		/// True while controls are filled by code; the two SelectedIndexChanged handlers return
		/// early, so placing a stored account or cycle type does not rebuild and clear the
		/// dependent lists.
		/// </summary>
		private bool m_init;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens on the Details tab with no activity to select and no replacement.
		/// </summary>
		public CaseDetails(bool isNew, long CaseID, Prospector.dataSetHolderType dataSetHolder)
			: this(isNew, CaseID, dataSetHolder, 0, 0, 0)
		{
		}

		/// <summary>
		/// defaultTabIndex follows CaseTabIndex (the numbering of the opportunity page); the
		/// interaction, task or appointment with defaultID is selected on its tab.
		/// </summary>
		public CaseDetails(bool isNew, long CaseID, Prospector.dataSetHolderType dataSetHolder, int defaultTabIndex, long defaultID, long replaceOrderItemID)
		{
			// Set before InitializeComponent wires the combo handlers, so none of them refills a
			// list before Load runs.
			m_init = true;
			InitializeComponent();

			m_isNew = isNew;
			m_CaseID = CaseID;
			m_dataSetHolder = dataSetHolder;
			m_defaultTabIndex = defaultTabIndex;
			m_defaultID = defaultID;
			m_ReplaceOrderItemID = replaceOrderItemID;
			m_CaseUpdate = false;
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
			this.tabPageDetails = new System.Windows.Forms.TabPage();
			this.tabPageInteractions = new System.Windows.Forms.TabPage();
			this.tabPageTasks = new System.Windows.Forms.TabPage();
			this.tabPageCalendar = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_User = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_Account = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox_Location = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox_Contact = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_Reason = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_CycleType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_CycleStep = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox_Status = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBox_Importance = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.dateTimePicker_Start = new System.Windows.Forms.DateTimePicker();
			this.checkBox_CustomerView = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_Comments = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_Resolution = new System.Windows.Forms.TextBox();
			this.label_Replaces = new System.Windows.Forms.Label();
			this.textBox_SerialNumber = new System.Windows.Forms.TextBox();
			this.dataGridInteractions = new System.Windows.Forms.DataGrid();
			this.dataGridTasks = new System.Windows.Forms.DataGrid();
			this.dataGridCalendar = new System.Windows.Forms.DataGrid();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridInteractions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCalendar)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageDetails.SuspendLayout();
			this.tabPageInteractions.SuspendLayout();
			this.tabPageTasks.SuspendLayout();
			this.tabPageCalendar.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageDetails);
			this.tabControl1.Controls.Add(this.tabPageInteractions);
			this.tabControl1.Controls.Add(this.tabPageTasks);
			this.tabControl1.Controls.Add(this.tabPageCalendar);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(560, 470);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageDetails
			// 
			this.tabPageDetails.Controls.Add(this.label1);
			this.tabPageDetails.Controls.Add(this.comboBox_User);
			this.tabPageDetails.Controls.Add(this.label2);
			this.tabPageDetails.Controls.Add(this.comboBox_Account);
			this.tabPageDetails.Controls.Add(this.label3);
			this.tabPageDetails.Controls.Add(this.comboBox_Location);
			this.tabPageDetails.Controls.Add(this.label4);
			this.tabPageDetails.Controls.Add(this.comboBox_Contact);
			this.tabPageDetails.Controls.Add(this.label5);
			this.tabPageDetails.Controls.Add(this.comboBox_Reason);
			this.tabPageDetails.Controls.Add(this.label6);
			this.tabPageDetails.Controls.Add(this.comboBox_CycleType);
			this.tabPageDetails.Controls.Add(this.label7);
			this.tabPageDetails.Controls.Add(this.comboBox_CycleStep);
			this.tabPageDetails.Controls.Add(this.label8);
			this.tabPageDetails.Controls.Add(this.comboBox_Status);
			this.tabPageDetails.Controls.Add(this.label9);
			this.tabPageDetails.Controls.Add(this.comboBox_Importance);
			this.tabPageDetails.Controls.Add(this.label10);
			this.tabPageDetails.Controls.Add(this.dateTimePicker_Start);
			this.tabPageDetails.Controls.Add(this.checkBox_CustomerView);
			this.tabPageDetails.Controls.Add(this.label11);
			this.tabPageDetails.Controls.Add(this.textBox_Comments);
			this.tabPageDetails.Controls.Add(this.label12);
			this.tabPageDetails.Controls.Add(this.textBox_Resolution);
			this.tabPageDetails.Controls.Add(this.label_Replaces);
			this.tabPageDetails.Controls.Add(this.textBox_SerialNumber);
			this.tabPageDetails.Text = "Details";
			this.tabPageDetails.Name = "tabPageDetails";
			this.tabPageDetails.TabIndex = 1;
			// 
			// tabPageInteractions
			// 
			this.tabPageInteractions.Controls.Add(this.dataGridInteractions);
			this.tabPageInteractions.Text = "Interactions";
			this.tabPageInteractions.Name = "tabPageInteractions";
			this.tabPageInteractions.TabIndex = 2;
			// 
			// tabPageTasks
			// 
			this.tabPageTasks.Controls.Add(this.dataGridTasks);
			this.tabPageTasks.Text = "Tasks";
			this.tabPageTasks.Name = "tabPageTasks";
			this.tabPageTasks.TabIndex = 3;
			// 
			// tabPageCalendar
			// 
			this.tabPageCalendar.Controls.Add(this.dataGridCalendar);
			this.tabPageCalendar.Text = "Calendar";
			this.tabPageCalendar.Name = "tabPageCalendar";
			this.tabPageCalendar.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Text = "User";
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(130, 18);
			this.label1.TabIndex = 5;
			// 
			// comboBox_User
			// 
			this.comboBox_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_User.Location = new System.Drawing.Point(150, 12);
			this.comboBox_User.Name = "comboBox_User";
			this.comboBox_User.Size = new System.Drawing.Size(260, 21);
			this.comboBox_User.TabIndex = 6;
			// 
			// label2
			// 
			this.label2.Text = "Account";
			this.label2.Location = new System.Drawing.Point(12, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 18);
			this.label2.TabIndex = 7;
			// 
			// comboBox_Account
			// 
			this.comboBox_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Account.Location = new System.Drawing.Point(150, 40);
			this.comboBox_Account.Name = "comboBox_Account";
			this.comboBox_Account.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Account.TabIndex = 8;
			this.comboBox_Account.SelectedIndexChanged += new System.EventHandler(this.comboBox_Account_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Text = "Account Location";
			this.label3.Location = new System.Drawing.Point(12, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 18);
			this.label3.TabIndex = 9;
			// 
			// comboBox_Location
			// 
			this.comboBox_Location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Location.Location = new System.Drawing.Point(150, 68);
			this.comboBox_Location.Name = "comboBox_Location";
			this.comboBox_Location.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Location.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.Text = "Contact";
			this.label4.Location = new System.Drawing.Point(12, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 18);
			this.label4.TabIndex = 11;
			// 
			// comboBox_Contact
			// 
			this.comboBox_Contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Contact.Location = new System.Drawing.Point(150, 96);
			this.comboBox_Contact.Name = "comboBox_Contact";
			this.comboBox_Contact.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Contact.TabIndex = 12;
			// 
			// label5
			// 
			this.label5.Text = "Case Reason";
			this.label5.Location = new System.Drawing.Point(12, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(130, 18);
			this.label5.TabIndex = 13;
			// 
			// comboBox_Reason
			// 
			this.comboBox_Reason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Reason.Location = new System.Drawing.Point(150, 124);
			this.comboBox_Reason.Name = "comboBox_Reason";
			this.comboBox_Reason.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Reason.TabIndex = 14;
			// 
			// label6
			// 
			this.label6.Text = "Case Cycle";
			this.label6.Location = new System.Drawing.Point(12, 155);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 18);
			this.label6.TabIndex = 15;
			// 
			// comboBox_CycleType
			// 
			this.comboBox_CycleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CycleType.Location = new System.Drawing.Point(150, 152);
			this.comboBox_CycleType.Name = "comboBox_CycleType";
			this.comboBox_CycleType.Size = new System.Drawing.Size(260, 21);
			this.comboBox_CycleType.TabIndex = 16;
			this.comboBox_CycleType.SelectedIndexChanged += new System.EventHandler(this.comboBox_CycleType_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Text = "Case Cycle Step";
			this.label7.Location = new System.Drawing.Point(12, 183);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(130, 18);
			this.label7.TabIndex = 17;
			// 
			// comboBox_CycleStep
			// 
			this.comboBox_CycleStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CycleStep.Location = new System.Drawing.Point(150, 180);
			this.comboBox_CycleStep.Name = "comboBox_CycleStep";
			this.comboBox_CycleStep.Size = new System.Drawing.Size(260, 21);
			this.comboBox_CycleStep.TabIndex = 18;
			// 
			// label8
			// 
			this.label8.Text = "Status";
			this.label8.Location = new System.Drawing.Point(12, 211);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(130, 18);
			this.label8.TabIndex = 19;
			// 
			// comboBox_Status
			// 
			this.comboBox_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Status.Items.AddRange(new object[] {
				"Pending",
				"Open",
				"Closed-Resolved",
				"Closed-Unresolved"});
			this.comboBox_Status.Location = new System.Drawing.Point(150, 208);
			this.comboBox_Status.Name = "comboBox_Status";
			this.comboBox_Status.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Status.TabIndex = 20;
			// 
			// label9
			// 
			this.label9.Text = "Importance";
			this.label9.Location = new System.Drawing.Point(12, 239);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(130, 18);
			this.label9.TabIndex = 21;
			// 
			// comboBox_Importance
			// 
			this.comboBox_Importance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Importance.Items.AddRange(new object[] {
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
			this.comboBox_Importance.Location = new System.Drawing.Point(150, 236);
			this.comboBox_Importance.Name = "comboBox_Importance";
			this.comboBox_Importance.Size = new System.Drawing.Size(260, 21);
			this.comboBox_Importance.TabIndex = 22;
			// 
			// label10
			// 
			this.label10.Text = "Start Date";
			this.label10.Location = new System.Drawing.Point(12, 267);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(130, 18);
			this.label10.TabIndex = 23;
			// 
			// dateTimePicker_Start
			// 
			this.dateTimePicker_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_Start.Location = new System.Drawing.Point(150, 264);
			this.dateTimePicker_Start.Name = "dateTimePicker_Start";
			this.dateTimePicker_Start.Size = new System.Drawing.Size(260, 21);
			this.dateTimePicker_Start.TabIndex = 24;
			// 
			// checkBox_CustomerView
			// 
			this.checkBox_CustomerView.Text = "Customer View";
			this.checkBox_CustomerView.Location = new System.Drawing.Point(150, 292);
			this.checkBox_CustomerView.Name = "checkBox_CustomerView";
			this.checkBox_CustomerView.Size = new System.Drawing.Size(260, 20);
			this.checkBox_CustomerView.TabIndex = 25;
			// 
			// label11
			// 
			this.label11.Text = "Comments";
			this.label11.Location = new System.Drawing.Point(12, 323);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(130, 18);
			this.label11.TabIndex = 26;
			// 
			// textBox_Comments
			// 
			this.textBox_Comments.Multiline = true;
			this.textBox_Comments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Comments.Location = new System.Drawing.Point(150, 320);
			this.textBox_Comments.Name = "textBox_Comments";
			this.textBox_Comments.Size = new System.Drawing.Size(380, 48);
			this.textBox_Comments.TabIndex = 27;
			// 
			// label12
			// 
			this.label12.Text = "Resolution";
			this.label12.Location = new System.Drawing.Point(12, 379);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(130, 18);
			this.label12.TabIndex = 28;
			// 
			// textBox_Resolution
			// 
			this.textBox_Resolution.Multiline = true;
			this.textBox_Resolution.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Resolution.Location = new System.Drawing.Point(150, 376);
			this.textBox_Resolution.Name = "textBox_Resolution";
			this.textBox_Resolution.Size = new System.Drawing.Size(380, 48);
			this.textBox_Resolution.TabIndex = 29;
			// 
			// label_Replaces
			// 
			this.label_Replaces.Text = "New Serial Number";
			this.label_Replaces.Visible = false;
			this.label_Replaces.Location = new System.Drawing.Point(12, 435);
			this.label_Replaces.Name = "label_Replaces";
			this.label_Replaces.Size = new System.Drawing.Size(130, 18);
			this.label_Replaces.TabIndex = 30;
			// 
			// textBox_SerialNumber
			// 
			this.textBox_SerialNumber.Visible = false;
			this.textBox_SerialNumber.Location = new System.Drawing.Point(150, 432);
			this.textBox_SerialNumber.Name = "textBox_SerialNumber";
			this.textBox_SerialNumber.Size = new System.Drawing.Size(260, 21);
			this.textBox_SerialNumber.TabIndex = 31;
			// 
			// dataGridInteractions
			// 
			this.dataGridInteractions.DataMember = "";
			this.dataGridInteractions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridInteractions.ReadOnly = true;
			this.dataGridInteractions.Location = new System.Drawing.Point(4, 4);
			this.dataGridInteractions.Name = "dataGridInteractions";
			this.dataGridInteractions.Size = new System.Drawing.Size(544, 436);
			this.dataGridInteractions.TabIndex = 32;
			// 
			// dataGridTasks
			// 
			this.dataGridTasks.DataMember = "";
			this.dataGridTasks.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTasks.ReadOnly = true;
			this.dataGridTasks.Location = new System.Drawing.Point(4, 4);
			this.dataGridTasks.Name = "dataGridTasks";
			this.dataGridTasks.Size = new System.Drawing.Size(544, 436);
			this.dataGridTasks.TabIndex = 33;
			// 
			// dataGridCalendar
			// 
			this.dataGridCalendar.DataMember = "";
			this.dataGridCalendar.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridCalendar.ReadOnly = true;
			this.dataGridCalendar.Location = new System.Drawing.Point(4, 4);
			this.dataGridCalendar.Name = "dataGridCalendar";
			this.dataGridCalendar.Size = new System.Drawing.Size(544, 436);
			this.dataGridCalendar.TabIndex = 34;
			// 
			// button1
			// 
			this.button1.Text = "Update";
			this.button1.Location = new System.Drawing.Point(380, 486);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 23);
			this.button1.TabIndex = 35;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Text = "Cancel";
			this.button2.Location = new System.Drawing.Point(478, 486);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(90, 23);
			this.button2.TabIndex = 36;
			// 
			// CaseDetails
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(576, 518);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CaseDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Case";
			this.Load += new System.EventHandler(this.CaseDetails_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridInteractions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridCalendar)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageDetails.ResumeLayout(false);
			this.tabPageInteractions.ResumeLayout(false);
			this.tabPageTasks.ResumeLayout(false);
			this.tabPageCalendar.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void CaseDetails_Load(object sender, System.EventArgs e)
		{
			m_init = true;
			Translation.TranslateForm(this, m_dataSetHolder);

			// Rows.Find looks up by primary key; a missing row leaves every control at its
			// designer default.
			m_CaseRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(m_CaseID);
			if (m_CaseRow == null)
			{
				button1.Enabled = false;
				m_init = false;
				return;
			}
			m_LicenseID = (long)m_CaseRow["Licenses ID"];
			// The title is the translated prefix plus the ID, e.g. "New Case 42" for new case 42.
			this.Text = Translation.Translate(m_isNew ? "New Case" : "Case", m_dataSetHolder) + " " + m_CaseID.ToString();

			// Users get no "not set" entry, so a Users ID outside this license's list selects
			// nothing (-1) and Update then leaves that column unchanged.
			FillCombo(comboBox_User, "Master Users", "User Name", "[Licenses ID] = " + m_LicenseID.ToString(), false);
			comboBox_User.SelectedValue = (long)m_CaseRow["Users ID"];
			FillCombo(comboBox_Account, "Customers", "Name", "[Licenses ID] = " + m_LicenseID.ToString(), true);
			// GetID turns a null column into 0, which selects the "not set" entry FillCombo puts
			// first.
			comboBox_Account.SelectedValue = GetID(m_CaseRow, "Customers ID");
			// Called directly because the account handler is muted by m_init; it must follow the
			// account selection and come before the location and contact selections.
			FillAccountCombos();
			comboBox_Location.SelectedValue = GetID(m_CaseRow, "Customer Locations ID");
			comboBox_Contact.SelectedValue = GetID(m_CaseRow, "Customer Contacts ID");
			// Reasons and cycle types are not filtered by license; an empty filter keeps every
			// row.
			FillCombo(comboBox_Reason, "Case Reasons", "Name", "", true);
			comboBox_Reason.SelectedValue = GetID(m_CaseRow, "Case Reasons ID");
			FillCombo(comboBox_CycleType, "Case Cycle Types", "Name", "", true);
			comboBox_CycleType.SelectedValue = GetID(m_CaseRow, "Case Cycle Types ID");
			// The same order rule as for the account: the step list depends on the cycle type
			// selected just above.
			FillCycleSteps();
			comboBox_CycleStep.SelectedValue = GetID(m_CaseRow, "Case Cycle Items ID");

			// Status values 0 to 3 map one-to-one onto the four designer items.
			comboBox_Status.SelectedIndex = (int)m_CaseRow["Status"];
			int importance = (int)m_CaseRow["Importance"];
			// Maps Importance 1..10 to index 0..9 with clamping: 7 gives Min(7,10)-1 = 6 ("7"), 15
			// gives 9 ("10"), and 0 or a negative value gives -1, raised to 0 ("1"). Update writes
			// index + 1, so an out-of-range value is saved in its clamped form.
			comboBox_Importance.SelectedIndex = Math.Max(0, Math.Min(importance, comboBox_Importance.Items.Count) - 1);
			dateTimePicker_Start.Value = (DateTime)m_CaseRow["Start Date"];
			// Null flags and texts load as unchecked or empty, and Update writes them back as
			// false or an empty string rather than null.
			checkBox_CustomerView.Checked = m_CaseRow.IsNull("Customer View") ? false : (bool)m_CaseRow["Customer View"];
			textBox_Comments.Text = m_CaseRow.IsNull("Comments") ? "" : (string)m_CaseRow["Comments"];
			textBox_Resolution.Text = m_CaseRow.IsNull("Resolution") ? "" : (string)m_CaseRow["Resolution"];

			// A replacement starts from the purchased item; its new serial number is asked for.
			DataRow ReplacedItem = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(m_ReplaceOrderItemID);
			// Both the ID and the item must exist for the serial field to appear; with a set ID
			// but a missing item, a save still calls AddReplacement, which returns at its own null
			// check.
			if (m_ReplaceOrderItemID != 0 && ReplacedItem != null)
			{
				label_Replaces.Visible = true;
				textBox_SerialNumber.Visible = true;
				DataRow ProductRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)ReplacedItem["Products ID"]);
				string serial = ReplacedItem.IsNull("Serial Number") ? "" : (string)ReplacedItem["Serial Number"];
				// Existing comments are kept; the default note is "Replaces" plus the SKU, with
				// the old serial in parentheses only when one is stored.
				if (textBox_Comments.Text == "" && ProductRow != null)
					textBox_Comments.Text = Translation.Translate("Replaces", m_dataSetHolder) + " " + (string)ProductRow["SKU"] + (serial == "" ? "" : " (" + serial + ")");
			}

			// Only a listed owner can change an existing case.
			if (!m_isNew && m_ReplaceOrderItemID == 0 && !GlobalFunctions.UserInList(ref m_dataSetHolder, (long)m_CaseRow["Users ID"]))
				button1.Enabled = false;

			// Each grid's select flag is true only for the tab named by m_defaultTabIndex.
			FillActivities(dataGridInteractions, "Prospect Conversations", new string[] { "Conversation Date", "Conversation" }, m_defaultTabIndex == (int)CaseTabIndex.Interactions);
			FillActivities(dataGridTasks, "Tasks", new string[] { "Date", "Description", "Completed" }, m_defaultTabIndex == (int)CaseTabIndex.Tasks);
			FillActivities(dataGridCalendar, "Calendar", new string[] { "Start Time", "Subject", "Location" }, m_defaultTabIndex == (int)CaseTabIndex.Calendar);
			// The tab is chosen after all grids are filled; values with no case here keep the
			// Details tab.
			switch (m_defaultTabIndex)
			{
				case (int)CaseTabIndex.Interactions:
					tabControl1.SelectedTab = tabPageInteractions;
					break;
				case (int)CaseTabIndex.Tasks:
					tabControl1.SelectedTab = tabPageTasks;
					break;
				case (int)CaseTabIndex.Calendar:
					tabControl1.SelectedTab = tabPageCalendar;
					break;
			}
			// Cleared only after every stored value is placed, so from here on a user's change of
			// account or cycle type refills the dependent lists.
			m_init = false;
		}

		/// <summary>
		/// Null reads as 0, the same ID the "not set" combo entries carry.
		/// </summary>
		private static long GetID(DataRow dr, string column)
		{
			return dr.IsNull(column) ? 0 : (long)dr[column];
		}

		/// <summary>
		/// Binds combo to the live rows of table that pass filter, sorted by the display column,
		/// with a "not set" entry of ID 0 first when notSet is true.
		/// </summary>
		private void FillCombo(ComboBox combo, string table, string display, string filter, bool notSet)
		{
			// A separate two-column table holds only ID and display text, which also lets an extra
			// "not set" row be added.
			DataTable dt = new DataTable("Combo");
			dt.Columns.Add("ID", typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));
			// The "not set" row is added before the sorted rows and dt itself is not sorted, so it
			// stays first.
			if (notSet)
			{
				DataRow first = dt.NewRow();
				first["ID"] = 0L;
				first["Name"] = Translation.GetNotSet(m_dataSetHolder);
				dt.Rows.Add(first);
			}
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables[table].Copy());
			dv.RowFilter = filter;
			// The column name is bracketed so names containing spaces work in the sort expression.
			dv.Sort = "[" + display + "]";
			for (int i = 0; i < dv.Count; i++)
			{
				DataRow newRow = dt.NewRow();
				newRow["ID"] = dv[i].Row["ID"];
				// ToString lets a non-string display column be shown; a null value shows as an
				// empty string.
				newRow["Name"] = dv[i].Row[display].ToString();
				dt.Rows.Add(newRow);
			}
			// Any SelectedIndexChanged this raises on the account or cycle-type combo during Load
			// is ignored through m_init.
			combo.DataSource = dt;
			combo.DisplayMember = "Name";
			combo.ValueMember = "ID";
		}

		private long SelectedID(ComboBox combo)
		{
			// Null when nothing is selected, and then read as 0, the "not set" ID.
			return (combo.SelectedValue == null) ? 0 : (long)combo.SelectedValue;
		}

		/// <summary>
		/// Locations and contacts of the account chosen in comboBox_Account.
		/// </summary>
		private void FillAccountCombos()
		{
			// With "not set" chosen the ID is 0, so both lists look for entries under account 0.
			long AccountID = SelectedID(comboBox_Account);
			FillCombo(comboBox_Location, "Customer Locations", "Name", "[Customers ID] = " + AccountID.ToString(), true);

			DataTable dt = new DataTable("Contacts");
			dt.Columns.Add("ID", typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));
			DataRow first = dt.NewRow();
			first["ID"] = 0L;
			first["Name"] = Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(first);
			foreach (DataRow cc in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				// RowState is tested first because reading a deleted row's values throws; contacts
				// with no account never match.
				if (cc.RowState == DataRowState.Deleted || cc.IsNull("Customers ID") || (long)cc["Customers ID"] != AccountID)
					continue;
				if (!GlobalFunctions.ContactAvailable(cc, m_dataSetHolder))
					continue;
				// The entry's value is the People row's ID, which Update stores in Customer
				// Contacts ID; a contact whose person row is missing is skipped.
				DataRow p = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)cc["People ID"]);
				if (p == null)
					continue;
				DataRow newRow = dt.NewRow();
				newRow["ID"] = p["ID"];
				// A null part becomes empty and Trim drops the joining space, so a contact with
				// only a last name shows just that name.
				newRow["Name"] = ((p.IsNull("First Name") ? "" : (string)p["First Name"]) + " " + (p.IsNull("Last Name") ? "" : (string)p["Last Name"])).Trim();
				dt.Rows.Add(newRow);
			}
			DataView dv = new DataView(dt);
			// Unlike in FillCombo, the "not set" row is sorted along with the names, so its
			// position depends on its translated text.
			dv.Sort = "Name";
			comboBox_Contact.DataSource = dv;
			comboBox_Contact.DisplayMember = "Name";
			comboBox_Contact.ValueMember = "ID";
			// Resets the contact to "not set"; Load places the stored contact right after this,
			// while an account change made by the user leaves it cleared.
			comboBox_Contact.SelectedValue = 0L;
		}

		private void FillCycleSteps()
		{
			long TypeID = SelectedID(comboBox_CycleType);
			// A type of 0 ("not set") lists the steps whose Case Cycle Types ID is 0.
			FillCombo(comboBox_CycleStep, "Case Cycle Items", "Name", "[Case Cycle Types ID] = " + TypeID.ToString(), true);
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			FillAccountCombos();
		}

		private void comboBox_CycleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			FillCycleSteps();
		}

		/// <summary>
		/// Lists the case's rows of an activity table in grid (read-only) and, when select is
		/// true, moves the grid to the row with m_defaultID.
		/// </summary>
		private void FillActivities(DataGrid grid, string table, string[] columns, bool select)
		{
			// Holds only ID and the listed columns, each with the source column's data type, so
			// the grid shows just these.
			DataTable dt = new DataTable(table);
			dt.Columns.Add("ID", typeof(System.Int64));
			foreach (string column in columns)
				dt.Columns.Add(column, m_dataSetHolder.dataSetProspector.Tables[table].Columns[column].DataType);
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables[table].Rows)
			{
				// Deleted rows are skipped before GetID reads them; rows with no case read as 0
				// and would match only a case ID of 0.
				if (dr.RowState == DataRowState.Deleted || GetID(dr, "Cases ID") != m_CaseID)
					continue;
				DataRow newRow = dt.NewRow();
				newRow["ID"] = dr["ID"];
				foreach (string column in columns)
					newRow[column] = dr[column];
				dt.Rows.Add(newRow);
			}
			// Stops the grid from offering an empty row for adding.
			dt.DefaultView.AllowNew = false;
			grid.DataSource = dt;
			if (select)
			{
				// The grid needs its window before its cursor can be moved.
				IntPtr handle = grid.Handle;
				// When no row has m_defaultID the current row is not moved.
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					if ((long)dt.Rows[i]["ID"] == m_defaultID)
					{
						grid.CurrentRowIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Writes the combo's ID to column, "not set" (0) as null; nothing when no entry is
		/// selected.
		/// </summary>
		private void SetID(DataRow dr, string column, ComboBox combo)
		{
			// -1 occurs when the stored ID was not in the list; the column then keeps its old
			// value, including null.
			if (combo.SelectedIndex < 0)
				return;
			long ID = SelectedID(combo);
			if (ID == 0)
				dr[column] = DBNull.Value;
			else
				dr[column] = ID;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (m_CaseRow == null)
				return;

			// A combo whose stored value is not in its list (-1) leaves the column as it was.
			if (comboBox_User.SelectedIndex >= 0)
				m_CaseRow["Users ID"] = SelectedID(comboBox_User);
			SetID(m_CaseRow, "Customers ID", comboBox_Account);
			SetID(m_CaseRow, "Customer Locations ID", comboBox_Location);
			SetID(m_CaseRow, "Customer Contacts ID", comboBox_Contact);
			SetID(m_CaseRow, "Case Reasons ID", comboBox_Reason);
			SetID(m_CaseRow, "Case Cycle Types ID", comboBox_CycleType);
			SetID(m_CaseRow, "Case Cycle Items ID", comboBox_CycleStep);
			// The status index is the CaseStatus value; a change of status is dated.
			if ((int)m_CaseRow["Status"] != comboBox_Status.SelectedIndex)
			{
				m_CaseRow["Status"] = comboBox_Status.SelectedIndex;
				m_CaseRow["Last Status Change"] = DateTime.Now;
			}
			// Index 0..9 is saved as 1..10.
			m_CaseRow["Importance"] = comboBox_Importance.SelectedIndex + 1;
			m_CaseRow["Start Date"] = dateTimePicker_Start.Value;
			m_CaseRow["Customer View"] = checkBox_CustomerView.Checked;
			m_CaseRow["Comments"] = textBox_Comments.Text;
			m_CaseRow["Resolution"] = textBox_Resolution.Text;

			// This runs once per case: after AddReplacement links its order, a later save of the
			// same case adds no second order.
			if (m_ReplaceOrderItemID != 0 && m_CaseRow.IsNull("Orders ID"))
				AddReplacement();

			// The caller of ShowDialog gets OK here; Cancel returns Cancel with m_CaseUpdate still
			// false.
			m_CaseUpdate = true;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Records the replacement as a won order of the case holding one item: a copy of the
		/// replaced item with the new serial number and "Replacement Parent ID" pointing at it.
		/// </summary>
		private void AddReplacement()
		{
			DataTable ItemTable = m_dataSetHolder.dataSetProspector.Tables["Order Items"];
			DataRow OldItem = ItemTable.Rows.Find(m_ReplaceOrderItemID);
			// With the item gone nothing is added and the case's Orders ID stays null, so a later
			// save tries again.
			if (OldItem == null)
				return;
			// OldOrder may be null; it is used only as the fallback for the location.
			DataRow OldOrder = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find((long)OldItem["Orders ID"]);
			DateTime now = DateTime.Now;

			DataRow Order = m_dataSetHolder.dataSetProspector.Tables["Orders"].NewRow();
			Order["Users ID"] = m_CaseRow["Users ID"];
			Order["Licenses ID"] = m_LicenseID;
			Order["Customers ID"] = m_CaseRow["Customers ID"];
			Order["Customer Contacts ID"] = m_CaseRow["Customer Contacts ID"];
			// The case's location is used; only when it is null and the old order exists is the
			// old order's location taken instead.
			Order["Customer Locations ID"] = m_CaseRow.IsNull("Customer Locations ID") && OldOrder != null ? OldOrder["Customer Locations ID"] : m_CaseRow["Customer Locations ID"];
			Order["Cases ID"] = m_CaseID;
			// Order dates are midnight of today, while the item's production and ship dates below
			// keep the current time.
			Order["Start Date"] = now.Date;
			Order["Contract Date"] = now.Date;
			Order["Last Status Change"] = now.Date;
			Order["Open"] = false;
			Order["Won"] = true;
			Order["Active"] = true;
			Order["Deleted"] = false;
			Order["Importance"] = m_CaseRow["Importance"];
			m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Add(Order);

			DataRow Item = ItemTable.NewRow();
			// Every writable column except ID is copied from the old item, so its product and
			// other fields carry over; read-only columns keep the new row's defaults.
			foreach (DataColumn column in ItemTable.Columns)
			{
				if (column.ColumnName != "ID" && !column.ReadOnly)
					Item[column] = OldItem[column];
			}
			Item["Orders ID"] = Order["ID"];
			Item["Replacement Parent ID"] = m_ReplaceOrderItemID;
			// The trimmed text is stored, which is an empty string when nothing was typed.
			Item["Serial Number"] = textBox_SerialNumber.Text.Trim();
			Item["Production Date"] = now;
			Item["Ship Date"] = now;
			// Accounting status starts at 0 instead of being copied from the old item.
			Item["Accounting Status"] = 0;
			ItemTable.Rows.Add(Item);

			// This link is what the Orders ID test in button1_Click checks.
			m_CaseRow["Orders ID"] = Order["ID"];
		}
	}
}
