/*
 * PersonalTask_Load finds the Tasks row, works out the read-only state and fills the controls, and
 * InitUserList fills the assignee list. The fields m_taskRow and m_readOnly are set in Load and
 * steer both button handlers. Update either adds a new Tasks row or writes the changed fields into
 * the found one. Delete marks the found row deleted once its checks pass. Every change goes into
 * the in-memory dataset held by m_dataSetHolder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Creates or edits a personal task: a Tasks row that belongs to no account, contact,
	/// opportunity or case. Task ID 0 makes a new task on the given date (DateTime.MaxValue
	/// means today). A task may be changed when the user may act for its assignee or its sender,
	/// and deleted when the user may act for its sender and no workflow owns it. Update and
	/// Delete close with DialogResult.OK.
	/// </summary>
	public class PersonalTask : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_User;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Date;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Description;
		private System.Windows.Forms.CheckBox checkBox_Completed;
		private System.Windows.Forms.CheckBox checkBox_SendEmail;
		private System.Windows.Forms.Button button_Update;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// Holds the dataset and settings; every read and write in this form goes through it.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_TaskID;
		private System.DateTime m_Date;
		/// <summary>
		/// The task being edited. It is null for a new task until Update adds its row, and null
		/// again after Delete or when Load finds no live row.
		/// </summary>
		private DataRow m_taskRow = null;
		/// <summary>
		/// Set once in Load; when true every input is disabled and Update closes without saving.
		/// </summary>
		private bool m_readOnly = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the arguments. The row lookup waits for Load, so a task removed before the
		/// dialog shows is caught there.
		/// </summary>
		public PersonalTask(Prospector.dataSetHolderType dataSetHolder, long TaskID, System.DateTime Date)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_TaskID = TaskID;
			m_Date = Date;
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
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_User = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.checkBox_Completed = new System.Windows.Forms.CheckBox();
			this.checkBox_SendEmail = new System.Windows.Forms.CheckBox();
			this.button_Update = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Assigned To";
			// 
			// comboBox_User
			// 
			this.comboBox_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_User.Location = new System.Drawing.Point(104, 8);
			this.comboBox_User.Name = "comboBox_User";
			this.comboBox_User.Size = new System.Drawing.Size(220, 21);
			this.comboBox_User.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Date";
			// 
			// dateTimePicker_Date
			// 
			this.dateTimePicker_Date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_Date.Location = new System.Drawing.Point(104, 36);
			this.dateTimePicker_Date.Name = "dateTimePicker_Date";
			this.dateTimePicker_Date.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker_Date.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Description";
			// 
			// textBox_Description
			// 
			this.textBox_Description.Location = new System.Drawing.Point(104, 64);
			this.textBox_Description.Multiline = true;
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Description.Size = new System.Drawing.Size(300, 80);
			this.textBox_Description.TabIndex = 5;
			// 
			// checkBox_Completed
			// 
			this.checkBox_Completed.Location = new System.Drawing.Point(104, 152);
			this.checkBox_Completed.Name = "checkBox_Completed";
			this.checkBox_Completed.Size = new System.Drawing.Size(140, 20);
			this.checkBox_Completed.TabIndex = 6;
			this.checkBox_Completed.Text = "Completed";
			// 
			// checkBox_SendEmail
			// 
			this.checkBox_SendEmail.Location = new System.Drawing.Point(250, 152);
			this.checkBox_SendEmail.Name = "checkBox_SendEmail";
			this.checkBox_SendEmail.Size = new System.Drawing.Size(150, 20);
			this.checkBox_SendEmail.TabIndex = 7;
			this.checkBox_SendEmail.Text = "Send Email";
			// 
			// button_Update
			// 
			this.button_Update.Location = new System.Drawing.Point(167, 184);
			this.button_Update.Name = "button_Update";
			this.button_Update.Size = new System.Drawing.Size(75, 23);
			this.button_Update.TabIndex = 8;
			this.button_Update.Text = "Update";
			this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
			// 
			// button_Delete
			// 
			this.button_Delete.Location = new System.Drawing.Point(248, 184);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Size = new System.Drawing.Size(75, 23);
			this.button_Delete.TabIndex = 9;
			this.button_Delete.Text = "Delete";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(329, 184);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 10;
			this.button_Cancel.Text = "Cancel";
			// 
			// PersonalTask
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(414, 217);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.button_Update);
			this.Controls.Add(this.checkBox_SendEmail);
			this.Controls.Add(this.checkBox_Completed);
			this.Controls.Add(this.textBox_Description);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dateTimePicker_Date);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_User);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PersonalTask";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Personal Task";
			this.Load += new System.EventHandler(this.PersonalTask_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PersonalTask_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			long UserID = m_dataSetHolder.settings.UserID;
			System.DateTime Date = (m_Date == System.DateTime.MaxValue) ? System.DateTime.Today : m_Date.Date;

			if (m_TaskID != 0)
			{
				m_taskRow = m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Find(m_TaskID);
				// A row marked deleted but still in the table counts as missing.
				if (m_taskRow == null || m_taskRow.RowState == DataRowState.Deleted)
				{
					// Cleared so neither button handler acts on the missing row.
					m_taskRow = null;
					Translation.Alert("The task no longer exists.", m_dataSetHolder);
					Close();
					return;
				}

				UserID = m_taskRow.IsNull("Users ID") ? UserID : (long)m_taskRow["Users ID"];
				if (!m_taskRow.IsNull("Date"))
					Date = (System.DateTime)m_taskRow["Date"];
				textBox_Description.Text = m_taskRow.IsNull("Description") ? "" : (string)m_taskRow["Description"];
				checkBox_Completed.Checked = m_taskRow.IsNull("Completed") ? false : (bool)m_taskRow["Completed"];
				checkBox_SendEmail.Checked = m_taskRow.IsNull("Send Email") ? false : (bool)m_taskRow["Send Email"];

				// As on the other task lists: the assignee or the sender must be one of the user's
				// users for the task to be changed. Otherwise it only shows.
				long SenderID = m_taskRow.IsNull("Sender ID") ? 0 : (long)m_taskRow["Sender ID"];
				// A null sender is passed as ID 0.
				m_readOnly = !GlobalFunctions.UserInList2(ref m_dataSetHolder, UserID, SenderID);
			}
			else
			{
				// A new task has nothing to delete.
				button_Delete.Visible = false;
			}

			// Runs after the assignee is known, so that user is added to the list and selected
			// even when not among the user's users.
			InitUserList(UserID);
			dateTimePicker_Date.Value = Date.Date;

			if (m_readOnly)
			{
				comboBox_User.Enabled = false;
				dateTimePicker_Date.Enabled = false;
				textBox_Description.ReadOnly = true;
				checkBox_Completed.Enabled = false;
				checkBox_SendEmail.Enabled = false;
				button_Delete.Enabled = false;
			}

			textBox_Description.Select();
		}

		/// <summary>
		/// The user's users, by name. A task assigned to someone else is shown with that user's
		/// name from Master Users.
		/// </summary>
		private void InitUserList(long UserID)
		{
			// A separate ID and name table is built so the list can be sorted by name without
			// touching the Users table.
			DataTable UserTable = new DataTable("Users");
			UserTable.Columns.Add("ID", typeof(System.Int64));
			UserTable.Columns.Add("User Name", typeof(System.String));

			bool Found = false;
			foreach (DataRow User in m_dataSetHolder.dataSetProspector.Tables["Users"].Rows)
			{
				// Deleted rows are skipped, since their current values cannot be read.
				if (User.RowState == DataRowState.Deleted)
					continue;
				DataRow NextRow = UserTable.NewRow();
				NextRow["ID"] = User["ID"];
				NextRow["User Name"] = User.IsNull("User Name") ? "" : (string)User["User Name"];
				UserTable.Rows.Add(NextRow);
				if ((long)User["ID"] == UserID)
					Found = true;
			}

			// Example: the user's users are 3 and 7 and the task is assigned to 12. User 12 is
			// added with its Master Users name, or an empty name if it is not there.
			if (!Found)
			{
				DataRow Master = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find(UserID);
				DataRow NextRow = UserTable.NewRow();
				NextRow["ID"] = UserID;
				NextRow["User Name"] = (Master == null || Master.IsNull("User Name")) ? "" : (string)Master["User Name"];
				UserTable.Rows.Add(NextRow);
			}

			UserTable.DefaultView.Sort = "User Name";
			comboBox_User.DataSource = UserTable.DefaultView;
			comboBox_User.DisplayMember = "User Name";
			comboBox_User.ValueMember = "ID";
			// The assignee is always in the table by now, so this selects it.
			comboBox_User.SelectedValue = UserID;
		}

		private void button_Update_Click(object sender, System.EventArgs e)
		{
			// The read-only view saves nothing.
			if (m_readOnly)
			{
				Close();
				return;
			}

			// No selection leaves SelectedValue null, and the cast below would fail.
			if (comboBox_User.SelectedValue == null)
			{
				Translation.Alert("You must select a user.", m_dataSetHolder);
				return;
			}

			long UserID = (long)comboBox_User.SelectedValue;
			System.DateTime Date = dateTimePicker_Date.Value.Date;
			string Description = textBox_Description.Text;
			bool Completed = checkBox_Completed.Checked;
			bool SendEmail = checkBox_SendEmail.Checked;

			if (m_taskRow == null)
			{
				// A new task is filed under the current license, with the current user as sender.
				DataRow row = m_dataSetHolder.dataSetProspector.Tables["Tasks"].NewRow();
				row["Licenses ID"] = m_dataSetHolder.settings.LicenseID;
				row["Users ID"] = UserID;
				row["Date"] = Date;
				row["Description"] = Description;
				row["Completed"] = Completed;
				row["Sender ID"] = m_dataSetHolder.settings.UserID;
				row["Send Email"] = SendEmail;
				m_dataSetHolder.dataSetProspector.Tables["Tasks"].Rows.Add(row);
				m_taskRow = row;
				// The ID is read back after Add so m_TaskID matches the added row.
				m_TaskID = (long)row["ID"];
			}
			else
			{
				// Each field is written only when it differs, so an unchanged task stays unchanged.
				bool WasCompleted = m_taskRow.IsNull("Completed") ? false : (bool)m_taskRow["Completed"];

				if (m_taskRow.IsNull("Users ID") || (long)m_taskRow["Users ID"] != UserID)
					m_taskRow["Users ID"] = UserID;
				if (m_taskRow.IsNull("Date") || (System.DateTime)m_taskRow["Date"] != Date)
					m_taskRow["Date"] = Date;
				if (m_taskRow.IsNull("Description") || (string)m_taskRow["Description"] != Description)
					m_taskRow["Description"] = Description;
				if (m_taskRow.IsNull("Send Email") || (bool)m_taskRow["Send Email"] != SendEmail)
					m_taskRow["Send Email"] = SendEmail;

				// Completing a task logs it, as ticking it on the calendar does.
				if (Completed && !WasCompleted)
					GlobalFunctions.TaskCompleteInteraction(m_taskRow, m_dataSetHolder);
				// TaskCompleteInteraction runs only when a task goes from open to completed. It
				// runs before this write, so it sees the row still unticked; unticking logs
				// nothing.
				if (Completed != WasCompleted)
					m_taskRow["Completed"] = Completed;
			}

			// OK is set only on a save; the read-only path above closes without it.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Checked as on the other task lists: confirmation, the sender must be one of the user's
		/// users, and no workflow may own the task.
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			// Null for a new task or for a task Load could not find.
			if (m_taskRow == null)
				return;

			// Confirmation comes first, then the sender check, then the workflow check. Either
			// check failing shows the same permission message.
			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			long SenderID = m_taskRow.IsNull("Sender ID") ? 0 : (long)m_taskRow["Sender ID"];
			if (!GlobalFunctions.UserInList(ref m_dataSetHolder, SenderID))
			{
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			if (GlobalFunctions.TaskLinkedToWorkflow(m_TaskID, m_dataSetHolder))
			{
				Translation.DeletePermission(m_dataSetHolder);
				return;
			}

			// Delete marks a saved row as deleted, and removes outright a row added since the last
			// accept.
			m_taskRow.Delete();
			m_taskRow = null;
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
