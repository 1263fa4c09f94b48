/*
 * Lists the cases in a read-only grid and opens one in a dialog. ShowControl copies the holder
 * from the enclosing Prospector form, translates the captions, then calls LoadCases. LoadCases
 * builds a new display table from the dataset's "Cases" table. It skips deleted rows and, when
 * settings exist, rows that CaseAvailable rejects, and it turns account and contact IDs into names
 * and status numbers into translated names. A double-click or the Open button runs EditCase, which
 * shows CaseDetails modally and then runs ShowControl again so the list shows any edits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The "Cases" view of the main window: the cases the user may see
	/// (GlobalFunctions.CaseAvailable), with account, contact and status. A row opens in
	/// CaseDetails.
	/// </summary>
	public class Cases : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Taken from the main window on each ShowControl, because the holder is a value type.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;
		private DataTable m_casesTable;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.DataGridView dataGridViewCases;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonRefresh;

		public Cases()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reloads the cases from the holder of the main window.
		/// </summary>
		public void ShowControl()
		{
			// FindForm gives null while the control is not hosted on a Prospector form, and the
			// holder copied earlier is then kept.
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;

			labelTitle.Text = Translation.Translate("Cases", m_dataSetHolder);
			buttonOpen.Text = Translation.Translate("Open", m_dataSetHolder);
			buttonRefresh.Text = Translation.Translate("Refresh", m_dataSetHolder);

			LoadCases();
		}

		private DataTable GetTable(string name)
		{
			// With no dataset loaded this returns null, and LoadCases then binds an empty grid.
			if (m_dataSetHolder.dataSetProspector == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables[name];
		}

		/// <summary>
		/// The status number is shown by its CaseStatus name.
		/// </summary>
		private string GetStatusName(int status)
		{
			// A value outside 0 to 3, for example 7, matches no case and is shown as "7".
			switch ((CaseStatus)status)
			{
				case CaseStatus.Pending:
					return Translation.Translate("Pending", m_dataSetHolder);
				case CaseStatus.Open:
					return Translation.Translate("Open", m_dataSetHolder);
				case CaseStatus.ClosedResolved:
					return Translation.Translate("Closed - Resolved", m_dataSetHolder);
				case CaseStatus.ClosedUnresolved:
					return Translation.Translate("Closed - Unresolved", m_dataSetHolder);
			}
			return status.ToString();
		}

		private void LoadCases()
		{
			// A new table on each load means rows from an earlier load never linger. It is a
			// display copy, so nothing done to it reaches the dataset.
			m_casesTable = new DataTable("Cases");
			m_casesTable.Columns.Add("ID", typeof(long));
			m_casesTable.Columns.Add("Account", typeof(string));
			m_casesTable.Columns.Add("Contact", typeof(string));
			m_casesTable.Columns.Add("Start Date", typeof(DateTime));
			m_casesTable.Columns.Add("Status", typeof(string));
			m_casesTable.Columns.Add("Importance", typeof(int));
			m_casesTable.Columns.Add("Last Status Change", typeof(DateTime));
			m_casesTable.Columns.Add("Comments", typeof(string));

			DataTable cases = GetTable("Cases");
			if (cases != null)
			{
				foreach (DataRow dr in cases.Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					// When settings are null, every non-deleted case is listed without the
					// availability check.
					if (m_dataSetHolder.settings != null && !GlobalFunctions.CaseAvailable(dr, m_dataSetHolder))
						continue;

					DataRow nr = m_casesTable.NewRow();
					nr["ID"] = dr["ID"];
					nr["Account"] = ContactGUI.GetAccountName(CalTasks.GetID(dr, "Customers ID"), m_dataSetHolder);
					nr["Contact"] = ContactGUI.GetContactName(CalTasks.GetID(dr, "Customer Contacts ID"), m_dataSetHolder);
					nr["Start Date"] = dr["Start Date"];
					// A null Status shows as an empty cell. The cast expects the column to hold an
					// int.
					nr["Status"] = dr.IsNull("Status") ? "" : GetStatusName((int)dr["Status"]);
					nr["Importance"] = dr["Importance"];
					nr["Last Status Change"] = dr["Last Status Change"];
					nr["Comments"] = dr.IsNull("Comments") ? "" : (string)dr["Comments"];
					m_casesTable.Rows.Add(nr);
				}
			}
			// Marks the copied rows Unchanged. The view has no filter and sorts by ID ascending.
			m_casesTable.AcceptChanges();
			dataGridViewCases.DataSource = new DataView(m_casesTable, "", "ID", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Opens the selected case, then reloads the list whatever the result.
		/// </summary>
		internal void EditCase()
		{
			if (dataGridViewCases.CurrentRow == null)
				return;
			// The bound item is a row of the display view, whose ID was copied from the dataset's
			// case row in LoadCases.
			DataRowView drv = dataGridViewCases.CurrentRow.DataBoundItem as DataRowView;
			if (drv == null)
				return;

			CaseDetails caseDetails = new CaseDetails(false, (long)drv["ID"], m_dataSetHolder);
			caseDetails.ShowDialog();
			// Calls ShowControl rather than LoadCases, so the holder is read again from the main
			// window before the list is rebuilt.
			ShowControl();
		}

		private void dataGridViewCases_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 on the header row, so double-clicking a header opens nothing.
			if (e.RowIndex >= 0)
				EditCase();
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			EditCase();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			ShowControl();
		}

		private void dataGridViewCases_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// DataPropertyName is a column name of m_casesTable, for example "Start Date", and it
			// is used as the translation key.
			foreach (DataGridViewColumn column in dataGridViewCases.Columns)
				column.HeaderText = Translation.Translate(column.DataPropertyName, m_dataSetHolder);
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

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.dataGridViewCases = new System.Windows.Forms.DataGridView();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCases)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(600, 28);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Cases";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGridViewCases
			// 
			this.dataGridViewCases.AllowUserToAddRows = false;
			this.dataGridViewCases.AllowUserToDeleteRows = false;
			this.dataGridViewCases.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewCases.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewCases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewCases.MultiSelect = false;
			this.dataGridViewCases.Name = "dataGridViewCases";
			this.dataGridViewCases.ReadOnly = true;
			this.dataGridViewCases.RowHeadersVisible = false;
			this.dataGridViewCases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewCases.TabIndex = 1;
			this.dataGridViewCases.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCases_CellDoubleClick);
			this.dataGridViewCases.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewCases_DataBindingComplete);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.buttonOpen);
			this.flowLayoutPanel1.Controls.Add(this.buttonRefresh);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 32);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// buttonOpen
			// 
			this.buttonOpen.AutoSize = true;
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.TabIndex = 0;
			this.buttonOpen.Text = "Open";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.AutoSize = true;
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.TabIndex = 1;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// Cases
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.dataGridViewCases);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.labelTitle);
			this.Name = "Cases";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCases)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
