/*
 * Edits the category rows of one licence directly in the table the caller passes in: it adds rows,
 * changes names and marks rows deleted, and it never accepts the changes itself. After each change
 * LoadCategories rebuilds the list as a copy of that licence's rows sorted by name and reselects
 * the row that changed. Add and Rename first pass the text through CheckName, which refuses a
 * blank name or a name already used in the licence. Delete searches Attachments or Prospect
 * Conversations for references, depending on the edit type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Adds, renames and deletes the categories of one licence in a category table (attachment
	/// categories or interaction categories). A category still used by an attachment or an
	/// interaction is not deleted.
	/// </summary>
	public class CategoryEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Decides which table and column button_Delete_Click searches for references.
		/// </summary>
		public enum CategoryEditType { Attachment, Interaction };

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Rename;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_Close;

		private Prospector.dataSetHolderType m_dataSetHolder;
		private CategoryEditType m_Type;
		private long m_LicenseID;
		private DataTable m_Table;
		/// <summary>
		/// True while LoadCategories rebinds the list, so that SelectedIndexChanged does not
		/// overwrite the name box during the rebind.
		/// </summary>
		private bool m_init;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// LicenseID 0 means the licence of the logged-in user.
		/// </summary>
		public CategoryEdit(Prospector.dataSetHolderType dataSetHolder, CategoryEditType type, long LicenseID, DataTable table, string title)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_Type = type;
			// When LicenseID is 0, dataSetHolder.settings must not be null.
			m_LicenseID = (LicenseID == 0) ? dataSetHolder.settings.LicenseID : LicenseID;
			m_Table = table;
			this.Text = title;
			label1.Text = title;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Rename = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(250, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Categories";
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(16, 40);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(250, 212);
			this.listBox1.TabIndex = 1;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 267);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(70, 264);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(196, 21);
			this.textBox1.TabIndex = 3;
			// 
			// button_Add
			// 
			this.button_Add.Location = new System.Drawing.Point(280, 40);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(75, 23);
			this.button_Add.TabIndex = 4;
			this.button_Add.Text = "Add";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Rename
			// 
			this.button_Rename.Location = new System.Drawing.Point(280, 72);
			this.button_Rename.Name = "button_Rename";
			this.button_Rename.Size = new System.Drawing.Size(75, 23);
			this.button_Rename.TabIndex = 5;
			this.button_Rename.Text = "Rename";
			this.button_Rename.Click += new System.EventHandler(this.button_Rename_Click);
			// 
			// button_Delete
			// 
			this.button_Delete.Location = new System.Drawing.Point(280, 104);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Size = new System.Drawing.Size(75, 23);
			this.button_Delete.TabIndex = 6;
			this.button_Delete.Text = "Delete";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Close.Location = new System.Drawing.Point(280, 262);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 7;
			this.button_Close.Text = "Close";
			// 
			// CategoryEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(372, 302);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.button_Rename);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CategoryEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Categories";
			this.Load += new System.EventHandler(this.CategoryEdit_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void CategoryEdit_Load(object sender, System.EventArgs e)
		{
			string title = this.Text;
			Translation.TranslateForm(this, m_dataSetHolder);
			// The caller's title is already translated.
			this.Text = title;
			label1.Text = title;
			// Passing 0 selects nothing, so the name box starts empty.
			LoadCategories(0);
		}

		/// <summary>
		/// Lists this licence's categories sorted by name and selects the one with SelectID, if
		/// any.
		/// </summary>
		private void LoadCategories(long SelectID)
		{
			DataTable dt = new DataTable("Categories");
			dt.Columns.Add("ID", typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));
			foreach (DataRow dr in m_Table.Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;
				// The cast needs "Licenses ID" to be non-null on every live row.
				if ((long)dr["Licenses ID"] != m_LicenseID)
					continue;
				DataRow newRow = dt.NewRow();
				newRow["ID"] = dr["ID"];
				newRow["Name"] = dr["Name"];
				dt.Rows.Add(newRow);
			}
			DataView dv = new DataView(dt);
			dv.Sort = "Name";

			m_init = true;
			listBox1.DataSource = dv;
			listBox1.DisplayMember = "Name";
			listBox1.ValueMember = "ID";
			// Clears any selection left by binding, so an item is selected only when SelectID asks
			// for it.
			listBox1.SelectedIndex = -1;
			if (SelectID != 0)
				listBox1.SelectedValue = SelectID;
			m_init = false;
			// The name box is filled here because the selection handler was muted while m_init was
			// true.
			textBox1.Text = (listBox1.SelectedIndex < 0) ? "" : ((DataRowView)listBox1.SelectedItem)["Name"].ToString();
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init || listBox1.SelectedIndex < 0)
				return;
			textBox1.Text = ((DataRowView)listBox1.SelectedItem)["Name"].ToString();
		}

		private long SelectedID()
		{
			if (listBox1.SelectedIndex < 0)
				return 0;
			// Callers treat 0 as no selection.
			return (long)((DataRowView)listBox1.SelectedItem)["ID"];
		}

		/// <summary>
		/// Names are compared trimmed and ignoring case among this licence's categories, leaving
		/// out the category with ExceptID.
		/// </summary>
		private bool NameInUse(string name, long ExceptID)
		{
			foreach (DataRow dr in m_Table.Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;
				if ((long)dr["Licenses ID"] != m_LicenseID || (long)dr["ID"] == ExceptID)
					continue;
				// For example, " Sales" and "SALES" match.
				if (((string)dr["Name"]).Trim().ToUpper() == name.Trim().ToUpper())
					return true;
			}
			return false;
		}

		private bool CheckName(string name, long ExceptID)
		{
			if (name.Trim() == "")
			{
				Translation.NameBlankAlert(m_dataSetHolder);
				return false;
			}
			if (NameInUse(name, ExceptID))
			{
				Translation.NameInUseAlert(m_dataSetHolder);
				return false;
			}
			return true;
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			// ExceptID 0 compares the name against every category of the licence.
			if (!CheckName(textBox1.Text, 0))
				return;

			DataRow dr = m_Table.NewRow();
			// A table without an auto-increment key gets the next free ID.
			if (!m_Table.Columns["ID"].AutoIncrement)
			{
				// The highest live ID across all licences plus one. For example, IDs 3 and 7 and a
				// deleted 9 give 8. Deleted rows are skipped because reading their ID would throw.
				long ID = 0;
				foreach (DataRow r in m_Table.Rows)
				{
					if (r.RowState != DataRowState.Deleted && (long)r["ID"] > ID)
						ID = (long)r["ID"];
				}
				dr["ID"] = ID + 1;
			}
			dr["Licenses ID"] = m_LicenseID;
			dr["Name"] = textBox1.Text.Trim();
			m_Table.Rows.Add(dr);
			// Reads the ID back, whether it was set by the loop above or by auto-increment.
			LoadCategories((long)dr["ID"]);
		}

		private void button_Rename_Click(object sender, System.EventArgs e)
		{
			long ID = SelectedID();
			if (ID == 0)
				return;
			if (!CheckName(textBox1.Text, ID))
				return;

			// Find needs a primary key on m_Table. The ID came from the list, which was copied
			// from this table, so the row is there.
			DataRow dr = m_Table.Rows.Find(ID);
			dr["Name"] = textBox1.Text.Trim();
			LoadCategories(ID);
		}

		/// <summary>
		/// A category is deleted only when no attachment (or e-mail) or interaction refers to it.
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			long ID = SelectedID();
			if (ID == 0)
				return;
			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			string TableName = (m_Type == CategoryEditType.Attachment) ? "Attachments" : "Prospect Conversations";
			string ColumnName = (m_Type == CategoryEditType.Attachment) ? "Attachment Categories ID" : "Prospect Conversation Categories ID";
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables[TableName].Rows)
			{
				// A null category column refers to no category.
				if (dr.RowState == DataRowState.Deleted || dr.IsNull(ColumnName))
					continue;
				if ((long)dr[ColumnName] == ID)
				{
					// The first reference found shows the alert and ends the method, so nothing is
					// deleted.
					Translation.DeletePermission(m_dataSetHolder);
					return;
				}
			}

			// Delete marks the row Deleted, or removes it outright if it was added in this session
			// and never accepted.
			m_Table.Rows.Find(ID).Delete();
			LoadCategories(0);
		}
	}
}
