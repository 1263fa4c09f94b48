using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Lets the user pick contacts (People rows with a Customer Contacts row the user may see),
	/// with their account and e-mail shown. The contacts passed in start ticked. OK leaves the
	/// People IDs (long) of the ticked contacts in m_returnContactList and closes with
	/// DialogResult.OK; Cancel leaves the list empty.
	/// </summary>
	public class ContactPicker : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Find;
		private System.Windows.Forms.DataGridView dataGridView_Contacts;
		private System.Windows.Forms.DataGridViewCheckBoxColumn columnSelected;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnAccount;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnEmail;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		private Prospector.dataSetHolderType m_dataSetHolder;
		private bool m_singleSelect;
		private ArrayList m_selectedList;
		private DataTable m_contactTable;

		/// <summary>
		/// The People IDs (long) chosen with OK.
		/// </summary>
		public ArrayList m_returnContactList = new ArrayList();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// title is the caption; with singleSelect only one contact can be ticked; selectedList
		/// holds the People IDs that start ticked.
		/// </summary>
		public ContactPicker(string title, bool singleSelect, ArrayList selectedList, Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_singleSelect = singleSelect;
			m_selectedList = selectedList == null ? new ArrayList() : selectedList;
			this.Text = title;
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
			this.textBox_Find = new System.Windows.Forms.TextBox();
			this.dataGridView_Contacts = new System.Windows.Forms.DataGridView();
			this.columnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contacts)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find";
			// 
			// textBox_Find
			// 
			this.textBox_Find.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Find.Location = new System.Drawing.Point(72, 8);
			this.textBox_Find.Name = "textBox_Find";
			this.textBox_Find.Size = new System.Drawing.Size(440, 20);
			this.textBox_Find.TabIndex = 1;
			this.textBox_Find.TextChanged += new System.EventHandler(this.textBox_Find_TextChanged);
			// 
			// dataGridView_Contacts
			// 
			this.dataGridView_Contacts.AllowUserToAddRows = false;
			this.dataGridView_Contacts.AllowUserToDeleteRows = false;
			this.dataGridView_Contacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView_Contacts.AutoGenerateColumns = false;
			this.dataGridView_Contacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_Contacts.BackgroundColor = System.Drawing.Color.White;
			this.dataGridView_Contacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.columnSelected,
				this.columnName,
				this.columnAccount,
				this.columnEmail});
			this.dataGridView_Contacts.Location = new System.Drawing.Point(8, 36);
			this.dataGridView_Contacts.MultiSelect = false;
			this.dataGridView_Contacts.Name = "dataGridView_Contacts";
			this.dataGridView_Contacts.RowHeadersVisible = false;
			this.dataGridView_Contacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_Contacts.Size = new System.Drawing.Size(504, 300);
			this.dataGridView_Contacts.TabIndex = 2;
			this.dataGridView_Contacts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Contacts_CellDoubleClick);
			this.dataGridView_Contacts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Contacts_CellValueChanged);
			this.dataGridView_Contacts.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_Contacts_CurrentCellDirtyStateChanged);
			// 
			// columnSelected
			// 
			this.columnSelected.DataPropertyName = "Selected";
			this.columnSelected.FillWeight = 15F;
			this.columnSelected.HeaderText = "";
			this.columnSelected.Name = "columnSelected";
			// 
			// columnName
			// 
			this.columnName.DataPropertyName = "Name";
			this.columnName.HeaderText = "Name";
			this.columnName.Name = "columnName";
			this.columnName.ReadOnly = true;
			// 
			// columnAccount
			// 
			this.columnAccount.DataPropertyName = "Account";
			this.columnAccount.HeaderText = "Account";
			this.columnAccount.Name = "columnAccount";
			this.columnAccount.ReadOnly = true;
			// 
			// columnEmail
			// 
			this.columnEmail.DataPropertyName = "Email";
			this.columnEmail.HeaderText = "Email";
			this.columnEmail.Name = "columnEmail";
			this.columnEmail.ReadOnly = true;
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(356, 344);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(437, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Cancel";
			// 
			// ContactPicker
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(520, 375);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.dataGridView_Contacts);
			this.Controls.Add(this.textBox_Find);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.Name = "ContactPicker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contacts";
			this.Load += new System.EventHandler(this.ContactPicker_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contacts)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ContactPicker_Load(object sender, System.EventArgs e)
		{
			// Saved so TranslateForm cannot replace the caption passed in.
			string title = this.Text;
			Translation.TranslateForm(this, m_dataSetHolder);
			// The caller's title is already translated.
			this.Text = title;

			InitContactTable();
			// Sorted by Name; the find box narrows this view through RowFilter.
			dataGridView_Contacts.DataSource = new DataView(m_contactTable, "", "Name", DataViewRowState.CurrentRows);
			textBox_Find.Select();
		}

		/// <summary>
		/// One row per contact the user may see, listed as NewAppointment lists an account's
		/// contacts: a live People row with a Customer Contacts row that ContactAvailable accepts.
		/// A contact passed in as selected is listed even when it would not otherwise be.
		/// </summary>
		private void InitContactTable()
		{
			m_contactTable = new DataTable("Contacts");
			m_contactTable.Columns.Add("ID", typeof(System.Int64));
			m_contactTable.Columns.Add("Selected", typeof(System.Boolean));
			m_contactTable.Columns.Add("Name", typeof(System.String));
			m_contactTable.Columns.Add("Account", typeof(System.String));
			m_contactTable.Columns.Add("Email", typeof(System.String));

			DataTable people = m_dataSetHolder.dataSetProspector.Tables["People"];
			DataTable companyContacts = m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"];
			DataTable customers = m_dataSetHolder.dataSetProspector.Tables["Customers"];

			foreach (DataRow contact in people.Rows)
			{
				// Fields of a deleted row cannot be read, so such rows are skipped.
				if (contact.RowState == DataRowState.Deleted)
					continue;

				long contactID = (long)contact["ID"];
				bool selected = InSelectedList(contactID);
				DataRow companyContact = companyContacts.Rows.Find(contactID);
				// A contact passed in as selected bypasses both checks; with no Customer Contacts
				// row its account shows empty.
				if (!selected && (companyContact == null || !GlobalFunctions.ContactAvailable(companyContact, m_dataSetHolder)))
					continue;

				string account = "";
				if (companyContact != null && !companyContact.IsNull("Customers ID"))
				{
					DataRow company = customers.Rows.Find((long)companyContact["Customers ID"]);
					if (company != null && company.RowState != DataRowState.Deleted && !company.IsNull("Name"))
						account = (string)company["Name"];
				}

				string first = contact.IsNull("First Name") ? "" : (string)contact["First Name"];
				string last = contact.IsNull("Last Name") ? "" : (string)contact["Last Name"];

				DataRow row = m_contactTable.NewRow();
				row["ID"] = contactID;
				row["Selected"] = selected;
				row["Name"] = (first + " " + last).Trim();
				row["Account"] = account;
				row["Email"] = contact.IsNull("Email") ? "" : (string)contact["Email"];
				m_contactTable.Rows.Add(row);
			}
			m_contactTable.AcceptChanges();
		}

		/// <summary>
		/// The IDs passed in may come from an add-in, so any integer type is accepted.
		/// </summary>
		private bool InSelectedList(long contactID)
		{
			foreach (object id in m_selectedList)
			{
				// Null entries are skipped; Convert.ToInt64 lets int, long or other numeric IDs
				// match.
				if (id != null && Convert.ToInt64(id) == contactID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Shows only the contacts whose name, account or e-mail holds the typed text.
		/// </summary>
		private void textBox_Find_TextChanged(object sender, System.EventArgs e)
		{
			DataView view = dataGridView_Contacts.DataSource as DataView;
			if (view == null)
				return;

			// Quotes are doubled and [, * and % wrapped in brackets so they match literally, e.g.
			// "50%" becomes "50[%]". "[" must be replaced first, or the brackets added for * and %
			// would be escaped again.
			string text = textBox_Find.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
			if (text == "")
				view.RowFilter = "";
			else
				view.RowFilter = "Name LIKE '%" + text + "%' OR Account LIKE '%" + text + "%' OR Email LIKE '%" + text + "%'";
		}

		/// <summary>
		/// Without this a checkbox change stays uncommitted until the cell is left, and
		/// CellValueChanged fires late.
		/// </summary>
		private void dataGridView_Contacts_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			// A tick is committed at once, so CellValueChanged sees it.
			if (dataGridView_Contacts.IsCurrentCellDirty)
				dataGridView_Contacts.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void dataGridView_Contacts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Multi-select needs no handling; only ticks in the check column matter.
			if (!m_singleSelect || e.RowIndex < 0 || e.ColumnIndex != columnSelected.Index)
				return;

			// With single selection a new tick clears every other one.
			DataRowView ticked = (DataRowView)dataGridView_Contacts.Rows[e.RowIndex].DataBoundItem;
			// Clearing a tick leaves the others as they are.
			if (!(bool)ticked["Selected"])
				return;
			// The whole table is walked, so ticks on rows hidden by the filter are cleared too.
			foreach (DataRow row in m_contactTable.Rows)
			{
				if (row != ticked.Row && (bool)row["Selected"])
					row["Selected"] = false;
			}
		}

		private void dataGridView_Contacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			// A double click picks that contact alone and closes.
			DataRowView picked = (DataRowView)dataGridView_Contacts.Rows[e.RowIndex].DataBoundItem;
			// This holds in multi-select mode too, and clears ticks on hidden rows.
			foreach (DataRow row in m_contactTable.Rows)
			{
				row["Selected"] = (row == picked.Row);
			}
			// Reuses OK so the returned list is built the same way.
			button_OK_Click(sender, EventArgs.Empty);
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Commits a pending edit before the ticks are read.
			dataGridView_Contacts.EndEdit();

			// A fresh list each time; Cancel never reaches here, so it keeps the empty list it
			// started with.
			m_returnContactList = new ArrayList();
			foreach (DataRow row in m_contactTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && (bool)row["Selected"])
					m_returnContactList.Add((long)row["ID"]);
			}

			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
