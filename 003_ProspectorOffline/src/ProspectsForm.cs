/*
 * Shows the holder's orders in a read-only grid fed by a separate display table. ShowControl
 * copies the holder from the enclosing Prospector form, sets the translated texts and calls
 * LoadOrders. LoadOrders rebuilds that table from the Orders table on every call, filtering rows
 * and deriving each status. EditOrder opens the selected row in a modal OrderDetail and then runs
 * ShowControl again. The grid's headers are translated once binding completes.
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
	/// The "Opportunities" view of the main window: the orders the user may see
	/// (GlobalFunctions.OrderAvailable), with account, contact and status. A row opens in
	/// OrderDetail.
	/// </summary>
	public class ProspectsForm : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Taken from the main window on each ShowControl, because the holder is a value type.
		/// </summary>
		public dataSetHolderType m_dataSetHolder;
		private DataTable m_ordersTable;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.DataGridView dataGridViewOrders;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonRefresh;

		public ProspectsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reloads the opportunities from the holder of the main window.
		/// </summary>
		public void ShowControl()
		{
			// FindForm gives null while the control is not on a form; the earlier copy of the
			// holder is then kept.
			Prospector p = this.FindForm() as Prospector;
			if (p != null)
				m_dataSetHolder = p.m_dataSetHolder;

			labelTitle.Text = Translation.Translate("Opportunities", m_dataSetHolder);
			buttonOpen.Text = Translation.Translate("Open", m_dataSetHolder);
			buttonRefresh.Text = Translation.Translate("Refresh", m_dataSetHolder);

			LoadOrders();
		}

		/// <summary>
		/// Null when the holder has no data set yet; DataTableCollection's indexer also gives null
		/// for an unknown name, so LoadOrders shows an empty grid instead of failing.
		/// </summary>
		private DataTable GetTable(string name)
		{
			if (m_dataSetHolder.dataSetProspector == null)
				return null;
			return m_dataSetHolder.dataSetProspector.Tables[name];
		}

		/// <summary>
		/// Deleted orders are left out. The status is worked out as CompanyPage does: inactive is
		/// Deleted, then Open is Pipeline, then Won, else Lost.
		/// </summary>
		private void LoadOrders()
		{
			// A new table on each load means no row from an earlier load can remain, and its
			// column names also serve as translation keys for the headers.
			m_ordersTable = new DataTable("Opportunities");
			m_ordersTable.Columns.Add("ID", typeof(long));
			m_ordersTable.Columns.Add("Account", typeof(string));
			m_ordersTable.Columns.Add("Contact", typeof(string));
			m_ordersTable.Columns.Add("Start Date", typeof(DateTime));
			m_ordersTable.Columns.Add("Status", typeof(string));
			m_ordersTable.Columns.Add("Importance", typeof(int));
			m_ordersTable.Columns.Add("Last Status Change", typeof(DateTime));
			m_ordersTable.Columns.Add("Comments", typeof(string));

			DataTable orders = GetTable("Orders");
			if (orders != null)
			{
				foreach (DataRow dr in orders.Rows)
				{
					// A row marked deleted in the data set throws when its columns are read, so it
					// must be skipped before any other test.
					if (dr.RowState == DataRowState.Deleted)
						continue;
					if (!dr.IsNull("Deleted") && (bool)dr["Deleted"])
						continue;
					// The access check runs only when settings, a Users table and the order's
					// Users ID are all present; if any is missing, the row is kept.
					if (m_dataSetHolder.settings != null && GetTable("Users") != null && !dr.IsNull("Users ID")
						&& !GlobalFunctions.OrderAvailable(dr, m_dataSetHolder))
						continue;

					string status;
					// The order of tests matters, and a null flag counts as false. Active false
					// gives Deleted even when Open is true; Active null, Open false, Won true
					// gives Won; Open and Won both null gives Lost.
					if (!dr.IsNull("Active") && !(bool)dr["Active"])
						status = "Deleted";
					else if (!dr.IsNull("Open") && (bool)dr["Open"])
						status = "Pipeline";
					else if (!dr.IsNull("Won") && (bool)dr["Won"])
						status = "Won";
					else
						status = "Lost";

					DataRow nr = m_ordersTable.NewRow();
					nr["ID"] = dr["ID"];
					nr["Account"] = ContactGUI.GetAccountName(CalTasks.GetID(dr, "Customers ID"), m_dataSetHolder);
					nr["Contact"] = ContactGUI.GetContactName(CalTasks.GetID(dr, "Customer Contacts ID"), m_dataSetHolder);
					nr["Start Date"] = dr["Start Date"];
					// The status is stored already translated, so sorting this column sorts the
					// translated words.
					nr["Status"] = Translation.Translate(status, m_dataSetHolder);
					nr["Importance"] = dr["Importance"];
					nr["Last Status Change"] = dr["Last Status Change"];
					// Only Comments turns null into ""; the other columns copy DBNull as it is.
					nr["Comments"] = dr.IsNull("Comments") ? "" : (string)dr["Comments"];
					m_ordersTable.Rows.Add(nr);
				}
			}
			m_ordersTable.AcceptChanges();
			// Empty filter, sorted by ID ascending.
			dataGridViewOrders.DataSource = new DataView(m_ordersTable, "", "ID", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Opens the selected opportunity, then reloads the list whatever the result.
		/// </summary>
		internal void EditOrder()
		{
			if (dataGridViewOrders.CurrentRow == null)
				return;
			DataRowView drv = dataGridViewOrders.CurrentRow.DataBoundItem as DataRowView;
			if (drv == null)
				return;

			// The cast to long matches the ID column, which is typed long above.
			OrderDetail orderDetail = new OrderDetail(false, (long)drv["ID"], m_dataSetHolder, 0, 0);
			orderDetail.ShowDialog();
			// ShowControl, not LoadOrders, so the holder is read again from the main window before
			// the list is rebuilt.
			ShowControl();
		}

		private void dataGridViewOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for the header row, so double-clicking a header opens nothing.
			if (e.RowIndex >= 0)
				EditOrder();
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			EditOrder();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			ShowControl();
		}

		private void dataGridViewOrders_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// DataPropertyName equals the display table's column name, so those English names are
			// the translation keys.
			foreach (DataGridViewColumn column in dataGridViewOrders.Columns)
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
			this.dataGridViewOrders = new System.Windows.Forms.DataGridView();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrders)).BeginInit();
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
			this.labelTitle.Text = "Opportunities";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGridViewOrders
			// 
			this.dataGridViewOrders.AllowUserToAddRows = false;
			this.dataGridViewOrders.AllowUserToDeleteRows = false;
			this.dataGridViewOrders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewOrders.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewOrders.MultiSelect = false;
			this.dataGridViewOrders.Name = "dataGridViewOrders";
			this.dataGridViewOrders.ReadOnly = true;
			this.dataGridViewOrders.RowHeadersVisible = false;
			this.dataGridViewOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewOrders.TabIndex = 1;
			this.dataGridViewOrders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOrders_CellDoubleClick);
			this.dataGridViewOrders.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewOrders_DataBindingComplete);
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
			// ProspectsForm
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.dataGridViewOrders);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.labelTitle);
			this.Name = "ProspectsForm";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrders)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
