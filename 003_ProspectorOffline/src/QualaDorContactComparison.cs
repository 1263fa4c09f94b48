/*
 * Shows a stored contact's values next to the values in an incoming update record, one field per
 * grid row, and lets the user edit the new values before accepting. GetComparisonTable finds the
 * stored Customer Contacts, People, Customers and Locations rows for a person ID and builds a
 * three-column string table of field, old value and new value. The form's Load handler copies that
 * table into the grid and highlights differences. The static ContactChanged uses the same table
 * only to report whether anything differs. On OK, CaptureChanges writes the edited values back
 * into the same update DataRow the caller passed in, converting the Mailing Address label back to
 * its integer code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ProspectorOffline
{
    /// <summary>
    /// Each instance previews one update record; the constructor's index and count appear in the
    /// title bar as a position counter.
    /// </summary>
    public class QualaDorContactComparison : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// The grid column Names are used as string keys in the Load handler, CaptureChanges and
        /// the click handler, so renaming a column here breaks those lookups at run time.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn OldValueCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewValueCol;
        /// <summary>
        /// Every button shows the same "Copy Old Value" caption because UseColumnTextForButtonValue
        /// is set; clicks are handled in dataGridView1_CellContentClick.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn ButtonCol;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Invisible copy of the field label that CaptureChanges reads as the column name in the
        /// update record, instead of reading the visible FieldCol.
        /// </summary>
        private DataGridViewTextBoxColumn HiddenField;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// NewValueCol is the only column not marked ReadOnly, so users can only type into new
        /// values; this method also wires the Load, OK-click and cell-click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaDorContactComparison));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.FieldCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OldValueCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewValueCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ButtonCol = new System.Windows.Forms.DataGridViewButtonColumn();
            this.HiddenField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldCol,
            this.OldValueCol,
            this.NewValueCol,
            this.ButtonCol,
            this.HiddenField});
            this.dataGridView1.Location = new System.Drawing.Point(8, 80);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(608, 352);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(275, 440);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FieldCol
            // 
            this.FieldCol.HeaderText = "Field";
            this.FieldCol.Name = "FieldCol";
            this.FieldCol.ReadOnly = true;
            this.FieldCol.Width = 54;
            // 
            // OldValueCol
            // 
            this.OldValueCol.HeaderText = "Old Value";
            this.OldValueCol.Name = "OldValueCol";
            this.OldValueCol.ReadOnly = true;
            this.OldValueCol.Width = 77;
            // 
            // NewValueCol
            // 
            this.NewValueCol.HeaderText = "New Value";
            this.NewValueCol.Name = "NewValueCol";
            this.NewValueCol.Width = 82;
            // 
            // ButtonCol
            // 
            this.ButtonCol.HeaderText = "";
            this.ButtonCol.Name = "ButtonCol";
            this.ButtonCol.ReadOnly = true;
            this.ButtonCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ButtonCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ButtonCol.Text = "Copy Old Value";
            this.ButtonCol.UseColumnTextForButtonValue = true;
            this.ButtonCol.Width = 19;
            // 
            // HiddenField
            // 
            this.HiddenField.HeaderText = "HiddenField";
            this.HiddenField.Name = "HiddenField";
            this.HiddenField.Visible = false;
            this.HiddenField.Width = 88;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(582, 51);
            this.label2.TabIndex = 3;
            this.label2.Text = "You may edit values in the \'New Value\' column if you wish to modify the update.  " +
    "Click OK to store your edits.  Values that are different from your existing con" +
    "tact record are highlighted in red.";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowLayoutPanel1.BackgroundImage")));
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(608, 72);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // QualaDorContactComparison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 466);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QualaDorContactComparison";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Preview";
            this.Load += new System.EventHandler(this.QualaDorContactComparison_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Used both to translate labels and to find the stored contact's rows in
        /// dataSetProspector.
        /// </summary>
        Prospector.dataSetHolderType m_dataSetHolder;
        /// <summary>
        /// The caller's update record; CaptureChanges changes it in place, so the caller sees the
        /// edits once the dialog has closed with OK.
        /// </summary>
        DataRow m_updateRec;
        /// <summary>
        /// Zero means there is no stored contact, so every old value is shown blank.
        /// </summary>
        long m_PeopleID;
        /// <summary>
        /// Used for edits
        /// </summary>
        /// <param name="updateRec"></param>
        /// <param name="PeopleID"></param>
        /// <param name="dataSetHolder"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public QualaDorContactComparison(DataRow updateRec, long PeopleID, Prospector.dataSetHolderType dataSetHolder,int index, int count)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_dataSetHolder = dataSetHolder;
            m_updateRec = updateRec;
            m_PeopleID = PeopleID;

            // The suffix is appended after translation so the counter is not passed to Translate;
            // for index 3 and count 10 the title ends in " (3 of 10)".
            this.Text = Translation.Translate(this.Text, m_dataSetHolder) + " (" + index.ToString() + " of " + count.ToString() + ")";
        }

        private void QualaDorContactComparison_Load(object sender, EventArgs e)
        {
            // The form is translated before the rows are filled, so the grid contents themselves
            // are not passed through TranslateForm here.
            Translation.TranslateForm(this, m_dataSetHolder);
            DataTable comparisonTable = GetComparisonTable(m_PeopleID, m_updateRec, m_dataSetHolder);

            int rowIndex;
            DataGridViewRow row;
            foreach (DataRow comparisonRow in comparisonTable.Rows)
            {
                // Rows.Add() appends an empty row and returns its index, which is then used to
                // reach its cells by column name.
                rowIndex = dataGridView1.Rows.Add();
                row = dataGridView1.Rows[rowIndex];
                row.Cells["FieldCol"].Value = comparisonRow["FieldCol"];
                row.Cells["HiddenField"].Value = comparisonRow["FieldCol"];
                row.Cells["OldValueCol"].Value = comparisonRow["OldValueCol"];
                row.Cells["NewValueCol"].Value = comparisonRow["NewValueCol"];

                // Compared as strings; a DBNull value prints as "", so a blank old value and a
                // null new value count as equal, while "Smith" against "Smyth" turns the new cell
                // red.
                if (row.Cells["OldValueCol"].Value.ToString() != row.Cells["NewValueCol"].Value.ToString())
                {
                    row.Cells["NewValueCol"].Style.BackColor = System.Drawing.Color.Red;
                }

                // The mailing address must stay one of the translated Business/Home/Other labels,
                // because CaptureChanges maps any other text to -1.
                if (comparisonRow["FieldCol"].ToString() == "Mailing Address")
                {
                    row.ReadOnly = true;
                }
            }

            // Clears the selection the grid makes by default, so the first cell is not shown as
            // selected when the dialog opens.
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Returns true at the first field whose old and new strings differ. It returns false when
        /// every field matches, and also when the lookups fail and the table comes back empty.
        /// </summary>
        internal static bool ContactChanged(long PeopleID, DataRow updateRec, Prospector.dataSetHolderType dataSetHolder)
        {
            DataTable comparisonTable = GetComparisonTable(PeopleID, updateRec, dataSetHolder);
            foreach (DataRow comparisonRow in comparisonTable.Rows)
            {
                if (comparisonRow["OldValueCol"].ToString() != comparisonRow["NewValueCol"].ToString())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty table, with columns but no rows, when any of the contact, person,
        /// customer or business address lookups fails. A missing home or other address is allowed:
        /// those fields are still listed with blank old values.
        /// </summary>
        private static DataTable GetComparisonTable(long PeopleID, DataRow updateRec, Prospector.dataSetHolderType dataSetHolder)
        {
            DataTable comparisonTable = new DataTable();
            comparisonTable.Columns.Add(new DataColumn("FieldCol", typeof(string)));
            comparisonTable.Columns.Add(new DataColumn("OldValueCol", typeof(string)));
            comparisonTable.Columns.Add(new DataColumn("NewValueCol", typeof(string)));

            DataRow CCrow, PeopleRow, CustomerRow, CompanyAddressRow, HomeAddressRow, OtherAddressRow;
            // With no person ID every source row is null, so each Add* helper fills OldValueCol
            // with "".
            if (PeopleID == 0)
            {
                CCrow = null;
                PeopleRow = null;
                CustomerRow = null;
                CompanyAddressRow = null;
                HomeAddressRow = null;
                OtherAddressRow = null;
            }
            else
            {
                CCrow = dataSetHolder.dataSetProspector.Tables["Customer Contacts"].Rows.Find(PeopleID);
                if (CCrow == null)
                   return comparisonTable;
                PeopleRow = dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(PeopleID);
                if (PeopleRow == null)
                    return comparisonTable;
                // The customer is reached through the contact's "Customers ID" value, not through
                // the person ID.
                CustomerRow = dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find(CCrow["Customers ID"]);
                if (CustomerRow == null)
                    return comparisonTable;

                CompanyAddressRow = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(PeopleRow["Business Address"]);
                if (CompanyAddressRow == null)
                    return comparisonTable;
                // Home and Other addresses are optional, so a null link leaves the row null
                // instead of ending the comparison.
                if (!PeopleRow.IsNull("Home Address"))
                    HomeAddressRow = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(PeopleRow["Home Address"]);
                else
                    HomeAddressRow = null;
                if (!PeopleRow.IsNull("Other Address"))
                    OtherAddressRow = dataSetHolder.dataSetProspector.Tables["Locations"].Rows.Find(PeopleRow["Other Address"]);
                else
                    OtherAddressRow = null;
            }
            // The order of these calls sets the order of rows in the grid. Passing "" for the
            // update and stored names makes both default to the field label.
            AddComparisonRow("First Name","","", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Middle Name", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Last Name","","", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            // Inserts the Account row between the name fields and WebPage; WebPage is then read
            // from the customer row rather than the person row.
            AddCompanyRow(CustomerRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("WebPage", "", "",CustomerRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Email", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Email2", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Email3", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Title", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business Fax", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Prefix", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Suffix", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("IM Address", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);

            // Address fields are prefixed in the update record but not in Locations, e.g. update
            // column "Business City" is compared with the stored "City".
            AddComparisonRow("Business Street", "Business Street","Street" ,CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business Street2", "Business Street2", "Street2", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business Street3", "Business Street3", "Street3", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business City", "Business City", "City", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business State/Province", "Business State/Province", "State/Province", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business ZIP/Postal Code", "Business ZIP/Postal Code", "ZIP/Postal Code", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business Country/Region", "Business Country/Region", "Country/Region", CompanyAddressRow, updateRec, comparisonTable, dataSetHolder);

            AddComparisonRow("Mobile Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Assistant Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Business2 Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Callback Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Car Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Company Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home2 Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home Fax", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("ISDN Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other Fax", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Pager Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Primary Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Radio Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Telex Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("TTY/TDD Telephone", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Department", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Office", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Profession", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Manager Name", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Assistant Name", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Nickname", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Spouse Name", "", "", PeopleRow, updateRec, comparisonTable, dataSetHolder);

            AddComparisonRow("Home Street", "Home Street", "Street", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home Street2", "Home Street2", "Street2", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home Street3", "Home Street3", "Street3", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home City", "Home City", "City", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home State/Province", "Home State/Province", "State/Province", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home ZIP/Postal Code", "Home ZIP/Postal Code", "ZIP/Postal Code", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Home Country/Region", "Home Country/Region", "Country/Region", HomeAddressRow, updateRec, comparisonTable, dataSetHolder);

            AddComparisonRow("Other Street", "Other Street", "Street", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other Street2", "Other Street2", "Street2", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other Street3", "Other Street3", "Street3", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other City", "Other City", "City", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other State/Province", "Other State/Province", "State/Province",OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other ZIP/Postal Code", "Other ZIP/Postal Code", "ZIP/Postal Code", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);
            AddComparisonRow("Other Country/Region", "Other Country/Region", "Country/Region", OtherAddressRow, updateRec, comparisonTable, dataSetHolder);

            // Mailing Address is added last and is read from the person row, which holds address
            // IDs rather than text.
            AddMailingAddressRow(PeopleRow, updateRec, comparisonTable, dataSetHolder);
            return comparisonTable;
        }

        /// <summary>
        /// Skipped when the update record has no Mailing Address column. The stored value is a
        /// location ID, and it is matched in turn against the person's Business, Home and Other
        /// address IDs; the first match gives the label.
        /// </summary>
        private static void AddMailingAddressRow(DataRow dr, DataRow updateRec, DataTable dt, Prospector.dataSetHolderType dataSetHolder)
        {
            if (updateRec.Table.Columns["Mailing Address"] == null)
                return;

            DataRow newRow = dt.NewRow();
            newRow["FieldCol"] = "Mailing Address";
            // If no stored address ID matches, OldValueCol is left unassigned (DBNull), which the
            // grid then shows as blank.
            if (dr == null)
                newRow["OldValueCol"] = "";
            else if (dr.IsNull("Mailing Address"))
                newRow["OldValueCol"] = "";
            else if (!dr.IsNull("Business Address") && (long)dr["Mailing Address"] == (long)dr["Business Address"])
                newRow["OldValueCol"] = Translation.Translate("Business", dataSetHolder);
            else if (!dr.IsNull("Home Address") && (long)dr["Mailing Address"] == (long)dr["Home Address"])
                newRow["OldValueCol"] = Translation.Translate("Home", dataSetHolder);
            else if (!dr.IsNull("Other Address") && (long)dr["Mailing Address"] == (long)dr["Other Address"])
                newRow["OldValueCol"] = Translation.Translate("Other", dataSetHolder);

            // The update record holds a code: -1 for none, 0 Business, 1 Home, 2 Other. Any other
            // value leaves NewValueCol unassigned. For example, a stored Mailing Address of 42
            // with Home Address 42 shows old "Home", and code 0 shows new "Business", so the row
            // turns red.
            switch ((int)updateRec["Mailing Address"])
            {
                case -1:
                    newRow["NewValueCol"] = "";
                    break;
                case 0:
                    newRow["NewValueCol"] = Translation.Translate("Business", dataSetHolder);
                    break;
                case 1:
                    newRow["NewValueCol"] = Translation.Translate("Home", dataSetHolder);
                    break;
                case 2:
                    newRow["NewValueCol"] = Translation.Translate("Other", dataSetHolder);
                    break;
            }

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Skipped when the update record has no Company column. The row is labelled "Account", and
        /// CaptureChanges maps that label back to "Company".
        /// </summary>
        private static void AddCompanyRow(DataRow dr, DataRow updateRec, DataTable dt, Prospector.dataSetHolderType dataSetHolder)
        {
            if (updateRec.Table.Columns["Company"] == null)
                return;
            string CompanyName = (string)updateRec["Company"];
            // A blank or all-space company falls back to the update's first and last name, e.g.
            // "Ann" and "Lee" give "Ann Lee"; the casts expect non-null string values in those
            // columns.
            if (CompanyName.Trim() == "") CompanyName = (string)updateRec["First Name"] + " " + (string)updateRec["Last Name"];

            DataRow newRow = dt.NewRow();
            newRow["FieldCol"] = "Account";
            if (dr == null)
                newRow["OldValueCol"] = "";
            else
                newRow["OldValueCol"] = dr.IsNull("Name") ? "" : dr["Name"];

            newRow["NewValueCol"] = CompanyName;

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// FieldName is the grid label, UpdateName the column in the update record and DBName the
        /// column in the stored row. A field the update record lacks is not listed at all, so the
        /// grid shows only fields the update carries.
        /// </summary>
        private static void AddComparisonRow(string FieldName,string UpdateName, string DBName,DataRow dr, DataRow updateRec, DataTable dt, Prospector.dataSetHolderType dataSetHolder)
        {
            if (UpdateName == "")
                UpdateName = FieldName;
            if (DBName == "")
                DBName = FieldName;
            if (updateRec.Table.Columns[UpdateName] == null)
                return; 

            DataRow newRow = dt.NewRow();
            newRow["FieldCol"] = FieldName;
            if (dr == null)
                newRow["OldValueCol"] = "";
            else
                newRow["OldValueCol"] = dr.IsNull(DBName) ? "" : dr[DBName];
            // The new value is copied as it is from the update record, while a null stored row or
            // DBNull stored value becomes "".
            newRow["NewValueCol"] = updateRec[UpdateName];

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Changes are captured before DialogResult is set and the form closes, so the update
        /// record already holds the edits when the caller reads it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CaptureChanges();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Walks every grid row and writes a value into the update record only when its string form
        /// differs from the cell, so unchanged fields are not reassigned. A blank Company that was
        /// shown with the name fallback is stored as that fallback name.
        /// </summary>
        private void CaptureChanges()
        {
            string fieldName;
            string newValue;

            //Now capture the user edits and store them in the updateRec
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                fieldName = row.Cells["HiddenField"].Value.ToString();
                // Reverses the "Account" label given by AddCompanyRow so the value goes to the
                // update's Company column.
                if (fieldName == "Account")
                    fieldName = "Company";

                newValue = row.Cells["NewValueCol"].Value.ToString();
                if (fieldName == "Mailing Address")
                {
                    // Turns the translated label back into its code, using the same labels
                    // AddMailingAddressRow produced; blank or unmatched text becomes -1.
                    int mailingAddress = -1;
                    if (newValue == Translation.Translate("Business", m_dataSetHolder))
                        mailingAddress = 0;
                    else if (newValue == Translation.Translate("Home", m_dataSetHolder))
                        mailingAddress = 1;
                    else if (newValue == Translation.Translate("Other", m_dataSetHolder))
                        mailingAddress = 2;

                    if ((int)m_updateRec[fieldName] != mailingAddress)
                        m_updateRec[fieldName] = mailingAddress;
                    // Skips the generic string write below, since this column holds an integer
                    // code.
                    continue;
                }

                if (m_updateRec[fieldName].ToString() != newValue)
                    m_updateRec[fieldName] = newValue;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header cell reports -1 for the row or column and is ignored.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            if (dataGridView1.Columns[e.ColumnIndex].Name == ButtonCol.Name)
            {
                // Copies the old value into the editable cell. Copying the old cell's background
                // clears the red highlight, because only new-value cells are ever given a color.
                dataGridView1.Rows[e.RowIndex].Cells["NewValueCol"].Value = dataGridView1.Rows[e.RowIndex].Cells["OldValueCol"].Value;
                dataGridView1.Rows[e.RowIndex].Cells["NewValueCol"].Style.BackColor = dataGridView1.Rows[e.RowIndex].Cells["OldValueCol"].Style.BackColor;
            }
        }
    }
}
