/*
 * Fills and maintains the interaction, task, calendar and attachment tabs of a contact form. The
 * interaction, task and calendar tabs each copy the rows whose Customer Contacts ID equals
 * m_PeopleID from the shared m_dataSetHolder.dataSetProspector into a local typed dataset that
 * feeds their grid. After each copy, AcceptChanges is called so that later grid edits show up as
 * Modified rows. The add and delete handlers change the shared table and the local copy together.
 * Grid edits to interactions and tasks go back to the shared tables only when the form closes,
 * through UpdateDataInteractions and UpdateDataTasks, and GlobalFunctions permission checks gate
 * those writes and the deletions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using MindFusion.Scheduling;
using ProspectorCommon;

namespace ProspectorOffline
{
	public partial class Person : System.Windows.Forms.Form
	{
		private void InitInteractions()
		{
            // The grid is unbound while prospectConversationDS1 is cleared and refilled, and it is
            // bound to dataViewInteractions again once the rebuild ends.
            dataGrid_Interactions.DataSource = null;

			prospectConversationDS1.Clear();

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					// Only rows whose Customer Contacts ID equals m_PeopleID are copied; rows with
					// a null contact are skipped, because the cast to long needs a value.
					if ((!row.IsNull("Customer Contacts ID")) && ((long) row["Customer Contacts ID"]== m_PeopleID))
					{
						// Null foreign keys become 0, so the checks below can pick a linked record
						// with a plain greater-than-zero test.
						long OrderID = (row.IsNull("Orders ID")) ? 0:(long) row["Orders ID"];
						long CaseID = (row.IsNull("Cases ID")) ? 0:(long) row["Cases ID"];
						long CCID = (row.IsNull("Customer Contacts ID")) ? 0:(long) row["Customer Contacts ID"];

						// Only the first linked record is checked for availability, in the order
						// order, then case, then contact. A row with both an Orders ID and a Cases
						// ID is kept or skipped on the order alone. The contact check runs only
						// when neither of the other two is set.
						if (OrderID > 0)
						{
							DataRow OrderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
							if (!GlobalFunctions.OrderAvailable(OrderRow, m_dataSetHolder)) continue;
						}
						else if (CaseID > 0)
						{
							DataRow CaseRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
							if (!GlobalFunctions.CaseAvailable(CaseRow, m_dataSetHolder)) continue;
						}
						else if (CCID > 0)
						{
							DataRow CCRow = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(CCID);
							if (!GlobalFunctions.ContactAvailable(CCRow, m_dataSetHolder)) continue;
						}

						ProspectConversationDS.ConversationsRow r = prospectConversationDS1.Conversations.NewConversationsRow();
						r.ID = (long) row["ID"];

						long UserID = (long) row["Users ID"];
						// A missing user row leaves the name empty rather than failing the whole
						// load.
						DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID);
						if (UserRow == null) r.User_Name = "";
						else r.User_Name = (string) UserRow["User Name"];
						r.Conversation_Date = (DateTime) row["Conversation Date"];
						if (row.IsNull("Conversation")) r.Conversation = "";
						else r.Conversation = (string) row["Conversation"];

						// A null category becomes 0, which is looked up like any other ID; when
						// Find returns no row, CategoryName is empty.
						long CatID = (row.IsNull("Prospect Conversation Categories ID")) ? 0:(long) row["Prospect Conversation Categories ID"];
						DataRow CatRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows.Find(CatID);
						if (CatRow == null) r.CategoryName = "";
						else r.CategoryName = (string) CatRow["Name"];

						// OrderID and CaseID are set only for positive IDs, so rows without a link
						// leave those columns at their defaults.
						if (OrderID > 0) r.OrderID = OrderID;
						if (CaseID > 0) r.CaseID = CaseID;

						prospectConversationDS1.Conversations.AddConversationsRow(r);
					}
				}
			}
			// Marks every copied row as Unchanged. UpdateDataInteractions skips Unchanged rows, so
			// only rows the user edits or adds after this point are written back to the shared
			// table.
			prospectConversationDS1.AcceptChanges();

			dataGrid_Interactions.DataSource = dataViewInteractions;
			if (prospectConversationDS1.Conversations.Count>0) dataGrid_Interactions.CurrentRowIndex = 0;

			// The category combo is rebuilt after every reload of the grid.
			InitInteractionCategories();
		}

		private void InitInteractionCategories()
		{
			// A standalone table of ID and Name is built for the combo, so the shared category
			// table is only read here.
			DataTable TableCombo = new DataTable("InteractionCategories");

			TableCombo.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
			TableCombo.Columns.Add(new DataColumn("Name", System.Type.GetType("System.String")));


			foreach (DataRow r in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;

				// Only categories of the current license (m_LicenseID) are offered.
				if ((long) r["Licenses ID"] == m_LicenseID)
				{
					DataRow NewRow = TableCombo.NewRow();
					NewRow["ID"] = r["ID"];
					NewRow["Name"] = r["Name"];
					TableCombo.Rows.Add(NewRow);
				}
			}

			// An extra row with ID 0 and the translated not-set text stands for no category.
			// button_AddInteraction_Click treats 0 as leaving the category column null.
			DataRow Row = TableCombo.NewRow();
			Row["ID"] = 0;
			Row["Name"] = Translation.GetNotSet(m_dataSetHolder);
			TableCombo.Rows.Add(Row);

			DataView LView = new DataView(TableCombo);
			// The view is sorted by Name, so the ID 0 row sorts alphabetically by its text among
			// the real categories; it is not pinned to the top of the list.
			LView.Sort = "Name";
			comboBox_InteractionCategories.DataSource = LView;
			comboBox_InteractionCategories.DisplayMember = "Name";
			comboBox_InteractionCategories.ValueMember = "ID";

			// 0L is used rather than 0 because the ID column holds Int64 values, and a boxed int
			// would not equal a boxed long when the combo looks for the value.
			comboBox_InteractionCategories.SelectedValue = 0L;
		}

		private void UpdateDataInteractions()
		{
			// Commits any cell edit still open in the grid, first through the column style and
			// then on the row itself. Without this step, text typed into the current cell would
			// not yet be in the local row, and its RowState would not show the change.
			if (dataGrid_Interactions.CurrentRowIndex != -1)
			{
				DataGridColumnStyle CurrentCol = dataGrid_Interactions.TableStyles[dataViewInteractions.Table.TableName].GridColumnStyles[dataGrid_Interactions.CurrentCell.ColumnNumber];
				dataGrid_Interactions.EndEdit(CurrentCol,dataGrid_Interactions.CurrentCell.RowNumber,false);
				dataViewInteractions[dataGrid_Interactions.CurrentCell.RowNumber].Row.EndEdit();
			}

			// Rows that are Added or Modified are copied back. Rows added through
			// button_AddInteraction_Click are Added, so they pass this filter too and get the same
			// values written again.
			foreach (ProspectConversationDS.ConversationsRow r in prospectConversationDS1.Conversations)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				if (r.RowState == DataRowState.Unchanged) continue;

				// The shared row is found by the ID copied at load time. Only the date and text
				// are written back; the category is not.
				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Find(r.ID);
				// Edits are kept only when UserInList accepts the row's owner (Users ID);
				// otherwise the local change is silently dropped.
				if (GlobalFunctions.UserInList(ref m_dataSetHolder,(long) Row["Users ID"]))
				{
					Row["Conversation Date"] = r.Conversation_Date;
					Row["Conversation"] = r.Conversation;
				}
			}
		}

		private void Person_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Both write-backs run while the form closes, because grid edits to interactions and
			// tasks are not saved anywhere else.
			UpdateDataInteractions();
			UpdateDataTasks();
		}

		private void button_AddInteraction_Click(object sender, System.EventArgs e)
		{
			// The shared row is added first so that its ID can be read back and copied into the
			// local grid row.
			DataRow NewRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].NewRow();
			NewRow["Licenses ID"] = m_LicenseID;
			NewRow["Customer Contacts ID"] = m_PeopleID;
			NewRow["Users ID"] = m_UserID;
			NewRow["Conversation Date"] = DateTime.Now;
			NewRow["Conversation"] = textBox_Interactions.Text;
			NewRow["Customers ID"] = m_CustomerID;
			// The combo value is an Int64 ID. 0 is the not-set entry, and in that case the
			// category column stays null.
			long CatID = (long) comboBox_InteractionCategories.SelectedValue;
			if (CatID != 0) NewRow["Prospect Conversation Categories ID"] = CatID;
			m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Add(NewRow);

			// Under Mono a grid bound to an empty list stops following its cursor once a first row is
			// added; it is bound again after the add.
			if (dataViewInteractions.Count == 0) dataGrid_Interactions.DataSource = null;
			// The local row mirrors the new shared row. It stays in the Added state because
			// AcceptChanges is not called here.
			ProspectConversationDS.ConversationsRow r = prospectConversationDS1.Conversations.NewConversationsRow();
			r.ID = (long) NewRow["ID"];
			long UserID = (long) NewRow["Users ID"];
			string UserName = (string) m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID)["User Name"];
			r.User_Name = UserName;
			r.Conversation_Date = (DateTime) NewRow["Conversation Date"];
			if (NewRow.IsNull("Conversation")) r.Conversation = "";
			else r.Conversation = (string) NewRow["Conversation"];
			// The category name comes from the selected combo item, so a row added with no
			// category shows the not-set text until the next InitInteractions, which shows an
			// empty name for that row.
			r.CategoryName = ((DataRowView) comboBox_InteractionCategories.SelectedItem)["Name"].ToString();
			prospectConversationDS1.Conversations.AddConversationsRow(r);

			// The input box is cleared only after its text has been copied into both rows.
			textBox_Interactions.Text = "";
			dataGrid_Interactions.DataSource = dataViewInteractions;
			dataGrid_Interactions.CurrentRowIndex = 0;
		}

		/// <summary>
		/// Deletes the interaction under the grid cursor.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			int CurrentRowIndex = dataGrid_Interactions.CurrentRowIndex;
			if (CurrentRowIndex < 0) return;

			// The index is resolved through dataViewInteractions rather than the table, because
			// the grid shows the view's order.
			ProspectConversationDS.ConversationsRow Conv = (ProspectConversationDS.ConversationsRow) dataViewInteractions[CurrentRowIndex].Row;

			// The user confirms before the permission check, so a refused delete is reported only
			// after the confirmation.
			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) return;

			DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Find(Conv.ID);

			// Both copies are deleted only when UserInList accepts the interaction's owner;
			// otherwise a permission message is shown and nothing changes.
			if (GlobalFunctions.UserInList(ref m_dataSetHolder, (long) Row["Users ID"])) 
			{
				Row.Delete();
				Conv.Delete();
			}
			else Translation.DeletePermission(m_dataSetHolder);
		}

		private void Person_Resize(object sender, System.EventArgs e)
		{
			// While m_init is set, resizing is ignored; DoResize needs the stored size
			// differences.
			if (!m_init) DoResize();
		}

		/// <summary>
		/// Each control keeps its position and is given the form's size minus a stored difference,
		/// so its margins stay fixed. For example, with a form 900 wide and m_diffWidth 40,
		/// tabControl1 becomes 860 wide.
		/// </summary>
		void DoResize()
		{
			tabControl1.SetBounds(tabControl1.Location.X,tabControl1.Location.Y,this.Width - m_diffWidth, this.Height - m_diffHeight);
			dataGrid_Interactions.SetBounds(dataGrid_Interactions.Location.X,dataGrid_Interactions.Location.Y, this.Width - m_diffWidthInteractions, this.Height - m_diffHeightInteractions);
			dataGridCustomFields.SetBounds(dataGridCustomFields.Location.X,dataGridCustomFields.Location.Y,this.Width - m_diffWidthCustom, this.Height - m_diffHeightCustom);
			dataGrid_Tasks.SetBounds(dataGrid_Tasks.Location.X,dataGrid_Tasks.Location.Y, this.Width - m_diffWidthTasks, this.Height - m_diffHeightTasks);
			dataGrid_Calendar.SetBounds(dataGrid_Calendar.Location.X,dataGrid_Calendar.Location.Y, this.Width - m_diffWidthCalendar, this.Height - m_diffHeightCalendar);
			dataGrid_Attachments.SetBounds(dataGrid_Attachments.Location.X,dataGrid_Attachments.Location.Y, this.Width - m_diffWidthAttachments, this.Height - m_diffHeightAttachments);
			dataGridEmails.SetBounds(dataGridEmails.Location.X,dataGridEmails.Location.Y, this.Width - m_diffWidthEmails, this.Height - m_diffHeightEmails);

			panel1.SetBounds(panel1.Location.X, panel1.Location.Y, this.Width - m_diffWidthPanel, this.Height - m_diffHeightPanel);

			// The two buttons keep their size and x position and only move vertically, staying
			// m_diffButton above the form's bottom edge.
			button1.SetBounds(button1.Location.X, this.Height - m_diffButton, button1.Width, button1.Height);
			button2.SetBounds(button2.Location.X, this.Height - m_diffButton, button2.Width, button2.Height);
		}

		private void Tasks_Load()
		{
			// When UserType is 0, the send-email option is disabled both for new tasks and in the
			// grid column.
			if (m_dataSetHolder.qualaDor.UserType == 0)
			{
				checkBox_SendEmail.Enabled = false;
				dataGridBoolColumn2.ReadOnly = true;
			}

			// Unlike InitInteractions, tasksDS1 is not cleared here before the refill.
			dataGrid_Tasks.DataSource = null;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if ((!row.IsNull("Customer Contacts ID")) && ((long) row["Customer Contacts ID"]== m_PeopleID))
					{
						long OrderID = (row.IsNull("Orders ID")) ? 0:(long) row["Orders ID"];
						long CaseID = (row.IsNull("Cases ID")) ? 0:(long) row["Cases ID"];
						long CCID = (row.IsNull("Customer Contacts ID")) ? 0:(long) row["Customer Contacts ID"];
						
						// Availability checks apply only to tasks that the current user
						// (settings.UserID) neither is assigned to nor sent. A task the user is
						// part of is always listed.
						if (((long) row["Users ID"] != m_dataSetHolder.settings.UserID) &&
							((long) row["Sender ID"] != m_dataSetHolder.settings.UserID))
						{
							if (OrderID > 0)
							{
								DataRow OrderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
								if (!GlobalFunctions.OrderAvailable(OrderRow,m_dataSetHolder)) continue;
							}
							else if (CaseID > 0)
							{
								DataRow CaseRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
								if (!GlobalFunctions.CaseAvailable(CaseRow, m_dataSetHolder)) continue;
							}
							else if (CCID > 0)
							{
								DataRow CCRow = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(CCID);
								if (!GlobalFunctions.ContactAvailable(CCRow,m_dataSetHolder)) continue;
							}
						}

						TasksDS.TasksRow r = tasksDS1.Tasks.NewTasksRow();
						r.ID = (long) row["ID"];
						
						long UserID = (long) row["Users ID"];
						r.UserID = UserID;

						DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID);
						if (UserRow == null) r.UserName = "";
						else r.UserName = (string) UserRow["User Name"];
						
						// The sender name is read without a null check, unlike the assignee name
						// above.
						long SenderID = (long) row["Sender ID"];
						DataRow SenderRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(SenderID);
						r.Sender = (string) SenderRow["User Name"];
						
						r.Date = (DateTime) row["Date"];

						if (row.IsNull("Description")) r.Description = "";
						else r.Description = (string) row["Description"];
						
						r.Completed = (bool) row["Completed"];
						r.SendEmail = (bool) row["Send Email"];

						if (OrderID > 0) r.OrderID = OrderID;
						if (CaseID > 0) r.CaseID = CaseID;
						
						tasksDS1.Tasks.AddTasksRow(r);
					}
				}
			}
			// Marks all loaded tasks as Unchanged, so UpdateDataTasks later picks up only edited
			// or added rows.
			tasksDS1.AcceptChanges();
			dataGrid_Tasks.DataSource = dataViewTasks;
			// Column widths are fitted to the loaded content.
			GlobalFunctions.AutoSizeGrid(ref dataGrid_Tasks);
			if (tasksDS1.Tasks.Count>0) dataGrid_Tasks.CurrentRowIndex = 0;

			InitUserListTasks();
		}

		/// <summary>
		/// Builds the account combo and the list of users who can receive new tasks.
		/// </summary>
		void InitUserListTasks()
		{
			// The view is built over a copy of Licenses and sorted by name, so the sort is not
			// applied to the shared table.
			DataView GroupsView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Licenses"].Copy());
			GroupsView.Sort = "Name";

			DataTable TableCombo2 = new DataTable("Accounts");
			TableCombo2.Columns.Add("ID", System.Type.GetType("System.Int64"));
			TableCombo2.Columns.Add("Name", System.Type.GetType("System.String"));

			for (int i=0; i<GroupsView.Count; i++)
			{
				// At most two accounts are offered: the contact's license and the signed-in
				// license. When both are the same, it appears once.
				if ((long) GroupsView[i].Row["ID"] == m_LicenseID || (long) GroupsView[i].Row["ID"] == m_dataSetHolder.settings.LicenseID)
				{
					DataRow NewRow = TableCombo2.NewRow();
					NewRow["ID"] = GroupsView[i].Row["ID"];
					NewRow["Name"] = GroupsView[i].Row["Name"];
					TableCombo2.Rows.Add(NewRow);
				}
			}

			comboBox_Account.DataSource = TableCombo2;
			comboBox_Account.DisplayMember = "Name";
			comboBox_Account.ValueMember = "ID";
			// Preselects the signed-in account. The user list is then built explicitly on the next
			// line, since comboBox_Account_SelectedIndexChanged returns at once while m_init is
			// set.
			comboBox_Account.SelectedValue = m_dataSetHolder.settings.LicenseID;
			
			InitUserListTasksAccount();
			// The current user is preselected as the default recipient, which works only if the
			// signed-in account's list contains m_UserID.
			listBox_Tasks.SelectedValue = m_UserID;
		}

		/// <summary>
		/// Fills listBox_Tasks with the users of the account selected in comboBox_Account, sorted
		/// by user name.
		/// </summary>
		void InitUserListTasksAccount()
		{
			DataView UserView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Master Users"].Copy());
			UserView.Sort = "User Name";

			DataTable UCTable = new DataTable("UserList");
			UCTable.Columns.Add("ID", System.Type.GetType("System.Int64"));
			UCTable.Columns.Add("Name", System.Type.GetType("System.String"));

			for (int i=0; i<UserView.Count; i++)
			{
				// Users are matched on Licenses ID against the selected account's Int64 value.
				if ((long) UserView[i].Row["Licenses ID"] == (long) comboBox_Account.SelectedValue)
				{
					DataRow NewRow = UCTable.NewRow();
					NewRow["ID"] = UserView[i].Row["ID"];
					NewRow["Name"] = UserView[i].Row["User Name"];
					UCTable.Rows.Add(NewRow);
				}
			}

			listBox_Tasks.DataSource = UCTable;
			listBox_Tasks.DisplayMember = "Name";
			listBox_Tasks.ValueMember = "ID";
			// Clears any selection, so callers choose which users start selected.
			listBox_Tasks.SelectedIndex = -1;
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			InitUserListTasksAccount();
			// For the signed-in account, the current user is selected; for the other account, the
			// first user in the list is selected if there is one.
			if (m_dataSetHolder.settings.LicenseID == (long) comboBox_Account.SelectedValue)
			{
				listBox_Tasks.SelectedValue = m_UserID;
			}
			else
			{
				if (listBox_Tasks.Items.Count > 0) listBox_Tasks.SelectedIndex = 0;
			}
		}

		void UpdateDataTasks()
		{
			// Commits an open cell edit, as UpdateDataInteractions does, so the task's RowState
			// reflects it before the loop.
			if (dataGrid_Tasks.CurrentRowIndex != -1)
			{
				DataGridColumnStyle CurrentCol = dataGrid_Tasks.TableStyles[dataViewTasks.Table.TableName].GridColumnStyles[dataGrid_Tasks.CurrentCell.ColumnNumber];
				dataGrid_Tasks.EndEdit(CurrentCol,dataGrid_Tasks.CurrentCell.RowNumber,false);
				dataViewTasks[dataGrid_Tasks.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (TasksDS.TasksRow r in tasksDS1.Tasks)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				if (r.RowState == DataRowState.Unchanged) continue;

				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(r.ID);
				// Permission is checked against the task's sender, not its assignee.
				if (GlobalFunctions.UserInList(ref m_dataSetHolder, (long) Row["Sender ID"]))
				{
					Row["Date"] = r.Date;
					Row["Description"] = r.Description;

					//if completed is checked, mark interaction
					if (((bool) Row["Completed"] == false) && r.Completed) GlobalFunctions.TaskCompleteInteraction(Row, m_dataSetHolder);

					Row["Completed"] = r.Completed;
					Row["Send Email"] = r.SendEmail;
				}
			}
		}

		/// <summary>
		/// Flips Completed on the task under the grid cursor, in both the local and the shared row.
		/// </summary>
		void ToggleCompleted()
		{
			int CurrentRowIndex = dataGrid_Tasks.CurrentRowIndex;
			if (CurrentRowIndex < 0) return;

			TasksDS.TasksRow r = (TasksDS.TasksRow) dataViewTasks[CurrentRowIndex].Row;

			DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(r.ID);
			// Unlike the write-back and delete, this check passes both the assignee and the sender
			// to UserInList2.
			if ((GlobalFunctions.UserInList2(ref m_dataSetHolder, (long) Row["Users ID"], (long) Row["Sender ID"])) == false)
			{
				Translation.EditPermission(m_dataSetHolder);
				return;
			}
			
			r.Completed = !(r.Completed);
			// The shared row is updated right away. When UpdateDataTasks later sees this local row
			// as Modified, Completed already matches in the shared row, so TaskCompleteInteraction
			// is not called for a toggle made here.
			Row["Completed"] = r.Completed;
		}

		private void buttonAddTask_Click(object sender, System.EventArgs e)
		{
			// One task is created per selected user. With nothing selected, no task is added, but
			// the inputs below are still cleared.
			// Under Mono a grid bound to an empty list stops following its cursor once a first row is
			// added; it is bound again after the add.
			if (dataViewTasks.Count == 0) dataGrid_Tasks.DataSource = null;
			// listBox_Tasks can return several selected items; each one yields a separate task
			// with the same date, text and send-email flag.
			foreach (DataRowView rowView in listBox_Tasks.SelectedItems)
			{
				DataRow NewRow = m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
				NewRow["Licenses ID"] = m_LicenseID;
				NewRow["Customer Contacts ID"] = m_PeopleID;
				NewRow["Users ID"] = (long) rowView["ID"];
				// The due date is the first selected day of monthCalendarTasks.
				NewRow["Date"] = monthCalendarTasks.SelectionStart;
				NewRow["Description"] = textBox_NewTask.Text;
				NewRow["Completed"] = false;
				// The signed-in user is recorded as sender, which later gates edits and deletion.
				NewRow["Sender ID"] = m_UserID;
				NewRow["Send Email"] = checkBox_SendEmail.Checked;
				NewRow["Customers ID"] = m_CustomerID;

				// The shared row is added first so that its ID can be copied into the local row.
				m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(NewRow);
				
				TasksDS.TasksRow r = tasksDS1.Tasks.NewTasksRow();
				r.ID = (long) NewRow["ID"];
				
				long UserID = (long) NewRow["Users ID"];
				string UserName = (string) m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID)["User Name"];
				r.UserID = UserID;
				r.UserName = UserName;
				r.Date = (DateTime) NewRow["Date"];
				r.Description = textBox_NewTask.Text;
				r.Completed = false;
				long SenderID = (long) NewRow["Sender ID"];
				string Sender = (string) m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(SenderID)["User Name"];
				r.Sender = (string) Sender;
				r.SendEmail = (bool) checkBox_SendEmail.Checked;

				tasksDS1.Tasks.AddTasksRow(r);
			}
			textBox_NewTask.Text = "";
			checkBox_SendEmail.Checked = false;
			dataGrid_Tasks.DataSource = dataViewTasks;
			// The cursor is set only when the view has rows, since no row may have been added.
			if (dataViewTasks.Count > 0) dataGrid_Tasks.CurrentRowIndex = 0;
			GlobalFunctions.AutoSizeGrid(ref dataGrid_Tasks); //sets dimensions of dataGrid
		}

		private void buttonDeleteTask_Click(object sender, System.EventArgs e)
		{
			int CurrentRowIndex = dataGrid_Tasks.CurrentRowIndex;
			if (CurrentRowIndex < 0) return;

			// The index is resolved through dataViewTasks, because the grid shows the view's
			// order.
			TasksDS.TasksRow r = (TasksDS.TasksRow) dataViewTasks[CurrentRowIndex].Row;

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) return;

			DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(r.ID);

			// Only tasks whose sender passes UserInList can be deleted.
			if (GlobalFunctions.UserInList(ref m_dataSetHolder, (long) Row["Sender ID"])) 
			{
				// A task linked to a workflow cannot be deleted. The same permission message is
				// shown as for a refused sender.
				if (GlobalFunctions.TaskLinkedToWorkflow(r.ID, m_dataSetHolder))
				{
					Translation.DeletePermission(m_dataSetHolder);
					return;
				}
				Row.Delete();
				r.Delete();
			}
			else Translation.DeletePermission(m_dataSetHolder);
		}

		private void dataGrid_Tasks_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click anywhere on the task grid toggles completion of the current row.
			ToggleCompleted();
		}

		private void Calendar_Load()
		{
			// Unlike Tasks_Load, the local table is cleared first, so this method can be called
			// again after every add, edit or delete.
			calendarDS1.Clear();
			dataGrid_Calendar.DataSource = null;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
			{
				if (row.RowState == DataRowState.Deleted) continue;

				// A null contact becomes 0 and is then skipped by the comparison with m_PeopleID.
				long CCID = (row.IsNull("Customer Contacts ID")) ? 0:(long) row["Customer Contacts ID"];
				if (CCID != m_PeopleID) continue;

				// Value 0 is the All entry added in InitUserCalendar. It shows entries of every
				// user that UserInList accepts; any other value shows only that user's entries.
				if ((long) comboBox15.SelectedValue == 0)
				{
					if (!GlobalFunctions.UserInList(ref m_dataSetHolder, (long) row["Users ID"])) continue;
				}
				else
				{
					if ((long) row["Users ID"] != (long) comboBox15.SelectedValue) continue;
				}

				CalendarDS.CalendarRow r = calendarDS1.Calendar.NewCalendarRow();
				r.ID = (long) row["ID"];
				r.Start_Time = (DateTime) row["Start Time"];
				r.Duration = ProspectorCommon.GlobalFunctions.DurationString((int) row["Duration"]);

				// Recurring entries get their recurrence text appended to the duration, separated
				// by a dash.
				if (!(row.IsNull("Recurrence Type")))
				{
					Recurrence r2 = OctopusCalendar.GetRecurrenceObject(row);
					r.Duration += " - " + r2.ToString();
				}

				r.Subject = (string) row["Subject"];
				r.Location = (string) row["Location"];
				r.AllDayEvent = (bool) row["All Day Event"];
                
				// The owner's name is looked up in Users, while interactions and tasks use Master
				// Users.
				r.User = (string) m_dataSetHolder.dataSetProspector.Tables["Users"].Rows.Find(row["Users ID"])["User Name"];
                
                if (!(row.IsNull("Orders ID")))
				{
					r.OrderID = (long) row["Orders ID"];
				}

				if (!(row.IsNull("Cases ID")))
				{
					r.CaseID = (long) row["Cases ID"];
				}
				calendarDS1.Calendar.AddCalendarRow(r);
			}
			// All rows are marked Unchanged; calendar edits go through NewAppointment on the
			// shared row, not through this grid.
			calendarDS1.AcceptChanges();

			dataGrid_Calendar.DataSource = dataViewCalendar;
			if (calendarDS1.Calendar.Count>0) dataGrid_Calendar.CurrentRowIndex = 0;

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Calendar);
		}

		/// <summary>
		/// Fills two user combos from the same sorted list of users: comboBox15 filters the grid,
		/// and comboBox16 chooses the owner of a new entry.
		/// </summary>
		private void InitUserCalendar()
		{
			DataView GroupsView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Users"].Copy());
			GroupsView.Sort = "User Name";
             
			DataTable TableCombo1 = new DataTable("TableCombo");
			TableCombo1.Columns.Add("ID", System.Type.GetType("System.Int64"));
			TableCombo1.Columns.Add("User Name", System.Type.GetType("System.String"));

			DataTable TableCombo2 = new DataTable("TableCombo");
			TableCombo2.Columns.Add("ID", System.Type.GetType("System.Int64"));
			TableCombo2.Columns.Add("User Name", System.Type.GetType("System.String"));

			// Only the filter table gets the leading All row with ID 0, so a new entry cannot be
			// given owner 0.
			DataRow Row = TableCombo1.NewRow();
			Row["ID"] = 0;
			Row["User Name"] = Translation.GetAll(m_dataSetHolder);
			TableCombo1.Rows.Add(Row);
			
			for (int i=0; i<GroupsView.Count; i++)
			{
				DataRow r = GroupsView[i].Row;
				if (r.RowState == DataRowState.Deleted) continue;

				DataRow NewRow = TableCombo1.NewRow();
				NewRow["ID"] = (long) r["ID"];
				NewRow["User Name"] = (string) r["User Name"];
				TableCombo1.Rows.Add(NewRow);

				DataRow NewRow2 = TableCombo2.NewRow();
				NewRow2["ID"] = (long) r["ID"];
				NewRow2["User Name"] = (string) r["User Name"];
				TableCombo2.Rows.Add(NewRow2);
			}

			comboBox15.DataSource = TableCombo1;
			comboBox15.DisplayMember = "User Name";
			comboBox15.ValueMember = "ID";
			// Index 0 is the All row, so the grid starts unfiltered by user.
			comboBox15.SelectedIndex = 0;

			comboBox16.DataSource = TableCombo2;
			comboBox16.DisplayMember = "User Name";
			comboBox16.ValueMember = "ID";
			// The new-entry owner defaults to the signed-in user.
			comboBox16.SelectedValue = m_dataSetHolder.settings.UserID;
		}

		private void button_AddCalendar_Click(object sender, System.EventArgs e)
		{
			DataRow NewRow = m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
			NewRow["Licenses ID"] = m_LicenseID;
			NewRow["Customer Contacts ID"] = m_PeopleID;
			NewRow["Users ID"] = (long) comboBox16.SelectedValue;
			// The start is 08:00 today; for example, a click at 15:42 gives 08:00 of the same day.
			NewRow["Start Time"] = DateTime.Now.Date.AddHours(8);
			NewRow["Duration"] = 30;
			NewRow["Subject"] = "";
			NewRow["Location"] = "";
			NewRow["All Day Event"] = false;
			NewRow["Send Email"] = false;
			NewRow["Customers ID"] = m_CustomerID;

			// The row is added to both tables before the dialog, because NewAppointment edits it
			// in place through the ref parameter.
			m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(NewRow);

			CalendarDS.CalendarRow r = calendarDS1.Calendar.NewCalendarRow();
			r.ID = (long) NewRow["ID"];
			r.Start_Time = (DateTime) NewRow["Start Time"];
			r.Duration = ProspectorCommon.GlobalFunctions.DurationString((int) NewRow["Duration"]);
			r.Subject = (string) NewRow["Subject"];
			r.Location = (string) NewRow["Location"];
			r.AllDayEvent = (bool) NewRow["All Day Event"];
			r.User = (string) ((DataRowView) comboBox16.SelectedItem)["User Name"];

            calendarDS1.Calendar.AddCalendarRow(r);

			NewAppointment na = new NewAppointment(ref NewRow, true, m_dataSetHolder);
			na.ShowDialog();
			// Any result other than OK deletes both rows again, so a cancelled dialog leaves no
			// entry.
			if (na.DialogResult != DialogResult.OK)
			{
				NewRow.Delete();
				r.Delete();
			}
			// The grid is rebuilt from the shared table, which also picks up what the dialog
			// changed.
			Calendar_Load(); //update grid
		}

		private void button_DeleteCalendar_Click(object sender, System.EventArgs e)
		{
			int CurrentRowIndex = dataGrid_Calendar.CurrentRowIndex;
			if (CurrentRowIndex < 0) return;

			CalendarDS.CalendarRow r = (CalendarDS.CalendarRow) dataViewCalendar[CurrentRowIndex].Row;

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No) return;

			// Attendees of the entry are removed before the entry itself.
			GlobalFunctions.DeleteCalendarAttendees(r.ID, m_dataSetHolder);

			DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(r.ID);
			Row.Delete();
			r.Delete();
			Calendar_Load();
		}

		private void EditCalendar()
		{
			int CurrentRowIndex = dataGrid_Calendar.CurrentRowIndex;
			if (CurrentRowIndex < 0) return;

			CalendarDS.CalendarRow r = (CalendarDS.CalendarRow) dataViewCalendar[CurrentRowIndex].Row;

			DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(r.ID);
			// The dialog edits the shared row in place. The grid is reloaded whatever the dialog
			// result, because the local row holds copied values.
			NewAppointment na = new NewAppointment(ref Row, false, m_dataSetHolder);
			na.ShowDialog();
			Calendar_Load(); //update grid
		}

		private void button_EditCalendar_Click(object sender, System.EventArgs e)
		{
			EditCalendar();
		}

		private void dataGrid_Calendar_DoubleClick(object sender, System.EventArgs e)
		{
			// DoubleClick supplies no position, so the point saved by dataGrid_Calendar_MouseDown
			// is tested. Only a double-click on a row header opens the editor.
			DataGrid.HitTestInfo hti = dataGrid_Calendar.HitTest(m_x,m_y);
			if (hti.Type == DataGrid.HitTestType.RowHeader) EditCalendar();
		}

		private void dataGrid_Calendar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_x = e.X;
			m_y = e.Y;
		}

		private void AttachmentsLoad()
		{
			DataRow LicRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);

			m_AttachmentServer = false;
			if (LicRow != null)
			{
				// A license without the row, or with a null flag, counts as having no attachment
				// server.
				m_AttachmentServer = (!LicRow.IsNull("AttachmentServer") && (bool) LicRow["AttachmentServer"]);
			}

			// Without an attachment server, all attachment controls are hidden and nothing further
			// loads.
			if (!m_AttachmentServer)
			{
				label_AttachmentStats.Text = "";
				label26.Visible = false;
				label23.Visible = false;
				comboBox_NewFile.Visible = false;
				comboBox_AttachmentCategories.Visible = false;
				button_Attach.Visible = false;
				button_DeleteAttachment.Visible = false;
				linkLabel_Download.Visible = false;
				dataGrid_Attachments.Visible = false;

				return;
			}

			// Both category combos are filled before the stats and the attachment list, which may
			// read their selections.
			LoadCategories();
			LoadCategoriesNew();

			UpdateStats();
			SelectAttachments();
		}

		/// <summary>
		/// Fills the filter combo. Its ID 0 row is the translated All text, whereas
		/// LoadCategoriesNew uses the not-set text for ID 0.
		/// </summary>
		void LoadCategories()
		{
			DataTable TableCombo = new DataTable("Categories");
			TableCombo.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
			TableCombo.Columns.Add(new DataColumn("Name", System.Type.GetType("System.String")));

			DataRow Row = TableCombo.NewRow();
			Row["ID"] = 0;
			Row["Name"] = Translation.GetAll(m_dataSetHolder);
			TableCombo.Rows.Add(Row);

			foreach (DataRow r in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;

				if ((long) r["Licenses ID"] == m_LicenseID)
				{
					DataRow NewRow = TableCombo.NewRow();
					NewRow["ID"] = r["ID"];
					NewRow["Name"] = r["Name"];
					TableCombo.Rows.Add(NewRow);
				}
			}

			// Sorting by Name places the All row alphabetically among the categories, not
			// necessarily first.
			DataView LView = new DataView(TableCombo);
			LView.Sort = "Name";
			comboBox_AttachmentCategories.DataSource = LView;
			comboBox_AttachmentCategories.DisplayMember = "Name";
			comboBox_AttachmentCategories.ValueMember = "ID";

			// 0L matches the Int64 ID column and selects the All entry.
			comboBox_AttachmentCategories.SelectedValue = 0L;
		}

		/// <summary>
		/// Fills the category combo for a new file. ID 0 stands for no category and is shown with
		/// the translated not-set text.
		/// </summary>
		void LoadCategoriesNew()
		{
			DataTable TableCombo = new DataTable("Categories");
			TableCombo.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
			TableCombo.Columns.Add(new DataColumn("Name", System.Type.GetType("System.String")));

			DataRow Row = TableCombo.NewRow();
			Row["ID"] = 0;
			Row["Name"] = Translation.GetNotSet(m_dataSetHolder);
			TableCombo.Rows.Add(Row);

			foreach (DataRow r in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;

				if ((long) r["Licenses ID"] == m_LicenseID)
				{
					DataRow NewRow = TableCombo.NewRow();
					NewRow["ID"] = r["ID"];
					NewRow["Name"] = r["Name"];
					TableCombo.Rows.Add(NewRow);
				}
			}

			DataView LView = new DataView(TableCombo);
			LView.Sort = "Name";
			comboBox_NewFile.DataSource = LView;
			comboBox_NewFile.DisplayMember = "Name";
			comboBox_NewFile.ValueMember = "ID";

			// Starts with no category chosen; 0L is used so that the value matches the Int64 ID
			// column.
			comboBox_NewFile.SelectedValue = 0L;
		}
	}
}
