/*
 * Builds today's task and appointment lists for the signed-in user from the shared dataset and
 * lets the user open or complete them. ShowControl fetches the holder from the hosting Prospector
 * window and rebuilds two private tables, which are copies of the matching Tasks and Calendar
 * rows. The grids bind to sorted views of these copies. Opening a row goes through OpenOwner,
 * NewAppointment or PersonalTask, and ShowControl then rebuilds both lists. The Completed tick is
 * the only edit that flows back, written by CellValueChanged into the real Tasks row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The "Today" view of the main window: the tasks and appointments of the signed-in user that
	/// fall on today. A task opens the page of what it belongs to (opportunity, case, contact or
	/// account, in that order), a task of no one opens as a personal task, and an appointment
	/// opens in NewAppointment. Ticking Completed completes the task.
	/// </summary>
	public class CalTasks : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The holder is taken from the main window on each ShowControl. It is a value type, so
		/// the copy is refreshed every time rather than kept.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// Copies built by LoadTasks and LoadAppointments; editing them changes nothing in the
		/// dataset except through dataGridViewTasks_CellValueChanged.
		/// </summary>
		private DataTable m_tasksTable;
		private DataTable m_appointmentsTable;
		/// <summary>
		/// Set while ShowControl rebuilds the grids, so dataGridViewTasks_CellValueChanged ignores
		/// any change raised during binding.
		/// </summary>
		private bool m_loading = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelToday;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label labelTasks;
		private System.Windows.Forms.DataGridView dataGridViewTasks;
		private System.Windows.Forms.Label labelAppointments;
		private System.Windows.Forms.DataGridView dataGridViewAppointments;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button buttonOpenTask;
		private System.Windows.Forms.Button buttonOpenAppointment;
		private System.Windows.Forms.Button buttonRefresh;

		public CalTasks()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reloads today's tasks and appointments from the holder of the main window.
		/// </summary>
		public void ShowControl()
		{
			// FindForm is null while the control is not on a form; the previous holder is then
			// kept.
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;

			labelToday.Text = Translation.Translate("Today", m_dataSetHolder) + " - " + DateTime.Today.ToLongDateString();
			labelTasks.Text = Translation.Translate("Tasks", m_dataSetHolder);
			labelAppointments.Text = Translation.Translate("Appointments", m_dataSetHolder);
			buttonOpenTask.Text = Translation.Translate("Open Task", m_dataSetHolder);
			buttonOpenAppointment.Text = Translation.Translate("Open Appointment", m_dataSetHolder);
			buttonRefresh.Text = Translation.Translate("Refresh", m_dataSetHolder);

			// The flag spans both loads because each one replaces a grid's DataSource.
			m_loading = true;
			LoadTasks();
			LoadAppointments();
			m_loading = false;
		}

		private DataTable GetTable(string name)
		{
			// Null while no dataset is loaded; each caller then shows an empty list or does
			// nothing.
			if (m_dataSetHolder.dataSetProspector == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables[name];
		}

		/// <summary>
		/// A row belongs to the user when its Users ID is the signed-in user's, or when it names
		/// no user.
		/// </summary>
		private bool IsUsersRow(DataRow dr)
		{
			// Example: with settings null, or a table without a Users ID column, every row counts
			// as the user's.
			if (m_dataSetHolder.settings == null || !dr.Table.Columns.Contains("Users ID") || dr.IsNull("Users ID"))
				return true;
			return (long)dr["Users ID"] == m_dataSetHolder.settings.UserID;
		}

		private void LoadTasks()
		{
			// A fresh table on each load, so rows removed from Tasks since the last load disappear
			// from the list.
			m_tasksTable = new DataTable("Tasks");
			m_tasksTable.Columns.Add("ID", typeof(long));
			m_tasksTable.Columns.Add("Completed", typeof(bool));
			m_tasksTable.Columns.Add("Date", typeof(DateTime));
			m_tasksTable.Columns.Add("Description", typeof(string));
			m_tasksTable.Columns.Add("Regarding", typeof(string));

			DataTable tasks = GetTable("Tasks");
			if (tasks != null)
			{
				foreach (DataRow dr in tasks.Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Date"))
						continue;
					// Only the date part is compared: a task dated yesterday at 23:00 is left out,
					// and one today at 08:00 is kept.
					if (((DateTime)dr["Date"]).Date != DateTime.Today || !IsUsersRow(dr))
						continue;

					DataRow nr = m_tasksTable.NewRow();
					nr["ID"] = dr["ID"];
					// A null Completed is shown as unticked.
					nr["Completed"] = dr.IsNull("Completed") ? false : (bool)dr["Completed"];
					nr["Date"] = dr["Date"];
					nr["Description"] = dr.IsNull("Description") ? "" : (string)dr["Description"];
					nr["Regarding"] = GetRegarding(dr, m_dataSetHolder);
					m_tasksTable.Rows.Add(nr);
				}
			}
			// Marks the copied rows unchanged so the view built on CurrentRows starts from a
			// settled table.
			m_tasksTable.AcceptChanges();
			// Sorted by Date ascending, so earlier tasks come first.
			dataGridViewTasks.DataSource = new DataView(m_tasksTable, "", "Date", DataViewRowState.CurrentRows);
		}

		private void LoadAppointments()
		{
			m_appointmentsTable = new DataTable("Appointments");
			m_appointmentsTable.Columns.Add("ID", typeof(long));
			m_appointmentsTable.Columns.Add("Start", typeof(DateTime));
			m_appointmentsTable.Columns.Add("End", typeof(DateTime));
			m_appointmentsTable.Columns.Add("Subject", typeof(string));
			m_appointmentsTable.Columns.Add("Location", typeof(string));
			m_appointmentsTable.Columns.Add("Regarding", typeof(string));

			DataTable calendar = GetTable("Calendar");
			if (calendar != null)
			{
				DateTime today = DateTime.Today;
				foreach (DataRow dr in calendar.Rows)
				{
					if (dr.RowState == DataRowState.Deleted || dr.IsNull("Start Time") || !IsUsersRow(dr))
						continue;

					DateTime start = (DateTime)dr["Start Time"];
					// Duration is in minutes, as AddMinutes uses it; a null duration gives a
					// zero-length item.
					int duration = dr.IsNull("Duration") ? 0 : (int)dr["Duration"];
					bool onToday = false;

					// Example for a single item: start yesterday 23:00 with Duration 120 ends at
					// 01:00 today; it starts before tomorrow and ends after midnight, so it is
					// shown, keeping yesterday's start time.
					if (dr.IsNull("Recurrence Type"))
					{
						// A single item is shown when it starts today or runs into today.
						onToday = start.Date == today || (start < today.AddDays(1) && start.AddMinutes(duration) > today);
					}
					else
					{
						try
						{
							// With no series start the date of Start Time is used; with no end
							// date MaxValue stands for a series without end.
							DateTime recurStart = dr.IsNull("Recurrence Start Date") ? start.Date : (DateTime)dr["Recurrence Start Date"];
							DateTime recurEnd = dr.IsNull("Recurrence End Date") ? DateTime.MaxValue : (DateTime)dr["Recurrence End Date"];
							// The window asked for is today to today, and null pattern fields go
							// in as 0. The two flags tell whether Occurrences and the end date are
							// actually set. Any returned date that falls on today marks the item.
							ArrayList dates = ProspectorCommon.GlobalFunctions.DatesInRecurringSeries(today, today, recurStart,
								(int)dr["Recurrence Type"],
								dr.IsNull("DayOfWeekMask") ? 0 : (int)dr["DayOfWeekMask"],
								dr.IsNull("DayOfMonth") ? 0 : (int)dr["DayOfMonth"],
								dr.IsNull("MonthOfYear") ? 0 : (int)dr["MonthOfYear"],
								dr.IsNull("Interval") ? 0 : (int)dr["Interval"],
								dr.IsNull("Instance") ? 0 : (int)dr["Instance"],
								dr.IsNull("Occurrences") ? 0 : (int)dr["Occurrences"],
								!dr.IsNull("Occurrences"), recurEnd, !dr.IsNull("Recurrence End Date"));
							foreach (DateTime date in dates)
							{
								if (date.Date == today)
									onToday = true;
							}
						}
						catch
						{
							// A series whose pattern cannot be worked out is left out of today.
							onToday = false;
						}
						// A series is listed at its time of day on today, so a series begun at
						// 09:30 on an earlier day shows as 09:30 today.
						start = today.Add(start.TimeOfDay);
					}

					if (!onToday)
						continue;

					DataRow nr = m_appointmentsTable.NewRow();
					nr["ID"] = dr["ID"];
					nr["Start"] = start;
					// End is start plus the duration, so it can fall on the next day.
					nr["End"] = start.AddMinutes(duration);
					nr["Subject"] = dr.IsNull("Subject") ? "" : (string)dr["Subject"];
					nr["Location"] = dr.IsNull("Location") ? "" : (string)dr["Location"];
					nr["Regarding"] = GetRegarding(dr, m_dataSetHolder);
					m_appointmentsTable.Rows.Add(nr);
				}
			}
			m_appointmentsTable.AcceptChanges();
			dataGridViewAppointments.DataSource = new DataView(m_appointmentsTable, "", "Start", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Names what a task, appointment or e-mail row belongs to: its opportunity, case, contact
		/// or account, in that order. A row of no one is personal.
		/// </summary>
		internal static string GetRegarding(DataRow dr, dataSetHolderType dataSetHolder)
		{
			long orderID = GetID(dr, "Orders ID");
			long caseID = GetID(dr, "Cases ID");
			long peopleID = GetID(dr, "Customer Contacts ID");
			long customerID = GetID(dr, "Customers ID");
			// The account name is appended to each kind of owner except a personal row.
			string account = ContactGUI.GetAccountName(customerID, dataSetHolder);

			// Example: a row with Orders ID 42 and an account reads "Opportunity 42 - " followed
			// by the account name, even when it also has a case or contact.
			if (orderID > 0)
				return Translation.Translate("Opportunity", dataSetHolder) + " " + orderID.ToString() + (account == "" ? "" : " - " + account);
			if (caseID > 0)
				return Translation.Translate("Case", dataSetHolder) + " " + caseID.ToString() + (account == "" ? "" : " - " + account);
			if (peopleID > 0)
				return ContactGUI.GetContactName(peopleID, dataSetHolder) + (account == "" ? "" : " - " + account);
			if (customerID > 0)
				return account;
			return Translation.Translate("Personal", dataSetHolder);
		}

		internal static long GetID(DataRow dr, string column)
		{
			// A missing column or a null value gives 0, so every owner check in this class tests
			// for a value above 0.
			if (!dr.Table.Columns.Contains(column) || dr.IsNull(column))
				return 0;
			// The cast expects the column to hold a long.
			return (long)dr[column];
		}

		/// <summary>
		/// Opens the page of what the row belongs to, in the order opportunity, case, contact,
		/// account (as NewCalendarItem.EditTaskID does). Returns false when the row belongs to no
		/// one and nothing was opened.
		/// </summary>
		internal static bool OpenOwner(DataRow dr, dataSetHolderType dataSetHolder, int tabIndex, long defaultID)
		{
			long orderID = GetID(dr, "Orders ID");
			long caseID = GetID(dr, "Cases ID");
			long peopleID = GetID(dr, "Customer Contacts ID");
			long customerID = GetID(dr, "Customers ID");

			// Only the first owner found is opened; tabIndex and defaultID go to that page's
			// constructor unchanged.
			if (orderID > 0)
			{
				OrderDetail orderDetail = new OrderDetail(false, orderID, dataSetHolder, tabIndex, defaultID);
				orderDetail.ShowDialog();
			}
			else if (caseID > 0)
			{
				CaseDetails caseDetails = new CaseDetails(false, caseID, dataSetHolder, tabIndex, defaultID, 0);
				caseDetails.ShowDialog();
			}
			else if (peopleID > 0)
			{
				Person person = new Person(peopleID, dataSetHolder, tabIndex, defaultID);
				person.ShowDialog();
			}
			else if (customerID > 0)
			{
				CompanyPage companyPage = new CompanyPage(customerID, dataSetHolder, tabIndex, defaultID);
				companyPage.ShowDialog();
			}
			else
			{
				return false;
			}
			return true;
		}

		private long GetSelectedID(DataGridView dgView)
		{
			// 0 means there is no current row or it is not bound to a DataRowView; callers then do
			// nothing.
			if (dgView.CurrentRow == null)
				return 0;
			DataRowView drv = dgView.CurrentRow.DataBoundItem as DataRowView;
			if (drv == null)
				return 0;
			return (long)drv["ID"];
		}

		/// <summary>
		/// Opens the selected task on the Tasks tab (4) of its owner's page, or as a personal task.
		/// </summary>
		internal void EditTask()
		{
			long taskID = GetSelectedID(dataGridViewTasks);
			DataTable tasks = GetTable("Tasks");
			if (taskID == 0 || tasks == null)
				return;
			// Rows.Find needs the Tasks table to have a primary key; a task removed since the last
			// load gives null and nothing opens.
			DataRow task = tasks.Rows.Find(taskID);
			if (task == null)
				return;

			if (!OpenOwner(task, m_dataSetHolder, 4, taskID))
			{
				// Reached only when the task has no opportunity, case, contact or account.
				PersonalTask personalTask = new PersonalTask(m_dataSetHolder, taskID, System.DateTime.MaxValue);
				personalTask.ShowDialog();
			}
			// Rebuilds both lists so changes made in the dialog, such as a new date, show at once.
			ShowControl();
		}

		/// <summary>
		/// Opens the selected appointment for editing, then reloads the view whatever the result.
		/// </summary>
		internal void EditAppointment()
		{
			long calendarID = GetSelectedID(dataGridViewAppointments);
			DataTable calendar = GetTable("Calendar");
			if (calendarID == 0 || calendar == null)
				return;
			DataRow calendarRow = calendar.Rows.Find(calendarID);
			if (calendarRow == null)
				return;

			// The row is passed by ref to NewAppointment; whatever the dialog leaves in it is
			// picked up by the reload that follows.
			NewAppointment newAppointment = new NewAppointment(ref calendarRow, false, m_dataSetHolder);
			newAppointment.ShowDialog();
			ShowControl();
		}

		private void dataGridViewTasks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A RowIndex of -1 is the header row, which opens nothing.
			if (e.RowIndex >= 0)
				EditTask();
		}

		private void dataGridViewAppointments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				EditAppointment();
		}

		private void buttonOpenTask_Click(object sender, System.EventArgs e)
		{
			EditTask();
		}

		private void buttonOpenAppointment_Click(object sender, System.EventArgs e)
		{
			EditAppointment();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			ShowControl();
		}

		/// <summary>
		/// Only Completed can be edited; the other columns are read-only and ID is hidden.
		/// </summary>
		private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			DataGridView dgView = (DataGridView)sender;
			foreach (DataGridViewColumn column in dgView.Columns)
			{
				// The handler is shared by both grids; the appointments grid is ReadOnly as a
				// whole, so it has no editable column even though its columns pass through here.
				column.ReadOnly = column.DataPropertyName != "Completed";
				// Headers are the column names run through the translation.
				column.HeaderText = Translation.Translate(column.DataPropertyName, m_dataSetHolder);
			}
			if (dgView.Columns.Contains("ID"))
				dgView.Columns["ID"].Visible = false;
		}

		/// <summary>
		/// Commits the edit as soon as the check box is clicked, so the change does not wait for
		/// the cell to lose focus.
		/// </summary>
		private void dataGridViewTasks_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			// A check box change is committed at once, so CellValueChanged follows the click.
			if (dataGridViewTasks.IsCurrentCellDirty)
				dataGridViewTasks.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// Writes a changed Completed tick back to the task. The completion interaction is logged
		/// only on a change from open to completed, as NewCalendarItem.UpdateData does.
		/// </summary>
		private void dataGridViewTasks_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// The column is matched by DataPropertyName, not position, so reordering the columns
			// keeps this working.
			if (m_loading || e.RowIndex < 0 || dataGridViewTasks.Columns[e.ColumnIndex].DataPropertyName != "Completed")
				return;

			DataRowView drv = dataGridViewTasks.Rows[e.RowIndex].DataBoundItem as DataRowView;
			DataTable tasks = GetTable("Tasks");
			if (drv == null || tasks == null)
				return;
			// The grid row holds only a copy; the real row is found again by ID.
			DataRow task = tasks.Rows.Find((long)drv["ID"]);
			if (task == null)
				return;

			// drv holds the new tick, while the Tasks row still holds the old one, which is what
			// lets the two be compared.
			bool completed = (bool)drv["Completed"];
			bool wasCompleted = task.IsNull("Completed") ? false : (bool)task["Completed"];
			// The interaction is logged before the row is written, and unticking a task only sets
			// Completed to false.
			if (completed && !wasCompleted)
				GlobalFunctions.TaskCompleteInteraction(task, m_dataSetHolder);
			task["Completed"] = completed;
		}

		#region Component Designer generated code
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

		/// <summary>
		/// splitContainer1 is added before the button bar and the label; docking is laid out from
		/// the last-added control back, so the label and the bar take their edges first and the
		/// split container fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelToday = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelTasks = new System.Windows.Forms.Label();
			this.dataGridViewTasks = new System.Windows.Forms.DataGridView();
			this.labelAppointments = new System.Windows.Forms.Label();
			this.dataGridViewAppointments = new System.Windows.Forms.DataGridView();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOpenTask = new System.Windows.Forms.Button();
			this.buttonOpenAppointment = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelToday
			// 
			this.labelToday.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelToday.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelToday.Name = "labelToday";
			this.labelToday.Size = new System.Drawing.Size(600, 28);
			this.labelToday.TabIndex = 0;
			this.labelToday.Text = "Today";
			this.labelToday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.dataGridViewTasks);
			this.splitContainer1.Panel1.Controls.Add(this.labelTasks);
			this.splitContainer1.Panel2.Controls.Add(this.dataGridViewAppointments);
			this.splitContainer1.Panel2.Controls.Add(this.labelAppointments);
			this.splitContainer1.Size = new System.Drawing.Size(600, 340);
			this.splitContainer1.SplitterDistance = 170;
			this.splitContainer1.TabIndex = 1;
			// 
			// labelTasks
			// 
			this.labelTasks.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTasks.Name = "labelTasks";
			this.labelTasks.Size = new System.Drawing.Size(600, 20);
			this.labelTasks.TabIndex = 0;
			this.labelTasks.Text = "Tasks";
			// 
			// dataGridViewTasks
			// 
			this.dataGridViewTasks.AllowUserToAddRows = false;
			this.dataGridViewTasks.AllowUserToDeleteRows = false;
			this.dataGridViewTasks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewTasks.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewTasks.MultiSelect = false;
			this.dataGridViewTasks.Name = "dataGridViewTasks";
			this.dataGridViewTasks.RowHeadersVisible = false;
			this.dataGridViewTasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewTasks.TabIndex = 1;
			this.dataGridViewTasks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTasks_CellDoubleClick);
			this.dataGridViewTasks.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTasks_CellValueChanged);
			this.dataGridViewTasks.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewTasks_CurrentCellDirtyStateChanged);
			this.dataGridViewTasks.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
			// 
			// labelAppointments
			// 
			this.labelAppointments.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAppointments.Name = "labelAppointments";
			this.labelAppointments.Size = new System.Drawing.Size(600, 20);
			this.labelAppointments.TabIndex = 0;
			this.labelAppointments.Text = "Appointments";
			// 
			// dataGridViewAppointments
			// 
			this.dataGridViewAppointments.AllowUserToAddRows = false;
			this.dataGridViewAppointments.AllowUserToDeleteRows = false;
			this.dataGridViewAppointments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewAppointments.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewAppointments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewAppointments.MultiSelect = false;
			this.dataGridViewAppointments.Name = "dataGridViewAppointments";
			this.dataGridViewAppointments.ReadOnly = true;
			this.dataGridViewAppointments.RowHeadersVisible = false;
			this.dataGridViewAppointments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewAppointments.TabIndex = 1;
			this.dataGridViewAppointments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAppointments_CellDoubleClick);
			this.dataGridViewAppointments.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.buttonOpenTask);
			this.flowLayoutPanel1.Controls.Add(this.buttonOpenAppointment);
			this.flowLayoutPanel1.Controls.Add(this.buttonRefresh);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 32);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// buttonOpenTask
			// 
			this.buttonOpenTask.AutoSize = true;
			this.buttonOpenTask.Name = "buttonOpenTask";
			this.buttonOpenTask.TabIndex = 0;
			this.buttonOpenTask.Text = "Open Task";
			this.buttonOpenTask.Click += new System.EventHandler(this.buttonOpenTask_Click);
			// 
			// buttonOpenAppointment
			// 
			this.buttonOpenAppointment.AutoSize = true;
			this.buttonOpenAppointment.Name = "buttonOpenAppointment";
			this.buttonOpenAppointment.TabIndex = 1;
			this.buttonOpenAppointment.Text = "Open Appointment";
			this.buttonOpenAppointment.Click += new System.EventHandler(this.buttonOpenAppointment_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.AutoSize = true;
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.TabIndex = 2;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// CalTasks
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.labelToday);
			this.Name = "CalTasks";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
