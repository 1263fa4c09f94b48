/*
 * Fills the account form's interaction and task grids from the shared tables in m_dataSetHolder
 * and writes grid edits back to them. It also builds the licence and user pickers used when
 * assigning tasks, and resizes the form's controls. Each loader clears a local typed dataset and
 * copies in the rows for m_CustomerID that pass the order, case or contact permission checks. It
 * then calls AcceptChanges, so the update methods copy back, by matching ID, only rows edited
 * after loading. The shared m_init flag silences the account-combo and resize handlers while it is
 * set. Tasks_Load ends by building the user pickers through InitUserListTasks, which in turn calls
 * InitUserListTasksAccount.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class CompanyPage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mirrors this account's interactions into the grid, checked with the same order, case
		/// and contact permission rules as the attachment list. Edits are written back by
		/// UpdateDataInteractions.
		/// </summary>
		private void InitInteractions()
		{
			// The grid is detached while the local table is rebuilt and is bound again to
			// dataViewInteractions once it is filled.
			dataGrid_Interactions.DataSource = null;
			prospectConversationDS1.Clear();

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows)
			{
				// ADO.NET throws when the fields of a deleted row are read, so these rows must be
				// skipped before any field access.
				if (row.RowState == DataRowState.Deleted)
					continue;
				if (row.IsNull("Customers ID") || (long)row["Customers ID"] != m_CustomerID)
					continue;

				// A null link becomes 0, so the tests below read "greater than 0" as "linked".
				long OrderID = (row.IsNull("Orders ID")) ? 0 : (long)row["Orders ID"];
				long CaseID = (row.IsNull("Cases ID")) ? 0 : (long)row["Cases ID"];
				long CCID = (row.IsNull("Customer Contacts ID")) ? 0 : (long)row["Customer Contacts ID"];

				// Only the first link present is checked: order before case, case before contact.
				// For example, a row with Orders ID 5 and Cases ID 9 is judged by OrderAvailable
				// alone. A row with no link always shows.
				if (OrderID > 0)
				{
					// Rows.Find searches the primary key and returns null when no row matches;
					// that null is passed on to OrderAvailable unchanged.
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
				r.ID = (long)row["ID"];
				// Users ID is cast without a null check, so it must hold a value; a user missing
				// from Master Users gives an empty name.
				DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)row["Users ID"]);
				r.User_Name = (UserRow == null) ? "" : (string)UserRow["User Name"];
				r.Conversation_Date = (DateTime)row["Conversation Date"];
				r.Conversation = row.IsNull("Conversation") ? "" : (string)row["Conversation"];

				// A null category becomes key 0, and when Find matches nothing the category name
				// is empty.
				long CatID = (row.IsNull("Prospect Conversation Categories ID")) ? 0 : (long)row["Prospect Conversation Categories ID"];
				DataRow CatRow = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows.Find(CatID);
				r.CategoryName = (CatRow == null) ? "" : (string)CatRow["Name"];

				// People is searched with the Customer Contacts ID itself; a value of 0 or no
				// match leaves Contact unset.
				DataRow PeopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(CCID);
				if (PeopleRow != null)
				{
					string FirstName = PeopleRow.IsNull("First Name") ? "" : (string)PeopleRow["First Name"];
					string LastName = PeopleRow.IsNull("Last Name") ? "" : (string)PeopleRow["Last Name"];
					// For example, first name "Ann" with a null last name gives "Ann " with a
					// trailing space.
					r.Contact = FirstName + " " + LastName;
				}

				// The order and case columns are filled only for real links, so unlinked rows keep
				// them null.
				if (OrderID > 0) r.OrderID = OrderID;
				if (CaseID > 0) r.CaseID = CaseID;

				prospectConversationDS1.Conversations.AddConversationsRow(r);
			}
			// Loaded rows are Unchanged, so UpdateDataInteractions copies back only later edits.
			prospectConversationDS1.AcceptChanges();

			dataGrid_Interactions.DataSource = dataViewInteractions;
			// When the table is empty the cursor is left as it is.
			if (prospectConversationDS1.Conversations.Count > 0) dataGrid_Interactions.CurrentRowIndex = 0;
			GlobalFunctions.AutoSizeGrid(ref dataGrid_Interactions);
		}

		/// <summary>
		/// Writes the date and text edited in the interaction grid back to the shared rows, for
		/// interactions whose user passes UserInList.
		/// </summary>
		private void UpdateDataInteractions()
		{
			// Commits the cell being edited, so its value is in the row before RowState is
			// checked. The RowNumber test keeps the index inside the view, for example when the
			// cursor sits on the grid's blank new-row line.
			if (dataGrid_Interactions.CurrentRowIndex != -1 && dataGrid_Interactions.CurrentCell.RowNumber < dataViewInteractions.Count)
			{
				DataGridColumnStyle CurrentCol = dataGrid_Interactions.TableStyles[dataViewInteractions.Table.TableName].GridColumnStyles[dataGrid_Interactions.CurrentCell.ColumnNumber];
				dataGrid_Interactions.EndEdit(CurrentCol, dataGrid_Interactions.CurrentCell.RowNumber, false);
				dataViewInteractions[dataGrid_Interactions.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (ProspectConversationDS.ConversationsRow r in prospectConversationDS1.Conversations)
			{
				// Rows the user did not touch are still Unchanged after the loader's AcceptChanges
				// and are skipped.
				if (r.RowState == DataRowState.Deleted) continue;
				if (r.RowState == DataRowState.Unchanged) continue;

				// The local ID is the shared row's key. A shared row removed in the meantime gives
				// null and the edit is dropped.
				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Find(r.ID);
				// Only the date and the text are copied back. The user, category and contact shown
				// in the grid are never written.
				if (Row != null && GlobalFunctions.UserInList(ref m_dataSetHolder, (long)Row["Users ID"]))
				{
					Row["Conversation Date"] = r.Conversation_Date;
					Row["Conversation"] = r.Conversation;
				}
			}
			// Marks every row Unchanged, so a second call writes nothing until new edits are made.
			// Edits refused by UserInList are also cleared from tracking.
			prospectConversationDS1.AcceptChanges();
		}

		/// <summary>
		/// Mirrors this account's tasks into the grid. Tasks assigned to or sent by the current
		/// user always show; other users' tasks follow the order, case or contact permission.
		/// </summary>
		private void Tasks_Load()
		{
			// For user type 0, the send-email option cannot be turned on.
			if (m_dataSetHolder.qualaDor.UserType == 0)
			{
				checkBox_SendEmail.Enabled = false;
				dataGridBoolColumn2.ReadOnly = true;
			}

			dataGrid_Tasks.DataSource = null;
			tasksDS1.Clear();

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				if (row.IsNull("Customers ID") || (long)row["Customers ID"] != m_CustomerID)
					continue;

				long OrderID = (row.IsNull("Orders ID")) ? 0 : (long)row["Orders ID"];
				long CaseID = (row.IsNull("Cases ID")) ? 0 : (long)row["Cases ID"];
				long CCID = (row.IsNull("Customer Contacts ID")) ? 0 : (long)row["Customer Contacts ID"];

				// Tasks assigned to or sent by the current user skip the permission checks. For
				// example, a task whose Users ID equals settings.UserID shows even when its order
				// is not available. Other tasks use the same order, case, contact precedence as
				// interactions.
				if (((long)row["Users ID"] != m_dataSetHolder.settings.UserID) &&
					((long)row["Sender ID"] != m_dataSetHolder.settings.UserID))
				{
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
				}

				TasksDS.TasksRow r = tasksDS1.Tasks.NewTasksRow();
				r.ID = (long)row["ID"];
				r.UserID = (long)row["Users ID"];
				DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(r.UserID);
				r.UserName = (UserRow == null) ? "" : (string)UserRow["User Name"];
				// Sender ID is cast without a null check, like Users ID.
				DataRow SenderRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)row["Sender ID"]);
				r.Sender = (SenderRow == null) ? "" : (string)SenderRow["User Name"];
				r.Date = (DateTime)row["Date"];
				r.Description = row.IsNull("Description") ? "" : (string)row["Description"];
				// Completed and Send Email are cast straight to bool, so a null in either column
				// throws here.
				r.Completed = (bool)row["Completed"];
				r.SendEmail = (bool)row["Send Email"];

				DataRow PeopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(CCID);
				if (PeopleRow != null)
				{
					string FirstName = PeopleRow.IsNull("First Name") ? "" : (string)PeopleRow["First Name"];
					string LastName = PeopleRow.IsNull("Last Name") ? "" : (string)PeopleRow["Last Name"];
					r.Contact = FirstName + " " + LastName;
				}

				if (OrderID > 0) r.OrderID = OrderID;
				if (CaseID > 0) r.CaseID = CaseID;

				tasksDS1.Tasks.AddTasksRow(r);
			}
			tasksDS1.AcceptChanges();
			dataGrid_Tasks.DataSource = dataViewTasks;
			GlobalFunctions.AutoSizeGrid(ref dataGrid_Tasks);
			if (tasksDS1.Tasks.Count > 0) dataGrid_Tasks.CurrentRowIndex = 0;

			// The user pickers are filled after the grid.
			InitUserListTasks();
		}

		/// <summary>
		/// Offers the account's licence and the user's own licence in the account picker, then the
		/// users of the chosen licence in the task list box, with the current user selected.
		/// </summary>
		private void InitUserListTasks()
		{
			// A sorted view over a copy of Licenses yields the licence names in alphabetical
			// order.
			DataView GroupsView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Licenses"].Copy());
			GroupsView.Sort = "Name";

			DataTable TableCombo = new DataTable("Accounts");
			TableCombo.Columns.Add("ID", typeof(System.Int64));
			TableCombo.Columns.Add("Name", typeof(System.String));
			for (int i = 0; i < GroupsView.Count; i++)
			{
				long ID = (long)GroupsView[i].Row["ID"];
				// Keeps at most the account's licence and the user's own; a licence matching both
				// conditions is added only once.
				if (ID == m_LicenseID || ID == m_dataSetHolder.settings.LicenseID)
				{
					DataRow NewRow = TableCombo.NewRow();
					NewRow["ID"] = ID;
					NewRow["Name"] = GroupsView[i].Row["Name"];
					TableCombo.Rows.Add(NewRow);
				}
			}

			// m_init is forced to true while binding, so SelectedIndexChanged raised by setting
			// DataSource and SelectedValue returns early. The previous value is restored rather
			// than reset to false.
			bool init = m_init;
			m_init = true;
			comboBox_Account.DataSource = TableCombo;
			comboBox_Account.DisplayMember = "Name";
			comboBox_Account.ValueMember = "ID";
			// The user's own licence is the default choice.
			comboBox_Account.SelectedValue = m_dataSetHolder.settings.LicenseID;
			m_init = init;

			// Built directly, because the suppressed handler did not build it.
			InitUserListTasksAccount();
			listBox_Tasks.SelectedValue = m_UserID;
		}

		private void InitUserListTasksAccount()
		{
			DataView UserView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Master Users"].Copy());
			UserView.Sort = "User Name";

			DataTable UserTable = new DataTable("UserList");
			UserTable.Columns.Add("ID", typeof(System.Int64));
			UserTable.Columns.Add("Name", typeof(System.String));
			// An empty combo has a null SelectedValue, which falls back to the user's own licence.
			long AccountID = (comboBox_Account.SelectedValue == null) ? m_dataSetHolder.settings.LicenseID : (long)comboBox_Account.SelectedValue;
			for (int i = 0; i < UserView.Count; i++)
			{
				// Licenses ID is cast without a null check, so every user row must have one.
				if ((long)UserView[i].Row["Licenses ID"] == AccountID)
				{
					DataRow NewRow = UserTable.NewRow();
					NewRow["ID"] = UserView[i].Row["ID"];
					NewRow["Name"] = UserView[i].Row["User Name"];
					UserTable.Rows.Add(NewRow);
				}
			}

			listBox_Tasks.DataSource = UserTable;
			listBox_Tasks.DisplayMember = "Name";
			listBox_Tasks.ValueMember = "ID";
			// The list starts with nothing selected; callers choose the selection afterwards.
			listBox_Tasks.SelectedIndex = -1;
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			InitUserListTasksAccount();
			// Switching back to the user's own licence selects the current user. Another licence
			// selects its first user, and an empty list leaves nothing selected.
			if (m_dataSetHolder.settings.LicenseID == (long)comboBox_Account.SelectedValue)
			{
				listBox_Tasks.SelectedValue = m_UserID;
			}
			else if (listBox_Tasks.Items.Count > 0)
			{
				listBox_Tasks.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Writes the date, text, completed and send-email values edited in the task grid back to
		/// the shared rows, for tasks whose sender passes UserInList. A task newly marked completed
		/// also records an interaction.
		/// </summary>
		private void UpdateDataTasks()
		{
			// Commits the pending cell edit first, as in UpdateDataInteractions.
			if (dataGrid_Tasks.CurrentRowIndex != -1 && dataGrid_Tasks.CurrentCell.RowNumber < dataViewTasks.Count)
			{
				DataGridColumnStyle CurrentCol = dataGrid_Tasks.TableStyles[dataViewTasks.Table.TableName].GridColumnStyles[dataGrid_Tasks.CurrentCell.ColumnNumber];
				dataGrid_Tasks.EndEdit(CurrentCol, dataGrid_Tasks.CurrentCell.RowNumber, false);
				dataViewTasks[dataGrid_Tasks.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (TasksDS.TasksRow r in tasksDS1.Tasks)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				if (r.RowState == DataRowState.Unchanged) continue;

				DataRow Row = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(r.ID);
				// Permission here is tested on the task's sender, whereas interactions test Users
				// ID.
				if (Row != null && GlobalFunctions.UserInList(ref m_dataSetHolder, (long)Row["Sender ID"]))
				{
					Row["Date"] = r.Date;
					Row["Description"] = r.Description;
					// The stored Completed value is read before it is overwritten, so an
					// interaction is recorded only on a change from false to true. Unticking and
					// later ticking again records another interaction.
					if (((bool)Row["Completed"] == false) && r.Completed) GlobalFunctions.TaskCompleteInteraction(Row, m_dataSetHolder);
					Row["Completed"] = r.Completed;
					Row["Send Email"] = r.SendEmail;
				}
			}
			tasksDS1.AcceptChanges();
		}

		private void dataGrid_Tasks_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click on the task grid hands over to ToggleCompleted.
			ToggleCompleted();
		}

		private void comboBox_Filter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The orders are reloaded when the filter changes, except while m_init is set.
			if (m_init) return;
			LoadOrders();
		}

		/// <summary>
		/// The grids on tabs that are not shown yet get their window handles with the form's, so
		/// the loaders can move their cursors (CurrentRowIndex) before the tab is opened.
		/// </summary>
		private void CompanyPage_HandleCreated(object sender, System.EventArgs e)
		{
			// Reading Handle creates the handle when it is missing; only that side effect matters,
			// and the local variable is not used.
			DataGrid[] grids = new DataGrid[] { dataGrid1, dataGrid2, dataGridCases, dataGridCustomFields, dataGridEmails,
				dataGridPurchases, dataGridPurchases2, dataGrid_Attachments, dataGrid_Calendar, dataGrid_Interactions, dataGrid_Tasks };
			foreach (DataGrid grid in grids)
			{
				if (!grid.IsHandleCreated)
				{
					IntPtr handle = grid.Handle;
				}
			}
		}

		private void CompanyPage_Resize(object sender, System.EventArgs e)
		{
			// Skipped until CompanyPage_Load has measured the offsets.
			if (!m_init) DoResize();
		}

		/// <summary>
		/// Each grid, tree and tab control keeps the gap to the form's right and bottom edges
		/// that CompanyPage_Load measured.
		/// </summary>
		private void DoResize()
		{
			// Each size is the form size minus the measured gap, with the location kept. For
			// example, a form width of 900 with m_diffWidth 20 gives a width of 880.
			tabControl1.SetBounds(tabControl1.Location.X, tabControl1.Location.Y, this.Width - m_diffWidth, this.Height - m_diffHeight);
			dataGrid1.SetBounds(dataGrid1.Location.X, dataGrid1.Location.Y, this.Width - m_diffWidthLocations, this.Height - m_diffHeightLocations);
			dataGridCustomFields.SetBounds(dataGridCustomFields.Location.X, dataGridCustomFields.Location.Y, this.Width - m_diffWidthCustom, this.Height - m_diffHeightCustom);
			panel1.SetBounds(panel1.Location.X, panel1.Location.Y, this.Width - m_diffWidthPanel, this.Height - m_diffHeightPanel);
			treeView1.SetBounds(treeView1.Location.X, treeView1.Location.Y, this.Width - m_diffWidthContacts, this.Height - m_diffHeightContacts);
			dataGrid_Interactions.SetBounds(dataGrid_Interactions.Location.X, dataGrid_Interactions.Location.Y, this.Width - m_diffWidthInteractions, this.Height - m_diffHeightInteractions);
			dataGrid_Tasks.SetBounds(dataGrid_Tasks.Location.X, dataGrid_Tasks.Location.Y, this.Width - m_diffWidthTasks, this.Height - m_diffHeightTasks);
			dataGrid_Calendar.SetBounds(dataGrid_Calendar.Location.X, dataGrid_Calendar.Location.Y, this.Width - m_diffWidthCalendar, this.Height - m_diffHeightCalendar);
			dataGrid_Attachments.SetBounds(dataGrid_Attachments.Location.X, dataGrid_Attachments.Location.Y, this.Width - m_diffWidthAttachments, this.Height - m_diffHeightAttachments);
			dataGridEmails.SetBounds(dataGridEmails.Location.X, dataGridEmails.Location.Y, this.Width - m_diffWidthEmails, this.Height - m_diffHeightEmails);
			tabControl3.SetBounds(tabControl3.Location.X, tabControl3.Location.Y, this.Width - m_diffWidthTab3, this.Height - m_diffHeightTab3);
			dataGridPurchases.SetBounds(dataGridPurchases.Location.X, dataGridPurchases.Location.Y, this.Width - m_diffWidthPurchases, this.Height - m_diffHeightPurchases);
			dataGridPurchases2.SetBounds(dataGridPurchases2.Location.X, dataGridPurchases2.Location.Y, this.Width - m_diffWidthPurchases2, this.Height - m_diffHeightPurchases2);
			// treeView2 keeps its width and takes dataGridPurchases2's height, so it must be sized
			// after that grid.
			treeView2.SetBounds(treeView2.Location.X, treeView2.Location.Y, treeView2.Width, dataGridPurchases2.Height);
			dataGrid2.SetBounds(dataGrid2.Location.X, dataGrid2.Location.Y, this.Width - m_diffWidthOpportunities, this.Height - m_diffHeightOpportunities);
			dataGridCases.SetBounds(dataGridCases.Location.X, dataGridCases.Location.Y, this.Width - m_diffWidthCases, this.Height - m_diffHeightCases);
		}

		/// <summary>
		/// Opens the contact page of the contact selected in the organisation tree, then reloads
		/// the tree and the contact pickers, which may show a changed name.
		/// </summary>
		private void ContactEdit()
		{
			TreeNode node = treeView1.SelectedNode;
			// A node without a Tag, or with Tag 0, opens nothing.
			if (node == null || node.Tag == null || (long)node.Tag == 0)
				return;

			Person person = new Person((long)node.Tag, m_dataSetHolder, 0, 0);
			// ShowDialog blocks until the contact page closes, so the reloads below see any
			// changes made there.
			person.ShowDialog();

			LoadContacts();
			InitContactLists();
		}

		/// <summary>
		/// Puts the stored name, web page and description back into the edit boxes and moves the
		/// focus to the name, discarding edits that were not applied.
		/// </summary>
		private void EditDetails()
		{
			// The labels hold the stored values, so the boxes are reset to what was last applied.
			textBox_Name.Text = label_Name.Text;
			textBox_WebPage.Text = linkLabel4.Text;
			textBox_Description.Text = label_Description.Text;
			textBox_Name.Focus();
			textBox_Name.SelectAll();
		}

		private static string GetAttachmentDirectory(string FileName)
		{
			// Passes straight through to GlobalFunctions.GetAttachmentDirectory.
			return GlobalFunctions.GetAttachmentDirectory(FileName);
		}
	}
}
