/*
 * A Windows Forms dialog that starts a new calendar entry from a selected point in time. The user
 * either picks an account and then one of its contacts, opportunities or cases, or uses the
 * Personal tab. The account picker drives the other three lists: each account change rebuilds them
 * from the shared Prospector data set. An Add button either inserts a draft Calendar row and opens
 * NewAppointment on it, or opens the matching detail form for a task. This dialog closes before
 * the follow-up form opens, and the parent calendar grid is repopulated when an entry is kept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Web.Services;


namespace ProspectorOffline
{
	public class NewCalendarItem :  System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared holder for the Prospector data set and user settings; every list and new Calendar
		/// row in this form reads or writes through it.
		/// </summary>
		Prospector.dataSetHolderType m_dataSetHolder;

		/// <summary>
		/// Parent calendar; PopulateCalendarGrid calls its PopulateWithSchedule after an entry is
		/// added or edited.
		/// </summary>
		private OctopusCalendar m_p;
		private MasterCalendarDS m_masterCalendarDS1 = null;
		private MessageDS m_messageDS1 = null;
		private System.Windows.Forms.DataGrid m_dataGridViewAppointments = null;
		private System.Windows.Forms.DataGrid m_dataGridViewTasks = null;
		/// <summary>
		/// Start time the caller chose; each new appointment or personal task starts here.
		/// </summary>
		private System.DateTime m_startDateTime;
		/// <summary>
		/// Copied from the holder's settings in the constructor. It filters the account list and
		/// supplies Licenses ID for case and personal appointments.
		/// </summary>
		private long m_LicenseID;
		private long m_UserID;
		/// <summary>
		/// When true, the Load handler switches the radio choice from Appointment to Task.
		/// </summary>
		private bool m_addTask;
        private System.ComponentModel.IContainer components;
        private RadioButton taskRB;
        private RadioButton appointmentRB;
        private ComboBox casesIDCB;
        private Label label8;
        private ComboBox contactsCB;
        private Label label7;
        private ComboBox opportunityIDCB;
        private Label label5;
        private ComboBox accountCB;
        private Label label4;
        private Button accountAdd;
        private Button contactsAdd;
        private Button opportunityAdd;
        private Button casesAdd;
        private Button taskButton;
        private Button appointmentButton;
        private Button cancelButton;
        private Label label1;
        private LinkLabel linkLabel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Stays true until the constructor finishes, so the dependent list builders return at once
        /// while the account list is first bound.
        /// </summary>
        private bool m_init = true;
        
		/// <summary>
		/// References from the parent calendar are stored as fields so PopulateCalendarGrid can
		/// refresh the parent's grid after a child form closes.
		/// </summary>
		public NewCalendarItem(OctopusCalendar p, Prospector.dataSetHolderType dataSetHolder, ref System.Windows.Forms.DataGrid dataGridViewAppointments, ref System.Windows.Forms.DataGrid dataGridViewTasks, ref MasterCalendarDS masterCalendarDS1, ref MessageDS messageDS1, System.DateTime startDateTime, long UserID, bool addTask)
		{
            m_init = true;
            // Must run before anything below, because it creates accountCB and the other controls
            // that the fields and InitCompanyList use.
            InitializeComponent();

            m_p = p;
            m_addTask = addTask;
			m_dataSetHolder = dataSetHolder;
			m_dataGridViewAppointments = dataGridViewAppointments;
			m_dataGridViewTasks = dataGridViewTasks;
			m_masterCalendarDS1 = masterCalendarDS1;
			m_messageDS1 = messageDS1;
			m_startDateTime = startDateTime;
			m_LicenseID = m_dataSetHolder.settings.LicenseID;
			m_UserID = UserID;

            // Binding accountCB here raises SelectedIndexChanged, but m_init is still true, so the
            // opportunity, contact and case lists stay empty until the user picks an account.
            InitCompanyList();

            m_init = false;
		}
	
        /// <summary>
        /// Builds the account list: a first row with ID 0 and the translated "None" text, then
        /// customers sorted by Name.
        /// </summary>
        private void InitCompanyList()
        {
            DataTable customer = new DataTable("Companies");

            customer.Columns.Add("ID", typeof(System.Int64));
            customer.Columns.Add("Name", typeof(System.String));
            DataRow dr = customer.NewRow();
            dr["ID"] = 0;
            // ID 0 marks "no account"; every Add handler and list builder treats 0 as nothing
            // selected and returns.
            dr["Name"] = Translation.GetNone(m_dataSetHolder);
            customer.Rows.Add(dr);

            DataView dsCustomer = new DataView();
            dsCustomer.Table = m_dataSetHolder.dataSetProspector.Tables["Customers"];
            // Sorting the view rather than the table puts accounts in alphabetical order without
            // changing the shared Customers table.
            dsCustomer.Sort = "Name";
            for (int i = 0; i < dsCustomer.Count; i++)
            {
                DataRow row = dsCustomer[i].Row;
                // Rows deleted but not yet accepted are skipped, because reading their columns
                // would throw.
                if (row.RowState != DataRowState.Deleted)
                {
                    // An account is listed if it belongs to the current license, or if
                    // GlobalFunctions.AccountLinkedToOrderOrCase reports a link for it.
                    if ((Int64)row["Licenses ID"] == m_LicenseID ||
                        GlobalFunctions.AccountLinkedToOrderOrCase(row, m_dataSetHolder) == true)
                    {
                        DataRow dr2 = customer.NewRow();
                        dr2["ID"] = (Int64)row["ID"];
                        dr2["Name"] = (string)row["Name"];
                        customer.Rows.Add(dr2);
                    }
                }
            }

            accountCB.DataSource = customer;
            accountCB.DisplayMember = "Name";
            accountCB.ValueMember = "ID";
            // Selecting index 0 shows "None". When called again after the constructor, this change
            // reaches accountAdd's group handler and the lists rebuild.
            accountCB.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds opportunityIDCB with the open Orders rows of the selected account that have no
        /// case attached.
        /// </summary>
        private void InitOpportunityList()
        {
            if (m_init == true)
            {
                return;
            }

            Int64 CustomerID = (Int64)accountCB.SelectedValue;
            // With "None" selected this returns before rebinding, so the combo keeps whatever it
            // held before.
            if (CustomerID == 0)
            {
                return;
            }

            DataTable customer = new DataTable("Opportunities");

            customer.Columns.Add("ID", typeof(System.Int64));
            customer.Columns.Add("Name", typeof(System.String));

            // Find all Opportunities that are not linked to Cases
            foreach (DataRow drO in m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows)
            {
                // Three checks must pass: the row is not deleted in the table, its own Deleted
                // flag is false, and its Cases ID is null.
                if (drO.RowState != DataRowState.Deleted && (bool)drO["Deleted"] == false && drO.IsNull("Cases ID") == true)
                {
                    // A null Customers ID becomes 0. It can never equal the selected account here,
                    // because ID 0 returned above.
                    Int64 Id = (drO.IsNull("Customers ID") == true) ? 0 : (Int64)drO["Customers ID"];
                    if (Id == CustomerID && GlobalFunctions.OrderAvailable(drO, m_dataSetHolder) == true)
                    {
                        string location = "";

                        if (drO.IsNull("Customer Locations ID") == false)
                        {
                            // The location name comes from Customer Locations by primary key;
                            // without a location the text has an empty middle field.
                            DataRow drL = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find((Int64)drO["Customer Locations ID"]);
                            location = (string)drL["Name"];
                        }

                        DataRow dr = customer.NewRow();
                        dr["ID"] = (Int64)drO["ID"];
                        // Display text is "ID, location, short start date". For example, order 42
                        // with no location shows as "42, , " followed by the date.
                        dr["Name"] = ((Int64)drO["ID"]).ToString() + ", " + location + ", " + ((DateTime)drO["Start Date"]).ToShortDateString();
                        customer.Rows.Add(dr);
                    }
                }
            }

            opportunityIDCB.DataSource = customer;
            opportunityIDCB.DisplayMember = "Name";
            opportunityIDCB.ValueMember = "ID";

            // Only preselect when there is at least one match; an empty table leaves the combo
            // with nothing selected, and opportunityAdd_Click returns on index -1.
            if (customer.Rows.Count > 0)
            {
                opportunityIDCB.SelectedIndex = 0;
            }
        }

       
        // This routine loads the contacts in contactsCB based on the selected
        // account
        private void InitContactList()
        {

            if (m_init == true)
            {
                return;
            }

            Int64 CustomerID = (Int64)accountCB.SelectedValue;
            if (CustomerID == 0)
            {
                return;
            }


            DataTable customer = new DataTable("Contacts");
            customer.Columns.Add("ID", typeof(System.Int64));
            customer.Columns.Add("Name", typeof(System.String));

            foreach (DataRow drC in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
            {
                if (drC.RowState != DataRowState.Deleted)
                {
                    Int64 Id = (drC.IsNull("Customers ID") == true) ? 0 : (Int64)drC["Customers ID"];

                    if (Id == CustomerID)
                    {
                        // A contact is listed if either check is true: ContactAvailable, or
                        // ContactLinkedToOrderOrCase.
                        bool b = GlobalFunctions.ContactAvailable(drC, m_dataSetHolder);
                        bool b2 = GlobalFunctions.ContactLinkedToOrderOrCase(drC, m_dataSetHolder);

                        if (b == true ||
                            b2 == true)
                        {
                            // The combo value is the People ID, not the contact row's own ID;
                            // contactsAdd_Click and linkLabel1_LinkClicked both work with that
                            // value.
                            DataRow drP = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((Int64)drC["People ID"]);
                            if (drP != null)
                            {
                                DataRow drL = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CustomerID);
                                // The account row is looked up again only to put its name in front
                                // of each contact.
                                if (drL != null)
                                {
                                    DataRow dr = customer.NewRow();
                                    dr["ID"] = (Int64)drC["People ID"];
                                    string FirstName = (drP.IsNull("First Name") == true) ? "" : (string)drP["First Name"];
                                    string LastName = (drP.IsNull("Last Name") == true) ? "" : (string)drP["Last Name"];
                                    // A null first or last name becomes an empty string, so a
                                    // contact with only a last name shows as "Account,  Smith"
                                    // with a double space.
                                    dr["Name"] = drL["Name"].ToString() + ", " + FirstName + " " + LastName;

                                    customer.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }

            contactsCB.DataSource = customer;
            contactsCB.DisplayMember = "Name";
            contactsCB.ValueMember = "ID";

            if (customer.Rows.Count > 0)
            {
                contactsCB.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds casesIDCB with the cases of the selected account that
        /// GlobalFunctions.CaseAvailable accepts, using the same "ID, location, short start date"
        /// text as opportunities.
        /// </summary>
        private void InitCaseList()
        {
            if (m_init == true)
            {
                return;
            }

            Int64 CustomerID = (Int64)accountCB.SelectedValue;
            if (CustomerID == 0)
            {
                return;
            }

            DataTable customer = new DataTable("Cases");

            customer.Columns.Add("ID", typeof(System.Int64));
            customer.Columns.Add("Name", typeof(System.String));
                         
            foreach (DataRow drC in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
            {
                if (drC.RowState != DataRowState.Deleted)
                {
                    Int64 Id = (drC.IsNull("Customers ID") == true) ? 0 : (Int64)drC["Customers ID"];
                    if (Id == CustomerID && GlobalFunctions.CaseAvailable(drC, m_dataSetHolder) == true)
                    {
                        string location = "";
                        if (drC.IsNull("Customer Locations ID") == false)
                        {
                            DataRow drL = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find((Int64)drC["Customer Locations ID"]);
                            location = (string)drL["Name"];
                        }

                        DataRow dr = customer.NewRow();
                        dr["ID"] = (Int64)drC["ID"];
                        dr["Name"] = ((Int64)drC["ID"]).ToString() + ", " + location + ", " + ((DateTime)drC["Start Date"]).ToShortDateString();
                        customer.Rows.Add(dr);
                    }
                }
            }

            casesIDCB.DataSource = customer;
            casesIDCB.DisplayMember = "Name";
            casesIDCB.ValueMember = "ID";

            if (customer.Rows.Count > 0)
            {
                casesIDCB.SelectedIndex = 0;
            }
        }

      
        // Update all tasks that have been marked completed
		private void UpdateData()
		{
			// Update all tasks in which the checkbox has been checked
			foreach (MessageDS.MessageRow m in m_messageDS1.Message)
			{
				// Only added or modified message rows are looked at, so rows the user did not
				// touch leave their tasks alone.
				if (m.RowState != DataRowState.Deleted && m.RowState != DataRowState.Unchanged)
				{
					DataRow drtask = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(m.TaskID);
					// The completion interaction is recorded only when a task goes from not
					// completed to completed; ticking an already completed task adds nothing.
					if (m.Completed == true && (bool)drtask["Completed"] == false)
					{
						GlobalFunctions.TaskCompleteInteraction(drtask, m_dataSetHolder);
					}
					
					// The flag is copied in both directions, so clearing the box also reopens the
					// task.
					drtask["Completed"] = m.Completed;
				}
			}
		}

	
	
    
		
		// Edit the Task so the user can modify the Reminder, Priority etc.
		// If the Task cannot be assigned to an Order, Case, Person or Company,
		// PersonalTask will be loaded; otherwise, the matching detail form
		// will be loaded prepopulated with that information.
		private void EditTaskID(Int64 TaskID, 
			                    Int64 OrderID, 
			                    Int64 CaseID, 
                                Int64 PeopleID,
								Int64 CustomerID)
		{
			// Pending completion changes are pushed to the Tasks table first, so the detail form
			// opens with current task states.
			UpdateData();

			// Targets are checked in a fixed order: order, case, person, account, then personal.
			// Only the first ID above zero decides which form opens.
			if (OrderID > 0)
			{
				int activityButtonType = 4;
				// The task ID goes into the form's orderNum slot together with activity type 4.
				// Every caller in this form passes TaskID 0.
				Int64 orderNum = TaskID;

				OrderDetail OrderDetailForm = new OrderDetail( false, OrderID, m_dataSetHolder, activityButtonType, orderNum);

				OrderDetailForm.ShowDialog();
			}
			else if (CaseID > 0)
			{
				int activityButtonType = 4;
				Int64 orderNum = TaskID;


                CaseDetails caseDetailForm = new CaseDetails(false, CaseID, m_dataSetHolder, activityButtonType, orderNum, 0);
                caseDetailForm.ShowDialog();
			}
            else if (PeopleID > 0)
            {
                int activityButtonType = 4;
                Int64 orderNum = TaskID;


                Person personForm = new Person(PeopleID, m_dataSetHolder, activityButtonType, orderNum);
                personForm.ShowDialog();
            }
            else if (CustomerID > 0)
			{
				int activityButtonType = 4;
				Int64 orderNum = TaskID;


                CompanyPage companyForm = new CompanyPage( CustomerID, m_dataSetHolder, activityButtonType, orderNum);
                companyForm.ShowDialog();
			}
			else
			{
                // DateTime.MaxValue is passed as the start time here, unlike button10_Click, which
                // passes the chosen start time.
                PersonalTask personalTaskForm = new PersonalTask(m_dataSetHolder, TaskID, System.DateTime.MaxValue);
				personalTaskForm.ShowDialog();
			}

			// Refresh the Grid to show changes
			PopulateCalendarGrid();
		}

        // Hitting the New Personal Task button
        private void button10_Click(object sender, EventArgs e)
        {
            // This dialog closes first and the handler goes on, so the personal task form is not
            // shown on top of it.
            Close();

            PersonalTask PersonalTaskForm = new PersonalTask(m_dataSetHolder, 0, m_startDateTime);
            PersonalTaskForm.ShowDialog();
            if (PersonalTaskForm.DialogResult == DialogResult.OK)
            {
                PopulateCalendarGrid();
            }
        }

        private void PopulateCalendarGrid()
        {
            // The parent rebuilds its schedule first. The earlier current row is then set again
            // only if it is still in range: row 5 is kept when 8 rows remain and left alone when 3
            // remain.
            m_p.PopulateWithSchedule();

            int currentPrint = m_dataGridViewAppointments.CurrentRowIndex;

            if (currentPrint < m_masterCalendarDS1.MasterCalendar.Count &&
                currentPrint >= 0)
            {
                m_dataGridViewAppointments.CurrentRowIndex = currentPrint;
            }

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }


        // Hitting the Appointment Add or Task Add button on the accountCB group
        private void accountAdd_Click(object sender, EventArgs e)
        {
            // Index -1 means no list is bound or nothing is selected; ID 0 is the "None" row.
            if (accountCB.SelectedIndex == -1)
            {
                return;
            }

            Int64 CustomerID = (Int64)accountCB.SelectedValue;
            if (CustomerID == 0)
            {
                return;
            }

            // The radio pair picks the path: Appointment inserts a Calendar row, Task opens the
            // account form through EditTaskID.
            if (appointmentRB.Checked == true)
            {
                DataRow drC = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CustomerID);
                if (drC == null)
                {
                    return;
                }

                // Draft appointment defaults: 30 minutes from the chosen start time, empty subject
                // and location, not all-day, no email, owned by the user passed to the
                // constructor.
                DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

                // Licenses ID is copied from the account row, so it can differ from the logged-in
                // license when the account was listed through an order or case link.
                dr["Licenses ID"] = (Int64)drC["Licenses ID"];
                dr["Customers ID"] = CustomerID;

                dr["Users ID"] = m_UserID;
                dr["Start Time"] = m_startDateTime;
                dr["Duration"] = 30;
                dr["Subject"] = "";
                dr["Location"] = "";

                dr["All Day Event"] = false;
                dr["Send Email"] = false;

                // The row is added before the dialog opens, so NewAppointment edits a live row in
                // the shared table.
                m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(dr);

                Close();

                NewAppointment NewAppointmentForm = new NewAppointment(ref dr, true, m_dataSetHolder);
                NewAppointmentForm.ShowDialog();

                if (NewAppointmentForm.DialogResult == DialogResult.OK)
                {
                    PopulateCalendarGrid();
                }
                else
                {
                    // Any result other than OK deletes the draft. Because the row is still in the
                    // Added state, Delete takes it out of the table entirely.
                    dr.Delete();
                }
            }
            else
            {
                EditTaskID(0, 0, 0, 0, CustomerID);
            }
        }

        // Hitting the Appointment Add or Task Add button on the contactsCB group
        private void contactsAdd_Click(object sender, EventArgs e)
        {
            if (contactsCB.SelectedIndex == -1)
            {
                return;
            }

            Int64 PeopleID = (Int64)contactsCB.SelectedValue;
            if (PeopleID == 0)
            {
                return;
            }

            if (appointmentRB.Checked == true)
            {
                // The Customer Contacts table is searched by primary key with the People ID taken
                // from contactsCB.
                DataRow drC = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
                if (drC == null)
                {
                    return;
                }

                DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

                dr["Licenses ID"] = (Int64)drC["Licenses ID"];
                dr["Customer Contacts ID"] = PeopleID;

                dr["Users ID"] = m_UserID;
                dr["Start Time"] = m_startDateTime;
                dr["Duration"] = 30;
                dr["Subject"] = "";
                dr["Location"] = "";

                dr["All Day Event"] = false;
                dr["Send Email"] = false;

                DataRow drc2 = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
                // The contact's Customers ID is also stored on the appointment, so it is linked to
                // both the contact and its account.
                dr["Customers ID"] = (Int64)drc2["Customers ID"];

                m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(dr);

                Close();

                NewAppointment NewAppointmentForm = new NewAppointment(ref dr, true, m_dataSetHolder);
                NewAppointmentForm.ShowDialog();

                if (NewAppointmentForm.DialogResult == DialogResult.OK)
                {
                    PopulateCalendarGrid();
                }
                else
                {
                    dr.Delete();
                }
            }
            else
            {
                EditTaskID(0, 0, 0, PeopleID, 0);
            }
        }

        // Hitting the Appointment Add or Task Add button on the opportunityIDCB group
        private void opportunityAdd_Click(object sender, EventArgs e)
        {
            if (opportunityIDCB.SelectedIndex == -1)
            {
                return;
            }

            Int64 OrdersID = (Int64)opportunityIDCB.SelectedValue;
            if (OrdersID == 0)
            {
                return;
            }

            if (appointmentRB.Checked == true)
            {
                DataRow drL = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrdersID);
                if (drL == null)
                {
                    return;
                }

                DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

                dr["Licenses ID"] = (Int64)drL["Licenses ID"];
                dr["Orders ID"] = OrdersID;

                dr["Users ID"] = m_UserID;
                dr["Start Time"] = m_startDateTime;
                dr["Duration"] = 30;
                dr["Subject"] = "";
                dr["Location"] = "";

                dr["All Day Event"] = false;
                dr["Send Email"] = false;

                DataRow dro = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrdersID);
                // Customers ID is copied from the order only when the order has one; otherwise
                // that column keeps its default.
                if (dro.IsNull("Customers ID") == false)
                {
                    dr["Customers ID"] = (Int64)dro["Customers ID"];
                }

                m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(dr);

                Close();

                NewAppointment NewAppointmentForm = new NewAppointment(ref dr, true, m_dataSetHolder);
                NewAppointmentForm.ShowDialog();

                if (NewAppointmentForm.DialogResult == DialogResult.OK)
                {
                    PopulateCalendarGrid();
                }
                else
                {
                    dr.Delete();
                }
            }
            else
            {
                EditTaskID(0, OrdersID, 0, 0, 0);
            }
        }

        // Hitting the Appointment Add or Task Add button on the casesIDCB group
        private void casesAdd_Click(object sender, EventArgs e)
        {
            if (casesIDCB.SelectedIndex == -1)
            {
                return;
            }

            Int64 CasesID = (Int64)casesIDCB.SelectedValue;
            if (CasesID == 0)
            {
                return;
            }

            if (appointmentRB.Checked == true)
            {
                DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

                // Unlike the account, contact and opportunity paths, the license here comes from
                // the logged-in settings rather than from the linked record.
                dr["Licenses ID"] = m_LicenseID;
                dr["Cases ID"] = CasesID;

                dr["Users ID"] = m_UserID;
                dr["Start Time"] = m_startDateTime;
                dr["Duration"] = 30;
                dr["Subject"] = "";
                dr["Location"] = "";

                dr["All Day Event"] = false;
                dr["Send Email"] = false;

                // The case row is looked up only to copy its Customers ID onto the appointment.
                DataRow drc = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CasesID);
                if (drc.IsNull("Customers ID") == false)
                {
                    dr["Customers ID"] = (Int64)drc["Customers ID"];
                }

                m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(dr);

                Close();

                NewAppointment NewAppointmentForm = new NewAppointment(ref dr, true, m_dataSetHolder);
                NewAppointmentForm.ShowDialog();

                if (NewAppointmentForm.DialogResult == DialogResult.OK)
                {
                    PopulateCalendarGrid();
                }
                else
                {
                    dr.Delete();
                }
            }
            else
            {
                EditTaskID(0, 0, CasesID, 0, 0);
            }
        }

        // Hitting the New Personal Appointment button
        private void button5_Click_1(object sender, EventArgs e)
        {
            // A personal appointment has no account, contact, order or case columns set, only the
            // owner, license and time defaults.
            DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

            // Owner comes from the holder's settings, not from the UserID passed to the
            // constructor.
            dr["Users ID"] = m_dataSetHolder.settings.UserID;
            dr["Licenses ID"] = m_LicenseID;
            dr["Start Time"] = m_startDateTime;
            dr["Duration"] = 30;
            dr["Subject"] = "";
            dr["Location"] = "";

            dr["All Day Event"] = false;
            dr["Send Email"] = false;

            m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(dr);

            Close();

            NewAppointment NewAppointmentForm = new NewAppointment(ref dr, true, m_dataSetHolder);
            NewAppointmentForm.ShowDialog();

            if (NewAppointmentForm.DialogResult == DialogResult.OK)
            {
                PopulateCalendarGrid();
            }
            else
            {
                dr.Delete();
            }
        }

        /// <summary>
        /// Each account change rebuilds all three dependent lists. Each builder returns early while
        /// m_init is true or when "None" is selected.
        /// </summary>
        private void accountCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refresh the OpportunityIDCB, ContactsCB, and CasesIDCB
            InitOpportunityList();
            InitContactList();
            InitCaseList();
        }

        private void NewCalendarItem_Load(object sender, EventArgs e)
        {
            // Control texts are translated before HideFeatures runs and before the radio choice is
            // changed.
            Translation.TranslateForm(this, m_dataSetHolder);

            HideFeatures();

            // Switching to Task makes all four Add buttons open detail forms instead of creating
            // appointments.
            if (m_addTask == true)
            {
                appointmentRB.Checked = false;
                taskRB.Checked = true;
            }
        }

        private void HideFeatures()
        {
            // In contacts-only mode the opportunity row is hidden.
            if (m_dataSetHolder.settings.ContactsOnly == true)
            {
                label5.Visible = false;
                opportunityAdd.Visible = false;
                opportunityIDCB.Visible = false;
            }

            // The case row is hidden in contacts-only mode or when customer service is turned off.
            if (m_dataSetHolder.settings.ContactsOnly == true ||
                m_dataSetHolder.settings.CustomerService == false)
            {
                label8.Visible = false;

                casesAdd.Visible = false;
                casesIDCB.Visible = false;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens an empty new-contact form; only an OK result changes this dialog.
            NewContact newContact = new NewContact(0, m_dataSetHolder, 0, "");
            newContact.ShowDialog();
            if (newContact.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Rebuilding resets the account list to "None" before the new customer is selected
                // below.
                InitCompanyList();

                if (newContact.m_CustomerID > 0)
                {
                    // Setting the value raises SelectedIndexChanged, which refills the contact
                    // list, so the new person can be selected next.
                    accountCB.SelectedValue = newContact.m_CustomerID;

                    if (newContact.m_PeopleID > 0)
                    {
                        // Done only when a person was created too; if that People ID is not in the
                        // rebuilt contact list, the selection is not changed.
                        contactsCB.SelectedValue = newContact.m_PeopleID;
                    }
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; the base class then
            // frees the window handle.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls on two tabs, and wires the account combo, the Add
        /// buttons, the two personal buttons, the Cancel button, the link label and the Load event
        /// to the handlers in this form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCalendarItem));
            this.taskRB = new System.Windows.Forms.RadioButton();
            this.appointmentRB = new System.Windows.Forms.RadioButton();
            this.casesIDCB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.contactsCB = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.opportunityIDCB = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.accountCB = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.accountAdd = new System.Windows.Forms.Button();
            this.contactsAdd = new System.Windows.Forms.Button();
            this.opportunityAdd = new System.Windows.Forms.Button();
            this.casesAdd = new System.Windows.Forms.Button();
            this.taskButton = new System.Windows.Forms.Button();
            this.appointmentButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskRB
            // 
            this.taskRB.BackColor = System.Drawing.Color.Transparent;
            this.taskRB.Location = new System.Drawing.Point(114, 210);
            this.taskRB.Name = "taskRB";
            this.taskRB.Size = new System.Drawing.Size(120, 24);
            this.taskRB.TabIndex = 31;
            this.taskRB.Text = "Task";
            this.taskRB.UseVisualStyleBackColor = false;
            // 
            // appointmentRB
            // 
            this.appointmentRB.BackColor = System.Drawing.Color.Transparent;
            this.appointmentRB.Checked = true;
            this.appointmentRB.Location = new System.Drawing.Point(18, 210);
            this.appointmentRB.Name = "appointmentRB";
            this.appointmentRB.Size = new System.Drawing.Size(96, 24);
            this.appointmentRB.TabIndex = 30;
            this.appointmentRB.TabStop = true;
            this.appointmentRB.Text = "Appointment";
            this.appointmentRB.UseVisualStyleBackColor = false;
            // 
            // casesIDCB
            // 
            this.casesIDCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.casesIDCB.Location = new System.Drawing.Point(10, 186);
            this.casesIDCB.Name = "casesIDCB";
            this.casesIDCB.Size = new System.Drawing.Size(427, 21);
            this.casesIDCB.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(10, 170);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(320, 14);
            this.label8.TabIndex = 26;
            this.label8.Text = "Cases (ID, Location, Start Date)";
            // 
            // contactsCB
            // 
            this.contactsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contactsCB.Location = new System.Drawing.Point(10, 106);
            this.contactsCB.Name = "contactsCB";
            this.contactsCB.Size = new System.Drawing.Size(427, 21);
            this.contactsCB.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(10, 90);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(320, 23);
            this.label7.TabIndex = 22;
            this.label7.Text = "Contacts (Account, Name)";
            // 
            // opportunityIDCB
            // 
            this.opportunityIDCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.opportunityIDCB.Location = new System.Drawing.Point(10, 146);
            this.opportunityIDCB.Name = "opportunityIDCB";
            this.opportunityIDCB.Size = new System.Drawing.Size(427, 21);
            this.opportunityIDCB.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(10, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(320, 14);
            this.label5.TabIndex = 19;
            this.label5.Text = "Opportunities (ID, Location, Start Date)";
            // 
            // accountCB
            // 
            this.accountCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountCB.Location = new System.Drawing.Point(10, 66);
            this.accountCB.Name = "accountCB";
            this.accountCB.Size = new System.Drawing.Size(427, 21);
            this.accountCB.TabIndex = 18;
            this.accountCB.SelectedIndexChanged += new System.EventHandler(this.accountCB_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(10, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(320, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Account";
            // 
            // accountAdd
            // 
            this.accountAdd.BackColor = System.Drawing.SystemColors.Control;
            this.accountAdd.Location = new System.Drawing.Point(477, 66);
            this.accountAdd.Name = "accountAdd";
            this.accountAdd.Size = new System.Drawing.Size(75, 23);
            this.accountAdd.TabIndex = 25;
            this.accountAdd.Text = "Add";
            this.accountAdd.UseVisualStyleBackColor = false;
            this.accountAdd.Click += new System.EventHandler(this.accountAdd_Click);
            // 
            // contactsAdd
            // 
            this.contactsAdd.BackColor = System.Drawing.SystemColors.Control;
            this.contactsAdd.Location = new System.Drawing.Point(477, 106);
            this.contactsAdd.Name = "contactsAdd";
            this.contactsAdd.Size = new System.Drawing.Size(75, 23);
            this.contactsAdd.TabIndex = 27;
            this.contactsAdd.Text = "Add";
            this.contactsAdd.UseVisualStyleBackColor = false;
            this.contactsAdd.Click += new System.EventHandler(this.contactsAdd_Click);
            // 
            // opportunityAdd
            // 
            this.opportunityAdd.BackColor = System.Drawing.SystemColors.Control;
            this.opportunityAdd.Location = new System.Drawing.Point(477, 146);
            this.opportunityAdd.Name = "opportunityAdd";
            this.opportunityAdd.Size = new System.Drawing.Size(75, 23);
            this.opportunityAdd.TabIndex = 28;
            this.opportunityAdd.Text = "Add";
            this.opportunityAdd.UseVisualStyleBackColor = false;
            this.opportunityAdd.Click += new System.EventHandler(this.opportunityAdd_Click);
            // 
            // casesAdd
            // 
            this.casesAdd.BackColor = System.Drawing.SystemColors.Control;
            this.casesAdd.Location = new System.Drawing.Point(477, 186);
            this.casesAdd.Name = "casesAdd";
            this.casesAdd.Size = new System.Drawing.Size(75, 23);
            this.casesAdd.TabIndex = 29;
            this.casesAdd.Text = "Add";
            this.casesAdd.UseVisualStyleBackColor = false;
            this.casesAdd.Click += new System.EventHandler(this.casesAdd_Click);
            // 
            // taskButton
            // 
            this.taskButton.BackColor = System.Drawing.SystemColors.Control;
            this.taskButton.Location = new System.Drawing.Point(16, 48);
            this.taskButton.Name = "taskButton";
            this.taskButton.Size = new System.Drawing.Size(160, 23);
            this.taskButton.TabIndex = 35;
            this.taskButton.Text = "New Personal Task";
            this.taskButton.UseVisualStyleBackColor = false;
            this.taskButton.Click += new System.EventHandler(this.button10_Click);
            // 
            // appointmentButton
            // 
            this.appointmentButton.BackColor = System.Drawing.SystemColors.Control;
            this.appointmentButton.Location = new System.Drawing.Point(16, 16);
            this.appointmentButton.Name = "appointmentButton";
            this.appointmentButton.Size = new System.Drawing.Size(160, 23);
            this.appointmentButton.TabIndex = 34;
            this.appointmentButton.Text = "New Personal Appointment";
            this.appointmentButton.UseVisualStyleBackColor = false;
            this.appointmentButton.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(225, 280);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(160, 23);
            this.cancelButton.TabIndex = 36;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(291, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "If you do not find the contact that you are looking for, click";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(300, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(67, 13);
            this.linkLabel1.TabIndex = 38;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Add Contact";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.linkLabel1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(440, 24);
            this.flowLayoutPanel1.TabIndex = 40;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(592, 270);
            this.tabControl1.TabIndex = 41;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.taskRB);
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            this.tabPage1.Controls.Add(this.casesAdd);
            this.tabPage1.Controls.Add(this.opportunityAdd);
            this.tabPage1.Controls.Add(this.contactsAdd);
            this.tabPage1.Controls.Add(this.accountAdd);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.appointmentRB);
            this.tabPage1.Controls.Add(this.accountCB);
            this.tabPage1.Controls.Add(this.casesIDCB);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.opportunityIDCB);
            this.tabPage1.Controls.Add(this.contactsCB);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(584, 244);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Add by Account Search";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.appointmentButton);
            this.tabPage2.Controls.Add(this.taskButton);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(584, 244);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Personal";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // NewCalendarItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 311);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewCalendarItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New CalendarItem";
            this.Load += new System.EventHandler(this.NewCalendarItem_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
