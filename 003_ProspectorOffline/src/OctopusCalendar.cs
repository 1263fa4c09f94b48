/*
 * Lists the appointments and tasks of a date range by copying matching rows of the main window's
 * data set into two local typed data sets, which two DataGrids show through their sorted default
 * views. ShowControl must run first: it copies the data holder from the owning form, translates
 * the control once and rebuilds the lists. A date, Day/Week or dialog change repeats the rebuild.
 * FirstFreeSlot scans the rebuilt appointment list, so it depends on the list being current. Edits
 * to the task list's Completed column flow back to the main Tasks table through a row-changed
 * handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The Calendar view of the main window: the appointments and tasks of a day or a week from
	/// the "Calendar" and "Tasks" tables, for every user in the Users table. Recurring
	/// appointments are listed on each date of their series. "New" opens NewCalendarItem for the
	/// first free half hour of the day; "Open" (or a double click) opens the chosen appointment
	/// in NewAppointment. A task ticked as completed is written back to its Tasks row.
	/// </summary>
	public class OctopusCalendar : System.Windows.Forms.UserControl
	{
		// The first and last half hours offered as a free slot.
		private const int FirstSlotHour = 8;
		/// <summary>
		/// The slot loop stops before this hour, so the last offered slot starts at 17:30.
		/// </summary>
		private const int LastSlotHour = 18;
		/// <summary>
		/// Serves both as the length of a slot and as the step used to round the current time up.
		/// </summary>
		private const int SlotMinutes = 30;

		/// <summary>
		/// Holds a copy of the owner's data holder, refreshed on each ShowControl. While its data
		/// set is null, most methods return without doing anything.
		/// </summary>
		private dataSetHolderType m_dataSetHolder;
		private bool m_translated = false;
		private System.ComponentModel.IContainer components = null;
		private Panel panel1;
		private DateTimePicker dateTimePicker1;
		private RadioButton dayRB;
		private RadioButton weekRB;
		private Button newButton;
		private Button openButton;
		private SplitContainer splitContainer1;
		private System.Windows.Forms.DataGrid dataGridViewAppointments;
		private System.Windows.Forms.DataGrid dataGridViewTasks;
		private DataGridTableStyle appointmentsTableStyle;
		private DataGridTextBoxColumn startTimeColumn;
		private DataGridTextBoxColumn durationColumn;
		private DataGridTextBoxColumn subjectColumn;
		private DataGridTextBoxColumn locationColumn;
		private DataGridTextBoxColumn userColumn;
		private DataGridTextBoxColumn contactColumn;
		private DataGridTextBoxColumn accountColumn;
		private DataGridTableStyle tasksTableStyle;
		private DataGridCheckBoxColumn completedColumn;
		private DataGridTextBoxColumn dateColumn;
		private DataGridTextBoxColumn descriptionColumn;
		private DataGridTextBoxColumn senderColumn;
		private DataGridTextBoxColumn taskContactColumn;
		private DataGridTextBoxColumn taskAccountColumn;
		/// <summary>
		/// The local data sets are cleared and refilled on every rebuild and are never written
		/// back, except for the Completed ticks.
		/// </summary>
		private MasterCalendarDS masterCalendarDS1;
		private MessageDS messageDS1;

		public OctopusCalendar()
		{
			InitializeComponent();
			// If this raises ValueChanged, PopulateWithSchedule only clears the empty lists, since
			// no data is held yet.
			dateTimePicker1.Value = DateTime.Today;
			masterCalendarDS1.MasterCalendar.DefaultView.Sort = "Start_Time";
			messageDS1.Message.DefaultView.Sort = "Date";
			// Turning off AllowNew keeps the grids from offering a blank row for a new entry.
			masterCalendarDS1.MasterCalendar.DefaultView.AllowNew = false;
			messageDS1.Message.DefaultView.AllowNew = false;
			dataGridViewAppointments.DataSource = masterCalendarDS1.MasterCalendar.DefaultView;
			dataGridViewTasks.DataSource = messageDS1.Message.DefaultView;
			messageDS1.Message.RowChanged += new DataRowChangeEventHandler(Message_RowChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Takes the main window's current data (the holder is a struct, so a copy held here goes
		/// stale after a sync or a settings reload) and lists the chosen day or week.
		/// </summary>
		public void ShowControl()
		{
			Prospector owner = FindForm() as Prospector;
			if (owner != null)
			{
				// Without an owning Prospector form, the copy taken on an earlier call is kept.
				m_dataSetHolder = owner.m_dataSetHolder;
			}
			if (m_dataSetHolder.dataSetProspector == null)
			{
				return;
			}
			if (!m_translated)
			{
				Translation.TranslateUserControl(this, m_dataSetHolder);
				m_translated = true;
			}
			this.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackCalendar, Color.FromKnownColor(KnownColor.Control));
			PopulateWithSchedule();
		}

		/// <summary>
		/// Shows today and opens NewCalendarItem at today's first free slot, for an appointment
		/// or, with addTask, a task of the given user.
		/// </summary>
		public void AddToday(long UserID, bool addTask)
		{
			// Setting the date rebuilds the lists and ShowControl rebuilds them again. Either way,
			// FirstFreeSlot then sees today's appointments.
			dateTimePicker1.Value = DateTime.Today;
			ShowControl();
			OpenNewCalendarItem(UserID, addTask);
		}

		/// <summary>
		/// Refills MasterCalendar with the appointments and Message with the tasks of the shown
		/// day or week.
		/// </summary>
		public void PopulateWithSchedule()
		{
			// The lists are cleared before the null check, so a holder without data shows empty
			// grids rather than stale rows.
			masterCalendarDS1.MasterCalendar.Clear();
			messageDS1.Message.Clear();
			if (m_dataSetHolder.dataSetProspector == null)
			{
				return;
			}
			// Under Mono a grid lays out no row added to a list that was empty when bound, and stops
			// following its cursor; the lists are bound again once filled.
			dataGridViewAppointments.DataSource = null;
			dataGridViewTasks.DataSource = null;

			DateTime first = dateTimePicker1.Value.Date;
			if (weekRB.Checked)
			{
				// Steps back to the culture's first day of the week. For example, a Thursday (4)
				// with Monday (1) first gives (4-1+7)%7 = 3 days back. The +7 keeps Sunday (0)
				// non-negative: (0-1+7)%7 = 6.
				first = first.AddDays(-(((int)first.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
			}
			// The range is inclusive at both ends: one date in Day view and seven in Week view.
			DateTime last = weekRB.Checked ? first.AddDays(6) : first;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
			{
				// Skips deleted rows, because reading fields of a deleted DataRow throws. Also
				// skips rows of users not in the user list.
				if (row.RowState == DataRowState.Deleted || !GlobalFunctions.UserInList(ref m_dataSetHolder, (long)row["Users ID"]))
				{
					continue;
				}
				DateTime start = (DateTime)row["Start Time"];
				ArrayList dates = new ArrayList();
				// A single appointment appears only on its own start date, and only when that date
				// lies in the range.
				if (row.IsNull("Recurrence Type"))
				{
					if (start.Date >= first && start.Date <= last)
					{
						dates.Add(start.Date);
					}
				}
				else
				{
					// The series starts on the appointment's own date when no start date is set. A
					// missing end date goes in as DateTime.MaxValue with its flag false, and the
					// count flag is false when Occurrences is null.
					dates = ProspectorCommon.GlobalFunctions.DatesInRecurringSeries(first, last,
						row.IsNull("Recurrence Start Date") ? start.Date : (DateTime)row["Recurrence Start Date"],
						RecurrenceValue(row, "Recurrence Type"), RecurrenceValue(row, "DayOfWeekMask"),
						RecurrenceValue(row, "DayOfMonth"), RecurrenceValue(row, "MonthOfYear"),
						RecurrenceValue(row, "Interval"), RecurrenceValue(row, "Instance"),
						RecurrenceValue(row, "Occurrences"), !row.IsNull("Occurrences"),
						row.IsNull("Recurrence End Date") ? DateTime.MaxValue : (DateTime)row["Recurrence End Date"],
						!row.IsNull("Recurrence End Date"));
				}

				// Adds one list row per date. Each copy keeps the Calendar ID, so opening any date
				// of a series opens the same Calendar row.
				foreach (DateTime date in dates)
				{
					MasterCalendarDS.MasterCalendarRow item = masterCalendarDS1.MasterCalendar.NewMasterCalendarRow();
					item.ID = (long)row["ID"];
					// Each date takes the original time of day. For example, a series starting at
					// 9:30 is listed at 9:30 on every date.
					item.Start_Time = date.Add(start.TimeOfDay);
					item.Duration = (int)row["Duration"];
					item.AllDayEvent = (bool)row["All Day Event"];
					item.Subject = row.IsNull("Subject") ? "" : (string)row["Subject"];
					item.Location = row.IsNull("Location") ? "" : (string)row["Location"];
					item.User = LookupText("Users", row, "Users ID", "User Name");
					item.Contact = LookupText("People", row, "Customer Contacts ID", "First Name", "Last Name");
					item.Account = LookupText("Customers", row, "Customers ID", "Name");
					masterCalendarDS1.MasterCalendar.AddMasterCalendarRow(item);
				}
			}

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				// Tasks without a date are skipped. The range test compares dates only, so a task
				// at any time on the last day is included.
				if (row.RowState == DataRowState.Deleted || row.IsNull("Date") ||
					((DateTime)row["Date"]).Date < first || ((DateTime)row["Date"]).Date > last ||
					!GlobalFunctions.UserInList(ref m_dataSetHolder, (long)row["Users ID"]))
				{
					continue;
				}
				MessageDS.MessageRow task = messageDS1.Message.NewMessageRow();
				task.TaskID = (long)row["ID"];
				task.Completed = (bool)row["Completed"];
				task.Date = (DateTime)row["Date"];
				task.Description = row.IsNull("Description") ? "" : (string)row["Description"];
				task.Sender = LookupText("Master Users", row, "Sender ID", "User Name");
				task.Contact = LookupText("People", row, "Customer Contacts ID", "First Name", "Last Name");
				task.Account = LookupText("Customers", row, "Customers ID", "Name");
				messageDS1.Message.AddMessageRow(task);
			}

			// AcceptChanges leaves every row unchanged, so a later edit is reported as a Change.
			// The refill's Add events and this Commit are ignored by Message_RowChanged.
			masterCalendarDS1.AcceptChanges();
			messageDS1.AcceptChanges();
			// Rebinds only now, after filling, for the Mono layout reason given above.
			dataGridViewAppointments.DataSource = masterCalendarDS1.MasterCalendar.DefaultView;
			dataGridViewTasks.DataSource = messageDS1.Message.DefaultView;
		}

		/// <summary>
		/// The recurrence pattern of a Calendar row, or of the one-row table the recurrence
		/// dialog returns (same column names, long values), as a describable Recurrence. The
		/// "Recurrence Type" values are those of enumRecurrenceTypes.
		/// </summary>
		public static MindFusion.Scheduling.Recurrence GetRecurrenceObject(DataRow row)
		{
			MindFusion.Scheduling.Recurrence recurrence = new MindFusion.Scheduling.Recurrence();
			// A null or 0 interval becomes 1.
			recurrence.Interval = Math.Max(RecurrenceValue(row, "Interval"), 1);
			// The mask is cast directly, so its bit values must match the DaysOfWeek flags.
			recurrence.Days = (MindFusion.Scheduling.DaysOfWeek)RecurrenceValue(row, "DayOfWeekMask");
			recurrence.DayOfMonth = RecurrenceValue(row, "DayOfMonth");
			recurrence.Month = RecurrenceValue(row, "MonthOfYear");

			// The default branch makes Yearly, YearNth and any unknown type value yearly.
			switch (RecurrenceValue(row, "Recurrence Type"))
			{
				case (int)enumRecurrenceTypes.Daily:
					recurrence.Pattern = MindFusion.Scheduling.RecurrencePattern.Daily;
					break;
				case (int)enumRecurrenceTypes.Weekly:
					recurrence.Pattern = MindFusion.Scheduling.RecurrencePattern.Weekly;
					break;
				case (int)enumRecurrenceTypes.Monthly:
					recurrence.Pattern = MindFusion.Scheduling.RecurrencePattern.Monthly;
					break;
				case (int)enumRecurrenceTypes.MonthNth:
					recurrence.Pattern = MindFusion.Scheduling.RecurrencePattern.Monthly;
					// Instance selects which occurrence of the weekday within the month is used.
					recurrence.Instance = RecurrenceValue(row, "Instance");
					break;
				default:
					recurrence.Pattern = MindFusion.Scheduling.RecurrencePattern.Yearly;
					if (RecurrenceValue(row, "Recurrence Type") == (int)enumRecurrenceTypes.YearNth)
					{
						recurrence.Instance = RecurrenceValue(row, "Instance");
					}
					// Outlook counts a yearly interval in months (12 a year); the dialog in years.
					if (recurrence.Interval % 12 == 0)
					{
						// For example, 24 becomes 2. An interval such as 1 or 2 is not a multiple
						// of 12 and is kept as a number of years.
						recurrence.Interval = recurrence.Interval / 12;
					}
					break;
			}

			if (!row.IsNull("Recurrence Start Date"))
			{
				// Convert.ToDateTime reads both the Calendar row's and the dialog table's values.
				recurrence.StartDate = Convert.ToDateTime(row["Recurrence Start Date"]);
			}
			// An end date goes before a count, as when the series is written to Outlook.
			if (!row.IsNull("Recurrence End Date"))
			{
				recurrence.RecurrenceEnd = MindFusion.Scheduling.RecurrenceEnd.EndDate;
				recurrence.EndDate = Convert.ToDateTime(row["Recurrence End Date"]);
			}
			else if (!row.IsNull("Occurrences"))
			{
				recurrence.RecurrenceEnd = MindFusion.Scheduling.RecurrenceEnd.NumOccurrences;
				recurrence.Occurrences = RecurrenceValue(row, "Occurrences");
			}
			return recurrence;
		}

		/// <summary>A recurrence column as an int, 0 when null (int or long columns).</summary>
		private static int RecurrenceValue(DataRow row, string column)
		{
			// A long value beyond the int range makes Convert.ToInt32 throw OverflowException.
			return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
		}

		/// <summary>
		/// The given columns, joined by spaces, of the row of a table whose key the row's idColumn
		/// holds; "" when the link is null or its row is gone.
		/// </summary>
		private string LookupText(string table, DataRow row, string idColumn, params string[] columns)
		{
			// Rows.Find searches on the primary key of the looked-up table.
			DataRow linked = row.IsNull(idColumn) ? null : m_dataSetHolder.dataSetProspector.Tables[table].Rows.Find(row[idColumn]);
			string text = "";
			for (int i = 0; linked != null && i < columns.Length; i++)
			{
				if (!linked.IsNull(columns[i]))
				{
					// Joins the values and trims away the leading space. "Ann" and "Smith" give
					// "Ann Smith", and a null first name with "Smith" gives "Smith".
					text = (text + " " + linked[columns[i]]).Trim();
				}
			}
			return text;
		}

		/// <summary>
		/// The first half hour of the shown day, from 8:00 (or from now, today) up to 18:00, that
		/// no listed appointment overlaps; that first half hour itself when none is free.
		/// </summary>
		private DateTime FirstFreeSlot()
		{
			DateTime day = dateTimePicker1.Value.Date;
			DateTime slot = day.AddHours(FirstSlotHour);
			// Only today's slots after 8:00 are affected. Earlier days start at 8:00 even if they
			// are in the past.
			if (day == DateTime.Today && DateTime.Now > slot)
			{
				// Rounds the current time up to the next half hour. For example, 10:07 is 607
				// minutes, 607/30 = 20.23, rounded up to 21, which gives 630 minutes or 10:30.
				// Exactly 10:00 stays 10:00.
				slot = day.AddMinutes(Math.Ceiling(DateTime.Now.TimeOfDay.TotalMinutes / SlotMinutes) * SlotMinutes);
			}
			// After 17:30 the loop does not run, and the rounded time is returned as it is.
			for (DateTime free = slot; free < day.AddHours(LastSlotHour); free = free.AddMinutes(SlotMinutes))
			{
				bool busy = false;
				foreach (MasterCalendarDS.MasterCalendarRow item in masterCalendarDS1.MasterCalendar)
				{
					// The test checks whether two half-open intervals overlap. A 9:00 item lasting
					// 60 minutes makes the 9:00 and 9:30 slots busy but leaves 10:00 free. It
					// checks every listed row, whatever its user.
					if (item.Start_Time < free.AddMinutes(SlotMinutes) && item.Start_Time.AddMinutes(item.Duration) > free)
					{
						busy = true;
						break;
					}
				}
				if (!busy)
				{
					return free;
				}
			}
			// When no slot is free, or when the loop never ran, falls back to the starting slot.
			return slot;
		}

		private void OpenNewCalendarItem(long UserID, bool addTask)
		{
			if (m_dataSetHolder.dataSetProspector == null)
			{
				return;
			}
			// Hands the dialog the grids and local data sets by reference, then blocks until it
			// closes.
			NewCalendarItem newItem = new NewCalendarItem(this, m_dataSetHolder, ref dataGridViewAppointments, ref dataGridViewTasks,
				ref masterCalendarDS1, ref messageDS1, FirstFreeSlot(), UserID, addTask);
			newItem.ShowDialog();
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			// Without settings, the new item is opened for user 0.
			OpenNewCalendarItem(m_dataSetHolder.settings == null ? 0 : m_dataSetHolder.settings.UserID, false);
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			// The index counts rows of the sorted DefaultView, not of the table, so the lookup
			// below reads from the view. The bounds check covers a grid with no current row.
			int index = dataGridViewAppointments.CurrentRowIndex;
			if (m_dataSetHolder.dataSetProspector == null || index < 0 || index >= masterCalendarDS1.MasterCalendar.DefaultView.Count)
			{
				return;
			}
			// Reads the listed copy's Calendar ID and finds the original row. If that row is gone,
			// nothing opens.
			DataRow row = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(masterCalendarDS1.MasterCalendar.DefaultView[index]["ID"]);
			if (row == null)
			{
				return;
			}
			NewAppointment appointment = new NewAppointment(ref row, false, m_dataSetHolder);
			appointment.ShowDialog();
			if (appointment.DialogResult == DialogResult.OK)
			{
				// A rebuild is needed only when the dialog was confirmed, so the edited
				// appointment shows its new dates.
				PopulateWithSchedule();
			}
		}

		private void dataGridViewAppointments_DoubleClick(object sender, EventArgs e)
		{
			openButton_Click(sender, e);
		}

		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			PopulateWithSchedule();
		}

		/// <summary>
		/// Only dayRB is wired. Checking Week unchecks Day, so this handler also covers the Week
		/// button.
		/// </summary>
		private void dayRB_CheckedChanged(object sender, EventArgs e)
		{
			PopulateWithSchedule();
		}

		/// <summary>
		/// A tick in the Completed column goes to the Tasks row once the grid ends its edit; a
		/// task newly completed logs its interaction, as NewCalendarItem does for the ticks it
		/// finds.
		/// </summary>
		private void Message_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Handles only Change, which is raised by an edit made in the grid.
			if (e.Action != DataRowAction.Change)
			{
				return;
			}
			DataRow task = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(e.Row["TaskID"]);
			// Returns when the Tasks row no longer exists or already holds the same value, so
			// nothing is logged twice.
			if (task == null || (bool)task["Completed"] == (bool)e.Row["Completed"])
			{
				return;
			}
			if ((bool)e.Row["Completed"])
			{
				// The interaction is logged while the Tasks row still holds its old Completed
				// value.
				GlobalFunctions.TaskCompleteInteraction(task, m_dataSetHolder);
			}
			task["Completed"] = e.Row["Completed"];
		}

		#region Component Designer generated code
		/// <summary>
		/// Builds the toolbar and the two grids. The table styles match the typed tables by their
		/// names, MasterCalendar and Message, so renaming a table loses its column layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dayRB = new System.Windows.Forms.RadioButton();
			this.weekRB = new System.Windows.Forms.RadioButton();
			this.newButton = new System.Windows.Forms.Button();
			this.openButton = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.dataGridViewAppointments = new System.Windows.Forms.DataGrid();
			this.dataGridViewTasks = new System.Windows.Forms.DataGrid();
			this.appointmentsTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.startTimeColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.durationColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.subjectColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.locationColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.userColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.contactColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.accountColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tasksTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.completedColumn = new DataGridCheckBoxColumn();
			this.dateColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.descriptionColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.senderColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.taskContactColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.taskAccountColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.masterCalendarDS1 = new ProspectorOffline.MasterCalendarDS();
			this.messageDS1 = new ProspectorOffline.MessageDS();
			this.panel1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterCalendarDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageDS1)).BeginInit();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.Controls.Add(this.openButton);
			this.panel1.Controls.Add(this.newButton);
			this.panel1.Controls.Add(this.weekRB);
			this.panel1.Controls.Add(this.dayRB);
			this.panel1.Controls.Add(this.dateTimePicker1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(640, 36);
			this.panel1.TabIndex = 0;
			//
			// dateTimePicker1
			//
			this.dateTimePicker1.Location = new System.Drawing.Point(8, 8);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
			this.dateTimePicker1.TabIndex = 0;
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			//
			// dayRB
			//
			this.dayRB.Checked = true;
			this.dayRB.Location = new System.Drawing.Point(220, 8);
			this.dayRB.Name = "dayRB";
			this.dayRB.Size = new System.Drawing.Size(60, 20);
			this.dayRB.TabIndex = 1;
			this.dayRB.TabStop = true;
			this.dayRB.Text = "Day";
			this.dayRB.CheckedChanged += new System.EventHandler(this.dayRB_CheckedChanged);
			//
			// weekRB
			//
			this.weekRB.Location = new System.Drawing.Point(284, 8);
			this.weekRB.Name = "weekRB";
			this.weekRB.Size = new System.Drawing.Size(70, 20);
			this.weekRB.TabIndex = 2;
			this.weekRB.Text = "Week";
			//
			// newButton
			//
			this.newButton.Location = new System.Drawing.Point(370, 6);
			this.newButton.Name = "newButton";
			this.newButton.Size = new System.Drawing.Size(75, 23);
			this.newButton.TabIndex = 3;
			this.newButton.Text = "New";
			this.newButton.Click += new System.EventHandler(this.newButton_Click);
			//
			// openButton
			//
			this.openButton.Location = new System.Drawing.Point(452, 6);
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(75, 23);
			this.openButton.TabIndex = 4;
			this.openButton.Text = "Open";
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			//
			// splitContainer1
			//
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 36);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.dataGridViewAppointments);
			this.splitContainer1.Panel2.Controls.Add(this.dataGridViewTasks);
			this.splitContainer1.Size = new System.Drawing.Size(640, 444);
			this.splitContainer1.SplitterDistance = 280;
			this.splitContainer1.TabIndex = 1;
			//
			// dataGridViewAppointments
			//
			this.dataGridViewAppointments.CaptionText = "Appointments";
			this.dataGridViewAppointments.DataMember = "";
			this.dataGridViewAppointments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewAppointments.Name = "dataGridViewAppointments";
			this.dataGridViewAppointments.ReadOnly = true;
			this.dataGridViewAppointments.TabIndex = 0;
			this.dataGridViewAppointments.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.appointmentsTableStyle});
			this.dataGridViewAppointments.DoubleClick += new System.EventHandler(this.dataGridViewAppointments_DoubleClick);
			//
			// appointmentsTableStyle
			//
			this.appointmentsTableStyle.DataGrid = this.dataGridViewAppointments;
			this.appointmentsTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.startTimeColumn,
			this.durationColumn,
			this.subjectColumn,
			this.locationColumn,
			this.userColumn,
			this.contactColumn,
			this.accountColumn});
			this.appointmentsTableStyle.MappingName = "MasterCalendar";
			this.appointmentsTableStyle.ReadOnly = true;
			//
			// startTimeColumn
			//
			this.startTimeColumn.Format = "g";
			this.startTimeColumn.HeaderText = "Start";
			this.startTimeColumn.MappingName = "Start_Time";
			this.startTimeColumn.Width = 120;
			//
			// durationColumn
			//
			this.durationColumn.HeaderText = "Minutes";
			this.durationColumn.MappingName = "Duration";
			this.durationColumn.Width = 60;
			//
			// subjectColumn
			//
			this.subjectColumn.HeaderText = "Subject";
			this.subjectColumn.MappingName = "Subject";
			this.subjectColumn.Width = 160;
			//
			// locationColumn
			//
			this.locationColumn.HeaderText = "Location";
			this.locationColumn.MappingName = "Location";
			this.locationColumn.Width = 100;
			//
			// userColumn
			//
			this.userColumn.HeaderText = "User";
			this.userColumn.MappingName = "User";
			this.userColumn.Width = 80;
			//
			// contactColumn
			//
			this.contactColumn.HeaderText = "Contact";
			this.contactColumn.MappingName = "Contact";
			this.contactColumn.Width = 120;
			//
			// accountColumn
			//
			this.accountColumn.HeaderText = "Account";
			this.accountColumn.MappingName = "Account";
			this.accountColumn.Width = 120;
			//
			// dataGridViewTasks
			//
			this.dataGridViewTasks.CaptionText = "Tasks";
			this.dataGridViewTasks.DataMember = "";
			this.dataGridViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewTasks.Name = "dataGridViewTasks";
			this.dataGridViewTasks.TabIndex = 0;
			this.dataGridViewTasks.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.tasksTableStyle});
			//
			// tasksTableStyle
			//
			this.tasksTableStyle.AllowSorting = false;
			this.tasksTableStyle.DataGrid = this.dataGridViewTasks;
			this.tasksTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.completedColumn,
			this.dateColumn,
			this.descriptionColumn,
			this.senderColumn,
			this.taskContactColumn,
			this.taskAccountColumn});
			this.tasksTableStyle.MappingName = "Message";
			//
			// completedColumn
			//
			this.completedColumn.AllowNull = false;
			this.completedColumn.HeaderText = "Done";
			this.completedColumn.MappingName = "Completed";
			this.completedColumn.Width = 40;
			//
			// dateColumn
			//
			this.dateColumn.Format = "d";
			this.dateColumn.HeaderText = "Date";
			this.dateColumn.MappingName = "Date";
			this.dateColumn.ReadOnly = true;
			this.dateColumn.Width = 80;
			//
			// descriptionColumn
			//
			this.descriptionColumn.HeaderText = "Description";
			this.descriptionColumn.MappingName = "Description";
			this.descriptionColumn.ReadOnly = true;
			this.descriptionColumn.Width = 240;
			//
			// senderColumn
			//
			this.senderColumn.HeaderText = "From";
			this.senderColumn.MappingName = "Sender";
			this.senderColumn.ReadOnly = true;
			this.senderColumn.Width = 80;
			//
			// taskContactColumn
			//
			this.taskContactColumn.HeaderText = "Contact";
			this.taskContactColumn.MappingName = "Contact";
			this.taskContactColumn.ReadOnly = true;
			this.taskContactColumn.Width = 120;
			//
			// taskAccountColumn
			//
			this.taskAccountColumn.HeaderText = "Account";
			this.taskAccountColumn.MappingName = "Account";
			this.taskAccountColumn.ReadOnly = true;
			this.taskAccountColumn.Width = 120;
			//
			// masterCalendarDS1
			//
			this.masterCalendarDS1.DataSetName = "MasterCalendarDS";
			this.masterCalendarDS1.Locale = new System.Globalization.CultureInfo("en-US");
			//
			// messageDS1
			//
			this.messageDS1.DataSetName = "MessageDS";
			this.messageDS1.Locale = new System.Globalization.CultureInfo("en-US");
			//
			// OctopusCalendar
			//
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Name = "OctopusCalendar";
			this.Size = new System.Drawing.Size(640, 480);
			this.panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterCalendarDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageDS1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
