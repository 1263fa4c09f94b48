/*
 * Edits one row of the Calendar table in a modal form and spreads the result over one Calendar row
 * per attendee, all tied together by a shared Organizer ID. Load copies the row into date, time,
 * subject, contact, invite and attendee controls. The date and time handlers keep start, end and
 * duration in step, and the shared m_init flag stops their programmatic changes from re-entering
 * each other. Attendees move between the attendeeDS1 grid and a picker of users not yet attending.
 * On Update, button1_Click validates, optionally runs Conflict, then adds, updates and deletes the
 * group's rows, while NewAppointment_Closing vetoes the close when a check fails.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for NewAppointment.
	/// </summary>
	public class NewAppointment : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel startPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel endPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button updateBTN;
		private System.Windows.Forms.Button cancelBTN;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.MonthCalendar monthCalendar2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.CheckBox checkBox_AllDayEvent;
		/// <summary>
		/// Holds "d" (short date) for all-day events and "g" (short date and time) otherwise. Every
		/// start and end text is written with it and later parsed back, so in all-day mode the
		/// parsed times fall at midnight.
		/// </summary>
		private string CalendarDateFormat;
		private System.Windows.Forms.TextBox textBox_Subject;
		private System.Windows.Forms.TextBox textBox_Location;
		/// <summary>
		/// Holds the 48 half-hour start choices bound to comboBox1. Value is minutes after
		/// midnight, from 0 to 1410. m_TimeTable2 is rebuilt by InitTime2 for comboBox2 whenever
		/// the start or the dates change.
		/// </summary>
		private System.Data.DataTable m_TimeTable1;
		private System.Data.DataTable m_TimeTable2;
		private System.Windows.Forms.TextBox textBox_StartTime;
		private System.Windows.Forms.TextBox textBox_EndTime;
		/// <summary>
		/// Re-entrancy guard. While it is true, the date, time, all-day and contact handlers return
		/// at once, so values set from code do not start another round of recalculation. Each
		/// handler sets it before changing controls and clears it when done. Load clears it only
		/// after every control is filled.
		/// </summary>
		private bool m_init;
		private bool m_NewEntry;
		/// <summary>
		/// The row being edited. It supplies the initial values and is the source copied into new
		/// attendee rows. Its ID, compared with m_OrganizerID, decides whether the form is
		/// editable.
		/// </summary>
		private System.Data.DataRow m_calendarItem;
		private System.Windows.Forms.Label label_Contact;
		private System.Windows.Forms.ComboBox comboBox_Contact;
        private Prospector.dataSetHolderType m_dataSetHolder;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label_BusinessFax;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label_BusinessTelephone;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label_MobileTelephone;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label_HomeTelephone;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel linkLabel8;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel_Account;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_Attendees;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Delete;
		/// <summary>
		/// The Calendar row ID that groups an appointment's attendee rows. Every row of the group
		/// carries it in Organizer ID, and the row whose own ID equals it is the organizer's.
		/// </summary>
		private long m_OrganizerID;
		/// <summary>
		/// Data source of comboBox_Attendees. Row 0 is the "Select Attendee..." placeholder with ID
		/// 0. The other rows are users not currently in the attendee grid.
		/// </summary>
		private System.Data.DataTable m_AttendeeUserTable;
		private bool m_CancelClose;
		/// <summary>
		/// Stays null until the recurrence dialog returns without Cancel. From then on, its first
		/// row is the pattern saved to every attendee row and used for conflict checks.
		/// </summary>
		private System.Data.DataTable RecurrenceTable;
		private System.Windows.Forms.CheckBox checkBox_Emails;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.DataGrid dataGrid1;
		private ProspectorOffline.AttendeeDS attendeeDS1;
		private System.Data.DataView dataView1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private DataGridCheckBoxColumn dataGridBoolColumn1;
		private System.Windows.Forms.CheckBox checkBox_CheckConflicts;
		private System.Windows.Forms.Panel masterPanel;
		private System.Windows.Forms.Button button_MakeOrganizer;
        private System.Windows.Forms.Button recurrenceButton;
        private System.Windows.Forms.Panel masterAppInfoPanel;
        private System.Windows.Forms.Panel apptInfo;
        private System.Windows.Forms.SplitContainer recurrenceContainer;
        private System.Windows.Forms.Label label5;
        private RichTextBox recurrenceRTB;
        private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox checkBox_EmailContacts;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox textBox_EmailContacts;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox textBox_Address;
		private System.Windows.Forms.Button buttonQuickInvite;
		private System.ComponentModel.IContainer components;
	

		/// <summary>
		/// The email that CheckPrimaryEmail last put into the invite list for the selected contact,
		/// kept so that a later contact switch can take it out again.
		/// </summary>
		private string LastPrimaryEmail = "";
		/// <summary>
		/// The row must already carry an ID, because a row with no organizer is made its own
		/// organizer here. The recurrence display is set up from the row before Load runs.
		/// </summary>
		public NewAppointment(ref System.Data.DataRow calendarItem, bool NewEntry, Prospector.dataSetHolderType dataSetHolder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_dataSetHolder = dataSetHolder;
			m_calendarItem = calendarItem;
			m_init = true;
            

			// A null or zero Organizer ID means the row starts a new group. The row's own ID
			// becomes the organizer ID and is written back to the row, so filters on Organizer ID
			// in InitAttendees and button1_Click can match it.
			m_OrganizerID = calendarItem.IsNull("Organizer ID") ? 0 : (long)calendarItem["Organizer ID"];
		
			if (m_OrganizerID == 0)
			{
				m_OrganizerID = (long) calendarItem["ID"];
				calendarItem["Organizer ID"] = m_OrganizerID;
			}

			m_NewEntry = NewEntry;
			// The two columns mirror the ID and User Name columns of Master Users, which are the
			// only fields that the picker, button_Add_Click and button_Delete_Click read.
			m_AttendeeUserTable = new System.Data.DataTable("AttendeeUsers");
			m_AttendeeUserTable.Columns.Add("ID", typeof(System.Int64));
			m_AttendeeUserTable.Columns.Add("User Name", typeof(System.String));
			m_CancelClose = false;

		

			//Recurrence
			InitRecGUI(m_calendarItem);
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAppointment));
            this.checkBox_AllDayEvent = new System.Windows.Forms.CheckBox();
            this.startPanel = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox_StartTime = new System.Windows.Forms.TextBox();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.label1 = new System.Windows.Forms.Label();
            this.endPanel = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.textBox_EndTime = new System.Windows.Forms.TextBox();
            this.monthCalendar2 = new System.Windows.Forms.MonthCalendar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_Subject = new System.Windows.Forms.TextBox();
            this.textBox_Location = new System.Windows.Forms.TextBox();
            this.updateBTN = new System.Windows.Forms.Button();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.label_Contact = new System.Windows.Forms.Label();
            this.comboBox_Contact = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label_Title = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label_BusinessFax = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label_BusinessTelephone = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label_MobileTelephone = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label_HomeTelephone = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Account = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_Attendees = new System.Windows.Forms.ComboBox();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Delete = new System.Windows.Forms.Button();
            this.checkBox_Emails = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.button_MakeOrganizer = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBox_CheckConflicts = new System.Windows.Forms.CheckBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataView1 = new System.Data.DataView();
            this.attendeeDS1 = new ProspectorOffline.AttendeeDS();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridBoolColumn1 = new DataGridCheckBoxColumn();
            this.checkBox_EmailContacts = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox_EmailContacts = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.masterPanel = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.masterAppInfoPanel = new System.Windows.Forms.Panel();
            this.apptInfo = new System.Windows.Forms.Panel();
            this.recurrenceButton = new System.Windows.Forms.Button();
            this.recurrenceContainer = new System.Windows.Forms.SplitContainer();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.recurrenceRTB = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonQuickInvite = new System.Windows.Forms.Button();
            this.startPanel.SuspendLayout();
            this.endPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendeeDS1)).BeginInit();
            this.masterPanel.SuspendLayout();
            this.masterAppInfoPanel.SuspendLayout();
            this.apptInfo.SuspendLayout();
            this.recurrenceContainer.Panel1.SuspendLayout();
            this.recurrenceContainer.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_AllDayEvent
            // 
            this.checkBox_AllDayEvent.Location = new System.Drawing.Point(8, 88);
            this.checkBox_AllDayEvent.Name = "checkBox_AllDayEvent";
            this.checkBox_AllDayEvent.Size = new System.Drawing.Size(248, 24);
            this.checkBox_AllDayEvent.TabIndex = 4;
            this.checkBox_AllDayEvent.Text = "All Day Event";
            this.checkBox_AllDayEvent.CheckedChanged += new System.EventHandler(this.checkBox_AllDayEvent_CheckedChanged);
            // 
            // startPanel
            // 
            this.startPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.startPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.startPanel.Controls.Add(this.comboBox1);
            this.startPanel.Controls.Add(this.textBox_StartTime);
            this.startPanel.Controls.Add(this.monthCalendar1);
            this.startPanel.Controls.Add(this.label1);
            this.startPanel.Location = new System.Drawing.Point(8, 112);
            this.startPanel.Name = "startPanel";
            this.startPanel.Size = new System.Drawing.Size(240, 235);
            this.startPanel.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(152, 200);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(80, 21);
            this.comboBox1.TabIndex = 8;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // textBox_StartTime
            // 
            this.textBox_StartTime.Location = new System.Drawing.Point(16, 200);
            this.textBox_StartTime.Name = "textBox_StartTime";
            this.textBox_StartTime.Size = new System.Drawing.Size(136, 21);
            this.textBox_StartTime.TabIndex = 7;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(32, 32);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 6;
            this.monthCalendar1.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this.monthCalendar1.TitleForeColor = System.Drawing.Color.Black;
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(80, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Time";
            // 
            // endPanel
            // 
            this.endPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.endPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.endPanel.Controls.Add(this.comboBox2);
            this.endPanel.Controls.Add(this.textBox_EndTime);
            this.endPanel.Controls.Add(this.monthCalendar2);
            this.endPanel.Controls.Add(this.label2);
            this.endPanel.Location = new System.Drawing.Point(256, 112);
            this.endPanel.Name = "endPanel";
            this.endPanel.Size = new System.Drawing.Size(288, 235);
            this.endPanel.TabIndex = 2;
            this.endPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.endPanel_Paint);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(152, 200);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(128, 21);
            this.comboBox2.TabIndex = 11;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // textBox_EndTime
            // 
            this.textBox_EndTime.Location = new System.Drawing.Point(16, 200);
            this.textBox_EndTime.Name = "textBox_EndTime";
            this.textBox_EndTime.Size = new System.Drawing.Size(136, 21);
            this.textBox_EndTime.TabIndex = 10;
            // 
            // monthCalendar2
            // 
            this.monthCalendar2.Location = new System.Drawing.Point(64, 32);
            this.monthCalendar2.MaxSelectionCount = 1;
            this.monthCalendar2.Name = "monthCalendar2";
            this.monthCalendar2.TabIndex = 9;
            this.monthCalendar2.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this.monthCalendar2.TitleForeColor = System.Drawing.Color.Black;
            this.monthCalendar2.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar2_DateChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(112, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "End Time";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Subject";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "Location";
            // 
            // textBox_Subject
            // 
            this.textBox_Subject.Location = new System.Drawing.Point(95, 1);
            this.textBox_Subject.MaxLength = 255;
            this.textBox_Subject.Name = "textBox_Subject";
            this.textBox_Subject.Size = new System.Drawing.Size(745, 21);
            this.textBox_Subject.TabIndex = 1;
            // 
            // textBox_Location
            // 
            this.textBox_Location.Location = new System.Drawing.Point(95, 25);
            this.textBox_Location.MaxLength = 255;
            this.textBox_Location.Name = "textBox_Location";
            this.textBox_Location.Size = new System.Drawing.Size(745, 21);
            this.textBox_Location.TabIndex = 2;
            // 
            // updateBTN
            // 
            this.updateBTN.BackColor = System.Drawing.SystemColors.Control;
            this.updateBTN.DialogResult = System.Windows.Forms.DialogResult.None;
            this.updateBTN.Location = new System.Drawing.Point(262, 632);
            this.updateBTN.Name = "updateBTN";
            this.updateBTN.Size = new System.Drawing.Size(75, 23);
            this.updateBTN.TabIndex = 20;
            this.updateBTN.Text = "Update";
            this.updateBTN.UseVisualStyleBackColor = false;
            this.updateBTN.Click += new System.EventHandler(this.button1_Click);
            this.updateBTN.Click += new System.EventHandler(this.updateBTN_AfterClick);
            // 
            // cancelBTN
            // 
            this.cancelBTN.BackColor = System.Drawing.SystemColors.Control;
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Location = new System.Drawing.Point(359, 632);
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.Size = new System.Drawing.Size(75, 23);
            this.cancelBTN.TabIndex = 21;
            this.cancelBTN.Text = "Cancel";
            this.cancelBTN.UseVisualStyleBackColor = false;
            // 
            // label_Contact
            // 
            this.label_Contact.Location = new System.Drawing.Point(12, 54);
            this.label_Contact.Name = "label_Contact";
            this.label_Contact.Size = new System.Drawing.Size(100, 23);
            this.label_Contact.TabIndex = 12;
            this.label_Contact.Text = "Contact";
            // 
            // comboBox_Contact
            // 
            this.comboBox_Contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Contact.Location = new System.Drawing.Point(95, 48);
            this.comboBox_Contact.Name = "comboBox_Contact";
            this.comboBox_Contact.Size = new System.Drawing.Size(745, 21);
            this.comboBox_Contact.TabIndex = 3;
            this.comboBox_Contact.SelectedIndexChanged += new System.EventHandler(this.comboBox_Contact_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.textBox_Address);
            this.panel3.Controls.Add(this.label40);
            this.panel3.Controls.Add(this.label_Title);
            this.panel3.Controls.Add(this.label38);
            this.panel3.Controls.Add(this.label_BusinessFax);
            this.panel3.Controls.Add(this.label39);
            this.panel3.Controls.Add(this.label_BusinessTelephone);
            this.panel3.Controls.Add(this.label41);
            this.panel3.Controls.Add(this.label_MobileTelephone);
            this.panel3.Controls.Add(this.label45);
            this.panel3.Controls.Add(this.label_HomeTelephone);
            this.panel3.Controls.Add(this.label46);
            this.panel3.Controls.Add(this.label47);
            this.panel3.Controls.Add(this.label48);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.linkLabel8);
            this.panel3.Controls.Add(this.linkLabel2);
            this.panel3.Controls.Add(this.linkLabel_Account);
            this.panel3.Location = new System.Drawing.Point(16, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(856, 104);
            this.panel3.TabIndex = 205;
            // 
            // textBox_Address
            // 
            this.textBox_Address.BackColor = System.Drawing.Color.AliceBlue;
            this.textBox_Address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Address.ForeColor = System.Drawing.Color.DimGray;
            this.textBox_Address.Location = new System.Drawing.Point(544, 8);
            this.textBox_Address.Multiline = true;
            this.textBox_Address.Name = "textBox_Address";
            this.textBox_Address.ReadOnly = true;
            this.textBox_Address.Size = new System.Drawing.Size(296, 88);
            this.textBox_Address.TabIndex = 204;
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label40.Location = new System.Drawing.Point(64, 16);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(64, 16);
            this.label40.TabIndex = 203;
            this.label40.Text = "Account:";
            // 
            // label_Title
            // 
            this.label_Title.BackColor = System.Drawing.Color.Transparent;
            this.label_Title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_Title.Location = new System.Drawing.Point(128, 48);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(176, 16);
            this.label_Title.TabIndex = 3;
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label38.Location = new System.Drawing.Point(304, 48);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(88, 16);
            this.label38.TabIndex = 8;
            this.label38.Text = "Mobile Tel.:";
            // 
            // label_BusinessFax
            // 
            this.label_BusinessFax.BackColor = System.Drawing.Color.Transparent;
            this.label_BusinessFax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_BusinessFax.Location = new System.Drawing.Point(392, 32);
            this.label_BusinessFax.Name = "label_BusinessFax";
            this.label_BusinessFax.Size = new System.Drawing.Size(136, 16);
            this.label_BusinessFax.TabIndex = 7;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label39.Location = new System.Drawing.Point(304, 64);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(88, 16);
            this.label39.TabIndex = 10;
            this.label39.Text = "Home Tel.:";
            // 
            // label_BusinessTelephone
            // 
            this.label_BusinessTelephone.BackColor = System.Drawing.Color.Transparent;
            this.label_BusinessTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_BusinessTelephone.Location = new System.Drawing.Point(392, 16);
            this.label_BusinessTelephone.Name = "label_BusinessTelephone";
            this.label_BusinessTelephone.Size = new System.Drawing.Size(136, 16);
            this.label_BusinessTelephone.TabIndex = 5;
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label41.Location = new System.Drawing.Point(64, 64);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(56, 16);
            this.label41.TabIndex = 12;
            this.label41.Text = "Email:";
            // 
            // label_MobileTelephone
            // 
            this.label_MobileTelephone.BackColor = System.Drawing.Color.Transparent;
            this.label_MobileTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_MobileTelephone.Location = new System.Drawing.Point(392, 48);
            this.label_MobileTelephone.Name = "label_MobileTelephone";
            this.label_MobileTelephone.Size = new System.Drawing.Size(136, 16);
            this.label_MobileTelephone.TabIndex = 9;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label45.Location = new System.Drawing.Point(64, 32);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(64, 16);
            this.label45.TabIndex = 0;
            this.label45.Text = "Name:";
            // 
            // label_HomeTelephone
            // 
            this.label_HomeTelephone.BackColor = System.Drawing.Color.Transparent;
            this.label_HomeTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_HomeTelephone.Location = new System.Drawing.Point(392, 64);
            this.label_HomeTelephone.Name = "label_HomeTelephone";
            this.label_HomeTelephone.Size = new System.Drawing.Size(136, 16);
            this.label_HomeTelephone.TabIndex = 11;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label46.Location = new System.Drawing.Point(64, 48);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(64, 16);
            this.label46.TabIndex = 2;
            this.label46.Text = "Title:";
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label47.Location = new System.Drawing.Point(304, 16);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(88, 16);
            this.label47.TabIndex = 4;
            this.label47.Text = "Business Tel.:";
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
            this.label48.Location = new System.Drawing.Point(304, 32);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(88, 16);
            this.label48.TabIndex = 6;
            this.label48.Text = "Business Fax:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(8, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(56, 56);
            this.pictureBox2.TabIndex = 20;
            this.pictureBox2.TabStop = false;
            // 
            // linkLabel8
            // 
            this.linkLabel8.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel8.Location = new System.Drawing.Point(128, 64);
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.Size = new System.Drawing.Size(176, 32);
            this.linkLabel8.TabIndex = 202;
            this.linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel2.Location = new System.Drawing.Point(128, 32);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(184, 16);
            this.linkLabel2.TabIndex = 201;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel_Account
            // 
            this.linkLabel_Account.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Account.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel_Account.Location = new System.Drawing.Point(128, 16);
            this.linkLabel_Account.Name = "linkLabel_Account";
            this.linkLabel_Account.Size = new System.Drawing.Size(176, 16);
            this.linkLabel_Account.TabIndex = 200;
            this.linkLabel_Account.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Account_LinkClicked);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(8, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 23);
            this.label6.TabIndex = 206;
            this.label6.Text = "Attendees";
            // 
            // comboBox_Attendees
            // 
            this.comboBox_Attendees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Attendees.Location = new System.Drawing.Point(8, 33);
            this.comboBox_Attendees.Name = "comboBox_Attendees";
            this.comboBox_Attendees.Size = new System.Drawing.Size(128, 21);
            this.comboBox_Attendees.TabIndex = 12;
            // 
            // button_Add
            // 
            this.button_Add.BackColor = System.Drawing.SystemColors.Control;
            this.button_Add.Location = new System.Drawing.Point(136, 32);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(48, 23);
            this.button_Add.TabIndex = 14;
            this.button_Add.Text = "Add";
            this.button_Add.UseVisualStyleBackColor = false;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Delete
            // 
            this.button_Delete.BackColor = System.Drawing.SystemColors.Control;
            this.button_Delete.Location = new System.Drawing.Point(128, 56);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(56, 23);
            this.button_Delete.TabIndex = 15;
            this.button_Delete.Text = "Delete";
            this.button_Delete.UseVisualStyleBackColor = false;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // checkBox_Emails
            // 
            this.checkBox_Emails.AutoSize = true;
            this.checkBox_Emails.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Emails.Location = new System.Drawing.Point(120, 8);
            this.checkBox_Emails.Name = "checkBox_Emails";
            this.checkBox_Emails.Size = new System.Drawing.Size(64, 17);
            this.checkBox_Emails.TabIndex = 13;
            this.checkBox_Emails.Text = "Email All";
            this.checkBox_Emails.UseVisualStyleBackColor = false;
            this.checkBox_Emails.CheckedChanged += new System.EventHandler(this.checkBox_Emails_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gainsboro;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.splitContainer1);
            this.panel4.Location = new System.Drawing.Point(8, 352);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(832, 144);
            this.panel4.TabIndex = 208;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(830, 142);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.button_MakeOrganizer);
            this.splitContainer2.Panel1.Controls.Add(this.label7);
            this.splitContainer2.Panel1.Controls.Add(this.checkBox_Emails);
            this.splitContainer2.Panel1.Controls.Add(this.checkBox_CheckConflicts);
            this.splitContainer2.Panel1.Controls.Add(this.comboBox_Attendees);
            this.splitContainer2.Panel1.Controls.Add(this.dataGrid1);
            this.splitContainer2.Panel1.Controls.Add(this.button_Delete);
            this.splitContainer2.Panel1.Controls.Add(this.button_Add);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.checkBox_EmailContacts);
            this.splitContainer2.Panel2.Controls.Add(this.button2);
            this.splitContainer2.Panel2.Controls.Add(this.textBox_EmailContacts);
            this.splitContainer2.Panel2.Controls.Add(this.label8);
            this.splitContainer2.Size = new System.Drawing.Size(830, 113);
            this.splitContainer2.SplitterDistance = 417;
            this.splitContainer2.TabIndex = 0;
            // 
            // button_MakeOrganizer
            // 
            this.button_MakeOrganizer.BackColor = System.Drawing.SystemColors.Control;
            this.button_MakeOrganizer.Location = new System.Drawing.Point(72, 80);
            this.button_MakeOrganizer.Name = "button_MakeOrganizer";
            this.button_MakeOrganizer.Size = new System.Drawing.Size(112, 23);
            this.button_MakeOrganizer.TabIndex = 18;
            this.button_MakeOrganizer.Text = "Make Organizer";
            this.button_MakeOrganizer.UseVisualStyleBackColor = false;
            this.button_MakeOrganizer.Click += new System.EventHandler(this.button_MakeOrganizer_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Internal Users";
            // 
            // checkBox_CheckConflicts
            // 
            this.checkBox_CheckConflicts.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_CheckConflicts.Checked = true;
            this.checkBox_CheckConflicts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CheckConflicts.Location = new System.Drawing.Point(8, 56);
            this.checkBox_CheckConflicts.Name = "checkBox_CheckConflicts";
            this.checkBox_CheckConflicts.Size = new System.Drawing.Size(104, 24);
            this.checkBox_CheckConflicts.TabIndex = 17;
            this.checkBox_CheckConflicts.Text = "Check Conflicts";
            this.checkBox_CheckConflicts.UseVisualStyleBackColor = false;
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.DataSource = this.dataView1;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(192, 8);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(216, 96);
            this.dataGrid1.TabIndex = 16;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            // 
            // dataView1
            // 
            this.dataView1.AllowDelete = false;
            this.dataView1.AllowNew = false;
            this.dataView1.Table = this.attendeeDS1.Attendee;
            // 
            // attendeeDS1
            // 
            this.attendeeDS1.DataSetName = "AttendeeDS";
            this.attendeeDS1.Locale = new System.Globalization.CultureInfo("en-US");
            this.attendeeDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridTableStyle1.DataGrid = this.dataGrid1;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridBoolColumn1});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "Attendee";
            this.dataGridTableStyle1.PreferredRowHeight = 25;
            this.dataGridTableStyle1.RowHeadersVisible = false;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "User";
            this.dataGridTextBoxColumn1.MappingName = "User";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.ReadOnly = true;
            this.dataGridTextBoxColumn1.Width = 75;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Organizer";
            this.dataGridTextBoxColumn2.MappingName = "Organizer";
            this.dataGridTextBoxColumn2.NullText = "";
            this.dataGridTextBoxColumn2.ReadOnly = true;
            this.dataGridTextBoxColumn2.Width = 55;
            // 
            // dataGridBoolColumn1
            // 
            this.dataGridBoolColumn1.AllowNull = false;
            this.dataGridBoolColumn1.HeaderText = "Email";
            this.dataGridBoolColumn1.MappingName = "Email";
            this.dataGridBoolColumn1.NullText = "";
            this.dataGridBoolColumn1.Width = 40;
            // 
            // checkBox_EmailContacts
            // 
            this.checkBox_EmailContacts.AutoSize = true;
            this.checkBox_EmailContacts.Location = new System.Drawing.Point(80, 8);
            this.checkBox_EmailContacts.Name = "checkBox_EmailContacts";
            this.checkBox_EmailContacts.Size = new System.Drawing.Size(68, 17);
            this.checkBox_EmailContacts.TabIndex = 3;
            this.checkBox_EmailContacts.Text = "Invite All";
            this.toolTip1.SetToolTip(this.checkBox_EmailContacts, "Invitations will be sent to the contacts whose email addresses are listed on the " +
        "right.");
            this.checkBox_EmailContacts.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.Location = new System.Drawing.Point(96, 32);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(48, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Add";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBox_EmailContacts
            // 
            this.textBox_EmailContacts.Location = new System.Drawing.Point(152, 8);
            this.textBox_EmailContacts.Multiline = true;
            this.textBox_EmailContacts.Name = "textBox_EmailContacts";
            this.textBox_EmailContacts.Size = new System.Drawing.Size(248, 96);
            this.textBox_EmailContacts.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBox_EmailContacts, "Type or add one email address per line.");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Contacts";
            // 
            // masterPanel
            // 
            this.masterPanel.BackColor = System.Drawing.SystemColors.Control;
            this.masterPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masterPanel.Controls.Add(this.richTextBox1);
            this.masterPanel.Controls.Add(this.masterAppInfoPanel);
            this.masterPanel.Controls.Add(this.recurrenceButton);
            this.masterPanel.Controls.Add(this.checkBox_AllDayEvent);
            this.masterPanel.Controls.Add(this.startPanel);
            this.masterPanel.Controls.Add(this.endPanel);
            this.masterPanel.Controls.Add(this.panel4);
            this.masterPanel.Controls.Add(this.recurrenceContainer);
            this.masterPanel.Location = new System.Drawing.Point(16, 120);
            this.masterPanel.Name = "masterPanel";
            this.masterPanel.Size = new System.Drawing.Size(856, 504);
            this.masterPanel.TabIndex = 209;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(552, 112);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(288, 235);
            this.richTextBox1.TabIndex = 19;
            this.richTextBox1.Text = "";
            this.toolTip1.SetToolTip(this.richTextBox1, "Description");
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            // 
            // masterAppInfoPanel
            // 
            this.masterAppInfoPanel.Controls.Add(this.apptInfo);
            this.masterAppInfoPanel.Location = new System.Drawing.Point(0, 8);
            this.masterAppInfoPanel.Name = "masterAppInfoPanel";
            this.masterAppInfoPanel.Size = new System.Drawing.Size(848, 75);
            this.masterAppInfoPanel.TabIndex = 210;
            // 
            // apptInfo
            // 
            this.apptInfo.Controls.Add(this.comboBox_Contact);
            this.apptInfo.Controls.Add(this.label_Contact);
            this.apptInfo.Controls.Add(this.label3);
            this.apptInfo.Controls.Add(this.textBox_Subject);
            this.apptInfo.Controls.Add(this.label4);
            this.apptInfo.Controls.Add(this.textBox_Location);
            this.apptInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.apptInfo.Location = new System.Drawing.Point(0, 0);
            this.apptInfo.Name = "apptInfo";
            this.apptInfo.Size = new System.Drawing.Size(848, 75);
            this.apptInfo.TabIndex = 0;
            // 
            // recurrenceButton
            // 
            this.recurrenceButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.recurrenceButton.FlatAppearance.BorderSize = 2;
            this.recurrenceButton.Location = new System.Drawing.Point(118, 88);
            this.recurrenceButton.Name = "recurrenceButton";
            this.recurrenceButton.Size = new System.Drawing.Size(89, 23);
            this.recurrenceButton.TabIndex = 5;
            this.recurrenceButton.Text = "Recurrence";
            this.recurrenceButton.UseVisualStyleBackColor = true;
            this.recurrenceButton.Click += new System.EventHandler(this.recurrenceButton_Click);
            // 
            // recurrenceContainer
            // 
            this.recurrenceContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.recurrenceContainer.IsSplitterFixed = true;
            this.recurrenceContainer.Location = new System.Drawing.Point(8, 112);
            this.recurrenceContainer.Name = "recurrenceContainer";
            this.recurrenceContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // recurrenceContainer.Panel1
            // 
            this.recurrenceContainer.Panel1.Controls.Add(this.panel8);
            this.recurrenceContainer.Size = new System.Drawing.Size(536, 235);
            this.recurrenceContainer.SplitterDistance = 117;
            this.recurrenceContainer.SplitterWidth = 1;
            this.recurrenceContainer.TabIndex = 211;
            this.recurrenceContainer.Visible = false;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Gainsboro;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.label5);
            this.panel8.Controls.Add(this.recurrenceRTB);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(536, 117);
            this.panel8.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Recurring Event";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // recurrenceRTB
            // 
            this.recurrenceRTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recurrenceRTB.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.recurrenceRTB.Location = new System.Drawing.Point(10, 32);
            this.recurrenceRTB.Name = "recurrenceRTB";
            this.recurrenceRTB.ReadOnly = true;
            this.recurrenceRTB.Size = new System.Drawing.Size(512, 71);
            this.recurrenceRTB.TabIndex = 2;
            this.recurrenceRTB.Text = "";
            this.recurrenceRTB.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(455, 632);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 22;
            this.button1.Text = "Delete";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // buttonQuickInvite
            // 
            this.buttonQuickInvite.BackColor = System.Drawing.SystemColors.Control;
            this.buttonQuickInvite.Location = new System.Drawing.Point(551, 633);
            this.buttonQuickInvite.Name = "buttonQuickInvite";
            this.buttonQuickInvite.Size = new System.Drawing.Size(75, 23);
            this.buttonQuickInvite.TabIndex = 4;
            this.buttonQuickInvite.Text = "Quick Invite";
            this.buttonQuickInvite.UseVisualStyleBackColor = false;
            this.buttonQuickInvite.Click += new System.EventHandler(this.buttonQuickInvite_Click);
            // 
            // NewAppointment
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(888, 666);
            this.Controls.Add(this.buttonQuickInvite);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.masterPanel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.cancelBTN);
            this.Controls.Add(this.updateBTN);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewAppointment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Appointment";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NewAppointment_Closing);
            this.Load += new System.EventHandler(this.NewAppointment_Load);
            this.startPanel.ResumeLayout(false);
            this.startPanel.PerformLayout();
            this.endPanel.ResumeLayout(false);
            this.endPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendeeDS1)).EndInit();
            this.masterPanel.ResumeLayout(false);
            this.masterAppInfoPanel.ResumeLayout(false);
            this.apptInfo.ResumeLayout(false);
            this.apptInfo.PerformLayout();
            this.recurrenceContainer.Panel1.ResumeLayout(false);
            this.recurrenceContainer.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills every control from m_calendarItem and then decides whether the form is editable.
		/// The order matters. The all-day format must be chosen before times are written, and
		/// comboBox1 must have its list and selection before InitTime2 reads its SelectedValue.
		/// m_init stays true throughout, so the SelectedIndexChanged and DateChanged events raised
		/// by this setup are ignored.
		/// </summary>
		private void NewAppointment_Load(object sender, System.EventArgs e)
		{
			m_init = true;

			//Translate
            Translation.TranslateForm(this, m_dataSetHolder);

			if (!m_dataSetHolder.qualaDor.Registered)
			{
				buttonQuickInvite.Enabled = false;
			}
			// For UserType 0 the Email column style is taken out of the grid, so per-attendee
			// email flags are neither shown nor editable. The column itself stays in attendeeDS1
			// and is still saved.
			if (m_dataSetHolder.qualaDor.UserType == 0)
			{
				dataGrid1.TableStyles[0].GridColumnStyles.Remove(dataGridBoolColumn1);
			}
			//center date controls
			int x = startPanel.Width - monthCalendar1.Width;

			// Centers each calendar in its panel, with x as the spare width. A negative value,
			// meaning the calendar is wider than the panel, keeps the designer position. Example:
			// a 240-wide panel and a 180-wide calendar give x = 60, so the calendar's left edge
			// moves to 30.
			if (x >= 0)
				monthCalendar1.SetBounds(x / 2, monthCalendar1.Location.Y, monthCalendar1.Width, monthCalendar1.Height);
			int y = endPanel.Width - monthCalendar2.Width;

			if (y >= 0)
				monthCalendar2.SetBounds(y / 2, monthCalendar2.Location.Y, monthCalendar2.Width, monthCalendar2.Height);

			System.DateTime StartTime = System.DateTime.Now.Date.AddHours(8);
			bool AllDayEvent = false;
			int Duration = 30;
			string Subject = "";
			string Location = "";

			// These casts need non-null Start Time, All Day Event, Duration, Subject and Location.
			// Only Note, Invite Email and Invite have null fallbacks, and an unset Invite Email
			// counts as checked.
			StartTime = (System.DateTime) m_calendarItem["Start Time"];
			AllDayEvent = (bool) m_calendarItem["All Day Event"];
			Duration = (int) m_calendarItem["Duration"];
			Subject = (string) m_calendarItem["Subject"];
			Location = (string) m_calendarItem["Location"];
			string Note = m_calendarItem.IsNull("Note") ? "" : (string) m_calendarItem["Note"];
			this.checkBox_EmailContacts.Checked = m_calendarItem.IsNull("Invite Email") ? true : (bool)m_calendarItem["Invite Email"];
			this.textBox_EmailContacts.Text = m_calendarItem.IsNull("Invite") ? "" : (string)m_calendarItem["Invite"];

			// All-day events hide both time combos and show dates only. Timed events show both
			// combos and times.
			if (AllDayEvent)
			{
				comboBox1.Visible = false;
				comboBox2.Visible = false;
				CalendarDateFormat = "d";
			}
			else
			{
				comboBox1.Visible = true;
				comboBox2.Visible = true;
				CalendarDateFormat = "g";
			}

			if (AllDayEvent)
				checkBox_AllDayEvent.Checked = true;
			
			textBox_Subject.Text = Subject;
			textBox_Location.Text = Location;
			richTextBox1.Text = Note;

			// Round trip: a single-day all-day event is stored with Duration 1440, which becomes 0
			// here, so the end shows the same date as the start. button1_Click adds the 1440 back
			// when it saves.
			if (AllDayEvent)
			{
				Duration = Duration - 1440; //since its saved as 1440 minutes
			}

			// Example for a timed event: a 09:00 start with Duration 90 gives an end of 10:30.
			// That end also sets the end calendar's date, so a late start can put the end on the
			// next day.
			System.DateTime EndTime = StartTime.AddMinutes(Duration);
			this.textBox_StartTime.Text = StartTime.ToString(this.CalendarDateFormat);
			this.textBox_EndTime.Text = EndTime.ToString(this.CalendarDateFormat);
			monthCalendar1.SetDate(StartTime.Date);
			monthCalendar2.SetDate(EndTime.Date);
			InitTime1();
			// The start combo rounds down to a half hour. A 09:10 start is 550 minutes and selects
			// the 09:00 entry.
			SelectClosestTime1(StartTime.Hour * 60 + StartTime.Minute);

			// When both calendars show the same day, the end list starts at the selected start and
			// carries duration labels. Otherwise a plain list from midnight is used. SelectedValue
			// is the rounded start, so a 09:10 start lists end choices from 09:00.
			if (monthCalendar1.SelectionStart == monthCalendar2.SelectionStart)
			{
				InitTime2((int)comboBox1.SelectedValue, true);
			}
			else
			{
				InitTime2(0, false);
			}

			SelectClosestTime2(EndTime.Hour * 60 + EndTime.Minute);
			InitContactList();
			InitAttendees();

			// A row whose ID differs from its Organizer ID is an attendee's copy of an appointment
			// organized through another row. DisableAll locks the form, and button1_Click then
			// only closes because Subject is disabled.
			if (m_OrganizerID != (long)m_calendarItem["ID"])
			{
				DisableAll();
			}
			
			this.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(this.m_dataSetHolder.settings.ColorBackCalendar, Color.FromKnownColor(KnownColor.Control));
			m_init = false;

			textBox_Subject.Select();
			textBox_Subject.Focus();
		}


		/// <summary>
		/// Locks the editing controls and hides the attendee-management and invite parts. It also
		/// unchecks Check Conflicts. Subject ends up disabled, which is the flag button1_Click
		/// tests to skip saving.
		/// </summary>
		private void DisableAll() {
	
			checkBox_AllDayEvent.Enabled = false;
			monthCalendar1.Enabled = false;
			monthCalendar2.Enabled = false;
			textBox_StartTime.Enabled = false;
			comboBox1.Enabled = false;
			textBox_EndTime.Enabled = false;
			comboBox2.Enabled = false;
			textBox_Subject.Enabled = false ;
			textBox_Location.Enabled = false;
			comboBox_Contact.Enabled = false;
			comboBox_Attendees.Enabled = false;
			button_Add.Enabled = false;	
			button_Delete.Enabled = false;
			checkBox_Emails.Visible = false;
			button_MakeOrganizer.Visible = false;
			checkBox_CheckConflicts.Checked = false;
			checkBox_CheckConflicts.Visible = false;

			// Setting the width to 0 hides the Email check box column.
			dataGridBoolColumn1.Width = 0;
			splitContainer2.Panel2.Hide();
			buttonQuickInvite.Enabled = false;
		}


		/// <summary>
		/// Fills comboBox_Contact with contacts of the row's company. With no company, or with a
		/// contact ID that People does not hold, it hides the contact and attendee-management
		/// controls and stops. In that case linkLabel_Account and the contact details stay empty.
		/// </summary>
		private void InitContactList()
		{
			long CompanyID = m_calendarItem.IsNull("Customers ID") ? 0 : (long)m_calendarItem["Customers ID"];
			long ContactID = m_calendarItem.IsNull("Customer Contacts ID") ? 0 : (long)m_calendarItem["Customer Contacts ID"];

			System.Data.DataRow People = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ContactID);
			// ContactID 0 finds no row but is not treated as missing, because the test also
			// requires ContactID > 0.
			if ((CompanyID == 0) || (People == null && ContactID > 0))
			{
				comboBox_Attendees.Visible = false;
				button_Add.Visible = false;
				button_Delete.Visible = false;
				button_MakeOrganizer.Visible = false;
				comboBox_Contact.Visible = false;
				label_Contact.Visible = false;
				checkBox_Emails.Visible = false;
				return;
			}

			System.Data.DataRow Company = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CompanyID);
			this.linkLabel_Account.Text = (string) Company["Name"];
			// Row 0 of the list is the translated "not set" entry with ID 0. Keeping it selected
			// clears the contact when the form is saved.
			System.Data.DataTable ListTable = new System.Data.DataTable("Contacts");
			ListTable.Columns.Add(new System.Data.DataColumn("ID", typeof(System.Int64)));
			ListTable.Columns.Add(new System.Data.DataColumn("Name", typeof(System.String)));
			System.Data.DataRow NotSetRow = ListTable.NewRow();
			NotSetRow["ID"] = 0;
			NotSetRow["Name"] = Translation.GetNotSet(m_dataSetHolder);
			ListTable.Rows.Add(NotSetRow);
			// The view sorts a copy of People by Last Name. The list is therefore ordered by last
			// name, while each entry reads first name then last name.
			System.Data.DataView SortedContacts = new System.Data.DataView(m_dataSetHolder.dataSetProspector.Tables["People"].Copy());
			SortedContacts.Sort = "Last Name";

			for (int i = 0; i < SortedContacts.Count; i++)
			{
				System.Data.DataRow Contact = SortedContacts[i].Row;
				if (Contact.RowState != System.Data.DataRowState.Deleted)
				{
					// Customer Contacts is looked up with the person's ID, so the two tables share
					// key values. A person is listed only when that link row names this company.
					System.Data.DataRow CompanyContact = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find((long)Contact["ID"]);
					if (CompanyContact != null && CompanyID == (long)CompanyContact["Customers ID"])
					{
						// Contacts rejected by ContactAvailable are still listed if they are the
						// row's current contact, so an existing selection stays visible.
						if (GlobalFunctions.ContactAvailable(CompanyContact, m_dataSetHolder) || ContactID == (long)Contact["ID"])
						{
							System.Data.DataRow NextRow = ListTable.NewRow();
							NextRow["ID"] = Contact["ID"];
							string First = Contact.IsNull("First Name") ? "" : (string)Contact["First Name"];
							string Last = Contact.IsNull("Last Name") ? "" : (string)Contact["Last Name"];
							NextRow["Name"] = First + " " + Last;
							ListTable.Rows.Add(NextRow);
						}
					}
				}
			}

			comboBox_Contact.DataSource = ListTable;
			comboBox_Contact.DisplayMember = "Name";
			comboBox_Contact.ValueMember = "ID";
			// The cast keeps SelectedValue the same type as the Int64 ID column. InitContactInfo
			// is called directly because m_init is true during Load, so the SelectedIndexChanged
			// handler skips it.
			comboBox_Contact.SelectedValue = (long)ContactID;
			InitContactInfo();
		}



		/// <summary>
		/// Rebuilds the picker from Master Users, sorted by User Name. It keeps only users whose
		/// Licenses ID matches the appointment row and who are not in Attendees.
		/// </summary>
		private void InitAttendeeUserList(System.Collections.ArrayList Attendees)
		{
			System.Data.DataView SortedUsers = new System.Data.DataView(m_dataSetHolder.dataSetProspector.Tables["Master Users"].Copy());
			SortedUsers.Sort = "User Name";
			// Clear reuses the same table instance that button_Add_Click and button_Delete_Click
			// index into.
			m_AttendeeUserTable.Clear();
			System.Data.DataRow NotSetRow = m_AttendeeUserTable.NewRow();
			NotSetRow["ID"] = 0;
			NotSetRow["User Name"] = Translation.Translate("Select Attendee...", m_dataSetHolder);
			m_AttendeeUserTable.Rows.Add(NotSetRow);

			for(int i=0; i<SortedUsers.Count; i++)
			{
				System.Data.DataRow User = SortedUsers[i].Row;
				if(User.RowState != System.Data.DataRowState.Deleted)
					if((long)User["Licenses ID"] == (long)m_calendarItem["Licenses ID"] && !GlobalFunctions.IDInList(Attendees, (long)User["ID"]))
					{
						System.Data.DataRow NextRow = m_AttendeeUserTable.NewRow();
						NextRow["ID"] = (long)User["ID"];
						NextRow["User Name"] = (string)User["User Name"];
						m_AttendeeUserTable.Rows.Add(NextRow);
					}
			}
			
			// AcceptChanges leaves every row Unchanged. A later Delete followed by AcceptChanges
			// in button_Add_Click then removes the row from the table and from the combo.
			m_AttendeeUserTable.AcceptChanges();

			comboBox_Attendees.DataSource = m_AttendeeUserTable;
			comboBox_Attendees.DisplayMember = "User Name";
			comboBox_Attendees.ValueMember = "ID";
			// 0L selects the placeholder row.
			comboBox_Attendees.SelectedValue = 0L;
		}



		/// <summary>
		/// Loads the attendee grid from the group's Calendar rows and then builds the picker from
		/// the users not in it.
		/// </summary>
		private void InitAttendees()
		{
			System.Data.DataColumn[] keys = new DataColumn[1];
			keys[0] = attendeeDS1.Attendee.UserIDColumn;
		
			// UserID is the key, so each user appears at most once and button1_Click can Find an
			// attendee by user. A second group row for the same user would make AddAttendeeRow
			// throw.
			attendeeDS1.Attendee.PrimaryKey = keys;	
			System.Data.DataView AttendeeView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Calendar"].Copy());
			// The filter is built from the long value, for example "[Organizer ID] = 42". It
			// matches every row of the group, including the organizer's own row.
			AttendeeView.RowFilter = "[Organizer ID] = " + m_OrganizerID.ToString();
			// Filled while unbound: Mono's DataGrid fails on the first row added to an empty bound
			// list and then ignores every later change of the current row.
			dataGrid1.DataSource = null;

			for (int i = 0; i < AttendeeView.Count; i++)
			{
				System.Data.DataRow Item = AttendeeView[i].Row;
				if (Item.RowState != System.Data.DataRowState.Deleted)
				{
					// Every group row's Users ID must exist in Master Users. Otherwise Find
					// returns null and reading User Name throws.
					System.Data.DataRow User = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)Item["Users ID"]);
					AttendeeDS.AttendeeRow AttendeeRow = attendeeDS1.Attendee.NewAttendeeRow();
					AttendeeRow.UserID = (long)Item["Users ID"];
					AttendeeRow.User = (string)User["User Name"];
					// "*" marks the user whose row ID equals m_OrganizerID. If no row carries it,
					// CheckOrganizer gives the mark to the first row.
					if ((long)Item["ID"] == m_OrganizerID)
						AttendeeRow.Organizer = "*";
					else
						AttendeeRow.Organizer = "";
					AttendeeRow.Email = (bool)Item["Send Email"];
					attendeeDS1.Attendee.AddAttendeeRow(AttendeeRow);
				}
			}
			attendeeDS1.AcceptChanges();
			dataGrid1.DataSource = dataView1;
			CheckOrganizer();


			dataGrid1.CurrentRowIndex = 0;
			// These IDs are the users that InitAttendeeUserList leaves out of the picker.
			System.Collections.ArrayList AttendeeIDList = new System.Collections.ArrayList();

			foreach (AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				AttendeeIDList.Add(Attendee.UserID);
			}

			InitAttendeeUserList(AttendeeIDList);
		}

		/// <summary>
		/// Builds 48 rows in 30-minute steps. Each label is today's midnight plus the offset,
		/// formatted by ToShortTimeString, so labels follow the current culture. Values run from 0
		/// to 1410.
		/// </summary>
		private void InitTime1()
		{
			comboBox1.DataSource = null;
			this.m_TimeTable1 = new System.Data.DataTable("Time1");
			m_TimeTable1.Columns.Add("Name", typeof(System.String));
			m_TimeTable1.Columns.Add("Value", typeof(System.Int32));
			System.DateTime Date = System.DateTime.Now.Date;
			for (int i=0; i<48; i++)
			{
				int Minutes = i * 30;
				string Name = Date.ToShortTimeString();
				System.Data.DataRow NextRow = m_TimeTable1.NewRow();
				NextRow["Name"] = Name;
				NextRow["Value"] = Minutes;
				m_TimeTable1.Rows.Add(NextRow);
				Date = Date.AddMinutes(30);
			}

			comboBox1.DataSource = m_TimeTable1;
			comboBox1.ValueMember = "Value";
			comboBox1.DisplayMember = "Name";
		}

		/// <summary>
		/// Values are startMinutes + i × 30. With a start of 540 (09:00) they run from 540 to 1950,
		/// and the labels wrap past midnight, so the last one reads 08:30. Values over 1440 are how
		/// an end on the next day is picked, because comboBox2_SelectedIndexChanged adds them to
		/// the end date.
		/// </summary>
		private void InitTime2(int startMinutes, bool showDuration)
		{
			System.DateTime Date = System.DateTime.Now.Date.AddMinutes(startMinutes);
			comboBox2.DataSource = null;
			this.m_TimeTable2 = new System.Data.DataTable("Time2");
			m_TimeTable2.Columns.Add("Name", typeof(System.String));
			m_TimeTable2.Columns.Add("Value", typeof(System.Int32));
			for (int i=0; i<48; i++)
			{
				int Minutes = i * 30;
				string Name = Date.ToShortTimeString();

				// Duration labels count from the list start. i = 0 gives "(0 minutes)", i = 1
				// gives "(30 minutes)" and i = 3 gives "(1.5 hours)", formatted N1 in the current
				// culture.
				if (showDuration)
				{
					if (Minutes < 60)
						Name = Name + " (" + Minutes + " minutes)";
					else
					{
						double Hours = (double)Minutes / 60;
						Name = Name + " (" + Hours.ToString("N1") + " hours)";
					}
				}

				int TotalMinutes = startMinutes + Minutes;
				System.Data.DataRow NextRow = m_TimeTable2.NewRow();
				NextRow["Name"] = Name;
				NextRow["Value"] = TotalMinutes;
				m_TimeTable2.Rows.Add(NextRow);
				Date = Date.AddMinutes(30);
			}

			comboBox2.DataSource = m_TimeTable2;
			comboBox2.ValueMember = "Value";
			comboBox2.DisplayMember = "Name";
		}

		/// <summary>
		/// Selects the exact value if present, otherwise the last value below minute, which rounds
		/// down. A minute below the first value selects row 0, and a minute above every value
		/// leaves the selection unchanged. Example: 550 first meets 570 at index 19, so index 18
		/// (540) is selected.
		/// </summary>
		private void SelectClosestTime1(int minute)
		{
			for (int i=0; i<m_TimeTable1.Rows.Count; i++)
			{
				System.Data.DataRow Row = m_TimeTable1.Rows[i];
				if (Row.RowState != System.Data.DataRowState.Deleted)
				{
					int Value = (int)Row["Value"];
					if (Value == minute)
					{
						comboBox1.SelectedValue = Value;
						break;
					}
					else if (Value > minute)
					{
						if (i > 0)
						{
							comboBox1.SelectedIndex = i-1;
							break;
						}
						else
						{
							comboBox1.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same rounding as SelectClosestTime1, but against comboBox2's list. In a same-day list
		/// the values begin at the start time, so an end earlier than that start selects row 0.
		/// </summary>
		private void SelectClosestTime2(int minute)
		{
			for (int i=0; i<m_TimeTable2.Rows.Count; i++)
			{
				System.Data.DataRow Row = m_TimeTable2.Rows[i];
				if (Row.RowState != System.Data.DataRowState.Deleted)
				{
					int Value = (int)Row["Value"];
					if (Value == minute)
					{
						comboBox2.SelectedValue = Value;
						break;
					}
					else if (Value > minute)
					{
						if (i > 0)
						{
							comboBox2.SelectedIndex = i-1;
							break;
						}
						else
						{
							comboBox2.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the start to the picked date, keeping its time of day and the current duration.
		/// Example: 09:00–10:30 (90 minutes) becomes 09:00–10:30 on the new date, and the end
		/// calendar follows. If either text fails to parse, an alert is shown and nothing changes.
		/// A negative duration becomes 30.
		/// </summary>
		private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			if (m_init) return;
			m_init = true;

			int Duration;

			try
			{
				System.DateTime StartTime2 = System.DateTime.Parse(textBox_StartTime.Text);
				System.DateTime EndTime2 = System.DateTime.Parse(textBox_EndTime.Text);
				System.TimeSpan T = EndTime2.Subtract(StartTime2);
				Duration = (int)T.TotalMinutes;
			}
			catch
			{
				Duration = -1;
				Translation.Alert("Invalid input.", m_dataSetHolder);
				m_init = false;
				return;
			}
			if (Duration < 0) Duration = 30;
			
            System.DateTime d = monthCalendar1.SelectionStart;
			System.DateTime Date = d.Date;

			System.DateTime StartTime;
			try
			{
				// The text is parsed a second time for its time of day. If that parse fails, the
				// start falls back to 08:00 on the picked date.
				System.DateTime MyStartTime = System.DateTime.Parse(textBox_StartTime.Text);
				StartTime = Date.AddHours(MyStartTime.Hour);
				StartTime = StartTime.AddMinutes(MyStartTime.Minute);
			}
			catch
			{
				StartTime = Date.AddHours(8);
				Translation.Alert("Invalid input.", m_dataSetHolder);
			}

			textBox_StartTime.Text = StartTime.ToString(CalendarDateFormat);
			System.DateTime EndTime = StartTime.AddMinutes(Duration);
			textBox_EndTime.Text = EndTime.ToString(CalendarDateFormat);
			monthCalendar2.SetDate(EndTime.Date);
			// The end list is rebuilt only after the end calendar has its new date, because the
			// branch depends on whether both dates match.
			if (monthCalendar1.SelectionStart.Date == monthCalendar2.SelectionStart.Date)
			{
				InitTime2(StartTime.Hour * 60 + StartTime.Minute, true);
			}
			else
			{
				InitTime2(0, false);
			}
			int minute = EndTime.Hour * 60 + EndTime.Minute;
			SelectClosestTime2(minute);
			m_init = false; 
		}

		/// <summary>
		/// Moves only the end to the picked date, keeping its time of day. The start is untouched,
		/// so the duration changes. If either text fails to parse, the end becomes 08:00 on the
		/// picked date.
		/// </summary>
		private void monthCalendar2_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			if (m_init) return;
			m_init = true;

            System.DateTime d = monthCalendar2.SelectionStart;
            System.DateTime Date = d.Date;

			System.DateTime EndTime;
			try
			{
				System.DateTime MyEndTime = System.DateTime.Parse(textBox_EndTime.Text);
				EndTime = Date.AddHours(MyEndTime.Hour);
				EndTime = EndTime.AddMinutes(MyEndTime.Minute);
				System.DateTime StartTime = System.DateTime.Parse(textBox_StartTime.Text);
                if (monthCalendar1.SelectionStart.Date == monthCalendar2.SelectionStart.Date)
				{
					InitTime2(StartTime.Hour * 60 + StartTime.Minute, true);
				}
				else
				{
					InitTime2(0, false);
				}

				int minute = EndTime.Hour * 60 + EndTime.Minute;
				SelectClosestTime2(minute);
			}
			catch
			{
				EndTime = Date.AddHours(8);
				Translation.Alert("Invalid input.", m_dataSetHolder);
			}

			textBox_EndTime.Text = EndTime.ToString(CalendarDateFormat);
			m_init = false;
		}

		/// <summary>
		/// Changes the start time on the start text's date and shifts the end to keep the duration.
		/// Example: with 09:00–10:30, picking 11:00 gives 11:00–12:30. If the shift crosses
		/// midnight, the end calendar moves to the next day and the end list switches to the plain
		/// list from midnight.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			m_init = true;
			
			int Duration;

			try
			{
				System.DateTime StartTime = System.DateTime.Parse(textBox_StartTime.Text);
				System.DateTime EndTime = System.DateTime.Parse(textBox_EndTime.Text);
				System.TimeSpan T = EndTime.Subtract(StartTime);
				Duration = (int)T.TotalMinutes;
			}
			catch
			{
				Duration = -1;
				Translation.Alert("Invalid input.", m_dataSetHolder);
				m_init = false;
				return;
			}
			if (Duration < 0) Duration = 30;
			
			try
			{
				// SelectedValue holds Int32 minutes, which are widened for AddMinutes.
				double Minutes = (int)comboBox1.SelectedValue;

                System.DateTime d = System.DateTime.Parse(textBox_StartTime.Text);
                System.DateTime Date = d.Date;
                
				System.DateTime MyStartTime = Date.AddMinutes(Minutes);
				textBox_StartTime.Text = MyStartTime.ToString(CalendarDateFormat);
				System.DateTime EndTime = MyStartTime.AddMinutes(Duration);
				textBox_EndTime.Text = EndTime.ToString(CalendarDateFormat);
				monthCalendar2.SetDate(EndTime.Date);
				if (monthCalendar1.SelectionStart.Date == monthCalendar2.SelectionStart.Date)
				{
					InitTime2(MyStartTime.Hour * 60 + MyStartTime.Minute, true);
				}
				else
				{
					InitTime2(0, false);
				}
				int minute = EndTime.Hour * 60 + EndTime.Minute;
				SelectClosestTime2(minute);
			}
			catch
			{
				Translation.Alert("Invalid input.", m_dataSetHolder);
			}
			m_init = false;
		}

		/// <summary>
		/// The selected value is added to the end text's date, so values above 1440 from a same-day
		/// list move the end to the next day. Example: in a list from 22:00 (1320), the entry
		/// labelled 01:00 has value 1500. The end becomes 01:00 the next day, the end calendar
		/// moves, and the list is rebuilt from midnight with 01:00 selected.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			m_init = true;
			
			try
			{
				double Minutes = (int)comboBox2.SelectedValue;
				
                System.DateTime d = System.DateTime.Parse(textBox_EndTime.Text);
                System.DateTime Date = d.Date;
                

				System.DateTime MyEndTime = Date.AddMinutes(Minutes);
				textBox_EndTime.Text = MyEndTime.ToString(CalendarDateFormat);
				monthCalendar2.SetDate(MyEndTime.Date);
				if (monthCalendar1.SelectionStart.Date != monthCalendar2.SelectionStart.Date)
				{
					InitTime2(0, false);
					int minute = MyEndTime.Hour * 60 + MyEndTime.Minute;
					SelectClosestTime2(minute);
				}
				System.DateTime StartTime = System.DateTime.Parse(textBox_StartTime.Text);
				// An end before the start only raises a warning here. The text is kept, and
				// button1_Click rejects it on save.
				if (MyEndTime < StartTime) 
				{
					Translation.Alert("End time cannot be before start time.", m_dataSetHolder);

				}
			}
			catch
			{
				Translation.Alert("Invalid input.", m_dataSetHolder);
			}

			m_init = false;
		}

		/// <summary>
		/// Switches the display format and resets the times: 08:00 on the start calendar's date and
		/// 08:30 on the end calendar's date. Index 16 is 16 × 30 = 480 minutes (08:00). When both
		/// dates match, comboBox2 index 1 is that start plus 30. In all-day mode the "d" format
		/// drops these times from the texts.
		/// </summary>
		private void checkBox_AllDayEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			m_init = true;

			if (checkBox_AllDayEvent.Checked)
			{
				comboBox1.Visible = false;
				comboBox2.Visible = false;
				CalendarDateFormat = "d";
			}
			else
			{
				recurrenceButton.Enabled = true;
				comboBox1.Visible = true;
				comboBox2.Visible = true;
				CalendarDateFormat = "g";
			}

			this.textBox_StartTime.Text = this.monthCalendar1.SelectionStart.Date.AddHours(8).ToString(CalendarDateFormat);
			this.textBox_EndTime.Text = this.monthCalendar2.SelectionStart.Date.AddHours(8.5).ToString(CalendarDateFormat);
			comboBox1.SelectedIndex = 16;
			InitTime2((int)comboBox1.SelectedValue, monthCalendar1.SelectionStart.Date == monthCalendar2.SelectionStart.Date);
			comboBox2.SelectedIndex = 1;

			m_init = false;
		}


		/// <summary>
		/// Linear search of the UserID column. The save uses it to tell which attendees already
		/// have a group row.
		/// </summary>
		private bool InCalendarTable(long CalUserID, System.Data.DataTable CalendarTable)
		{
			foreach (DataRow Row in CalendarTable.Rows)
			{
				if ((long)Row["UserID"] == CalUserID)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true only for a grid user marked "*". Users not in the grid return false.
		/// </summary>
		private bool IsOrganizer(long UserID)
		{
			foreach (AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				if (Attendee.UserID == UserID)
				{
					if (Attendee.Organizer == "*") return true;
					else return false;
				
				}
			}

			return false;
		}

		/// <summary>
		/// Saves the form into the group's Calendar rows. Each failed check sets m_CancelClose so
		/// that NewAppointment_Closing keeps the form open, and success ends with Close(). Order:
		/// read-only or deleted rows close at once, then organizer permission, parse and order of
		/// start and end, the optional conflict check, rows for new attendees, a rescan, updates of
		/// kept rows and deletion of rows for removed attendees.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (!textBox_Subject.Enabled)
			{
				Close();
				return;
			}

			foreach(AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				// Only the attendee marked as organizer is checked. UserInList decides whether the
				// current user may schedule for that user.
				if (IsOrganizer(Attendee.UserID))
					if (!GlobalFunctions.UserInList(ref m_dataSetHolder, Attendee.UserID))
					{
						string text = Translation.Translate("You do not have permission to schedule appointments with %%user%% as the organizer.", m_dataSetHolder);
						text = text.Replace("%%user%%", Attendee.User);
						MessageBox.Show(text, Translation.Translate("Alert", m_dataSetHolder));
						m_CancelClose = true;
						return;
					}
			}

			if(m_calendarItem.RowState == System.Data.DataRowState.Deleted)
			{
				Close();
				return;
			}

			

			try
			{
				System.DateTime StartTime = System.DateTime.Parse(textBox_StartTime.Text);
				System.DateTime EndTime = System.DateTime.Parse(textBox_EndTime.Text);

				if (EndTime < StartTime)
				{
					Translation.Alert("End time cannot be before start time.", m_dataSetHolder);
					m_CancelClose = true;
					return;
				}
				System.TimeSpan T = EndTime.Subtract(StartTime);

                // Example: 09:00 to 10:30 gives 90. An all-day event with equal start and end
                // dates gives 0 + 1440 = 1440, the stored form that Load expects.
                int Duration2 = (int)T.TotalMinutes;
					
				if (checkBox_AllDayEvent.Checked)
					Duration2 = Duration2 + 1440;

                


				if (this.checkBox_CheckConflicts.Checked)
				{
                    bool bRecurring;
                    int InDuration = Duration2;
                    int InRecurType;
                    int InInstance;
                    int InInterval;
                    int InDayOfWeekMask;
                    int InDayOfMonth;
                    int InMonthOfYear;
                    int InOccurrences;
                    System.DateTime InRecurStart;
                    System.DateTime InRecurEnd;
                    bool InUseOccurrences;
                    bool InUseRecurEnd;

                    // Takes the dialog's pattern if one was edited, otherwise the stored one, so
                    // the check covers what will actually be saved.
                    GetLatestRecurrence(out bRecurring, out InRecurType, out InInstance, out InInterval, out InDayOfWeekMask, out InDayOfMonth,
                        out InMonthOfYear, out InOccurrences, out InRecurStart, out InRecurEnd, out InUseOccurrences, out InUseRecurEnd);
                    
                    string conflictText = Conflict(m_OrganizerID, StartTime, EndTime, bRecurring, InDuration, InRecurType, InDayOfWeekMask, InDayOfMonth, InMonthOfYear, InInterval, InInstance, InRecurStart, InRecurEnd, InOccurrences, InUseOccurrences, InUseRecurEnd);
					if ( conflictText != "")
					{
						Translation.Alert(conflictText, m_dataSetHolder);
						m_CancelClose = true;
						return;
					}
				}

				// Snapshot of the group's (row ID, user ID) pairs taken before any change, so the
				// loop below can tell which attendees still need a row.
				System.Data.DataTable OrgAttendeeTable = new System.Data.DataTable("Calendar");
				OrgAttendeeTable.Columns.Add(new System.Data.DataColumn("ID", typeof(System.Int64)));
				OrgAttendeeTable.Columns.Add(new System.Data.DataColumn("UserID", typeof(System.Int64)));
				long OrganizerID = m_OrganizerID;

				System.Data.DataView OrgAttendeeView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Calendar"].Copy());
				OrgAttendeeView.RowFilter = "[Organizer ID] = " + m_OrganizerID.ToString();

				for (int i = 0; i < OrgAttendeeView.Count; i++)
				{
					System.Data.DataRow Row = OrgAttendeeView[i].Row;
					if (Row.RowState != System.Data.DataRowState.Deleted)
					{
						System.Data.DataRow NewRow = OrgAttendeeTable.NewRow();
						NewRow["ID"] = Row["ID"];
						NewRow["UserID"] = Row["Users ID"];

						OrgAttendeeTable.Rows.Add(NewRow);
					}
				}

				OrgAttendeeTable.AcceptChanges();

				foreach (AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
				{
					long UserID = Attendee.UserID;
					if (!InCalendarTable(UserID, OrgAttendeeTable))
					{
						// New rows copy the values currently stored in m_calendarItem, not the
						// form's values. The rescan below finds them as group rows, and the update
						// loop then overwrites their time, text, organizer, email and recurrence
						// fields from the form.
						System.Data.DataRow NewCalRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
						NewCalRow["Users ID"] = UserID;
						NewCalRow["Licenses ID"] = m_calendarItem["Licenses ID"];
						NewCalRow["Orders ID"] = m_calendarItem["Orders ID"];
						NewCalRow["Subject"] = m_calendarItem["Subject"];
						NewCalRow["Location"] = m_calendarItem["Location"];
						NewCalRow["Invite"] = m_calendarItem["Invite"];
						NewCalRow["Invite Email"] = m_calendarItem["Invite Email"];
						NewCalRow["Note"] = m_calendarItem["Note"];
						NewCalRow["Start Time"] = m_calendarItem["Start Time"];
						NewCalRow["Duration"] = m_calendarItem["Duration"];
						NewCalRow["All Day Event"] = m_calendarItem["All Day Event"];
						NewCalRow["Customers ID"] = m_calendarItem["Customers ID"];
						NewCalRow["Cases ID"] = m_calendarItem["Cases ID"];
						NewCalRow["Customer Contacts ID"] = m_calendarItem["Customer Contacts ID"];
						NewCalRow["Organizer ID"] = m_calendarItem["Organizer ID"];
						NewCalRow["Send Email"] = Attendee.Email;
						// The stored recurrence too, so an attendee added later shares the series.
						foreach (string RecurColumn in new string[] { "Recurrence Type", "Instance", "Interval", "DayOfWeekMask", "DayOfMonth", "MonthOfYear", "Occurrences", "Recurrence Start Date", "Recurrence End Date" })
							NewCalRow[RecurColumn] = m_calendarItem[RecurColumn];
						m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(NewCalRow);

					}
				}

				//delete orphans
				System.Data.DataView OrphanAttendeeView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Calendar"].Copy());
				// The group is read again so the rows just added are included. This pass also sets
				// OrganizerID to the row ID of the user marked "*". Example: after Make Organizer
				// on another user, that user's row ID becomes the Organizer ID written to every
				// kept row.
				OrphanAttendeeView.RowFilter = "[Organizer ID] = " + m_OrganizerID.ToString();

				OrgAttendeeTable.Clear();
				for (int i = 0; i < OrphanAttendeeView.Count; i++)
				{
					System.Data.DataRow Row = OrphanAttendeeView[i].Row;
					if (Row.RowState != System.Data.DataRowState.Deleted)
					{
						System.Data.DataRow NewRow = OrgAttendeeTable.NewRow();
						NewRow["ID"] = Row["ID"];
						NewRow["UserID"] = Row["Users ID"];
						if (IsOrganizer((long)Row["Users ID"]))
						{
							OrganizerID = (long)Row["ID"];
						}

						OrgAttendeeTable.Rows.Add(NewRow);
					}
				}

				OrgAttendeeTable.AcceptChanges();

				//update existing rows
				foreach (System.Data.DataRow OrphanRow in OrgAttendeeTable.Rows)
				{
					// Only rows whose user is still in the grid are updated. Each field below is
					// assigned only when it differs from the stored value.
					AttendeeDS.AttendeeRow Attendee = (AttendeeDS.AttendeeRow)attendeeDS1.Attendee.Rows.Find((long)OrphanRow["UserID"]);
					if (Attendee != null)
					{
						System.Data.DataRow DBCalendarRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find((long)OrphanRow["ID"]);
						if ((long)DBCalendarRow["Users ID"] != (long)OrphanRow["UserID"])
							DBCalendarRow["Users ID"] = OrphanRow["UserID"];

						if ((DateTime)DBCalendarRow["Start Time"] != StartTime)
							DBCalendarRow["Start Time"] = StartTime;

						if ((int)DBCalendarRow["Duration"] != Duration2)
							DBCalendarRow["Duration"] = Duration2;

						if ((bool)DBCalendarRow["All Day Event"] != checkBox_AllDayEvent.Checked)
							DBCalendarRow["All Day Event"] = checkBox_AllDayEvent.Checked;

						if ((string)DBCalendarRow["Subject"] != textBox_Subject.Text)
							DBCalendarRow["Subject"] = textBox_Subject.Text;

						if ((string)DBCalendarRow["Location"] != textBox_Location.Text)
							DBCalendarRow["Location"] = textBox_Location.Text;

                        string DBNote = DBCalendarRow.IsNull("Note") ? "" : (string)DBCalendarRow["Note"];

                        if (DBNote != this.richTextBox1.Text)
							DBCalendarRow["Note"] = richTextBox1.Text;

						bool DBEmail = DBCalendarRow.IsNull("Invite Email") ? true : (bool)DBCalendarRow["Invite Email"];
						if (DBEmail != this.checkBox_EmailContacts.Checked)
							DBCalendarRow["Invite Email"] = this.checkBox_EmailContacts.Checked;
						
						string DBInvite = DBCalendarRow.IsNull("Invite") ? "" : (string)DBCalendarRow["Invite"];
						if (DBInvite != this.textBox_EmailContacts.Text)
							DBCalendarRow["Invite"] = this.textBox_EmailContacts.Text;

						if ((long)DBCalendarRow["Organizer ID"] != OrganizerID)
							DBCalendarRow["Organizer ID"] = OrganizerID;

						if ((bool)DBCalendarRow["Send Email"] != Attendee.Email)
							DBCalendarRow["Send Email"] = Attendee.Email;

						// The contact is saved only when its combo is shown. ID 0, the "not set"
						// entry, is stored as DBNull.
						if (comboBox_Contact.Visible)
						{
							long NewContactID = (long)comboBox_Contact.SelectedValue;
							long DBContactID = DBCalendarRow.IsNull("Customer Contacts ID") ? 0 : (long)DBCalendarRow["Customer Contacts ID"];
							if (NewContactID != DBContactID)
							{
								if (NewContactID == 0)
									DBCalendarRow["Customer Contacts ID"] = System.DBNull.Value;
								else
									DBCalendarRow["Customer Contacts ID"] = NewContactID;
							}
						}

						// With RecurrenceTable null, the stored recurrence fields are left as they
						// are. A cleared type nulls the pattern fields but not the start, end or
						// occurrence columns. For a set type, only the fields that type uses are
						// copied. For example, Monthly copies Interval and DayOfMonth and leaves
						// DayOfWeekMask unchanged.
						if (RecurrenceTable != null)
						{
							System.Data.DataRow NewRecurRow = RecurrenceTable.Rows[0];

							if (NewRecurRow.IsNull("Recurrence Type"))
							{
								DBCalendarRow["Recurrence Type"] = System.DBNull.Value;
								DBCalendarRow["Instance"] = System.DBNull.Value;
								DBCalendarRow["Interval"] = System.DBNull.Value;
								DBCalendarRow["MonthOfYear"] = System.DBNull.Value;
								DBCalendarRow["DayOfWeekMask"] = System.DBNull.Value;
								DBCalendarRow["DayOfMonth"] = System.DBNull.Value;

							}
							else
							{
								switch (System.Convert.ToInt32(NewRecurRow["Recurrence Type"]))
								{
									case (int)enumRecurrenceTypes.Daily:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["DayOfWeekMask"] = NewRecurRow["DayOfWeekMask"];
										break;

									case (int)enumRecurrenceTypes.Weekly:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["DayOfWeekMask"] = NewRecurRow["DayOfWeekMask"];
										break;
									case (int)enumRecurrenceTypes.Monthly:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["DayOfMonth"] = NewRecurRow["DayOfMonth"];
										break;
									case (int)enumRecurrenceTypes.MonthNth:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["Instance"] = NewRecurRow["Instance"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["DayOfWeekMask"] = NewRecurRow["DayOfWeekMask"];
										break;
									case (int)enumRecurrenceTypes.Yearly:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["DayOfMonth"] = NewRecurRow["DayOfMonth"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["MonthOfYear"] = NewRecurRow["MonthOfYear"];
										break;
									case (int)enumRecurrenceTypes.YearNth:
										DBCalendarRow["Recurrence Type"] = NewRecurRow["Recurrence Type"];
										DBCalendarRow["Instance"] = NewRecurRow["Instance"];
										DBCalendarRow["Interval"] = NewRecurRow["Interval"];
										DBCalendarRow["MonthOfYear"] = NewRecurRow["MonthOfYear"];
										DBCalendarRow["DayOfWeekMask"] = NewRecurRow["DayOfWeekMask"];
										break;
								}
								// These three columns are copied for every recurrence type.
								DBCalendarRow["Recurrence Start Date"] = NewRecurRow["Recurrence Start Date"];
								DBCalendarRow["Recurrence End Date"] = NewRecurRow["Recurrence End Date"];
								DBCalendarRow["Occurrences"] = NewRecurRow["Occurrences"];



							}

						}




					}

				}

				//delete phantom rows
				foreach (System.Data.DataRow OrphanRow in OrgAttendeeTable.Rows)
				{
					// Rows of users no longer in the grid are deleted from the Calendar table.
					AttendeeDS.AttendeeRow Attendee = (AttendeeDS.AttendeeRow)attendeeDS1.Attendee.Rows.Find((long)OrphanRow["UserID"]);
					if (Attendee == null)
					{
						System.Data.DataRow DBCalendarRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find((long)OrphanRow["ID"]);
						DBCalendarRow.Delete();
					}
				}

				Close();
			
			}
			catch (Exception err)
			{
				// Any exception shows its full text, then the translated alert, and keeps the form
				// open. Changes made to the dataset before the exception stay in place.
				MessageBox.Show(err.ToString());
				Translation.Alert("Invalid input.", m_dataSetHolder);
				m_CancelClose = true;
				return;
			}
		}

		/// <summary>
		/// ID 0 clears the contact panel. Any other ID needs a People row with a non-null Business
		/// Address that Locations can find, because both lookups are used without null checks.
		/// </summary>
		private void InitContactInfo()
		{
			long ContactID = (long) comboBox_Contact.SelectedValue;
			if (ContactID == 0)
			{
				linkLabel2.Text = "";
				label_Title.Text = "";
				label_BusinessTelephone.Text = "";
				label_BusinessFax.Text = "";
				label_MobileTelephone.Text = "";
				label_HomeTelephone.Text = "";
				linkLabel8.Text = "";
				textBox_Address.Text = "";
			}
			else
			{
				System.Data.DataRow People = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ContactID);										
				System.Data.DataRow Locations = m_dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find((long)People["Business Address"]);		

				string Prefix = People.IsNull("Prefix") ? "" : (string)People["Prefix"];
				string First = People.IsNull("First Name") ? "" : (string)People["First Name"];
                string Middle = People.IsNull("Middle Name") ? "" : (string)People["Middle Name"];
                string Last = People.IsNull("Last Name") ? "" : (string)People["Last Name"];
                string Suffix = People.IsNull("Suffix") ? "" : (string)People["Suffix"];
				// Name parts are joined by single spaces and only the outer spaces are trimmed. An
				// empty prefix with first and last names set gives "First Last".
				linkLabel2.Text = (Prefix + " " + First + " " + Middle + " " + Last + " " + Suffix).Trim();
				label_Title.Text = People.IsNull("Title") ? "" : (string)People["Title"];
				label_BusinessTelephone.Text = People.IsNull("Business Telephone") ? "" : (string)People["Business Telephone"];
				label_BusinessFax.Text = People.IsNull("Business Fax") ? "" : (string)People["Business Fax"];
				label_MobileTelephone.Text = People.IsNull("Mobile Telephone") ? "" : (string)People["Mobile Telephone"];
				label_HomeTelephone.Text = People.IsNull("Home Telephone") ? "" : (string)People["Home Telephone"];
				linkLabel8.Text = People.IsNull("Email") ? "" : (string)People["Email"];

				string Street = Locations.IsNull("Street") ? "" : (string)Locations["Street"];
                string Street2 = Locations.IsNull("Street2") ? "" : (string)Locations["Street2"];
                string Street3 = Locations.IsNull("Street3") ? "" : (string)Locations["Street3"];
				string City = Locations.IsNull("City") ? "" : (string)Locations["City"];
				string State = Locations.IsNull("State/Province") ? "" : (string)Locations["State/Province"];
				string Zip = Locations.IsNull("ZIP/Postal Code") ? "" : (string)Locations["ZIP/Postal Code"];
				string Citystatezip = City + " " + State + " " + Zip;
				string country = Locations.IsNull("Country/Region") ? "" : (string)Locations["Country/Region"];
				textBox_Address.Text = "";
				// Each non-empty address part becomes its own line ending in \r\n.
				if (Street != "") textBox_Address.Text = this.textBox_Address.Text + Street + "\r\n";
                if (Street2 != "") textBox_Address.Text = this.textBox_Address.Text + Street2 + "\r\n";
                if (Street3 != "") textBox_Address.Text = this.textBox_Address.Text + Street3 + "\r\n";
				if (Citystatezip != "") textBox_Address.Text = this.textBox_Address.Text + Citystatezip + "\r\n";
				if (country != "") textBox_Address.Text = this.textBox_Address.Text + country + "\r\n";
			}

            // Runs in both branches so the invite list follows every contact selection, including
            // the "not set" entry.
            CheckPrimaryEmail();
		}

        /// <summary>
        /// Keeps the invite list in step with the selected contact. It removes the email added for
        /// the previous contact, then adds the current contact's email unless it is already
        /// present, and remembers it. A contact without email removes the old address but leaves
        /// LastPrimaryEmail unchanged.
        /// </summary>
        private void CheckPrimaryEmail()
        {
            if (this.LastPrimaryEmail != "" && EmailInTextBox(this.LastPrimaryEmail))
            {
                RemoveEmailFromContactInvites(LastPrimaryEmail);
            }

            // SelectedIndex is -1 when the list has no selection.
            if (comboBox_Contact.SelectedIndex == -1)
            {
                return;
            }

            long ContactID = (long)comboBox_Contact.SelectedValue;
            DataRow People = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(ContactID);
            if (People == null)
            {
                return;
            }

            if (People.IsNull("Email"))
            {
                return;
            }

            if ((string)People["Email"] == "")
            {
                return;
            }

            if (!EmailInTextBox((string)People["Email"]))
            {
                AddEmailToContactInvites((string)People["Email"]);

            }

            this.LastPrimaryEmail = (string)People["Email"];
        }


		private void comboBox_Contact_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// During Load m_init is true, so only a selection the user makes reaches
			// InitContactInfo.
			if (m_init) return;
			InitContactInfo();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The "not set" entry has ID 0 and opens nothing.
			long ContactID = (long)comboBox_Contact.SelectedValue;
			if (ContactID == 0) return;
			ContactInfo ContactInformation = new ContactInfo(ContactID, m_dataSetHolder.settings.UserID, this.m_dataSetHolder);
			ContactInformation.ShowDialog();
		}

		private void linkLabel5_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Wired to linkLabel8's LinkClicked event. It hands a mailto: link to Process.Start,
			// which opens the system's mail handler.
			string EmailAdd = linkLabel8.Text;
			if (EmailAdd == "") return;
			System.Diagnostics.Process.Start("mailto:" + EmailAdd);
		}

		private void linkLabel_Account_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            long CompanyID = m_calendarItem.IsNull("Customers ID") ? 0 : (long)m_calendarItem["Customers ID"];
            CompanyPage ai = new CompanyPage(CompanyID, 
				this.m_dataSetHolder, 5, (long)m_calendarItem["ID"]);
			ai.ShowDialog();
		}

		/// <summary>
		/// SelectedIndex indexes m_AttendeeUserTable.Rows directly, which assumes the combo lists
		/// the table in row order. New attendees start with no email and no organizer mark, and
		/// CheckOrganizer makes the first one organizer. The user's picker row is then deleted and
		/// accepted, which removes it from the list.
		/// </summary>
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			if (comboBox_Attendees.SelectedIndex == 0)
			{
				Translation.Alert("You must select an attendee.", m_dataSetHolder);
				return;
			}

			System.Data.DataRow NewRow = m_AttendeeUserTable.Rows[comboBox_Attendees.SelectedIndex];
			AttendeeDS.AttendeeRow AttendeeRow = attendeeDS1.Attendee.NewAttendeeRow();
			AttendeeRow.UserID = (long) NewRow["ID"];
			AttendeeRow.User =  (string) NewRow["User Name"];
			AttendeeRow.Email = false;
			AttendeeRow.Organizer = "";
			// As in InitAttendees, a first row goes in while the grid is unbound (Mono).
			bool Rebind = attendeeDS1.Attendee.Count == 0;
			if (Rebind) dataGrid1.DataSource = null;
			attendeeDS1.Attendee.AddAttendeeRow(AttendeeRow);
			attendeeDS1.AcceptChanges();
			if (Rebind) dataGrid1.DataSource = dataView1;
			CheckOrganizer();
			NewRow.Delete();
			m_AttendeeUserTable.AcceptChanges();
		}

		private void CheckOrganizer()
		{
			// Ensures at least one "*" whenever the grid is not empty. If no row is marked, row 0
			// gets the mark. The Organizer column is made writable first.
			if (attendeeDS1.Attendee.Count == 0) return;
			attendeeDS1.Attendee.OrganizerColumn.ReadOnly = false;
			bool NoOrganizer = true;

			foreach(AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				if (Attendee.Organizer == "*") 
				{
					NoOrganizer = false;
					break;
				}
			}
			if (NoOrganizer)
			{
				attendeeDS1.Attendee[0].Organizer = "*";
				attendeeDS1.AcceptChanges();
			}
		}

		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			
			// CurrentRowIndex indexes dataView1, the grid's source, in view order. A negative
			// index means no current row.
			int row = dataGrid1.CurrentRowIndex;
			
			if (row < 0)
			{
				return;
			}

			AttendeeDS.AttendeeRow Attendee = (AttendeeDS.AttendeeRow)this.dataView1[row].Row;

			// The user goes back to the end of the picker list, not in name order. The attendee
			// row is deleted and accepted so it leaves the table, and CheckOrganizer moves the
			// mark to row 0 if the organizer was removed.
			System.Data.DataRow NewRow = this.m_AttendeeUserTable.NewRow();
			NewRow["ID"] = Attendee.UserID;
			NewRow["User Name"] = Attendee.User;
			this.m_AttendeeUserTable.Rows.Add(NewRow);
			this.m_AttendeeUserTable.AcceptChanges();
			Attendee.Delete();
			attendeeDS1.AcceptChanges();
			CheckOrganizer();
		}

		private void checkBox_Emails_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every attendee's Email flag to the check box state after making the column
			// writable.
			attendeeDS1.Attendee.EmailColumn.ReadOnly = false;
      
			foreach(AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				Attendee.Email = checkBox_Emails.Checked;
			}
			attendeeDS1.AcceptChanges();
		}

		/// <summary>
		/// Returns the intervals this appointment will occupy. endTime is not read: each interval
		/// ends at its start plus Duration, which for all-day events already includes the added
		/// 1440. Example: an all-day event starting at midnight with equal dates gives Duration
		/// 1440, one interval covering that whole day.
		/// </summary>
		private System.Data.DataTable GetConflictCheckTable(bool bRecurring, System.DateTime startTime, System.DateTime endTime, int Duration,
			int RecurType, int DayOfWeekMask, int DayOfMonth, int MonthOfYear, int Interval, int Instance, System.DateTime RecurStart, System.DateTime RecurEnd,
			int Occurrences, bool UseOccurrences, bool UseRecurEnd)
		{
			System.Data.DataTable table = new System.Data.DataTable();
			table.Columns.Add(new System.Data.DataColumn("Start Time", typeof(System.DateTime)));
			table.Columns.Add(new System.Data.DataColumn("End Time", typeof(System.DateTime)));
			
			if(!bRecurring)
			{

				System.Data.DataRow NextRow = table.NewRow();
				// A single appointment is checked from the shown start over its saved duration.
				NextRow["Start Time"] = startTime;
				NextRow["End Time"] = startTime.AddMinutes(Duration);
				table.Rows.Add(NextRow);
			}
			else
			{
				System.DateTime end = RecurEnd;
				// With no recurrence end date, the series is expanded over two years from its
				// start. Occurrences and UseOccurrences are passed on as well.
				if (!UseRecurEnd)
					end = RecurStart.AddYears(2);
				System.Collections.ArrayList list = ProspectorCommon.GlobalFunctions.DatesInRecurringSeries(RecurStart, end, RecurStart,
					RecurType, DayOfWeekMask, DayOfMonth, MonthOfYear, Interval, 
					Instance, Occurrences, UseOccurrences, RecurEnd, UseRecurEnd);
				foreach (System.DateTime date in list)
				{
					System.Data.DataRow NextRow = table.NewRow();
					// Each series date gets the start's time of day.
					NextRow["Start Time"] = date.Add(startTime.TimeOfDay);
					NextRow["End Time"] = ((System.DateTime)NextRow["Start Time"]).AddMinutes(Duration);
					table.Rows.Add(NextRow);
				}
			}
			
			table.AcceptChanges();

			return table;
		}
			
		/// <summary>
		/// For each attendee, scans that user's non-deleted Calendar rows outside this group and
		/// returns a translated message naming the first attendee with an overlap. An empty string
		/// means none. Overlap is strict, so touching appointments pass. Example: 09:00–10:00
		/// against 10:00–10:30 gives 10:00 &gt; 10:00, which is false.
		/// </summary>
		private string Conflict(long OrganizerID, System.DateTime startTime, System.DateTime endTime, bool bRecurring,
								int InDuration,
								int InRecurType, int InDayOfWeekMask, int InDayOfMonth, int InMonthOfYear, int InInterval, int InInstance,
								System.DateTime InRecurStart, System.DateTime InRecurEnd, int InOccurrences, bool InUseOccurrences, bool InUseRecurEnd)
		{
			string conflictText = "";
			System.Data.DataTable OurDatesTable = GetConflictCheckTable(bRecurring, startTime, endTime, InDuration, InRecurType, InDayOfWeekMask,
				InDayOfMonth, InMonthOfYear, InInterval, InInstance, InRecurStart, InRecurEnd,
				InOccurrences, InUseOccurrences, InUseRecurEnd);
			
			foreach (AttendeeDS.AttendeeRow Attendee in attendeeDS1.Attendee)
			{
				long UserID = Attendee.UserID;

				foreach (System.Data.DataRow Calendar in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
				{
					if (Calendar.RowState != System.Data.DataRowState.Deleted)
					{
						if ((long)Calendar["Users ID"] == UserID)
						{
							// Rows that are the organizer row or that share its Organizer ID
							// belong to this appointment and are skipped.
							if ((long)Calendar["ID"] != OrganizerID)
							{
								long CalOrganizerID = Calendar.IsNull("Organizer ID") ? 0 : (long)Calendar["Organizer ID"];

								if (CalOrganizerID !=OrganizerID)
								{
																
									// The other appointment is a series, so it is expanded only
									// over the days that could overlap each of our intervals.
									if (!Calendar.IsNull("Recurrence Type"))
									{
										int Duration = (int)Calendar["Duration"];
                                        int RecurType = (int)Calendar["Recurrence Type"];
										int DayOfWeekMask = Calendar.IsNull("DayOfWeekMask") ? 0 : (int)Calendar["DayOfWeekMask"];
										int DayOfMonth = Calendar.IsNull("DayOfMonth") ? 0 : (int)Calendar["DayOfMonth"];
										int MonthOfYear = Calendar.IsNull("MonthOfYear") ? 0 : (int)Calendar["MonthOfYear"];
										int Interval = Calendar.IsNull("Interval") ? 0 : (int)Calendar["Interval"];
										int Instance = Calendar.IsNull("Instance") ? 0 : (int)Calendar["Instance"];
										System.DateTime RecurStart = Calendar.IsNull("Recurrence Start Date") ? System.DateTime.MaxValue : (System.DateTime)Calendar["Recurrence Start Date"];
										System.DateTime RecurEnd = Calendar.IsNull("Recurrence End Date") ? System.DateTime.MaxValue : (System.DateTime)Calendar["Recurrence End Date"];
										int Occurrences = Calendar.IsNull("Occurrences") ? 0 : (int)Calendar["Occurrences"];
										bool UseOccurrences = !Calendar.IsNull("Occurrences");
										bool UseRecurEnd = !Calendar.IsNull("Recurrence End Date");

										foreach(System.Data.DataRow OurDates in OurDatesTable.Rows)
										{
											System.DateTime OurStartTime = (System.DateTime)OurDates["Start Time"];
											System.DateTime OurEndTime = (System.DateTime)OurDates["End Time"];

											// The window starts Duration minutes before our start,
											// so an occurrence that began the day before and runs
											// past midnight is still found. Example: our start at
											// 00:30 against 120-minute items gives 22:30 the
											// previous day, so Date1 is that previous day.
											System.DateTime TimeTest = OurStartTime.AddMinutes(-Duration);
											System.DateTime Date1 = TimeTest.Date;
											System.DateTime Date2 = OurEndTime.Date;
											
											System.Collections.ArrayList OtherSeriesDates = ProspectorCommon.GlobalFunctions.DatesInRecurringSeries(
                                                Date1, Date2, RecurStart, RecurType, 
												DayOfWeekMask, DayOfMonth, 
												MonthOfYear, Interval, Instance, Occurrences, 
												UseOccurrences, RecurEnd, UseRecurEnd);

											foreach (System.DateTime Date in OtherSeriesDates)
											{
												// Occurrences take the time of day of the other
												// row's Start Time.
												System.DateTime OtherStartTime = Date.Add(((System.DateTime)Calendar["Start Time"]).TimeOfDay);
												System.DateTime OtherEndTime = OtherStartTime.AddMinutes(Duration);

												if ((System.DateTime)OurDates["Start Time"] < OtherEndTime && (System.DateTime)OurDates["End Time"] > OtherStartTime)
												{
													conflictText = Translation.Translate("%%user%% has a conflict with this appointment.  Uncheck the 'Check Conflicts' flag if you wish to override.", m_dataSetHolder);
													conflictText = conflictText.Replace("%%user%%", Attendee.User);
													return conflictText;
												}
											}
										}
									}
									else
									{
										// A single other item spans its Start Time plus its
										// Duration, and all-day rows already carry the 1440 in
										// Duration.
										System.DateTime OtherStartTime = (System.DateTime)Calendar["Start Time"];
										System.DateTime OtherEndTime = OtherStartTime.AddMinutes((int)Calendar["Duration"]);

										foreach (System.Data.DataRow OurDates in OurDatesTable.Rows)
										{
											if ((System.DateTime)OurDates["Start Time"]  < OtherEndTime && (System.DateTime)OurDates["End Time"] > OtherStartTime)
											{
												conflictText = Translation.Translate("%%user%% has a conflict with this appointment.  Uncheck the 'Check Conflicts' flag if you wish to override.", m_dataSetHolder);
												conflictText = conflictText.Replace("%%user%%", Attendee.User);
												return conflictText;
											}
										}
									}
								}
							
							}
						}
					}
				}
				if (conflictText != "") break;
			}

			return conflictText;
		}







		private void NewAppointment_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This is a one-shot veto. Update sets DialogResult OK after its checks
			// (updateBTN_AfterClick), so a click closes the form unless a validation step set
			// m_CancelClose. The flag is reset so that the next close goes through.
			e.Cancel = m_CancelClose;
			m_CancelClose = false;
		}

		private void updateBTN_AfterClick(object sender, System.EventArgs e)
		{
			// Runs after button1_Click. Mono raises Closing as soon as DialogResult is set, so a
			// DialogResult on the button itself closed the form before the checks could veto it.
			DialogResult = DialogResult.OK;
		}

		private void button_MakeOrganizer_Click(object sender, System.EventArgs e)
		{
			// Marks only the current grid row's user as organizer and clears every other mark.
			// Row-level Organizer IDs change only when the form is saved.
			int row = dataGrid1.CurrentRowIndex;
			if (row < 0)
			{
				return;
			}

			AttendeeDS.AttendeeRow Attendee = (AttendeeDS.AttendeeRow)this.dataView1[row].Row;

			foreach(AttendeeDS.AttendeeRow Att in attendeeDS1.Attendee)
			{
				if (Att.UserID == Attendee.UserID)
				{
					Att.Organizer = "*";
				}
				else
				{
					Att.Organizer = "";
				}
			}
			attendeeDS1.AcceptChanges();
		}
		#region "Recurrence"

		private void recurrenceButton_Click(object sender, System.EventArgs e)
		{

			// Passes the row, any earlier dialog table and the current start and end. Both texts
			// must hold valid dates because they go through Convert.ToDateTime.
			AppointmentRecurrence ar = new AppointmentRecurrence(ref m_calendarItem, RecurrenceTable,
				System.Convert.ToDateTime(textBox_StartTime.Text),
				System.Convert.ToDateTime(textBox_EndTime.Text), m_dataSetHolder);
			ar.ShowDialog();
            // On anything but Cancel, the returned table replaces RecurrenceTable. The start text
            // takes the table's StartTime, and the end is that plus its Duration. Example:
            // StartTime 09:00 with Duration 60 gives an end of 10:00.
            if (ar.DialogResult != DialogResult.Cancel)
            {
                //recurrenceTable and startTime could have changed
                RecurrenceTable = ar.recurrenceTable;
                System.Data.DataRow recRow = RecurrenceTable.Rows[0];
                this.textBox_StartTime.Text = System.Convert.ToDateTime(recRow["StartTime"]).ToString(CalendarDateFormat);
                int duration = System.Convert.ToInt32(recRow["Duration"]);
                this.textBox_EndTime.Text = System.Convert.ToDateTime(this.textBox_StartTime.Text).AddMinutes(duration).ToString(CalendarDateFormat);

                InitRecGUI(recRow);
            }
		}

        /// <summary>
        /// Called from the constructor with the Calendar row and after the dialog with
        /// RecurrenceTable's row, so both need a Recurrence Type column.
        /// </summary>
        private void InitRecGUI(DataRow recRow)
        {
            // Without a type, the date panels and time inputs are shown and the recurrence panel
            // is hidden. apptInfo is put back into masterAppInfoPanel if it was taken out.
            if (recRow == null || recRow["Recurrence Type"] == System.DBNull.Value)
            {
                //Hide the recurrence UI
                this.startPanel.Visible = true;
                this.startPanel.Enabled = true;
                this.endPanel.Visible = true;
                this.endPanel.Enabled = true;
                this.endPanel.Visible = true;
                this.textBox_StartTime.Visible = true;
                this.textBox_EndTime.Visible = true;
                this.comboBox1.Visible = true;
                this.comboBox2.Visible = true;

                recurrenceContainer.Visible = false;
                recurrenceContainer.Enabled = false;

                if (!this.masterAppInfoPanel.Contains(this.apptInfo))
                {
                    this.masterAppInfoPanel.Controls.Add(this.apptInfo);
                    this.apptInfo.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.apptInfo.BringToFront();
                }
                return;
            }

            // With a type, the date and time inputs are hidden and recurrenceRTB shows the text of
            // the Recurrence object built from the row.
            MindFusion.Scheduling.Recurrence r = OctopusCalendar.GetRecurrenceObject(recRow);
            this.startPanel.Visible = false;
            this.startPanel.Enabled = false;
            this.endPanel.Visible = false;
            this.endPanel.Enabled = false;
            this.endPanel.Visible = false;
            this.textBox_StartTime.Visible = false;
            this.textBox_EndTime.Visible = false;
            this.comboBox1.Visible = false;
            this.comboBox2.Visible = false;

            this.recurrenceContainer.Visible = true;
            this.recurrenceContainer.Enabled = true;
            // Only Panel1, which holds the description, stays visible.
            this.recurrenceContainer.Panel2Collapsed = true;
            
            this.recurrenceRTB.Text = r.ToString();

            System.Drawing.Size s = this.masterPanel.Size;
            int borderHeight = s.Height - (endPanel.Location.Y + endPanel.Size.Height);

        }


		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{

		}

		#endregion

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void panel12_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void endPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
			// After confirmation, DeleteCalendarAttendees receives the row's ID and the row itself
			// is deleted. The form then closes with OK.
			if (Translation.DeleteConfirmation(m_dataSetHolder) == System.Windows.Forms.DialogResult.No) return;
			GlobalFunctions.DeleteCalendarAttendees((long) m_calendarItem["ID"], m_dataSetHolder);
			m_calendarItem.Delete();
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void richTextBox1_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
            // Opens a link clicked in the description in a browser form.
            JaltelinWebBrowser awb = new JaltelinWebBrowser(e.LinkText);
			awb.ShowDialog();
		}

        /// <summary>
        /// Keeps one address per line, as the text box tooltip asks. A blank or whitespace-only box
        /// is replaced rather than appended to.
        /// </summary>
        private void AddEmailToContactInvites(string Email)
        {
            if (textBox_EmailContacts.Text.Trim() == "")
            {
                textBox_EmailContacts.Text = Email;
            }
            else
            {
                textBox_EmailContacts.Text = textBox_EmailContacts.Text + "\r\n" + Email;
            }
        }

        private void RemoveEmailFromContactInvites(string Email)
        {
            // Removes every occurrence of the text, collapses the blank line left behind and trims
            // both ends.
            textBox_EmailContacts.Text = textBox_EmailContacts.Text.Replace(Email, "").Replace("\r\n\r\n", "\r\n").Trim();
        }

        private bool EmailInTextBox(string Email)
        {
            // Substring search. It returns true when Email appears anywhere, including inside a
            // longer address.
            if (textBox_EmailContacts.Text.LastIndexOf(Email) >= 0)
                return true;
            else
                return false;

        }

		#region Contact Emails

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Adds the email of each picked contact that People holds with a non-empty Email
			// value.
			ContactPicker contacts = new ContactPicker(Translation.Translate("Contacts", m_dataSetHolder), false, new System.Collections.ArrayList(),
				this.m_dataSetHolder);
			contacts.ShowDialog();
			if	(contacts.DialogResult == DialogResult.OK)
            {
                System.Data.DataRow People;
                foreach (long l in contacts.m_returnContactList)
                {
                    People = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(l);


                    if (People != null && (!People.IsNull("Email")) && ((string)People["Email"] != ""))
					{
                        AddEmailToContactInvites((string)People["Email"]);
					}
				}
			}
		}

		/// <summary>
		/// Reads the recurrence pattern that will be saved: RecurrenceTable's row if the dialog was
		/// used, otherwise the stored row. Without a pattern, numbers are 0, dates are MaxValue and
		/// both Use flags are false. Each Use flag is true only when its column holds a value.
		/// </summary>
		private void GetLatestRecurrence(out bool bRecurring, out int InRecurType, out int InInstance, out int InInterval,
					out int InDayOfWeekMask, out int InDayOfMonth, out int InMonthOfYear, out int InOccurrences,
						out System.DateTime InRecurStart, out System.DateTime InRecurEnd, out bool InUseOccurrences, out bool InUseRecurEnd)
		{
			bRecurring = false;
			InRecurType = 0;
			InDayOfWeekMask = 0;
			InDayOfMonth = 0;
			InMonthOfYear = 0;
			InInterval = 0;
			InInstance = 0;
			InOccurrences = 0;
			InRecurStart = System.DateTime.MaxValue;
			InRecurEnd = System.DateTime.MaxValue;
			InUseOccurrences = false;
			InUseRecurEnd = false;

			if (RecurrenceTable != null)
			{
				System.Data.DataRow CurRow = RecurrenceTable.Rows[0];
				if (!CurRow.IsNull("Recurrence Type"))
				{
					bRecurring = true;
					InRecurType = CurRow.IsNull("Recurrence Type") ? 0 : System.Convert.ToInt32(CurRow["Recurrence Type"]);
					InInstance = CurRow.IsNull("Instance") ? 0 : System.Convert.ToInt32(CurRow["Instance"]);
					InInterval = CurRow.IsNull("Interval") ? 0 : System.Convert.ToInt32(CurRow["Interval"]);
					InDayOfWeekMask = CurRow.IsNull("DayOfWeekMask") ? 0 : System.Convert.ToInt32(CurRow["DayOfWeekMask"]);
					InDayOfMonth = CurRow.IsNull("DayOfMonth") ? 0 : System.Convert.ToInt32(CurRow["DayOfMonth"]);
					InMonthOfYear = CurRow.IsNull("MonthOfYear") ? 0 : System.Convert.ToInt32(CurRow["MonthOfYear"]);
					InOccurrences = CurRow.IsNull("Occurrences") ? 0 : System.Convert.ToInt32(CurRow["Occurrences"]);
					InRecurStart = CurRow.IsNull("Recurrence Start Date") ? System.DateTime.MaxValue : (System.DateTime)CurRow["Recurrence Start Date"];
					InRecurEnd = CurRow.IsNull("Recurrence End Date") ? System.DateTime.MaxValue : (System.DateTime)CurRow["Recurrence End Date"];
					InUseOccurrences = CurRow.IsNull("Occurrences") ? false : true;
					InUseRecurEnd = CurRow.IsNull("Recurrence End Date") ? false : true;
				}
			}
			else
			{
				bRecurring = m_calendarItem.IsNull("Recurrence Type") ? false : true;
				if (bRecurring)
				{
					InRecurType = m_calendarItem.IsNull("Recurrence Type") ? 0 : (int)m_calendarItem["Recurrence Type"];
					InInstance = m_calendarItem.IsNull("Instance") ? 0 : (int)m_calendarItem["Instance"];
					InInterval = m_calendarItem.IsNull("Interval") ? 0 : (int)m_calendarItem["Interval"];
					InDayOfWeekMask = m_calendarItem.IsNull("DayOfWeekMask") ? 0 : (int)m_calendarItem["DayOfWeekMask"];
					InDayOfMonth = m_calendarItem.IsNull("DayOfMonth") ? 0 : (int)m_calendarItem["DayOfMonth"];
					InMonthOfYear = m_calendarItem.IsNull("MonthOfYear") ? 0 : (int)m_calendarItem["MonthOfYear"];
					InOccurrences = m_calendarItem.IsNull("Occurrences") ? 0 : (int)m_calendarItem["Occurrences"];
					InRecurStart = m_calendarItem.IsNull("Recurrence Start Date") ? System.DateTime.MaxValue : (System.DateTime)m_calendarItem["Recurrence Start Date"];
					InRecurEnd = m_calendarItem.IsNull("Recurrence End Date") ? System.DateTime.MaxValue : (System.DateTime)m_calendarItem["Recurrence End Date"];
					InUseOccurrences = m_calendarItem.IsNull("Occurrences") ? false : true;
					InUseRecurEnd = m_calendarItem.IsNull("Recurrence End Date") ? false : true;
				}
			}



		}
		#endregion

		private void buttonQuickInvite_Click(object sender, System.EventArgs e)
		{
			// Builds a Calendar row from the form's current values for QuickInvite. This method
			// does not add the row to the Calendar table.
			System.Data.DataRow calendarItem = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
			calendarItem["ID"] = 1;
			
			System.DateTime StartTime = System.DateTime.Parse(textBox_StartTime.Text);
			System.DateTime EndTime = System.DateTime.Parse(textBox_EndTime.Text);
			if (EndTime < StartTime) 
			{
				Translation.Alert("End time cannot be before start time.", m_dataSetHolder);
				return;
			}
			System.TimeSpan T = EndTime.Subtract(StartTime);
            int Duration2 = (int)T.TotalMinutes;
            
			if (checkBox_AllDayEvent.Checked)
				Duration2 = Duration2 + 1440;

			calendarItem["Start Time"] = StartTime;
			calendarItem["Duration"] = Duration2;
			
			calendarItem["Subject"] = textBox_Subject.Text;
			calendarItem["Location"] = textBox_Location.Text;
			calendarItem["All Day Event"] = checkBox_AllDayEvent.Checked;
			calendarItem["Note"] = richTextBox1.Text;

			
			//recurring flags
			bool bRecurring;
			int InRecurType;
			int InInstance;
			int InInterval;
			int InDayOfWeekMask;
			int InDayOfMonth;
			int InMonthOfYear;
			int InOccurrences;
			System.DateTime InRecurStart;
			System.DateTime InRecurEnd;
			bool InUseOccurrences;
			bool InUseRecurEnd;
			GetLatestRecurrence(out bRecurring, out InRecurType, out InInstance,
				out InInterval, out InDayOfWeekMask, out InDayOfMonth, out InMonthOfYear, out InOccurrences, out InRecurStart,
				out InRecurEnd, out InUseOccurrences, out InUseRecurEnd);
			
			if (bRecurring)
			{
				calendarItem["Recurrence Type"]= InRecurType;
				calendarItem["Instance"]= InInstance;
				calendarItem["Interval"]= InInterval; 
				calendarItem["DayOfWeekMask"]= InDayOfWeekMask; 
				calendarItem["DayOfMonth"]= InDayOfMonth; 
				calendarItem["MonthOfYear"]= InMonthOfYear; 
				calendarItem["Recurrence Start Date"]= InRecurStart;
				// Occurrences and the recurrence end are written only when set, so otherwise they
				// keep the new row's defaults.
				if (InUseOccurrences)	calendarItem["Occurrences"]= InOccurrences; 
				if (InUseRecurEnd)		calendarItem["Recurrence End Date"]= InRecurEnd;
			}
			else
			{
				calendarItem["Recurrence Type"] = System.DBNull.Value;
			}
			QuickInvite qi = new QuickInvite(calendarItem, this.m_dataSetHolder);
			qi.ShowDialog();

		}








	}
}
