/*
 * A modal dialog that edits one custom-field value for a record in a shared in-memory DataSet. The
 * record can be an order, case, customer, contact or order item. On load it reads the field's type
 * row, shows only the control that fits the type (text box, date picker or pick-list combo box),
 * and fills it from the existing data row if there is one. Update writes the value back to the
 * "Custom Field Data" table, adding a row through AddNewRow or deleting it when the input is
 * empty, then closes with OK. The caller then reads m_RetVal for display and m_CustomFieldDataID
 * for the row's ID. Clear deletes the row outright.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ProspectorCommon;
using System.Globalization;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for CustomFieldEdit.
	/// </summary>
	public class CustomFieldEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Rows are added, changed and deleted directly in this shared DataSet, so every edit is
		/// visible to the caller at once.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_CustomFieldTypeID;
		private long m_OrderID;
		private long m_CaseID;
		private long m_PeopleID;
		private long m_AccountID;
		private long m_OrderItemID;
		/// <summary>
		/// Display text of the saved value for the caller; it stays "" unless Update sets it.
		/// </summary>
		public String m_RetVal;
		/// <summary>
		/// ID of the edited data row; set to 0 when the row is deleted and to the new row's ID when
		/// AddNewRow creates one.
		/// </summary>
		public long m_CustomFieldDataID;
		private System.Windows.Forms.Button button_Clear;
		private LinkLabel linkLabel1;
		/// <summary>
		/// True while the load fills the controls, so TextChanged does not copy text into the link
		/// label during setup.
		/// </summary>
		private bool m_item;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Owner IDs of 0 or less mean "not linked"; AddNewRow only sets the columns for IDs above
		/// 0.
		/// </summary>
		public CustomFieldEdit(
			long CustomFieldDataID, 
			long CustomFieldTypeID, 
			long OrderID,
			long CaseID,
			long PeopleID,
			long AccountID,
			long OrderItemID,
			Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_CustomFieldDataID = CustomFieldDataID;
			m_CustomFieldTypeID = CustomFieldTypeID;
			m_OrderID = OrderID;
			m_CaseID = CaseID;
			m_PeopleID = PeopleID;
			m_AccountID = AccountID;
			m_OrderItemID = OrderItemID;
			m_RetVal = "";
			m_item = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFieldEdit));
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button_Clear = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Value";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 21);
			this.textBox1.TabIndex = 1;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(128, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this.dateTimePicker1.CalendarTitleForeColor = System.Drawing.SystemColors.ControlText;
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(128, 16);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(200, 21);
			this.dateTimePicker1.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(104, 96);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "Update";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(216, 96);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 5;
			this.button2.Text = "Cancel";
			// 
			// button_Clear
			// 
			this.button_Clear.Location = new System.Drawing.Point(336, 16);
			this.button_Clear.Name = "button_Clear";
			this.button_Clear.Size = new System.Drawing.Size(48, 23);
			this.button_Clear.TabIndex = 6;
			this.button_Clear.Text = "Clear";
			this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(128, 48);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(200, 23);
			this.linkLabel1.TabIndex = 7;
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// CustomFieldEdit
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(392, 182);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.button_Clear);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CustomFieldEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit";
			this.Load += new System.EventHandler(this.CustomFieldEdit_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void CustomFieldEdit_Load(object sender, System.EventArgs e)
		{
			m_item = true;
			Translation.TranslateForm(this, m_dataSetHolder);
			// Find returns null when no row has this ID, which every branch below treats as an
			// unset field; typeRow is used without a null check.
			DataRow dataRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Find(m_CustomFieldDataID);
			DataRow typeRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(m_CustomFieldTypeID);
			Text = typeRow["Name"].ToString();
			switch ((int)typeRow["Field Type"])
			{
				case (int)CustomFieldType.Alphanumeric:
					dateTimePicker1.Visible = false;
					comboBox1.Visible = false;
					button_Clear.Visible = false;
					linkLabel1.Visible = false;
					textBox1.MaxLength = (Int32)typeRow["Length"];
					if (dataRow != null)
					{
						textBox1.Text = dataRow["Data"].ToString();
					}
					break;
				case (int)CustomFieldType.URL:
					dateTimePicker1.Visible = false;
					comboBox1.Visible = false;
					button_Clear.Visible = false;
					linkLabel1.Visible = true;
					textBox1.MaxLength = (Int32)typeRow["Length"];
					if (dataRow != null)
					{
						textBox1.Text = dataRow["Data"].ToString();
						linkLabel1.Text = textBox1.Text;
					}
					break;
				case (int)CustomFieldType.Numeric:
					dateTimePicker1.Visible = false;
					comboBox1.Visible = false;
					button_Clear.Visible = false;
					linkLabel1.Visible = false;
					// Here the type's Length column is the number of decimal places, not a text
					// length, so the input length is a fixed limit.
					textBox1.MaxLength = 28;
					decimal numeric = 0;
					if (dataRow != null)
					{
						// Stored numbers are in invariant form (e.g. "1234.5"), so the user's
						// decimal separator does not affect parsing.
						numeric = decimal.Parse(dataRow["Data"].ToString(), NumberFormatInfo.InvariantInfo);
					}
					// With Length 2, 1234.5 is shown as "N2", e.g. "1,234.50" under an en-US
					// culture.
					textBox1.Text = numeric.ToString("N" + typeRow["Length"].ToString());
					break;
				case (int)CustomFieldType.Date:
					// Clear is left visible only for this type; every other branch hides it.
					textBox1.Visible = false;
					comboBox1.Visible = false;
					linkLabel1.Visible = false;
					if (dataRow != null)
					{
						dateTimePicker1.Value = DateTime.Parse(dataRow["Data"].ToString(), DateTimeFormatInfo.InvariantInfo);
					} 
					else 
					{
						dateTimePicker1.Value = DateTime.Today;
					}
					break;
				case (int)CustomFieldType.PickList:
					textBox1.Visible = false;
					comboBox1.Visible = true;
					linkLabel1.Visible = false;
					dateTimePicker1.Visible = false;
					button_Clear.Visible = false;

					DataTable dataTable = new DataTable("CustomFields");
					dataTable.Columns.Add(new DataColumn("ID", typeof(Int64)));
					dataTable.Columns.Add(new DataColumn("Name", typeof(String)));
					// Row with ID 0 is the "not set" entry; choosing it makes Update delete the
					// value.
					DataRow firstRowSet = dataTable.NewRow();
					firstRowSet["ID"] = (Int64)0;
					firstRowSet["Name"] = Translation.GetNotSet(m_dataSetHolder);
					dataTable.Rows.Add(firstRowSet);

					DataView customFieldsDataView = new DataView(m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Copy());
					customFieldsDataView.Sort = "Name";
					// Limits the options to those belonging to this field type, listed in name
					// order.
					customFieldsDataView.RowFilter = "[Custom Field Types ID] = " + typeRow["ID"].ToString();

					for (int i= 0; i < customFieldsDataView.Count; i++)
					{
						DataRow tempRow = customFieldsDataView[i].Row;
						// Rows marked Deleted are skipped so removed options are not offered.
						if (tempRow.RowState != DataRowState.Deleted)
						{
							DataRow row = dataTable.NewRow();
							row["ID"] = tempRow["ID"];
							row["Name"] = tempRow["Name"];
							dataTable.Rows.Add(row);
						}
					}
					comboBox1.DataSource = dataTable;
					comboBox1.ValueMember = "ID";
					comboBox1.DisplayMember = "Name";
					if (dataRow != null)
					{
						comboBox1.SelectedValue = (Int64)dataRow["Custom Field Options ID"];
					}
					break;
				default:
					textBox1.Visible = false;
					comboBox1.Visible = false;
					dateTimePicker1.Visible = false;
					linkLabel1.Visible = false;
					button_Clear.Visible = false;
					break;
			}
			// From here on, typing in the text box mirrors into the link label.
			m_item = false;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DataRow typeRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows.Find(m_CustomFieldTypeID);
			DataRow dataRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Find(m_CustomFieldDataID);
			switch ((int)typeRow["Field Type"])
			{
				case (int)CustomFieldType.Alphanumeric:
				case (int)CustomFieldType.URL:
					// Empty text removes the stored value and leaves m_RetVal unchanged.
					if (textBox1.Text == "")
					{
						if (dataRow != null)
						{
							dataRow.Delete();
							m_CustomFieldDataID = 0;
						}
					}
					else
					{
						if (dataRow == null)
						{
							AddNewRow(ref dataRow, typeRow);
						}
						if ((int)typeRow["Field Type"] == (int)CustomFieldType.URL)
						{
							// The URL passes through GlobalFunctions.CheckURL before it is stored,
							// and m_RetVal gets the stored form.
							dataRow["Data"] = GlobalFunctions.CheckURL(textBox1.Text);
						} 
						else 
						{
							dataRow["Data"] = textBox1.Text; 
						}
						m_RetVal = dataRow["Data"].ToString();
					}
					break;
				case (int)CustomFieldType.Numeric:
					decimal numeric = 0;
					String numericString = "";
					try 
					{
						// Parsed with the current culture, so the "1,234.50" shown at load reads
						// back as 1234.50 and is stored invariantly as "1234.50".
						numeric = decimal.Parse(textBox1.Text, NumberStyles.Number);
						 numericString = numeric.ToString(NumberFormatInfo.InvariantInfo);
					}
					catch
					{
						// Empty or unparseable text lands here; the row is deleted and m_RetVal
						// becomes zero in the field's format, e.g. "0.00".
						numeric = 0;
						numericString = "";
					}
					if (numericString == "")
					{
						if (dataRow != null)
						{
							dataRow.Delete();
							m_CustomFieldDataID = 0;
						}
					}
					else
					{
						if (dataRow == null)
						{
							AddNewRow(ref dataRow, typeRow);
						}
						dataRow["Data"] = numericString;
					}
					m_RetVal = numeric.ToString("N" + typeRow["Length"].ToString());
					break;
				case (int)CustomFieldType.Date:
					if (dataRow == null)
					{
						AddNewRow(ref dataRow, typeRow);
					}
					// Stored in invariant format for parsing at load, while the caller gets the
					// local short date.
					dataRow["Data"] = dateTimePicker1.Value.ToString(DateTimeFormatInfo.InvariantInfo);
					m_RetVal = dateTimePicker1.Value.ToShortDateString();
					break;
				case (int)CustomFieldType.PickList:
					// Value 0 is the "not set" entry; it deletes the row and returns the
					// translated not-set label.
					Int64 picklist = (Int64)comboBox1.SelectedValue;
					if (picklist == 0)
					{
						if (dataRow != null)
						{
							dataRow.Delete();
							m_CustomFieldDataID = 0;
						}
						m_RetVal = Translation.GetNotSet(m_dataSetHolder);
					} 
					else 
					{
						if (dataRow == null)
						{
							AddNewRow(ref dataRow, typeRow);
						}
						dataRow["Custom Field Options ID"] = picklist;
						// The display name is looked up in the shared options table, not in the
						// combo box copy.
						m_RetVal = (String)m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(picklist)["Name"];
					}
					break;
				default:
					break;
			}
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Builds a data row tagged with the type's license and type IDs and links it to each owner
		/// whose ID is above 0. It adds the row to the table and then reads its ID, so the table
		/// must have given the row an ID by then. The ref parameter lets the caller go on to write
		/// Data into the new row.
		/// </summary>
		private void AddNewRow(ref DataRow CustomFieldDataRec, DataRow typeRec)
		{
			CustomFieldDataRec = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].NewRow();
			CustomFieldDataRec["Licenses ID"] = typeRec["Licenses ID"];
			CustomFieldDataRec["Custom Field Types ID"] = typeRec["ID"];
			if (m_OrderID > 0)
			{
				CustomFieldDataRec["Orders ID"] = m_OrderID;
			}
			if (m_CaseID > 0)
			{
				CustomFieldDataRec["Cases ID"] = m_CaseID;
			}
			if (m_AccountID > 0)
			{
				CustomFieldDataRec["Customers ID"] = m_AccountID;
			}
			if (m_PeopleID > 0)
			{
				CustomFieldDataRec["Customer Contacts ID"] = m_PeopleID;
			}
			if (m_OrderItemID > 0)
			{
				CustomFieldDataRec["Order Items ID"] = m_OrderItemID;
			}
			m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Add(CustomFieldDataRec);
			m_CustomFieldDataID = (Int64)CustomFieldDataRec["ID"];
		}


		/// <summary>
		/// Deletes the value for any field type and closes with OK without changing m_RetVal.
		/// </summary>
		private void button_Clear_Click(object sender, System.EventArgs e)
		{
			DataRow dataRow = m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows.Find(m_CustomFieldDataID);
			if (dataRow != null)
			{
				dataRow.Delete();
				m_CustomFieldDataID = 0;
			}
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (m_item)
			{
				return;
			} 
			else 
			{
				// The link label is only visible for URL fields, so other types ignore text
				// changes.
				if (linkLabel1.Visible)
				{
					linkLabel1.Text = textBox1.Text;
				}
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Empty link text opens nothing; otherwise the address opens in the application's own
			// browser window.
			if (linkLabel1.Text != null && linkLabel1.Text != "")
			{
				JaltelinWebBrowser webBrowser = new JaltelinWebBrowser(linkLabel1.Text);
				webBrowser.Show();
			}
		}

	}
}
