using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// Creates or edits one case: owner, account, location, contact, reason, case cycle, status,
	/// importance, start date, comments and resolution. The Cases row already exists when the
	/// form opens (a new case is added by the caller); Update writes it and sets m_CaseUpdate, so
	/// a caller can delete a new row that was never saved. Opened with a replaceOrderItemID, the
	/// saved case also records a won replacement order whose item replaces that purchased item.
	/// </summary>
	public class CaseDetails : System.Windows.Forms.Form
	{
		public enum CaseTabIndex { Details, Custom, Products, Interactions, Tasks, Calendar };

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageDetails;
		private System.Windows.Forms.TabPage tabPageInteractions;
		private System.Windows.Forms.TabPage tabPageTasks;
		private System.Windows.Forms.TabPage tabPageCalendar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_User;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Account;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_Location;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox_Contact;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox_Reason;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_CycleType;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_CycleStep;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox_Status;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox_Importance;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Start;
		private System.Windows.Forms.CheckBox checkBox_CustomerView;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_Comments;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_Resolution;
		private System.Windows.Forms.Label label_Replaces;
		private System.Windows.Forms.TextBox textBox_SerialNumber;
		private System.Windows.Forms.DataGrid dataGridInteractions;
		private System.Windows.Forms.DataGrid dataGridTasks;
		private System.Windows.Forms.DataGrid dataGridCalendar;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// True once Update has written the case.
		/// </summary>
		public bool m_CaseUpdate;

		private Prospector.dataSetHolderType m_dataSetHolder;
		private bool m_isNew;
		private long m_CaseID;
		private int m_defaultTabIndex;
		private long m_defaultID;
		private long m_ReplaceOrderItemID;
		private DataRow m_CaseRow;
		private long m_LicenseID;
		private bool m_init;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CaseDetails(bool isNew, long CaseID, Prospector.dataSetHolderType dataSetHolder)
			: this(isNew, CaseID, dataSetHolder, 0, 0, 0)
		{
		}

		/// <summary>
		/// defaultTabIndex follows CaseTabIndex (the numbering of the opportunity page); the
		/// interaction, task or appointment with defaultID is selected on its tab.
		/// </summary>
		public CaseDetails(bool isNew, long CaseID, Prospector.dataSetHolderType dataSetHolder, int defaultTabIndex, long defaultID, long replaceOrderItemID)
		{
			m_init = true;
			InitializeComponent();

			m_isNew = isNew;
			m_CaseID = CaseID;
			m_dataSetHolder = dataSetHolder;
			m_defaultTabIndex = defaultTabIndex;
			m_defaultID = defaultID;
			m_ReplaceOrderItemID = replaceOrderItemID;
			m_CaseUpdate = false;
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


		}
		#endregion

		private void CaseDetails_Load(object sender, System.EventArgs e)
		{
			m_init = true;
			Translation.TranslateForm(this, m_dataSetHolder);

			m_CaseRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(m_CaseID);
			if (m_CaseRow == null)
			{
				button1.Enabled = false;
				m_init = false;
				return;
			}
			m_LicenseID = (long)m_CaseRow["Licenses ID"];
			this.Text = Translation.Translate(m_isNew ? "New Case" : "Case", m_dataSetHolder) + " " + m_CaseID.ToString();

			FillCombo(comboBox_User, "Master Users", "User Name", "[Licenses ID] = " + m_LicenseID.ToString(), false);
			comboBox_User.SelectedValue = (long)m_CaseRow["Users ID"];
			FillCombo(comboBox_Account, "Customers", "Name", "[Licenses ID] = " + m_LicenseID.ToString(), true);
			comboBox_Account.SelectedValue = GetID(m_CaseRow, "Customers ID");
			FillAccountCombos();
			comboBox_Location.SelectedValue = GetID(m_CaseRow, "Customer Locations ID");
			comboBox_Contact.SelectedValue = GetID(m_CaseRow, "Customer Contacts ID");
			FillCombo(comboBox_Reason, "Case Reasons", "Name", "", true);
			comboBox_Reason.SelectedValue = GetID(m_CaseRow, "Case Reasons ID");
			FillCombo(comboBox_CycleType, "Case Cycle Types", "Name", "", true);
			comboBox_CycleType.SelectedValue = GetID(m_CaseRow, "Case Cycle Types ID");
			FillCycleSteps();
			comboBox_CycleStep.SelectedValue = GetID(m_CaseRow, "Case Cycle Items ID");

			comboBox_Status.SelectedIndex = (int)m_CaseRow["Status"];
			int importance = (int)m_CaseRow["Importance"];
			comboBox_Importance.SelectedIndex = Math.Max(0, Math.Min(importance, comboBox_Importance.Items.Count) - 1);
			dateTimePicker_Start.Value = (DateTime)m_CaseRow["Start Date"];
			checkBox_CustomerView.Checked = m_CaseRow.IsNull("Customer View") ? false : (bool)m_CaseRow["Customer View"];
			textBox_Comments.Text = m_CaseRow.IsNull("Comments") ? "" : (string)m_CaseRow["Comments"];
			textBox_Resolution.Text = m_CaseRow.IsNull("Resolution") ? "" : (string)m_CaseRow["Resolution"];

			// A replacement starts from the purchased item; its new serial number is asked for.
			DataRow ReplacedItem = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(m_ReplaceOrderItemID);
			if (m_ReplaceOrderItemID != 0 && ReplacedItem != null)
			{
				label_Replaces.Visible = true;
				textBox_SerialNumber.Visible = true;
				DataRow ProductRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)ReplacedItem["Products ID"]);
				string serial = ReplacedItem.IsNull("Serial Number") ? "" : (string)ReplacedItem["Serial Number"];
				if (textBox_Comments.Text == "" && ProductRow != null)
					textBox_Comments.Text = Translation.Translate("Replaces", m_dataSetHolder) + " " + (string)ProductRow["SKU"] + (serial == "" ? "" : " (" + serial + ")");
			}

			// Only a listed owner can change an existing case.
			if (!m_isNew && m_ReplaceOrderItemID == 0 && !GlobalFunctions.UserInList(ref m_dataSetHolder, (long)m_CaseRow["Users ID"]))
				button1.Enabled = false;

			FillActivities(dataGridInteractions, "Prospect Conversations", new string[] { "Conversation Date", "Conversation" }, m_defaultTabIndex == (int)CaseTabIndex.Interactions);
			FillActivities(dataGridTasks, "Tasks", new string[] { "Date", "Description", "Completed" }, m_defaultTabIndex == (int)CaseTabIndex.Tasks);
			FillActivities(dataGridCalendar, "Calendar", new string[] { "Start Time", "Subject", "Location" }, m_defaultTabIndex == (int)CaseTabIndex.Calendar);
			switch (m_defaultTabIndex)
			{
				case (int)CaseTabIndex.Interactions:
					tabControl1.SelectedTab = tabPageInteractions;
					break;
				case (int)CaseTabIndex.Tasks:
					tabControl1.SelectedTab = tabPageTasks;
					break;
				case (int)CaseTabIndex.Calendar:
					tabControl1.SelectedTab = tabPageCalendar;
					break;
			}
			m_init = false;
		}

		private static long GetID(DataRow dr, string column)
		{
			return dr.IsNull(column) ? 0 : (long)dr[column];
		}

		/// <summary>
		/// Binds combo to the live rows of table that pass filter, sorted by the display column,
		/// with a "not set" entry of ID 0 first when notSet is true.
		/// </summary>
		private void FillCombo(ComboBox combo, string table, string display, string filter, bool notSet)
		{
			DataTable dt = new DataTable("Combo");
			dt.Columns.Add("ID", typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));
			if (notSet)
			{
				DataRow first = dt.NewRow();
				first["ID"] = 0L;
				first["Name"] = Translation.GetNotSet(m_dataSetHolder);
				dt.Rows.Add(first);
			}
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables[table].Copy());
			dv.RowFilter = filter;
			dv.Sort = "[" + display + "]";
			for (int i = 0; i < dv.Count; i++)
			{
				DataRow newRow = dt.NewRow();
				newRow["ID"] = dv[i].Row["ID"];
				newRow["Name"] = dv[i].Row[display].ToString();
				dt.Rows.Add(newRow);
			}
			combo.DataSource = dt;
			combo.DisplayMember = "Name";
			combo.ValueMember = "ID";
		}

		private long SelectedID(ComboBox combo)
		{
			return (combo.SelectedValue == null) ? 0 : (long)combo.SelectedValue;
		}

		/// <summary>
		/// Locations and contacts of the account chosen in comboBox_Account.
		/// </summary>
		private void FillAccountCombos()
		{
			long AccountID = SelectedID(comboBox_Account);
			FillCombo(comboBox_Location, "Customer Locations", "Name", "[Customers ID] = " + AccountID.ToString(), true);

			DataTable dt = new DataTable("Contacts");
			dt.Columns.Add("ID", typeof(System.Int64));
			dt.Columns.Add("Name", typeof(System.String));
			DataRow first = dt.NewRow();
			first["ID"] = 0L;
			first["Name"] = Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(first);
			foreach (DataRow cc in m_dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows)
			{
				if (cc.RowState == DataRowState.Deleted || cc.IsNull("Customers ID") || (long)cc["Customers ID"] != AccountID)
					continue;
				if (!GlobalFunctions.ContactAvailable(cc, m_dataSetHolder))
					continue;
				DataRow p = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find((long)cc["People ID"]);
				if (p == null)
					continue;
				DataRow newRow = dt.NewRow();
				newRow["ID"] = p["ID"];
				newRow["Name"] = ((p.IsNull("First Name") ? "" : (string)p["First Name"]) + " " + (p.IsNull("Last Name") ? "" : (string)p["Last Name"])).Trim();
				dt.Rows.Add(newRow);
			}
			DataView dv = new DataView(dt);
			dv.Sort = "Name";
			comboBox_Contact.DataSource = dv;
			comboBox_Contact.DisplayMember = "Name";
			comboBox_Contact.ValueMember = "ID";
			comboBox_Contact.SelectedValue = 0L;
		}

		private void FillCycleSteps()
		{
			long TypeID = SelectedID(comboBox_CycleType);
			FillCombo(comboBox_CycleStep, "Case Cycle Items", "Name", "[Case Cycle Types ID] = " + TypeID.ToString(), true);
		}

		private void comboBox_Account_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			FillAccountCombos();
		}

		private void comboBox_CycleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init) return;
			FillCycleSteps();
		}

		/// <summary>
		/// Lists the case's rows of an activity table in grid (read-only) and, when select is
		/// true, moves the grid to the row with m_defaultID.
		/// </summary>
		private void FillActivities(DataGrid grid, string table, string[] columns, bool select)
		{
			DataTable dt = new DataTable(table);
			dt.Columns.Add("ID", typeof(System.Int64));
			foreach (string column in columns)
				dt.Columns.Add(column, m_dataSetHolder.dataSetProspector.Tables[table].Columns[column].DataType);
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables[table].Rows)
			{
				if (dr.RowState == DataRowState.Deleted || GetID(dr, "Cases ID") != m_CaseID)
					continue;
				DataRow newRow = dt.NewRow();
				newRow["ID"] = dr["ID"];
				foreach (string column in columns)
					newRow[column] = dr[column];
				dt.Rows.Add(newRow);
			}
			grid.DataSource = dt;
			if (select)
			{
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					if ((long)dt.Rows[i]["ID"] == m_defaultID)
					{
						grid.CurrentRowIndex = i;
						break;
					}
				}
			}
		}

		private static void SetID(DataRow dr, string column, long ID)
		{
			if (ID == 0)
				dr[column] = DBNull.Value;
			else
				dr[column] = ID;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (m_CaseRow == null)
				return;

			m_CaseRow["Users ID"] = SelectedID(comboBox_User);
			SetID(m_CaseRow, "Customers ID", SelectedID(comboBox_Account));
			SetID(m_CaseRow, "Customer Locations ID", SelectedID(comboBox_Location));
			SetID(m_CaseRow, "Customer Contacts ID", SelectedID(comboBox_Contact));
			SetID(m_CaseRow, "Case Reasons ID", SelectedID(comboBox_Reason));
			SetID(m_CaseRow, "Case Cycle Types ID", SelectedID(comboBox_CycleType));
			SetID(m_CaseRow, "Case Cycle Items ID", SelectedID(comboBox_CycleStep));
			// The status index is the CaseStatus value; a change of status is dated.
			if ((int)m_CaseRow["Status"] != comboBox_Status.SelectedIndex)
			{
				m_CaseRow["Status"] = comboBox_Status.SelectedIndex;
				m_CaseRow["Last Status Change"] = DateTime.Now;
			}
			m_CaseRow["Importance"] = comboBox_Importance.SelectedIndex + 1;
			m_CaseRow["Start Date"] = dateTimePicker_Start.Value;
			m_CaseRow["Customer View"] = checkBox_CustomerView.Checked;
			m_CaseRow["Comments"] = textBox_Comments.Text;
			m_CaseRow["Resolution"] = textBox_Resolution.Text;

			if (m_ReplaceOrderItemID != 0 && m_CaseRow.IsNull("Orders ID"))
				AddReplacement();

			m_CaseUpdate = true;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Records the replacement as a won order of the case holding one item: a copy of the
		/// replaced item with the new serial number and "Replacement Parent ID" pointing at it.
		/// </summary>
		private void AddReplacement()
		{
			DataTable ItemTable = m_dataSetHolder.dataSetProspector.Tables["Order Items"];
			DataRow OldItem = ItemTable.Rows.Find(m_ReplaceOrderItemID);
			if (OldItem == null)
				return;
			DataRow OldOrder = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find((long)OldItem["Orders ID"]);
			DateTime now = DateTime.Now;

			DataRow Order = m_dataSetHolder.dataSetProspector.Tables["Orders"].NewRow();
			Order["Users ID"] = m_CaseRow["Users ID"];
			Order["Licenses ID"] = m_LicenseID;
			Order["Customers ID"] = m_CaseRow["Customers ID"];
			Order["Customer Contacts ID"] = m_CaseRow["Customer Contacts ID"];
			Order["Customer Locations ID"] = m_CaseRow.IsNull("Customer Locations ID") && OldOrder != null ? OldOrder["Customer Locations ID"] : m_CaseRow["Customer Locations ID"];
			Order["Cases ID"] = m_CaseID;
			Order["Start Date"] = now.Date;
			Order["Contract Date"] = now.Date;
			Order["Last Status Change"] = now.Date;
			Order["Open"] = false;
			Order["Won"] = true;
			Order["Active"] = true;
			Order["Deleted"] = false;
			Order["Importance"] = m_CaseRow["Importance"];
			m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Add(Order);

			DataRow Item = ItemTable.NewRow();
			foreach (DataColumn column in ItemTable.Columns)
			{
				if (column.ColumnName != "ID" && !column.ReadOnly)
					Item[column] = OldItem[column];
			}
			Item["Orders ID"] = Order["ID"];
			Item["Replacement Parent ID"] = m_ReplaceOrderItemID;
			Item["Serial Number"] = textBox_SerialNumber.Text.Trim();
			Item["Production Date"] = now;
			Item["Ship Date"] = now;
			Item["Accounting Status"] = 0;
			ItemTable.Rows.Add(Item);

			m_CaseRow["Orders ID"] = Order["ID"];
		}
	}
}
