/*
 * Manages the activity tabs of an order's detail form: tasks, interactions (prospect
 * conversations), calendar appointments and file attachments. Each area keeps rows in two places:
 * the shared tables of m_dataSetHolder.dataSetProspector, and a local typed dataset bound to a
 * grid through a DataView. The add handlers write the shared row first and then read its ID back
 * to build the grid row, and the delete handlers find the shared row by that ID and delete both
 * rows. The load methods rebuild a local dataset from the shared tables, filtered by m_OrderID,
 * and then call AcceptChanges. Combo boxes are filled from small ID/name tables in which ID 0
 * means "not set" or "all", and a selected value of 0 is read as no value or no filter.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for OrderDetail.
	/// </summary>
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates one task for each user selected in listBox_Tasks. Each task is written to the
		/// shared Tasks table and then copied into tasksDS1 for the grid. All tasks in one click
		/// share the date, description, email flag, account and contact.
		/// </summary>
		private void buttonAddTask_Click(object sender, System.EventArgs e)
		{
			// An account is required. A selection of 0 only shows the account prompt and adds
			// nothing.
			if ((long)comboBox_TaskAccount.SelectedValue==0)
			{
				Translation.AssignAccount(m_dataSetHolder);
				return;
			}
			// Under Mono a grid bound to an empty list stops following its cursor once a first row is
			// added; it is bound again after the add.
			if (dataViewTasks.Count==0) dataGrid_Tasks.DataSource=null;
			foreach (DataRowView rowView in listBox_Tasks.SelectedItems)
			{
				// Save to the user database
				DataRow row=m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
				// License and order come from this form, the assignee from the list item's ID, and
				// the sender is always the current user in m_UserID.
				row["Licenses ID"]=m_LicenseID;
				row["Orders ID"]=m_OrderID;
				row["Users ID"]=(long)rowView["ID"];
				row["Date"]=monthCalendarTasks.SelectionStart;
				row["Description"]=textBox_NewTask.Text;
				row["Completed"]=false;
				row["Sender ID"]=m_UserID;
				row["Send Email"]=checkBox_SendEmail.Checked;
				row["Customers ID"]=(long)comboBox_TaskAccount.SelectedValue;
				// The contact column stays null when the contact combo is at 0, while the account
				// is always filled in.
				if ((long)comboBox_TaskContact.SelectedValue!=0)
					row["Customer Contacts ID"]=(long)comboBox_TaskContact.SelectedValue;

				m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(row);

				// Add to the offline table
				TasksDS.TasksRow newRow=tasksDS1.Tasks.NewTasksRow();
				// The ID is read only after Rows.Add, so the grid row carries whatever key the
				// shared table holds, which the delete handler later passes to Rows.Find.
				newRow.ID=(long)row["ID"];
				long userID=(long)row["Users ID"];
				// Both the assignee's and the sender's display names are looked up by ID in Master
				// Users.
				string userName=(string)m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(userID)["User Name"];
				newRow.UserID=userID;
				newRow.UserName=userName;
				newRow.Date=(DateTime)row["Date"];
				newRow.Description=textBox_NewTask.Text;
				newRow.Completed=false;
				newRow.Sender=(string)m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)row["Sender ID"])["User Name"];
				newRow.SendEmail=checkBox_SendEmail.Checked;
				if ((long)comboBox_TaskContact.SelectedValue!=0)
					newRow.Contact=((DataRowView)comboBox_TaskContact.SelectedItem)["Name"].ToString();
				newRow.Account=((DataRowView)comboBox_TaskAccount.SelectedItem)["Name"].ToString();
				tasksDS1.Tasks.AddTasksRow(newRow);
			}

			// The inputs are cleared once after the loop, so every selected user gets the same
			// text.
			textBox_NewTask.Text="";
			checkBox_SendEmail.Checked=false;

			// Rebinding always runs, which also restores the binding that was set to null above
			// when the view was empty.
			dataGrid_Tasks.DataSource=dataViewTasks;
			if (dataViewTasks.Count>0) dataGrid_Tasks.CurrentRowIndex=0;

			UpdateDetails();

			GlobalFunctions.AutoSizeGrid(ref dataGrid_Tasks);
		}

		/// <summary>
		/// Deletes the task under the grid cursor, in this order: confirmation, then sender
		/// permission (UserInList on Sender ID), then the workflow check. A user may confirm and
		/// still be refused. The shared row is deleted before the grid row.
		/// </summary>
		private void buttonDeleteTask_Click(object sender, System.EventArgs e)
		{
			int currRow=dataGrid_Tasks.CurrentRowIndex;
			if (currRow<0)
				return;
			
			// currRow indexes the DataView bound to the grid, not the table, so the row is reached
			// through dataViewTasks.
			TasksDS.TasksRow currentRow=(TasksDS.TasksRow)dataViewTasks[currRow].Row;
			if (Translation.DeleteConfirmation(m_dataSetHolder)==DialogResult.No)
				return;

			// Get job to delete:
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(currentRow.ID);

			if (GlobalFunctions.UserInList(ref m_dataSetHolder,(long)row["Sender ID"])==false)
			{
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			if (GlobalFunctions.TaskLinkedToWorkflow(currentRow.ID,m_dataSetHolder)==true)
			{
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			row.Delete();
			currentRow.Delete();
		}

		/// <summary>
		/// Fills the interaction category combo with the current license's non-deleted categories
		/// plus an ID 0 "not set" entry. The view sorts by Name, so the 0 entry is placed
		/// alphabetically among the real names.
		/// </summary>
		private void InitInteractionCategories()
		{
			// Show only the interaction categories that out current license has.
			DataTable dt=new DataTable("InteractionCategories");
			dt.Columns.Add(new DataColumn("ID",typeof(Int64)));
			dt.Columns.Add(new DataColumn("Name",typeof(string)));

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted && (long)row["Licenses ID"]==m_LicenseID)
				{
					DataRow newRow=dt.NewRow();
					newRow["ID"]=row["ID"];
					newRow["Name"]=row["Name"];
					dt.Rows.Add(newRow);
				}
			}

			DataRow emptyRow=dt.NewRow();
			// The int 0 is stored in the Int64 column as a long, which matches the 0L used when
			// the selection is set below.
			emptyRow["ID"]=0;
			emptyRow["Name"]=Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(emptyRow);

			DataView dv=new DataView(dt);
			dv.Sort="Name";

			comboBox_InteractionCategories.DataSource=dv;
			comboBox_InteractionCategories.DisplayMember="Name";
			comboBox_InteractionCategories.ValueMember="ID";
			comboBox_InteractionCategories.SelectedValue=0L;
		}

		/// <summary>
		/// Rebuilds prospectConversationDS1 from the shared Prospect Conversations rows of this
		/// order. Each row is denormalised into user, category, contact and account names. A failed
		/// lookup gives an empty string, or leaves contact and account unset. The grid is unbound
		/// during the rebuild. The category combo is refreshed at the end.
		/// </summary>
		private void ProspectConversations_Load()
		{
			dataGrid3.DataSource=null;
			prospectConversationDS1.Clear();

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted && !row.IsNull("Orders ID") && (long)row["Orders ID"]==m_OrderID)
				{
					ProspectConversationDS.ConversationsRow child=prospectConversationDS1.Conversations.NewConversationsRow();
					child.ID=(long)row["ID"];

					long usersID=(long)row["Users ID"];

					DataRow userRow=m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(usersID);
					if (userRow==null)
						child.User_Name="";
					else
						child.User_Name=(string)userRow["User Name"];
						
					child.Conversation_Date=(DateTime)row["Conversation Date"];

					if (row.IsNull("Conversation"))
						child.Conversation="";
					else
						child.Conversation=(string)row["Conversation"];

					// A null category becomes 0, and Find(0) then gives an empty name unless a
					// category with ID 0 exists.
					long categoryID=row.IsNull("Prospect Conversation Categories ID")?0:(long)row["Prospect Conversation Categories ID"];
					DataRow catRow=m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"].Rows.Find(categoryID);
					if (catRow==null)
						child.CategoryName="";
					else
						child.CategoryName=(string)catRow["Name"];

					// Add the customer contact's name and surname
					if (!row.IsNull("Customer Contacts ID"))
					{

						DataRow contactRow=m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)row["Customer Contacts ID"]);
						if (contactRow!=null)
						{
							string first=contactRow.IsNull("First Name")?"":(string)contactRow["First Name"];
							string last=contactRow.IsNull("Last Name")?"":(string)contactRow["Last Name"];
							// Missing name parts become empty strings, so a contact with only a
							// first name "Ann" shows as "Ann " with a trailing space.
							child.Contact=first+" "+last;				
						}
					}

					// Add the Account Name
					if (!row.IsNull("Customers ID"))
					{
						DataRow accountRow=m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)row["Customers ID"]);
						if (accountRow!=null)
							child.Account=(string)accountRow["Name"];
					}

					prospectConversationDS1.Conversations.AddConversationsRow(child);
				}
			}
			
			// AcceptChanges marks every rebuilt row Unchanged, so UpdateDataInteractions later
			// writes back only rows edited in the grid.
			prospectConversationDS1.AcceptChanges();

			dataGrid3.DataSource=dataView1;
			if (prospectConversationDS1.Conversations.Count>0)
				dataGrid3.CurrentRowIndex=0;

			InitInteractionCategories();
		}

		/// <summary>
		/// Copies grid edits back to the shared Prospect Conversations table. Only the date and
		/// text are copied; category, contact and account are not. Rows owned by a user who fails
		/// UserInList are skipped without any message.
		/// </summary>
		private void UpdateDataInteractions()
		{
			DataGridColumnStyle dgcs;
			// Commits any cell still being edited, so the last value typed is in the row before
			// the scan. The bounds check covers a cursor left past the end of the view.
			if(dataGrid3.CurrentRowIndex!=-1 && dataGrid3.CurrentRowIndex<dataView1.Count)
			{
				dgcs=dataGrid3.TableStyles[dataView1.Table.TableName].GridColumnStyles[dataGrid3.CurrentCell.ColumnNumber];
				EndGridEdit(dataGrid3,dgcs,dataGrid3.CurrentCell.RowNumber);
				dataView1[dataGrid3.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (ProspectConversationDS.ConversationsRow row in prospectConversationDS1.Conversations)
			{
				// Added and Modified rows are copied. Rows added by button_AddInteraction are
				// never accepted, so they are written again here with the same values.
				if (row.RowState!=DataRowState.Deleted && row.RowState!=DataRowState.Unchanged)
				{
					DataRow newRow=m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Find(row.ID);
					if (GlobalFunctions.UserInList(ref m_dataSetHolder,(long)newRow["Users ID"])==false)
					{
						continue;
					}
					newRow["Conversation Date"]=row.Conversation_Date;
					newRow["Conversation"]=row.Conversation;
				}
			}
		}

		/// <summary>
		/// Adds an interaction owned by the current user and stamped with DateTime.Now. An account
		/// is required. The shared row is written first, then the grid copy built from it.
		/// </summary>
		private void button_AddInteraction(object sender, System.EventArgs e)
		{
			if ((long)comboBox_InteractionAccount.SelectedValue==0)
			{
				Translation.AssignAccount(m_dataSetHolder);
				return;
			}
			// Save to the MergeDB
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].NewRow();
			row["Licenses ID"]=m_LicenseID;
			row["Orders ID"]=m_OrderID;
			row["Users ID"]=m_UserID;
			row["Conversation Date"]=DateTime.Now;
			row["Conversation"]=textBox4.Text;
			row["Customers ID"]=(long)comboBox_InteractionAccount.SelectedValue;
			if ((long)comboBox_InteractionContact.SelectedValue!=0)
				row["Customer Contacts ID"]=(long)comboBox_InteractionContact.SelectedValue;
			// Category 0 leaves the column null. The same value decides whether the grid row gets
			// a category name.
			long categoryID=(long)comboBox_InteractionCategories.SelectedValue;
			if (categoryID!=0)
				row["Prospect Conversation Categories ID"]=categoryID;
			m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Add(row);

			// Update the dataView
			// Under Mono a grid bound to an empty list stops following its cursor once a first row is
			// added; it is bound again after the add.
			if (dataView1.Count==0) dataGrid3.DataSource=null;
			ProspectConversationDS.ConversationsRow newRow=prospectConversationDS1.Conversations.NewConversationsRow();
			newRow.ID=(long)row["ID"];

			long usersID=(long)row["Users ID"];
			
			string userName=(string)m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(usersID)["User Name"];

			newRow.User_Name=userName;
			newRow.Conversation_Date=(DateTime)row["Conversation Date"];

			if (row.IsNull("Conversation"))
				newRow.Conversation="";
			else
				newRow.Conversation=(string)row["Conversation"];

			if (categoryID==0)
				newRow.CategoryName="";
			else
				newRow.CategoryName=((DataRowView)comboBox_InteractionCategories.SelectedItem)["Name"].ToString();

			if ((long)comboBox_InteractionContact.SelectedValue!=0)
				newRow.Contact=((DataRowView)comboBox_InteractionContact.SelectedItem)["Name"].ToString();
			newRow.Account=((DataRowView)comboBox_InteractionAccount.SelectedItem)["Name"].ToString();
			prospectConversationDS1.Conversations.AddConversationsRow(newRow);
			dataGrid3.DataSource=dataView1;

			// Tidy up the screen

			textBox4.Text="";

			// The view holds at least the row just added, so index 0 is valid.
			dataGrid3.CurrentRowIndex=0;

			UpdateDetails();
		}

		/// <summary>
		/// Works like the task delete, except that permission is checked on the owner (Users ID)
		/// and there is no workflow check.
		/// </summary>
		private void button_DeleteInteraction(object sender, System.EventArgs e)
		{
			int currRow=dataGrid3.CurrentRowIndex;
			if (currRow<0)
				return;
			
			ProspectConversationDS.ConversationsRow currentRow=(ProspectConversationDS.ConversationsRow)dataView1[currRow].Row;
			if (Translation.DeleteConfirmation(m_dataSetHolder)==DialogResult.No)
				return;

			// Get job to delete:
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Prospect Conversations"].Rows.Find(currentRow.ID);

			if (GlobalFunctions.UserInList(ref m_dataSetHolder,(long)row["Users ID"])==false)
			{
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			row.Delete();
			currentRow.Delete();
		}

		/// <summary>
		/// Rebuilds calendarDS1 from this order's appointments. A nonzero user in comboBox15 keeps
		/// only that user's rows. The 0 "all" entry keeps rows whose user passes UserInList. A null
		/// Orders ID becomes 0, so such rows match only when m_OrderID is 0.
		/// </summary>
		private void Calendar_Load()
		{
			calendarDS1.Clear();
			dataGrid4.DataSource=null;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted)
				{
					long ParentID=row.IsNull("Orders ID")?0:(long)row["Orders ID"];
					if (ParentID==m_OrderID)
					{
						if ((long)comboBox15.SelectedValue!=0)
						{
							if ((long)row["Users ID"]!=(long)comboBox15.SelectedValue)
								continue;
						}
						else
						{
							if (GlobalFunctions.UserInList(ref m_dataSetHolder,(long)row["Users ID"])==false)
								continue;
						}

						CalendarDS.CalendarRow child=calendarDS1.Calendar.NewCalendarRow();
						child.ID=(long)row["ID"];
						child.Start_Time=(DateTime)row["Start Time"];
						// Duration is stored as an int and turned into text. When a recurrence
						// type is set, the recurrence text is appended after " - ".
						child.Duration=ProspectorCommon.GlobalFunctions.DurationString((int)row["Duration"]);
						if (!row.IsNull("Recurrence Type"))
						{
							MindFusion.Scheduling.Recurrence r=OctopusCalendar.GetRecurrenceObject(row);
							child.Duration+=" - "+r.ToString();
						}
						child.Subject=(string)row["Subject"];
						child.Location=(string)row["Location"];
						child.AllDayEvent=(bool)row["All Day Event"];

						// Unlike the other areas, the owner name is looked up in Users rather than
						// Master Users.
						child.User=(string)m_dataSetHolder.dataSetProspector.Tables["Users"].Rows.Find(row["Users ID"])["User Name"];

						// Add the customer contact's name and surname
						if (!row.IsNull("Customer Contacts ID"))
						{

							DataRow contactRow=m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)row["Customer Contacts ID"]);
							if (contactRow!=null)
							{
								string first=contactRow.IsNull("First Name")?"":(string)contactRow["First Name"];
								string last=contactRow.IsNull("Last Name")?"":(string)contactRow["Last Name"];
								child.Contact=first+" "+last;				
							}
						}

						// Add the Account Name
						if (!row.IsNull("Customers ID"))
						{
							DataRow accountRow=m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)row["Customers ID"]);
							if (accountRow!=null)
								child.Account=(string)accountRow["Name"];
						}

						calendarDS1.Calendar.AddCalendarRow(child);
					}
				}
			}

			// Accepting changes leaves the rebuilt rows Unchanged.
			calendarDS1.AcceptChanges();

			dataGrid4.DataSource=dataView2;
			if (calendarDS1.Calendar.Count>0)
				dataGrid4.CurrentRowIndex=0;

			GlobalFunctions.AutoSizeGrid(ref dataGrid4);
		}

		/// <summary>
		/// Fills two user combos from a copy of Users sorted by name. comboBox15 gets a leading ID
		/// 0 "all" entry and is the filter read by Calendar_Load. comboBox16 holds only real users,
		/// starts at the settings' user, and supplies the owner of new appointments.
		/// </summary>
		private void InitUserCalendar()
		{
			DataView dv=new DataView(m_dataSetHolder.dataSetProspector.Tables["Users"].Copy());
			dv.Sort="User Name";
			DataTable dt1=new DataTable("TableCombo");
			dt1.Columns.Add("ID",typeof(long));
			dt1.Columns.Add("User Name",typeof(string));
			DataTable dt2=new DataTable("TableCombo");
			dt2.Columns.Add("ID",typeof(long));
			dt2.Columns.Add("User Name",typeof(string));

			// See all users
			DataRow r1=dt1.NewRow();
			r1["ID"]=0;
			r1["User Name"]=Translation.GetAll(m_dataSetHolder);
			dt1.Rows.Add(r1);

			for (int i=0;i<dv.Count;i++)
			{
				DataRow row=dv[i].Row;

				if (row.RowState!=DataRowState.Deleted)
				{
					DataRow NewRow=dt1.NewRow();
					NewRow["ID"]=(long)row["ID"];
					NewRow["User Name"]=(string)row["User Name"];
					dt1.Rows.Add(NewRow);

					DataRow NewRow2=dt2.NewRow();
					NewRow2["ID"]=(long)row["ID"];
					NewRow2["User Name"]=(string)row["User Name"];
					dt2.Rows.Add(NewRow2);
				}
			}

			comboBox15.DataSource=dt1;
			comboBox15.DisplayMember="User Name";
			comboBox15.ValueMember="ID";
			// dt1 is not sorted itself, and the "all" row was added first, so index 0 selects it.
			comboBox15.SelectedIndex=0;

			comboBox16.DataSource=dt2;
			comboBox16.DisplayMember="User Name";
			comboBox16.ValueMember="ID";
			comboBox16.SelectedValue=m_dataSetHolder.settings.UserID;
		}

		/// <summary>
		/// Builds a two-column ID/name table from ds.Tables[0], ordered by sort. The column names
		/// are given by the caller. When filter is true, only rows whose filterField equals
		/// filterID are kept. A "not set" row with ID 0 is appended last, after the sorted rows,
		/// and the table is returned through dt.
		/// </summary>
		private void CreateUserTable(ref DataSet ds,string IDStr,string NameStr,bool filter,string filterField, long filterID, out DataTable dt,string sort)
		{
			DataView dv=new DataView(ds.Tables[0]);
			dv.Sort=sort;
			dt=new DataTable("TableCombo");
			dt.Columns.Add(IDStr,typeof(long));
			dt.Columns.Add(NameStr,typeof(string));

			for (int i=0;i<dv.Count;i++)
			{
				DataRow row=dv[i].Row;
				if (row.RowState!=DataRowState.Deleted)
				{
					if (!filter || (long)row[filterField]==filterID)
					{
						DataRow newRow=dt.NewRow();
						newRow[IDStr]=(long)row[IDStr];
						newRow[NameStr]=(string)row[NameStr];
						dt.Rows.Add(newRow);
					}
				}
			}

			DataRow row2=dt.NewRow();
			row2[IDStr]=0;
			row2[NameStr]=Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(row2);
		}

		/// <summary>
		/// Adds an appointment with defaults, then opens NewAppointment on the shared row so the
		/// user can fill it in. OK keeps the row and refreshes the details. Any other result
		/// deletes both new rows. Calendar_Load runs at the end in both cases, so the grid shows
		/// the dialog's edits and applies the comboBox15 filter.
		/// </summary>
		private void button_AddCalendar(object sender, System.EventArgs e)
		{
			if ((long)comboBox_CalendarAccount.SelectedValue==0)
			{
				Translation.AssignAccount(m_dataSetHolder);
				return;
			}

			// Save to the MergeDB
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Calendar"].NewRow();
			row["Licenses ID"]=m_LicenseID;
			row["Orders ID"]=m_OrderID;
			row["Users ID"]=(long)comboBox16.SelectedValue;
			// The default start is today at 08:00, with a duration of 30.
			row["Start Time"]=DateTime.Now.Date.AddHours(8);
			row["Duration"]=30;
			row["Subject"]="";
			row["Location"]="";
			row["All Day Event"]=false;
			row["Send Email"]=false;
			row["Customers ID"]=(long)comboBox_CalendarAccount.SelectedValue;
			if ((long)comboBox_CalendarContact.SelectedValue!=0)
				row["Customer Contacts ID"]=(long)comboBox_CalendarContact.SelectedValue;

			m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Add(row);

			// Update the dataView
			CalendarDS.CalendarRow newRow=calendarDS1.Calendar.NewCalendarRow();
			newRow.ID=(long)row["ID"];

			newRow.Start_Time=(DateTime)row["Start Time"];
			newRow.Duration=ProspectorCommon.GlobalFunctions.DurationString((int)row["Duration"]);
			newRow.Subject=(string)row["Subject"];
			newRow.Location=(string)row["Location"];
			newRow.AllDayEvent=(bool)row["All Day Event"];
			
			newRow.User=(string)((DataRowView)comboBox16.SelectedItem)["User Name"];

			if ((long)comboBox_CalendarContact.SelectedValue!=0)
				newRow.Contact=((DataRowView)comboBox_CalendarContact.SelectedItem)["Name"].ToString();
			newRow.Account=((DataRowView)comboBox_CalendarAccount.SelectedItem)["Name"].ToString();
			
			calendarDS1.Calendar.AddCalendarRow(newRow);

			// Actually edit the row:
			NewAppointment a=new NewAppointment(ref row,true,m_dataSetHolder);
			a.ShowDialog();
			if (a.DialogResult==DialogResult.OK)
				UpdateDetails();
			else
			{
				// Both rows are still in the Added state, so Delete removes them from their tables
				// instead of marking them deleted.
				row.Delete();
				newRow.Delete();
			}

			Calendar_Load();
		}

		/// <summary>
		/// Removes the selected appointment's attendees first, then the shared row and the grid
		/// row, and reloads. No user permission is checked here.
		/// </summary>
		private void button_DeleteCalendar(object sender, System.EventArgs e)
		{
			int currRow=dataGrid4.CurrentRowIndex;
			if (currRow<0)
				return;
			
			CalendarDS.CalendarRow currentRow=(CalendarDS.CalendarRow)dataView2[currRow].Row;
			if (Translation.DeleteConfirmation(m_dataSetHolder)==DialogResult.No)
				return;

			GlobalFunctions.DeleteCalendarAttendees(currentRow.ID,m_dataSetHolder);

			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(currentRow.ID);
			row.Delete();
			currentRow.Delete();

			Calendar_Load();
		}

		private void button_EditCalendar(object sender, System.EventArgs e)
		{
			EditCalendar();
		}

		/// <summary>
		/// Opens NewAppointment in edit mode on the shared row, then reloads the grid whatever the
		/// dialog returned.
		/// </summary>
		private void EditCalendar()
		{
			int currRow=dataGrid4.CurrentRowIndex;
			if (currRow<0)
				return;
			
			CalendarDS.CalendarRow currentRow=(CalendarDS.CalendarRow)dataView2[currRow].Row;
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["Calendar"].Rows.Find(currentRow.ID);

			NewAppointment a=new NewAppointment(ref row,false,m_dataSetHolder);
			a.ShowDialog();
			Calendar_Load();
		}

		private void dataGrid4_DoubleClick(object sender, System.EventArgs e)
		{
			// The double-click event carries no position, so the point saved by
			// dataGrid4_MouseDown is used. Only a double-click on a row header opens the editor.
			DataGrid.HitTestInfo hti=dataGrid4.HitTest(m_x,m_y);
			if (hti.Type==DataGrid.HitTestType.RowHeader)
			{
				EditCalendar();
			}		
		}

		private void dataGrid4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Saves the last press position for the double-click hit test.
			m_x=e.X;
			m_y=e.Y;
		}

		/// <summary>
		/// Attachments are enabled only when the license row has AttachmentServer set to true. A
		/// missing license row or a null flag leaves them off and hides the attachment controls.
		/// Otherwise both category combos, the space stats and the grid are filled, in that order.
		/// </summary>
		private void Attachments_Load()
		{
			// Check if we are using the attachment server
			DataRow r=m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			m_AttachmentServer=false;
			if (r!=null)
				if (!r.IsNull("AttachmentServer"))
					m_AttachmentServer=(bool)r["AttachmentServer"];

			if (!m_AttachmentServer)
			{
				label_AttachmentStats.Text="";
				label26.Visible=false;
				comboBox13.Visible=false;
				label37.Visible=false;
				comboBox14.Visible=false;
				button13.Visible=false;
				button12.Visible=false;
				linkLabel4.Visible=false;
				dataGrid7.Visible=false;
			}
			else
			{
				LoadCategories();
				LoadCategoriesNew();
				UpdateStats();
				SelectAttachments();
			}
		}

		/// <summary>
		/// Filter combo: ID 0 means "all" and shows attachments of every category.
		/// </summary>
		private void LoadCategories()
		{
			DataTable dt=new DataTable("Categories");
			dt.Columns.Add("ID",typeof(long));
			dt.Columns.Add("Name",typeof(string));

			DataRow newRow=dt.NewRow();
			newRow["ID"]=(long)0;
			newRow["Name"]=Translation.GetAll(m_dataSetHolder);
			dt.Rows.Add(newRow);

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted && (long)row["Licenses ID"]==m_LicenseID)
				{
					DataRow catRow=dt.NewRow();
					catRow["ID"]=row["ID"];
					catRow["Name"]=row["Name"];
					dt.Rows.Add(catRow);
				}
			}

			DataView dv=new DataView(dt);
			dv.Sort="Name";

			comboBox13.DataSource=dv;
			comboBox13.DisplayMember="Name";
			comboBox13.ValueMember="ID";
			comboBox13.SelectedValue=(long)0;
		}

		/// <summary>
		/// Same list for new attachments, where ID 0 means "not set" and the category stays empty.
		/// </summary>
		private void LoadCategoriesNew()
		{
			DataTable dt=new DataTable("Categories");
			dt.Columns.Add("ID",typeof(long));
			dt.Columns.Add("Name",typeof(string));

			DataRow newRow=dt.NewRow();
			newRow["ID"]=(long)0;
			newRow["Name"]=Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(newRow);

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted && (long)row["Licenses ID"]==m_LicenseID)
				{
					DataRow catRow=dt.NewRow();
					catRow["ID"]=row["ID"];
					catRow["Name"]=row["Name"];
					dt.Rows.Add(catRow);
				}
			}

			DataView dv=new DataView(dt);
			dv.Sort="Name";

			comboBox14.DataSource=dv;
			comboBox14.DisplayMember="Name";
			comboBox14.ValueMember="ID";
			comboBox14.SelectedValue=(long)0;
		}

		/// <summary>
		/// Shows the license's attachment space use. For example, 950 used of 1000 bytes gives 95
		/// percent, which is above 90, so the text turns red. A limit of 0 or less clears the text.
		/// </summary>
		private void UpdateStats()
		{
			DataRow licRow=m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			if (licRow==null)
			{
				label_AttachmentStats.Text="";
				return;
			}

			long LicMaxBytes=(long)licRow["AttachmentServerMaxBytes"];


			// Update stats
			DataRow row=m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			long SpaceUsed=(long)row["SpaceUsed"];
			if (LicMaxBytes>0)
			{
				// The sum is done in double, so 1 byte of 3 gives 33.33 rather than an
				// integer-truncated 33.
				double percent=(100.0*SpaceUsed)/LicMaxBytes;
				label_AttachmentStats.Text=Translation.ServerSpaceMessage(LicMaxBytes,SpaceUsed,percent,m_dataSetHolder);
				if (percent>90)
					label_AttachmentStats.ForeColor=Color.Red;
				else
					label_AttachmentStats.ForeColor=Color.Gray;
			}
			else
			{
				label_AttachmentStats.Text="";
				label_AttachmentStats.ForeColor=Color.Gray;
			}
		}

		private void MakeDirectory(string path)
		{
			// CreateDirectory also creates any missing parent folders.
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Builds a two-level subfolder from the file name's first two characters: "report.pdf"
		/// gives "r\e", "a" gives "a" and an empty name gives "".
		/// </summary>
		private string GetAttachmentDirectory(string FileName)
		{
			if (FileName.Length==0)
				return "";
			else
			{
				if (FileName.Length==1)
					return FileName.Substring(0,1);
				else
					return FileName.Substring(0,1)+"\\"+FileName.Substring(1,1);
			}
		}

		/// <summary>
		/// Rounds a size up to whole clusters. With a cluster of 4096, an input of 5000 gives 8192,
		/// 4096 stays 4096 and 0 stays 0. A missing license or a cluster size of 0 or less returns
		/// the input unchanged.
		/// </summary>
		private long CalcSpaceOnServer(long InputSize)
		{
			DataRow licRow=m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			if (licRow==null)
				return InputSize;

			long ClusterSize=(long)licRow["AttachmentServerClusterSize"];
			if (ClusterSize<=0)
				return InputSize;
			else
			{
				long size=0;
				while (size<InputSize)
					size+=ClusterSize;
				return size;
			}
		}

		private long GetAttachmentServerMaxBytes()
		{
			DataRow licRow=m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
			// A missing license gives 0, the same value that means no limit in UpdateStats.
			if (licRow==null)
				return 0;

			return (long)licRow["AttachmentServerMaxBytes"];
		}

		/// <summary>
		/// Attaches a chosen file to this order under the account in comboBox4 and the category in
		/// comboBox14. attachFile returns 0 when nothing was stored, and then the handler stops.
		/// Otherwise the stored row is read back, and a grid row is built with sizes formatted as
		/// N0, such as "1,234,567 bytes" in a culture using commas. The compressed on-disk size is
		/// added to SpaceUsed before the stats are refreshed.
		/// </summary>
		private void button_Attach(object sender, System.EventArgs e)
		{
			if ((long)comboBox4.SelectedValue==0)
			{
				Translation.AssignAccount(m_dataSetHolder);
				return;
			}

			// Attach data from the combo box
			long categoryID=(long)comboBox14.SelectedValue;

			// Get the filename
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				// Attach the file
				long attachmentsID=GlobalFunctions.attachFile(openFileDialog1.FileName,m_LicenseID,categoryID,m_OrderID,(long)comboBox4.SelectedValue,0,0,m_dataSetHolder,DateTime.Now,false,"","","");
				if (attachmentsID==0)
					return;

				// Update datasets etc.
				DataRow row=m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(attachmentsID);
				if (row==null)
					return;

				AttachmentsDS.AttachmentsRow newRow=attachmentsDS1.Attachments.NewAttachmentsRow();
				newRow.ID=(long)row["ID"];
				newRow.FileName=(string)row["FileName"];
				newRow.FileDate=(DateTime)row["FileDate"];
				newRow.FileSize=((long)row["FileSize"]).ToString("N0")+" bytes";
				newRow.ZipFileSize=((long)row["ZipFileSizeOnDisk"]).ToString("N0")+" bytes";
				if ((long)comboBox14.SelectedValue!=0)
					newRow.Category=((DataRowView)comboBox14.SelectedItem)["Name"].ToString();
				// The new row goes into the grid whether or not it matches the filter in
				// comboBox13, until SelectAttachments runs again.
				attachmentsDS1.Attachments.AddAttachmentsRow(newRow);

				DataRow licRow=m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
				licRow["SpaceUsed"]=(long)licRow["SpaceUsed"]+(long)row["ZipFileSizeOnDisk"];

				UpdateStats();
				UpdateDetails();

				comboBox14.SelectedIndex=0;
			}

			// Grid sizing runs even when the file dialog was cancelled.
			GlobalFunctions.AutoSizeGrid(ref dataGrid7);
		}

		private void comboBox13_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While m_init is set, selection changes do not reload the grid.
			if (m_init)
				return;

			SelectAttachments();
		}

		/// <summary>
		/// Rebuilds attachmentsDS1 with this order's non-email attachments, filtered by the
		/// category in comboBox13, where 0 means all. Clear followed by AcceptChanges leaves no
		/// pending changes, and the grid is unbound until the rebuild ends.
		/// </summary>
		private void SelectAttachments()
		{
			if (!m_AttachmentServer)
				return;

			long categoryID=(long)comboBox13.SelectedValue;

			attachmentsDS1.Clear();
			attachmentsDS1.AcceptChanges();
			dataGrid7.DataSource=null;

			foreach (DataRow row in m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows)
			{
				if (row.RowState!=DataRowState.Deleted && (bool)row["Email"]==false)
				{
					if (!row.IsNull("Orders ID") && (long)row["Orders ID"]==m_OrderID)
					{
						// A null category becomes 0, so uncategorised attachments appear only when
						// the filter is 0.
						long rowCategory=row.IsNull("Attachment Categories ID")?0:(long)row["Attachment Categories ID"];
						if (rowCategory==categoryID || categoryID==0)
						{
							AttachmentsDS.AttachmentsRow newRow=attachmentsDS1.Attachments.NewAttachmentsRow();
							newRow.ID=(long)row["ID"];
							newRow.FileName=(string)row["FileName"];
							newRow.FileDate=(DateTime)row["FileDate"];
							newRow.FileSize=((long)row["FileSize"]).ToString("N0")+" bytes";
							newRow.ZipFileSize=((long)row["ZipFileSizeOnDisk"]).ToString("N0")+" bytes";
							if (!row.IsNull("Attachment Categories ID"))
							{
								string category=(string)m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows.Find(rowCategory)["Name"];
								newRow.Category=category;
							}
							attachmentsDS1.Attachments.AddAttachmentsRow(newRow);
						}
					}
				}
			}

			attachmentsDS1.AcceptChanges();

			dataGrid7.DataSource=dataView3;
			if (attachmentsDS1.Attachments.Count>0)
				dataGrid7.CurrentRowIndex=0;

			GlobalFunctions.AutoSizeGrid(ref dataGrid7);
		}
	}
}
