/*
 * The grid shows the registrations table itself, so Add and Remove change that table in place and
 * the grid follows them. Add checks the text boxes through AddRegistration and clears them only on
 * success, so rejected input stays for correction. Close only ends the dialog with OK and saves
 * nothing itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Registers the add-ins of the Services menu: each registration is the add-in's ID (the one the
	/// add-in server grants permission for), the name shown in the menu and its assembly file,
	/// relative to the program's folder. The rows go into dataSetAddinRegistrations, which is saved
	/// with the other data files.
	/// </summary>
	public class AddinSetup : System.Windows.Forms.Form
	{
		private dataSetHolderType m_dataSetHolder;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Label label_ID;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_FileName;
		private System.Windows.Forms.TextBox textBox_ID;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.TextBox textBox_FileName;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Remove;
		private System.Windows.Forms.Button button_Close;

		public AddinSetup(dataSetHolderType dataSetHolder)
		{
			m_dataSetHolder = dataSetHolder;
			InitializeComponent();
			dataGridView1.DataSource = m_dataSetHolder.dataSetAddinRegistrations.Tables[0];
		}

		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.label_ID = new System.Windows.Forms.Label();
			this.label_Name = new System.Windows.Forms.Label();
			this.label_FileName = new System.Windows.Forms.Label();
			this.textBox_ID = new System.Windows.Forms.TextBox();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.textBox_FileName = new System.Windows.Forms.TextBox();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(420, 150);
			//
			// labels and text boxes
			//
			this.label_ID.Location = new System.Drawing.Point(12, 174);
			this.label_ID.Size = new System.Drawing.Size(70, 20);
			this.label_ID.Text = "ID";
			this.textBox_ID.Location = new System.Drawing.Point(88, 171);
			this.textBox_ID.Name = "textBox_ID";
			this.textBox_ID.Size = new System.Drawing.Size(100, 20);
			this.label_Name.Location = new System.Drawing.Point(12, 200);
			this.label_Name.Size = new System.Drawing.Size(70, 20);
			this.label_Name.Text = "Name";
			this.textBox_Name.Location = new System.Drawing.Point(88, 197);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(344, 20);
			this.label_FileName.Location = new System.Drawing.Point(12, 226);
			this.label_FileName.Size = new System.Drawing.Size(70, 20);
			this.label_FileName.Text = "File";
			this.textBox_FileName.Location = new System.Drawing.Point(88, 223);
			this.textBox_FileName.Name = "textBox_FileName";
			this.textBox_FileName.Size = new System.Drawing.Size(344, 20);
			//
			// buttons
			//
			this.button_Add.Location = new System.Drawing.Point(195, 255);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(75, 23);
			this.button_Add.Text = "Add";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			this.button_Remove.Location = new System.Drawing.Point(276, 255);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(75, 23);
			this.button_Remove.Text = "Remove";
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Close.Location = new System.Drawing.Point(357, 255);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.Text = "Close";
			//
			// AddinSetup
			//
			this.AcceptButton = this.button_Add;
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(444, 290);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridView1, this.label_ID, this.textBox_ID,
				this.label_Name, this.textBox_Name, this.label_FileName, this.textBox_FileName, this.button_Add, this.button_Remove, this.button_Close });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddinSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Services";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Adds a registration; the ID must be a number not yet registered, and the name and file
		/// must be given.
		/// </summary>
		internal bool AddRegistration(string id, string name, string fileName)
		{
			long ID;
			DataTable registrations = m_dataSetHolder.dataSetAddinRegistrations.Tables[0];
			// The ID is trimmed before parsing, so " 12 " is 12; Rows.Find relies on the table's
			// key, and an ID already present is refused.
			if (!long.TryParse(id.Trim(), out ID) || registrations.Rows.Find(ID) != null)
			{
				MessageBox.Show("Enter an add-in ID that is not registered yet.", "Alert");
				return false;
			}
			// Whitespace-only values are refused; accepted values are stored trimmed.
			if (name.Trim() == "" || fileName.Trim() == "")
			{
				MessageBox.Show("Enter the add-in's name and file.", "Alert");
				return false;
			}
			DataRow row = registrations.NewRow();
			row["ID"] = ID;
			row["Name"] = name.Trim();
			row["FileName"] = fileName.Trim();
			registrations.Rows.Add(row);
			return true;
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			if (AddRegistration(textBox_ID.Text, textBox_Name.Text, textBox_FileName.Text))
			{
				textBox_ID.Text = "";
				textBox_Name.Text = "";
				textBox_FileName.Text = "";
			}
		}

		private void button_Remove_Click(object sender, EventArgs e)
		{
			// Removed, not only marked deleted: the Services menu reads every row of the table.
			if (dataGridView1.CurrentRow != null)
			{
				// The grid is bound to a DataTable, so each bound item is a DataRowView over the
				// table's row.
				DataRow row = ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
				row.Table.Rows.Remove(row);
			}
		}
	}
}
