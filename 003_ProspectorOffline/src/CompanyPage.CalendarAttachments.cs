/*
 * Builds and edits the company page's task, calendar, attachment and e-mail lists from the shared
 * tables in m_dataSetHolder.dataSetProspector. Each list has its own display dataset (tasksDS1,
 * calendarDS1, attachmentsDS1, companyPageEmails1). Rows in a display dataset are matched to
 * shared rows by ID through Rows.Find. Edits write the shared row first and then mirror the change
 * into the display row. Load methods clear the display set, unbind the grid, refill it with rows
 * that pass the customer, user, category and permission filters, then rebind and select the first
 * row. Attachments and e-mails are password-protected zip files stored under the startup folder,
 * in a subfolder named after the license ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MindFusion.Scheduling;
using System.IO;
using System.Diagnostics;
using System.Data;
using static ProspectorOffline.Prospector;
using ProspectorCommon;

namespace ProspectorOffline {
	public partial class CompanyPage : System.Windows.Forms.Form {

		/// <summary>
		/// Flips Completed on the task under the grid cursor, in both the display row and the
		/// shared Tasks row. The permission check receives both the assignee (Users ID) and the
		/// sender, so both can matter to whether the toggle is allowed.
		/// </summary>
		private void ToggleCompleted() {
			int						rowIndex = dataGrid_Tasks.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			// The cursor index addresses dataViewTasks, so it follows the view's current order and
			// filter, not the display table's row order.
			TasksDS.TasksRow		tasksRow = (TasksDS.TasksRow) dataViewTasks[rowIndex].Row;
			DataRow					tasksDataRow = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(tasksRow.ID);

			if (! GlobalFunctions.UserInList2(ref m_dataSetHolder, (long) tasksDataRow["Users ID"], (long) tasksDataRow["Sender ID"])) {
				Translation.EditPermission(m_dataSetHolder);
				return;
			}

			// The display value is flipped first and then copied to the shared row, so both end
			// with the same value, for example false becoming true in both.
			tasksRow.Completed = ! tasksRow.Completed;
			tasksDataRow["Completed"] = tasksRow.Completed;
		}

		/// <summary>
		/// Writes one shared Tasks row per selected user and a matching display row built from it.
		/// </summary>
		private void buttonAddTask_Click(object sender, System.EventArgs e) {
			DataRow					dataRow;
			TasksDS.TasksRow		tasksRow;
			long					userID;
			string					userName;

			// One task is created for each user selected in the list box. If no user is selected,
			// nothing is added, but the input fields are still cleared below.
			// Under Mono a grid bound to an empty list stops following its cursor once a first row is
			// added; it is bound again after the add.
			if (dataViewTasks.Count == 0) dataGrid_Tasks.DataSource = null;
			foreach (DataRowView dataRowView in listBox_Tasks.SelectedItems) {
				dataRow = m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
				dataRow["Licenses ID"] = m_LicenseID;
				dataRow["Customers ID"] = m_CustomerID;
				dataRow["Users ID"] = (long) dataRowView["ID"];
				dataRow["Date"] = monthCalendarTasks.SelectionStart;
				dataRow["Description"] = textBox_NewTask.Text;
				dataRow["Completed"] = false;
				dataRow["Sender ID"] = m_UserID;
				dataRow["Send Email"] = checkBox_SendEmail.Checked;

				// A selected value of 0 stands for "no contact", and then the contact column is
				// left null; the cast requires the combo value to be a long.
				if ((long) comboBox_TaskContact.SelectedValue != 0L) {
					dataRow["Customer Contacts ID"] = (long) comboBox_TaskContact.SelectedValue;
				}

				m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(dataRow);

				tasksRow					= tasksDS1.Tasks.NewTasksRow();
				// The new row's ID is read back after Rows.Add, so the cast needs the ID column to
				// hold a value by then, for example from an auto-increment column.
				tasksRow.ID					= (long) dataRow["ID"];
				userID						= (long) dataRow["Users ID"];
				// Both the assignee's and the sender's names come from Master Users by primary
				// key.
				userName					= (string) m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userID)["User Name"];
				tasksRow.UserID				= userID;
				tasksRow.UserName			= userName;
				tasksRow.Date				= (DateTime) dataRow["Date"];
				tasksRow.Description		= textBox_NewTask.Text;
				tasksRow.Completed			= false;
				tasksRow.Sender				= (string) m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long) dataRow["Sender ID"])["User Name"];
				tasksRow.SendEmail			= checkBox_SendEmail.Checked;

				if ((long) comboBox_TaskContact.SelectedValue != 0L) {
					// The contact text is taken from the combo's selected item, not from the
					// shared row, which only stores the contact ID.
					tasksRow.Contact		= ((DataRowView) comboBox_TaskContact.SelectedItem)["Name"].ToString();
				}

				tasksDS1.Tasks.AddTasksRow(tasksRow);
			}

			// Only the text and the e-mail box are reset; the chosen date, users and contact stay
			// selected for the next add.
			textBox_NewTask.Text		= "";
			checkBox_SendEmail.Checked	= false;
			dataGrid_Tasks.DataSource = dataViewTasks;
			if (dataViewTasks.Count > 0) dataGrid_Tasks.CurrentRowIndex = 0;
			GlobalFunctions.AutoSizeGrid(ref dataGrid_Tasks);
		}

		/// <summary>
		/// Deletes the task under the cursor after the user confirms.
		/// </summary>
		private void buttonDeleteTask_Click(object sender, System.EventArgs e) {
			int						rowIndex = dataGrid_Tasks.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			TasksDS.TasksRow		tasksRow	= (TasksDS.TasksRow) dataViewTasks[rowIndex].Row;

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) {
				return;
			}

			DataRow					tasksDataRow = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(tasksRow.ID);

			// Only the sender is checked here, whereas ToggleCompleted also passes the assignee.
			if (! GlobalFunctions.UserInList(ref m_dataSetHolder, (long) tasksDataRow["Sender ID"])) {
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			// A task tied to a workflow is refused with the same message as a missing permission.
			if (GlobalFunctions.TaskLinkedToWorkflow(tasksRow.ID, m_dataSetHolder)) {
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			// The shared row is deleted before the display row, and both are found from the same
			// ID.
			tasksDataRow.Delete();
			tasksRow.Delete();
		}

		/// <summary>
		/// Rebuilds calendarDS1 from the shared Calendar table for m_CustomerID. The grid is
		/// unbound during the refill and rebound at the end.
		/// </summary>
		private void Calendar_Load() {
			calendarDS1.Clear();
			dataGrid_Calendar.DataSource = null;

			long					customerID;
			CalendarDS.CalendarRow	calendarRow;
			Recurrence 				recurrence;
			DataRow					peopleDataRow;
			string					firstName;
			string					lastName;

			foreach (DataRow dataRow in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows) {
				if (dataRow.RowState != DataRowState.Deleted) {
					// A null customer is treated as 0, so such rows match only when m_CustomerID
					// is itself 0.
					customerID					= (dataRow.IsNull("Customers ID")) ? 0 : (long) dataRow["Customers ID"];

					if (customerID == m_CustomerID) {
						// Value 0 is the leading "All" row that InitUserCalendar adds to
						// comboBox15. With it selected, only users that pass UserInList are kept;
						// otherwise only the chosen user's rows are kept.
						if ((long) comboBox15.SelectedValue == 0L) {
							// All
							if (! GlobalFunctions.UserInList(ref m_dataSetHolder, (long) dataRow["Users ID"])) {
								continue;
							}
						}
						else {
							// Particular user
							if ((long) dataRow["Users ID"] != (long) comboBox15.SelectedValue) {
								continue;
							}
						}

						calendarRow					= calendarDS1.Calendar.NewCalendarRow();
						calendarRow.ID				= (long) dataRow["ID"];
						calendarRow.Start_Time		= (DateTime) dataRow["Start Time"];
						// The stored integer duration is turned into text by DurationString. For
						// recurring items the recurrence text is appended after " - ", giving
						// "<duration> - <recurrence>".
						calendarRow.Duration		= GlobalFunctions.DurationString((int) dataRow["Duration"]);

						if (! dataRow.IsNull("Recurrence Type")) {
							recurrence					= OctopusCalendar.GetRecurrenceObject(dataRow);
							calendarRow.Duration	= calendarRow.Duration + " - " + recurrence.ToString();
						}

						calendarRow.Subject			= (string) dataRow["Subject"];
						calendarRow.Location		= (string) dataRow["Location"];
						calendarRow.AllDayEvent		= (bool) dataRow["All Day Event"];
						// The owner's name comes from the Users table by the row's Users ID.
						calendarRow.User			= (string) m_dataSetHolder.dataSetProspector.Tables["Users"].Rows.Find(dataRow["Users ID"])["User Name"];

						if (! dataRow.IsNull("Customer Contacts ID")) {
							peopleDataRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long) dataRow["Customer Contacts ID"]);

							if (peopleDataRow != null) {
								// A missing part becomes empty, so a contact with only a last name
								// shows with a leading space.
								firstName				= (peopleDataRow.IsNull("First Name")) ? "" : (string) peopleDataRow["First Name"];
								lastName				= (peopleDataRow.IsNull("Last Name")) ? "" : (string) peopleDataRow["Last Name"];
								calendarRow.Contact		= firstName + " " + lastName;
							}
						}

						if (! dataRow.IsNull("Orders ID")) {
							calendarRow.OrderID		= (long) dataRow["Orders ID"];
						}

						if (! dataRow.IsNull("Cases ID")) {
							calendarRow.CaseID		= (long) dataRow["Cases ID"];
						}

						calendarDS1.Calendar.AddCalendarRow(calendarRow);
					}
				}
			}

			// Marks the rebuilt rows as unchanged, so the display set carries no pending edits of
			// its own.
			calendarDS1.AcceptChanges();
			dataGrid_Calendar.DataSource = dataViewCalendar;

			if (calendarDS1.Calendar.Count > 0) {
				dataGrid_Calendar.CurrentRowIndex = 0;
			}

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Calendar);
		}

		/// <summary>
		/// Fills the two user combos. comboBox15 is the calendar filter and starts with an "All"
		/// row of ID 0. comboBox16 holds real users only and picks the owner of new appointments,
		/// preselected to the settings' user.
		/// </summary>
		private void InitUserCalendar() {
			// The view sorts a copy of Users by name, so the shared table is not touched, and rows
			// come out in name order.
			DataView				dataViewTemp1	= new DataView(m_dataSetHolder.dataSetProspector.Tables["Users"].Copy());
			dataViewTemp1.Sort = "User Name";

			DataTable				tableAll		= new DataTable("TableCombo");
			tableAll.Columns.Add("ID", System.Type.GetType("System.Int64"));
			tableAll.Columns.Add("User Name", System.Type.GetType("System.String"));

			DataTable				tableNotAll		= new DataTable("TableCombo");
			tableNotAll.Columns.Add("ID", System.Type.GetType("System.Int64"));
			tableNotAll.Columns.Add("User Name", System.Type.GetType("System.String"));

			// All
			DataRow					dataRowAllUsers	= tableAll.NewRow();
			// Added before the loop, so the "All" row sits at index 0 and is the one selected
			// below.
			dataRowAllUsers["ID"]					= 0;
			dataRowAllUsers["User Name"]			= Translation.GetAll(m_dataSetHolder);
			tableAll.Rows.Add(dataRowAllUsers);

			DataRow					dataRow;
			DataRow					dataRowAll;
			DataRow					dataRowNotAll;

			for (int t=0; t < dataViewTemp1.Count; t++) {
				dataRow						= dataViewTemp1[t].Row;

				// Rows deleted in the shared table are carried into the copy and skipped here.
				if (dataRow.RowState != DataRowState.Deleted) {
					dataRowAll					= tableAll.NewRow();
					dataRowAll["ID"]			= (long) dataRow["ID"];
					dataRowAll["User Name"]		= (string) dataRow["User Name"];
					tableAll.Rows.Add(dataRowAll);

					dataRowNotAll				= tableNotAll.NewRow();
					dataRowNotAll["ID"]			= (long) dataRow["ID"];
					dataRowNotAll["User Name"]	= (string) dataRow["User Name"];
					tableNotAll.Rows.Add(dataRowNotAll);
				}
			}

			comboBox15.DataSource		= tableAll;
			comboBox15.DisplayMember	= "User Name";
			comboBox15.ValueMember		= "ID";
			comboBox15.SelectedIndex	= 0;

			comboBox16.DataSource		= tableNotAll;
			comboBox16.DisplayMember	= "User Name";
			comboBox16.ValueMember		= "ID";
			comboBox16.SelectedValue	= m_dataSetHolder.settings.UserID;
		}

		/// <summary>
		/// Creates a default appointment for the comboBox16 user, adds it to the shared table and
		/// the display set, then opens the editor on that shared row.
		/// </summary>
		private void button_AddCalendar_Click(object sender, System.EventArgs e) {
			DataRow					calendarDataRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();

			calendarDataRow["Licenses ID"]		= m_LicenseID;
			calendarDataRow["Customers ID"]		= m_CustomerID;
			calendarDataRow["Users ID"]			= (long) comboBox16.SelectedValue;
			// Today's date at 08:00 local time.
			calendarDataRow["Start Time"]		= DateTime.Now.Date.AddHours(8);
			// The same integer unit that Calendar_Load passes to DurationString.
			calendarDataRow["Duration"]			= 30;
			calendarDataRow["Subject"]			= "";
			calendarDataRow["Location"]			= "";
			calendarDataRow["All Day Event"]	= false;
			calendarDataRow["Send Email"]		= false;

			if ((long) comboBox_CalendarContact.SelectedValue != 0L) {
				calendarDataRow["Customer Contacts ID"] = (long) comboBox_CalendarContact.SelectedValue;
			}

			m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(calendarDataRow);

			CalendarDS.CalendarRow	calendarRow;
			calendarRow				= calendarDS1.Calendar.NewCalendarRow();
			calendarRow.ID			= (long) calendarDataRow["ID"];
			calendarRow.Start_Time	= (DateTime) calendarDataRow["Start Time"];
			calendarRow.Duration	= GlobalFunctions.DurationString((int) calendarDataRow["Duration"]);
			calendarRow.Subject		= (string) calendarDataRow["Subject"];
			calendarRow.Location	= (string) calendarDataRow["Location"];
			calendarRow.AllDayEvent	= (bool) calendarDataRow["All Day Event"];
			calendarRow.User		= (string) ((DataRowView) comboBox16.SelectedItem)["User Name"];

			if ((long) comboBox_CalendarContact.SelectedValue != 0L) {
				calendarRow.Contact	= ((DataRowView) comboBox_CalendarContact.SelectedItem)["Name"].ToString();
			}

			calendarDS1.Calendar.AddCalendarRow(calendarRow);

			NewAppointment			newAppointment	= new NewAppointment(ref calendarDataRow, true, m_dataSetHolder);
			newAppointment.ShowDialog();

			// Any result other than OK discards both rows; deleting a row that was only added
			// removes it from its table.
			if (newAppointment.DialogResult != DialogResult.OK) {
				calendarDataRow.Delete();
				calendarRow.Delete();
			}

			// Rebuilding from the shared table shows whatever the editor changed in the row, such
			// as time, subject or recurrence.
			Calendar_Load();
		}

		/// <summary>
		/// Deletes the appointment under the cursor after the user confirms.
		/// </summary>
		private void button_DeleteCalendar_Click(object sender, System.EventArgs e) {
			int						rowIndex = dataGrid_Calendar.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			CalendarDS.CalendarRow	calendarRow	= (CalendarDS.CalendarRow) dataViewCalendar[rowIndex].Row;

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) {
				return;
			}

			// Attendee rows for this ID are removed before the calendar row itself.
			GlobalFunctions.DeleteCalendarAttendees(calendarRow.ID, m_dataSetHolder);
			DataRow					calendarDataRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(calendarRow.ID);
			calendarDataRow.Delete();

			calendarRow.Delete();

			// Rebuilds the display so it matches the shared table again.
			Calendar_Load();
		}

		/// <summary>
		/// Opens the editor on the shared row of the selected appointment, with false instead of
		/// the add path's true. The list is reloaded whatever the dialog returns, because the
		/// editor works on the shared row itself.
		/// </summary>
		private void EditCalendar() {
			int						rowIndex = dataGrid_Calendar.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			CalendarDS.CalendarRow	calendarRow	= (CalendarDS.CalendarRow) dataViewCalendar[rowIndex].Row;
			DataRow					calendarDataRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(calendarRow.ID);

			NewAppointment			newAppointment	= new NewAppointment(ref calendarDataRow, false, m_dataSetHolder);
			newAppointment.ShowDialog();

			Calendar_Load();
		}

		private void button_EditCalendar_Click(object sender, System.EventArgs e) {
			EditCalendar();
		}

		private void dataGrid_Calendar_DoubleClick(object sender, System.EventArgs e) {
			// DoubleClick carries no position, so the grid is hit-tested at the last MouseDown
			// coordinates. Only a double click on a row header opens the editor.
			DataGrid.HitTestInfo	hitTest	= dataGrid_Calendar.HitTest(m_x, m_y);

			if (hitTest.Type == DataGrid.HitTestType.RowHeader) {
				EditCalendar();
			}
		}

		private void dataGrid_Calendar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// m_x and m_y are shared by all three grids; each MouseDown overwrites them just
			// before its own DoubleClick reads them.
			m_x	= e.X;
			m_y	= e.Y;
		}

		/// <summary>
		/// Decides whether the attachment tab is usable from the license's AttachmentServer flag. A
		/// missing license row or a null flag counts as false, and then every attachment control is
		/// hidden. m_AttachmentServer also gates SelectAttachments.
		/// </summary>
		private void AttachmentsLoad() {
			DataRow					licenseRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);

			m_AttachmentServer	= false;

			if (licenseRow != null) {
				m_AttachmentServer	= (! licenseRow.IsNull("AttachmentServer") && (bool) licenseRow["AttachmentServer"]);
			}

			if (! m_AttachmentServer) {
				label_AttachmentStats.Text = "";

				label26.Visible = false;
				comboBox_NewFile.Visible = false;
				label14.Visible = false;
				comboBox_AttachmentCategories.Visible = false;
				button_Attach.Visible = false;
				button_DeleteAttachment.Visible = false;
				linkLabel_Download.Visible = false;
				dataGrid_Attachments.Visible = false;
				return;
			}

			LoadCategories();
			LoadCategoriesNew();
			UpdateStats();
			SelectAttachments();
		}

		/// <summary>
		/// Builds the category filter: an "All" row of ID 0, then this license's non-deleted
		/// categories.
		/// </summary>
		private void LoadCategories() {
			DataTable				table		= new DataTable("Categories");
			table.Columns.Add("ID", System.Type.GetType("System.Int64"));
			table.Columns.Add("Name", System.Type.GetType("System.String"));

			DataRow					allAttachments = table.NewRow();
			allAttachments["ID"]				= 0L;
			allAttachments["Name"]				= Translation.GetAll(m_dataSetHolder);
			table.Rows.Add(allAttachments);
			DataRow					newDataRow;

			foreach (DataRow dataRow in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows) {
				if (dataRow.RowState != DataRowState.Deleted && (long) dataRow["Licenses ID"] == m_LicenseID) {
					newDataRow				= table.NewRow();
					newDataRow["ID"]		= dataRow["ID"];
					newDataRow["Name"]		= dataRow["Name"];
					table.Rows.Add(newDataRow);
				}
			}

			DataView				dataViewTemp = new DataView(table);
			// Sorting by Name places the "All" row by its translated text, which need not be
			// first. For that reason it is selected by value rather than by index.
			dataViewTemp.Sort = "Name";
			comboBox_AttachmentCategories.DataSource = dataViewTemp;
			comboBox_AttachmentCategories.DisplayMember = "Name";
			comboBox_AttachmentCategories.ValueMember = "ID";
			comboBox_AttachmentCategories.SelectedValue = 0L;
		}

		/// <summary>
		/// Same list for the category of new uploads, where ID 0 means "not set" instead of "all".
		/// </summary>
		private void LoadCategoriesNew() {
			DataTable				table		= new DataTable("Categories");
			table.Columns.Add("ID", System.Type.GetType("System.Int64"));
			table.Columns.Add("Name", System.Type.GetType("System.String"));

			DataRow					allAttachments	= table.NewRow();
			allAttachments["ID"]				= 0L;
			allAttachments["Name"]				= Translation.GetNotSet(m_dataSetHolder);
			table.Rows.Add(allAttachments);
			DataRow					newDataRow;

			foreach (DataRow dataRow in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows) {
				if (dataRow.RowState != DataRowState.Deleted && (long) dataRow["Licenses ID"] == m_LicenseID) {
					newDataRow				= table.NewRow();
					newDataRow["ID"]		= dataRow["ID"];
					newDataRow["Name"]		= dataRow["Name"];
					table.Rows.Add(newDataRow);
				}
			}

			DataView				dataViewTemp = new DataView(table);
			dataViewTemp.Sort = "Name";
			comboBox_NewFile.DataSource = dataViewTemp;
			comboBox_NewFile.DisplayMember = "Name";
			comboBox_NewFile.ValueMember = "ID";
			comboBox_NewFile.SelectedValue = 0L;
		}
		
		/// <summary>
		/// Shows used versus allowed server space. For example, 950,000 used of 1,000,000 gives
		/// 95.0 percent and red text, while 500,000 gives 50.0 percent and gray.
		/// </summary>
		private void UpdateStats() {
			DataRow					licenseRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);

			if (licenseRow == null) {
				label_AttachmentStats.Text = "";
				return;
			}

			long					maxBytes = (long) licenseRow["AttachmentServerMaxBytes"];

			DataRow serverSpaceDataRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			long bytesUsed = (long)serverSpaceDataRow["SpaceUsed"];

			// A maximum of 0 or less clears the label, which also keeps the division below from
			// running with a zero divisor.
			if (maxBytes > 0) {
				double percent = 100.0 * (double)bytesUsed / (double)((long)maxBytes);

				label_AttachmentStats.Text = Translation.ServerSpaceMessage((long)maxBytes, bytesUsed, percent, m_dataSetHolder);

				if (percent > 90.0) {
					label_AttachmentStats.ForeColor = Color.Red;
				}
				else {
					label_AttachmentStats.ForeColor = Color.Gray;
				}
			}
			else {
				label_AttachmentStats.Text = "";
				label_AttachmentStats.ForeColor = Color.Gray;
			}
		}

		/// <summary>
		/// The upload category is read before the file dialog opens.
		/// </summary>
		private void button_Attach_Click(object sender, System.EventArgs e) {
			long					attachmentCategoriesID = (long) comboBox_NewFile.SelectedValue;

			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				long				newID = GlobalFunctions.attachFile(openFileDialog1.FileName,
										m_LicenseID, attachmentCategoriesID, 0, m_CustomerID, 0, 0, m_dataSetHolder, DateTime.Now, false,
										"", "", "");

				// attachFile returns 0 when nothing was stored; a non-zero ID must also be found
				// in the shared table before the list is updated.
				if (newID == 0) {
					return;
				}

				DataRow				attachmentsRow	= m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(newID);

				if (attachmentsRow == null) {
					return;
				}
				// Update dataset
				AttachmentsDS.AttachmentsRow	attachmentRow = attachmentsDS1.Attachments.NewAttachmentsRow();
				attachmentRow.ID					= (long) attachmentsRow["ID"];
				attachmentRow.FileName				= (string) attachmentsRow["FileName"];
				attachmentRow.FileDate				= (DateTime) attachmentsRow["FileDate"];
				// N0 adds group separators, so 1234567 shows as "1,234,567 bytes" in a culture
				// that uses commas.
				attachmentRow.FileSize				= ((long) attachmentsRow["FileSize"]).ToString("N0") + " bytes";
				attachmentRow.ZipFileSize			= ((long) attachmentsRow["ZipFileSizeOnDisk"]).ToString("N0") + " bytes";

				if ((long) comboBox_NewFile.SelectedValue != 0L) {
					attachmentRow.Category = ((DataRowView) comboBox_NewFile.SelectedItem)["Name"].ToString();
				}

				attachmentsDS1.Attachments.AddAttachmentsRow(attachmentRow);

				// Update server space
				DataRow				serverSpaceDataRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
				// Space is counted by the compressed on-disk size, not the original size. For
				// example, 10,000 used plus a 2,500-byte zip gives 12,500. Deleting an attachment
				// subtracts the same column, so the two stay balanced.
				serverSpaceDataRow["SpaceUsed"] = (long) serverSpaceDataRow["SpaceUsed"] + (long) attachmentsRow["ZipFileSizeOnDisk"];

				UpdateStats();
				// Resets the upload category combo to its first entry after a successful attach.
				comboBox_NewFile.SelectedIndex = 0;
			}

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Attachments);
		}

		private void comboBox_AttachmentCategories_SelectedIndexChanged(object sender, System.EventArgs e) {
			// While m_init is true, selection changes are ignored, so binding and presetting the
			// combo during setup does not trigger a reload.
			if (m_init) {
				return;
			}

			SelectAttachments();
		}

		/// <summary>
		/// Lists this customer's non-e-mail attachments that match the category filter and pass a
		/// permission check.
		/// </summary>
		private void SelectAttachments() {
			if (! m_AttachmentServer) {
				return;
			}

			long					attachmentCategoriesID = (long) comboBox_AttachmentCategories.SelectedValue;

			attachmentsDS1.Clear();
			attachmentsDS1.AcceptChanges();
			dataGrid_Attachments.DataSource = null;

			long					categoryID;
			long					orderID;
			long					caseID;
			long					contactID;
			DataRow					ordersDataRow;
			DataRow					casesDataRow;
			DataRow					contactsDataRow;
			AttachmentsDS.AttachmentsRow	attachmentRow;
			string					name;
			DataRow					peopleDataRow;
			string					firstName;
			string					lastName;

			foreach (DataRow dataRow in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows) {
				// The Attachments table holds both files and e-mails; the Email flag separates
				// this list from the one SearchEmails builds.
				if (dataRow.RowState != DataRowState.Deleted && (bool) dataRow["Email"] == false) {
					if (! dataRow.IsNull("Customers ID") && (long) dataRow["Customers ID"] == m_CustomerID) {
						categoryID			= (dataRow.IsNull("Attachment Categories ID")) ? 0 : (long) dataRow["Attachment Categories ID"];

						// Filter 5 shows only category 5; filter 0 shows everything, including
						// rows with no category.
						if (categoryID == attachmentCategoriesID || attachmentCategoriesID == 0) {
							// Check user permission
							orderID			= (dataRow.IsNull("Orders ID")) ? 0 : (long) dataRow["Orders ID"];
							caseID			= (dataRow.IsNull("Cases ID")) ? 0 : (long) dataRow["Cases ID"];
							contactID		= (dataRow.IsNull("Customer Contacts ID")) ? 0 : (long) dataRow["Customer Contacts ID"];

							// Only the first link found, in the order order, case, contact,
							// decides visibility. For example, a row linked to order 12 and
							// contact 7 is judged by the order alone. Rows with no link are shown
							// without a check.
							if (orderID > 0) {
								// Permissions are derived from the order
								ordersDataRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(orderID);

								if (! GlobalFunctions.OrderAvailable(ordersDataRow, m_dataSetHolder)) {
									continue;
								}
							}
							else if (caseID > 0) {
								// Permissions are derived from the case
								casesDataRow	= m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(caseID);

								if (! GlobalFunctions.CaseAvailable(casesDataRow, m_dataSetHolder)) {
									continue;
								}
							}
							else if (contactID > 0) {
								// Permissions are derived from the contact
								contactsDataRow	=  m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(contactID);

								if (! GlobalFunctions.ContactAvailable(contactsDataRow, m_dataSetHolder)) {
									continue;
								}
							}

							attachmentRow				= attachmentsDS1.Attachments.NewAttachmentsRow();
							attachmentRow.ID			= (long) dataRow["ID"];
							attachmentRow.FileName		= (string) dataRow["FileName"];
							attachmentRow.FileDate		= (DateTime) dataRow["FileDate"];
							attachmentRow.FileSize		= ((long) dataRow["FileSize"]).ToString("N0") + " bytes";
							attachmentRow.ZipFileSize	= ((long) dataRow["ZipFileSizeOnDisk"]).ToString("N0") + " bytes";

							if (! dataRow.IsNull("Attachment Categories ID")) {
								name					= (string) m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows.Find(categoryID)["Name"];
								attachmentRow.Category	= name;
							}

							if (! dataRow.IsNull("Orders ID")) {
								attachmentRow.OrderID	= (long) dataRow["Orders ID"];
							}

							if (! dataRow.IsNull("Cases ID")) {
								attachmentRow.CaseID	= (long) dataRow["Cases ID"];
							}

							// The contact's name is looked up in People using the Customer
							// Contacts ID. With no contact the ID is 0, and the Contact field is
							// set only if a People row with that key exists.
							peopleDataRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactID);

							if (peopleDataRow != null) {
								firstName				= (peopleDataRow.IsNull("First Name")) ? "" : (string) peopleDataRow["First Name"];
								lastName				= (peopleDataRow.IsNull("Last Name")) ? "" : (string) peopleDataRow["Last Name"];
								attachmentRow.Contact	= firstName + " " + lastName;
							}

							attachmentsDS1.Attachments.AddAttachmentsRow(attachmentRow);
						}
					}
				}
			}

			attachmentsDS1.AcceptChanges();
			dataGrid_Attachments.DataSource = dataViewAttachments;

			if (attachmentsDS1.Attachments.Count > 0) {
				dataGrid_Attachments.CurrentRowIndex = 0;
			}

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Attachments);
		}

		/// <summary>
		/// Removes the selected attachment: its zip file on disk, its share of the space counter,
		/// its shared row and its display row.
		/// </summary>
		private void button_DeleteAttachment_Click(object sender, System.EventArgs e) {
			int						rowIndex = dataGrid_Attachments.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) {
				return;
			}

			AttachmentsDS.AttachmentsRow attachmentRow	= (AttachmentsDS.AttachmentsRow) dataViewAttachments[rowIndex].Row;
			DataRow					attachmentsDataRow = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(attachmentRow.ID);

			string					zipFileName			= (string) attachmentsDataRow["ZipFileName"];
			// Path layout is StartupPath\Attachments\<license ID>\<GetAttachmentDirectory(zip
			// name)>\<zip name>; LoadFile and LoadEmail build it the same way.
			string					uniqueFilePath		= Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;

			// Delete attachment
			if (File.Exists(uniqueFilePath)) {
				File.Delete(uniqueFilePath);
			}

			// Update space
			DataRow					serverSpaceDataRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			serverSpaceDataRow["SpaceUsed"] = (long) serverSpaceDataRow["SpaceUsed"] - (long) attachmentsDataRow["ZipFileSizeOnDisk"];

			// Delete datarow from dataset and attachments datatable
			attachmentsDataRow.Delete();
			attachmentRow.Delete();
			UpdateStats();
		}

		/// <summary>
		/// Extracts the selected attachment to a location the user picks, proposing the original
		/// file name.
		/// </summary>
		private void LoadFile() {
			int						rowIndex = dataGrid_Attachments.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			AttachmentsDS.AttachmentsRow attachmentRow = (AttachmentsDS.AttachmentsRow) dataViewAttachments[rowIndex].Row;
			DataRow					attachmentsDataRow = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(attachmentRow.ID);

			string					zipFileName			= (string) attachmentsDataRow["ZipFileName"];
			string					fileName			= (string) attachmentsDataRow["FileName"];
			string					uniqueFilePath		= Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;

			saveFileDialog1.Title = "Save As";
			saveFileDialog1.FileName = fileName;

			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				string				newFileName			= saveFileDialog1.FileName;

				// Clears any file at the chosen path before extraction writes there.
				if (File.Exists(newFileName)) {
					File.Delete(newFileName);
				}

				Zip					zip = new Zip();
				// From these calls, the destination comes first, then the stored zip, then the
				// password: a fixed prefix followed by the license ID.
				zip.UnZipFile(newFileName, uniqueFilePath, "ZIP_PASSWORD_PREFIX" + m_LicenseID.ToString());

				// Opening is optional; the extracted file stays at the chosen path either way.
				if (Translation.OpenFileConfirmation(m_dataSetHolder) == DialogResult.Yes) {
					Process.Start(newFileName);
				}
			}
		}

		private void linkLabel_Download_Click(object sender, System.EventArgs e) {
			LoadFile();
		}

		private void dataGrid_Attachments_DoubleClick(object sender, System.EventArgs e) {
			DataGrid.HitTestInfo	hitTest	= dataGrid_Attachments.HitTest(m_x, m_y);

			if (hitTest.Type == DataGrid.HitTestType.RowHeader) {
				LoadFile();
			}
		}

		private void dataGrid_Attachments_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			m_x	= e.X;
			m_y	= e.Y;
		}

		private void EmailsLoad() {
			// The category combo is filled before the search reads its selected value.
			LoadCategoriesEmail();
			SearchEmails();
		}

		private void comboBoxEmailCategory_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (m_init) {
				return;
			}

			SearchEmails();
		}

		private void SearchEmails() {
			// Passes 0 for order and leaves contact at its default, so the customer filter
			// applies.
			SearchEmails(m_dataSetHolder, companyPageEmails1, dataGridEmails, dataViewEmails, (long) comboBoxEmailCategory.SelectedValue, m_CustomerID, 0);
		}

		/// <summary>
		/// Shared with OrderDetail and Person: with an orderID above 0 it lists that opportunity's
		/// e-mails instead of the customer's, with a contactID above 0 that contact's.
		/// </summary>
		internal static void SearchEmails(dataSetHolderType m_dataSetHolder, CompanyPageEmails companyPageEmails1, DataGrid dataGridEmails, DataView dataViewEmails, long equationCategoryID, long m_CustomerID, long m_OrderID, long m_ContactID = 0) {
			// Clears the display set and unbinds the grid before refilling.
			companyPageEmails1.Clear();
			dataGridEmails.DataSource = null;

			long					categoryID;
			long					customerID;
			long					orderID;
			long					caseID;
			long					contactID;
			DataRow					ordersDataRow;
			DataRow					casesDataRow;
			DataRow					contactsDataRow;
			CompanyPageEmails.EmailRow emailRow;
			string					categoryName;
			DataRow					peopleDataRow;
			string					firstName;
			string					lastName;

			foreach (DataRow dataRow in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows) {
				if (dataRow.RowState != DataRowState.Deleted && (bool) dataRow["Email"]) {
					categoryID			= (dataRow.IsNull("Attachment Categories ID")) ? 0 : (long) dataRow["Attachment Categories ID"];

					// Category 0 means "all", exactly as in SelectAttachments.
					if (categoryID == equationCategoryID || equationCategoryID == 0) {
						customerID			= (dataRow.IsNull("Customers ID")) ? 0 : (long) dataRow["Customers ID"];

						// Scope goes by priority: a contact ID above 0 wins, then an order ID
						// above 0, otherwise the customer. For example, contact 7 with order 3
						// lists only contact 7's e-mails, and the customer is not compared at all
						// in those two cases.
						if (m_ContactID > 0 ? (! dataRow.IsNull("Customer Contacts ID") && (long) dataRow["Customer Contacts ID"] == m_ContactID) : m_OrderID > 0 ? (! dataRow.IsNull("Orders ID") && (long) dataRow["Orders ID"] == m_OrderID) : customerID == m_CustomerID) {
							orderID			= (dataRow.IsNull("Orders ID")) ? 0 : (long) dataRow["Orders ID"];
							caseID			= (dataRow.IsNull("Cases ID")) ? 0 : (long) dataRow["Cases ID"];
							contactID		= (dataRow.IsNull("Customer Contacts ID")) ? 0 : (long) dataRow["Customer Contacts ID"];

							if (orderID > 0) {
								// Permissions are derived from the order
								ordersDataRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(orderID);

								if (! GlobalFunctions.OrderAvailable(ordersDataRow, m_dataSetHolder)) {
									continue;
								}
							}
							else if (caseID > 0) {
								// Permissions are derived from the case
								casesDataRow	= m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(caseID);

								if (! GlobalFunctions.CaseAvailable(casesDataRow, m_dataSetHolder)) {
									continue;
								}
							}
							else if (contactID > 0) {
								// Permissions are derived from the contact
								contactsDataRow	=  m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(contactID);

								if (! GlobalFunctions.ContactAvailable(contactsDataRow, m_dataSetHolder)) {
									continue;
								}
							}

							emailRow			= companyPageEmails1.Email.NewEmailRow();
							emailRow.ID			= (long) dataRow["ID"];
							emailRow.Subject	= (string) dataRow["Subject"];
							// E-mails show only the compressed on-disk size.
							emailRow.Size		= ((long) dataRow["ZipFileSizeOnDisk"]).ToString("N0") + " bytes";
							emailRow.Received	= (DateTime) dataRow["FileDate"];
							emailRow.Sender		= (string) dataRow["Sender"];
							emailRow.Recipient	= (string) dataRow["Recipient"];

							// Category 0 means none, so no lookup is done for it.
							if (categoryID != 0) {
								categoryName	= (string) m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows.Find(categoryID)["Name"];
								emailRow.Category = categoryName;
							}

							if (orderID > 0) {
								emailRow.OrderID = orderID;
							}

							if (caseID > 0) {
								emailRow.CaseID = caseID;
							}

							peopleDataRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(contactID);

							if (peopleDataRow != null) {
								firstName			= (peopleDataRow.IsNull("First Name")) ? "" : (string) peopleDataRow["First Name"];
								lastName			= (peopleDataRow.IsNull("Last Name")) ? "" : (string) peopleDataRow["Last Name"];
								emailRow.Contact	= firstName + " " + lastName;
							}

							companyPageEmails1.Email.AddEmailRow(emailRow);
						}
					}
				}
			}

			companyPageEmails1.AcceptChanges();
			dataGridEmails.DataSource = dataViewEmails;

			if (companyPageEmails1.Email.Count > 0) {
				dataGridEmails.CurrentRowIndex = 0;
			}

			GlobalFunctions.AutoSizeGrid(ref dataGridEmails);
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LoadEmail();
		}
		
		/// <summary>
		/// Deletes the files directly inside path; subfolders are untouched. Each deletion that
		/// throws, such as for a file still in use, is skipped and that file remains.
		/// </summary>
		private static void EmptyDirectory(string path) {
			if (! Directory.Exists(path)) {
				return;
			}

			string[] dirs = Directory.GetFiles(path, "*.*");

			foreach (string dir	in dirs) {
				try {
					File.Delete(dir);
				}
				catch {
				}
			}
		}

		private void LoadEmail() {
			LoadEmail(m_dataSetHolder, dataGridEmails, dataViewEmails, m_LicenseID);
		}

		/// <summary>
		/// Shared with Person. Each email is extracted into a shared Temp folder that is emptied
		/// first, so only the most recently opened emails build up there.
		/// </summary>
		internal static void LoadEmail(dataSetHolderType m_dataSetHolder, DataGrid dataGridEmails, DataView dataViewEmails, long m_LicenseID) {
			// The index addresses dataViewEmails, which the caller passes in along with its grid.
			int						rowIndex = dataGridEmails.CurrentRowIndex;

			if (rowIndex < 0) {
				return;
			}

			CompanyPageEmails.EmailRow emailRow = (CompanyPageEmails.EmailRow) dataViewEmails[rowIndex].Row;
			DataRow					attachmentsDataRow = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(emailRow.ID);
			string					zipFileName			= (string) attachmentsDataRow["ZipFileName"];
			string					fileName			= (string) attachmentsDataRow["FileName"];
			string					uniqueFilePath		= Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;
			string					tempPath			= Application.StartupPath + "\\Temp";

			if (! Directory.Exists(tempPath)) {
				Directory.CreateDirectory(tempPath);
			}
	
			// Emptied before each extraction, so earlier extracted e-mails are removed unless they
			// cannot be deleted.
			EmptyDirectory(tempPath);
			// Path.GetFileName drops any folder part of the stored name, so extraction always
			// targets the Temp folder itself.
			string					newFileName			= Path.Combine(tempPath, Path.GetFileName(fileName));

			// Every exception from extraction or launch is caught and reported with the same alert
			// text.
			try {
				Zip					zip = new Zip();
				zip.UnZipFile(newFileName, uniqueFilePath, "ZIP_PASSWORD_PREFIX" + m_LicenseID.ToString());
				Process.Start(newFileName);
			}
			catch {
				Translation.Alert("This email is already open.", m_dataSetHolder);
			}
		}

		private void dataGridEmails_DoubleClick(object sender, System.EventArgs e) {
			DataGrid.HitTestInfo	hitTest	= dataGridEmails.HitTest(m_x, m_y);

			// Row-header double clicks only, using the position saved by dataGridEmails_MouseDown.
			if (hitTest.Type == DataGrid.HitTestType.RowHeader) {
				LoadEmail();
			}
		}

		private void dataGridEmails_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			m_x	= e.X;
			m_y	= e.Y;
		}
	}
}
