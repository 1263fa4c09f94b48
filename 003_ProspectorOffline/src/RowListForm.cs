using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The common window of the main menu's lists (accounts, interactions, attachments, e-mails,
	/// documents): a grid of rows, the program's PowerSearch over the shown columns, and a
	/// double-click that opens the row's page. The grid is filled by value (not bound), because
	/// PowerSearch moves the matching rows up by swapping cell values; the last, hidden cell of a
	/// line holds its DataRow so that it travels with the line.
	/// </summary>
	public class RowListForm : System.Windows.Forms.Form
	{
		protected dataSetHolderType m_dataSetHolder;
		private int m_searchColumnCount;
		protected System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.TextBox textBox_Search;
		private System.Windows.Forms.Button button_Search;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.Panel panel1;

		protected RowListForm(dataSetHolderType dataSetHolder, string title)
		{
			m_dataSetHolder = dataSetHolder;
			InitializeComponent();
			this.Text = Translation.Translate(title, m_dataSetHolder);
		}

		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.button_Search = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.Controls.Add(this.textBox_Search);
			this.panel1.Controls.Add(this.button_Search);
			this.panel1.Controls.Add(this.button_Close);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 34;
			this.panel1.Name = "panel1";
			//
			// textBox_Search
			//
			this.textBox_Search.Location = new System.Drawing.Point(6, 6);
			this.textBox_Search.Name = "textBox_Search";
			this.textBox_Search.Size = new System.Drawing.Size(260, 20);
			//
			// button_Search
			//
			this.button_Search.Location = new System.Drawing.Point(272, 4);
			this.button_Search.Name = "button_Search";
			this.button_Search.Size = new System.Drawing.Size(75, 24);
			this.button_Search.Text = "Search";
			this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
			//
			// button_Close
			//
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(353, 4);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 24);
			this.button_Close.Text = "Close";
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			//
			// RowListForm
			//
			this.AcceptButton = this.button_Search;
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.panel1);
			this.Name = "RowListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the given columns of the rows, in the rows' order; every shown column is searched.
		/// </summary>
		protected void FillGrid(DataRow[] rows, params string[] columns)
		{
			m_searchColumnCount = columns.Length;
			dataGridView1.Rows.Clear();
			dataGridView1.Columns.Clear();
			foreach (string column in columns)
				dataGridView1.Columns.Add(column, Translation.Translate(column, m_dataSetHolder));
			dataGridView1.Columns.Add("Row", "Row");
			dataGridView1.Columns["Row"].Visible = false;

			foreach (DataRow row in rows)
			{
				object[] values = new object[columns.Length + 1];
				for (int i = 0; i < columns.Length; i++)
					values[i] = row[columns[i]];
				values[columns.Length] = row;
				dataGridView1.Rows.Add(values);
			}
			GlobalFunctions.ResizeColumns(dataGridView1);
		}

		/// <summary>
		/// Opens the page of a row; a list without a page for its rows leaves this as it is.
		/// </summary>
		protected virtual void OpenRow(DataRow row)
		{
		}

		/// <summary>
		/// Opens the account page of a row that belongs to an account, on the given tab.
		/// </summary>
		protected void OpenAccount(DataRow row, CompanyPage.CompanyPageTabIndex tab)
		{
			if (row.IsNull("Customers ID") || (long)row["Customers ID"] <= 0)
				return;
			CompanyPage companyPage = new CompanyPage((long)row["Customers ID"], m_dataSetHolder, (int)tab, (long)row["ID"]);
			companyPage.ShowDialog();
		}

		private void button_Search_Click(object sender, EventArgs e)
		{
			GlobalFunctions.PowerSearch(ref textBox_Search, ref dataGridView1, dgViewTypes.editList, m_searchColumnCount);
		}

		private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			OpenRow((DataRow)dataGridView1.Rows[e.RowIndex].Cells["Row"].Value);
		}
	}
}
