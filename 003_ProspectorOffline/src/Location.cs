/*
 * Edits an account location that is spread over two linked rows: the Customer Locations row found
 * by ID, and the Locations address row passed in by the caller. Load copies both rows into the
 * text boxes and reads null columns as empty. Update checks the name first, then writes each field
 * back through SetText, so only text that changed touches a row. Nothing is written until the name
 * passes both checks, and Cancel leaves both rows as they were.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Edits one location of an account: the address in its Locations row and the name, phone,
	/// fax and description in its Customer Locations row. Both rows are written only on Update,
	/// which closes the dialog with DialogResult.OK.
	/// </summary>
	public class Location : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Telephone;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Fax;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Street;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_Street2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_Street3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_City;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_State;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_Zip;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_Country;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_Description;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Shared holder of the data set and settings; it is also handed to Translation for the
		/// dialog's captions and alerts.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// Address row edited in place; the caller sees the edits because it holds the same DataRow
		/// object.
		/// </summary>
		private DataRow m_LocationRow;
		/// <summary>
		/// Account that owns this location; the duplicate-name check compares only against
		/// locations of this account.
		/// </summary>
		private long m_CustomerID;
		/// <summary>
		/// Key of the Customer Locations row. Load and Update both look it up with Rows.Find, so
		/// the table needs its primary key on ID and must hold this row.
		/// </summary>
		private long m_CustomerLocationID;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Location(ref DataRow locationRow, long CustomerID, long CustomerLocationID, Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_LocationRow = locationRow;
			m_CustomerID = CustomerID;
			m_CustomerLocationID = CustomerLocationID;
			m_dataSetHolder = dataSetHolder;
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
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Telephone = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Fax = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Street = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_Street2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_Street3 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_City = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_State = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Zip = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_Country = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(128, 16);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(260, 21);
			this.textBox_Name.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Telephone";
			// 
			// textBox_Telephone
			// 
			this.textBox_Telephone.Location = new System.Drawing.Point(128, 44);
			this.textBox_Telephone.Name = "textBox_Telephone";
			this.textBox_Telephone.Size = new System.Drawing.Size(260, 21);
			this.textBox_Telephone.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Fax";
			// 
			// textBox_Fax
			// 
			this.textBox_Fax.Location = new System.Drawing.Point(128, 72);
			this.textBox_Fax.Name = "textBox_Fax";
			this.textBox_Fax.Size = new System.Drawing.Size(260, 21);
			this.textBox_Fax.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Street";
			// 
			// textBox_Street
			// 
			this.textBox_Street.Location = new System.Drawing.Point(128, 100);
			this.textBox_Street.Name = "textBox_Street";
			this.textBox_Street.Size = new System.Drawing.Size(260, 21);
			this.textBox_Street.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(110, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "Street 2";
			// 
			// textBox_Street2
			// 
			this.textBox_Street2.Location = new System.Drawing.Point(128, 128);
			this.textBox_Street2.Name = "textBox_Street2";
			this.textBox_Street2.Size = new System.Drawing.Size(260, 21);
			this.textBox_Street2.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(110, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "Street 3";
			// 
			// textBox_Street3
			// 
			this.textBox_Street3.Location = new System.Drawing.Point(128, 156);
			this.textBox_Street3.Name = "textBox_Street3";
			this.textBox_Street3.Size = new System.Drawing.Size(260, 21);
			this.textBox_Street3.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "City";
			// 
			// textBox_City
			// 
			this.textBox_City.Location = new System.Drawing.Point(128, 184);
			this.textBox_City.Name = "textBox_City";
			this.textBox_City.Size = new System.Drawing.Size(260, 21);
			this.textBox_City.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 20);
			this.label8.TabIndex = 14;
			this.label8.Text = "State/Province";
			// 
			// textBox_State
			// 
			this.textBox_State.Location = new System.Drawing.Point(128, 212);
			this.textBox_State.Name = "textBox_State";
			this.textBox_State.Size = new System.Drawing.Size(260, 21);
			this.textBox_State.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 243);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(110, 20);
			this.label9.TabIndex = 16;
			this.label9.Text = "ZIP/Postal Code";
			// 
			// textBox_Zip
			// 
			this.textBox_Zip.Location = new System.Drawing.Point(128, 240);
			this.textBox_Zip.Name = "textBox_Zip";
			this.textBox_Zip.Size = new System.Drawing.Size(260, 21);
			this.textBox_Zip.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 271);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(110, 20);
			this.label10.TabIndex = 18;
			this.label10.Text = "Country/Region";
			// 
			// textBox_Country
			// 
			this.textBox_Country.Location = new System.Drawing.Point(128, 268);
			this.textBox_Country.Name = "textBox_Country";
			this.textBox_Country.Size = new System.Drawing.Size(260, 21);
			this.textBox_Country.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 299);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(110, 20);
			this.label11.TabIndex = 20;
			this.label11.Text = "Description";
			// 
			// textBox_Description
			// 
			this.textBox_Description.Multiline = true;
			this.textBox_Description.Location = new System.Drawing.Point(128, 296);
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.Size = new System.Drawing.Size(260, 60);
			this.textBox_Description.TabIndex = 21;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(128, 372);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 22;
			this.button1.Text = "Update";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(216, 372);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 23;
			this.button2.Text = "Cancel";
			// 
			// Location
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(408, 412);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox_Description);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBox_Country);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox_Zip);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox_State);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox_City);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox_Street3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox_Street2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_Street);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_Fax);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Telephone);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Location";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Location";
			this.Load += new System.EventHandler(this.Location_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Location_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// Name, phone, fax and description come from this row; the address fields below come
			// from m_LocationRow.
			DataRow CustomerLocationRow = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(m_CustomerLocationID);
			textBox_Name.Text = CustomerLocationRow.IsNull("Name") ? "" : (string)CustomerLocationRow["Name"];
			textBox_Telephone.Text = CustomerLocationRow.IsNull("Telephone") ? "" : (string)CustomerLocationRow["Telephone"];
			textBox_Fax.Text = CustomerLocationRow.IsNull("Fax") ? "" : (string)CustomerLocationRow["Fax"];
			textBox_Street.Text = m_LocationRow.IsNull("Street") ? "" : (string)m_LocationRow["Street"];
			textBox_Street2.Text = m_LocationRow.IsNull("Street2") ? "" : (string)m_LocationRow["Street2"];
			textBox_Street3.Text = m_LocationRow.IsNull("Street3") ? "" : (string)m_LocationRow["Street3"];
			textBox_City.Text = m_LocationRow.IsNull("City") ? "" : (string)m_LocationRow["City"];
			textBox_State.Text = m_LocationRow.IsNull("State/Province") ? "" : (string)m_LocationRow["State/Province"];
			textBox_Zip.Text = m_LocationRow.IsNull("ZIP/Postal Code") ? "" : (string)m_LocationRow["ZIP/Postal Code"];
			textBox_Country.Text = m_LocationRow.IsNull("Country/Region") ? "" : (string)m_LocationRow["Country/Region"];
			textBox_Description.Text = CustomerLocationRow.IsNull("Description") ? "" : (string)CustomerLocationRow["Description"];
		}

		/// <summary>
		/// The location name must not be blank and must not repeat another location name of the
		/// same account (trimmed, ignoring case).
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (textBox_Name.Text.Trim() == "")
			{
				Translation.NameBlankAlert(m_dataSetHolder);
				return;
			}
			// Scans every location, but a name counts as a clash only when another live location
			// of the same account already uses it.
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows)
			{
				// Deleted rows are skipped because ADO.NET throws when their current values are
				// read.
				if (dr.RowState == DataRowState.Deleted)
					continue;
				// Skipping this location's own row lets a save without renaming pass; rows of
				// other accounts are skipped too.
				if ((long)dr["ID"] == m_CustomerLocationID || (long)dr["Customers ID"] != m_CustomerID)
					continue;
				// Both sides are trimmed and upper-cased, so a stored " Head Office" and a typed
				// "head office " both become "HEAD OFFICE" and are refused. The name is still
				// stored exactly as typed.
				if (!dr.IsNull("Name") && ((string)dr["Name"]).Trim().ToUpper() == textBox_Name.Text.Trim().ToUpper())
				{
					Translation.NameInUseAlert(m_dataSetHolder);
					return;
				}
			}

			// All writes come after both checks, so a refused name leaves both rows untouched.
			DataRow CustomerLocationRow = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(m_CustomerLocationID);
			SetText(CustomerLocationRow, "Name", textBox_Name.Text);
			SetText(CustomerLocationRow, "Telephone", textBox_Telephone.Text);
			SetText(CustomerLocationRow, "Fax", textBox_Fax.Text);
			SetText(m_LocationRow, "Street", textBox_Street.Text);
			SetText(m_LocationRow, "Street2", textBox_Street2.Text);
			SetText(m_LocationRow, "Street3", textBox_Street3.Text);
			SetText(m_LocationRow, "City", textBox_City.Text);
			SetText(m_LocationRow, "State/Province", textBox_State.Text);
			SetText(m_LocationRow, "ZIP/Postal Code", textBox_Zip.Text);
			SetText(m_LocationRow, "Country/Region", textBox_Country.Text);
			SetText(CustomerLocationRow, "Description", textBox_Description.Text);

			// The OK result tells the caller the rows were written; Cancel returns through
			// button2's DialogResult without writing anything.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes a text only when it differs from the stored one (null counts as empty), so an
		/// unchanged field does not mark the row as changed.
		/// </summary>
		private static void SetText(DataRow dr, string column, string text)
		{
			// For example, a null column and an empty box compare as "" == "", so nothing is
			// written and the row keeps its RowState. Typing "x" writes "x", and an unchanged row
			// becomes Modified.
			string old = dr.IsNull(column) ? "" : (string)dr[column];
			if (old != text)
				dr[column] = text;
		}
	}
}
