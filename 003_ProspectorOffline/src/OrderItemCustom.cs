/*
 * A Windows Forms dialog that lists the custom fields of one order item and lets the user edit
 * them. On load it translates the form, then builds rows in a local CustomFieldsDS table. It takes
 * the rows of "Custom Field Types" whose Data Type is 5 and whose license matches m_LicenseID.
 * Each row is filled from "Custom Field Data" for the order item m_ID and formatted by its field
 * type. The rows are shown through a view sorted by Sequence. The Edit button and a grid
 * double-click both open CustomFieldEdit for the current row and copy the value it returns into
 * that local row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;


namespace ProspectorOffline
{
    public class OrderItemCustom : Form
    {
        private Prospector.dataSetHolderType m_dataSetHolder;
        /// <summary>
        /// Order item key, matched against "Order Items ID" when loading data and passed on to
        /// CustomFieldEdit.
        /// </summary>
        long m_ID;
        /// <summary>
        /// License key that selects which field types appear and which Licenses row supplies the
        /// window caption.
        /// </summary>
        long m_LicenseID;
        private CustomFieldsDS customFieldsDS1;
        private DataView dataViewCustomFields;
        private DataGrid dataGridCustomFields;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private Button button1;
        private System.ComponentModel.Container components = null;

        public OrderItemCustom(long ID, long LicenseID, Prospector.dataSetHolderType dataSetHolder)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, because it adds to dataGridTableStyle1, which
            // InitializeComponent creates.
            InitializeCustomComponents();
            m_ID = ID;
            m_LicenseID = LicenseID;
            m_dataSetHolder = dataSetHolder;
        }

        /// <summary>
        /// Appends a read-only URL column after Name and Value; only field type 6 rows put text in
        /// its URL field.
        /// </summary>
        private void InitializeCustomComponents()
        {
            //add additional column style
            DataGridHyperLinkColumn dgStyle = new DataGridHyperLinkColumn();

            dgStyle.Alignment = HorizontalAlignment.Left;
            dgStyle.HeaderText = "URL";
            dgStyle.MappingName = "URL";
            dgStyle.NullText = "";
            dgStyle.Width = 75;
            dgStyle.ReadOnly = true;
            dataGridTableStyle1.GridColumnStyles.Add(dgStyle);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderItemCustom));
            this.customFieldsDS1 = new CustomFieldsDS();
            this.dataViewCustomFields = new System.Data.DataView();
            this.dataGridCustomFields = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).BeginInit();
            this.SuspendLayout();
            // 
            // customFieldsDS1
            // 
            this.customFieldsDS1.DataSetName = "CustomFieldsDS";
            this.customFieldsDS1.Locale = new System.Globalization.CultureInfo("en-US");
            this.customFieldsDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataViewCustomFields
            // 
            this.dataViewCustomFields.AllowDelete = false;
            this.dataViewCustomFields.AllowNew = false;
            this.dataViewCustomFields.Sort = "Sequence";
            this.dataViewCustomFields.Table = this.customFieldsDS1.CustomFields;
            // 
            // dataGridCustomFields
            // 
            this.dataGridCustomFields.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridCustomFields.DataMember = "";
            this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
            this.dataGridCustomFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridCustomFields.Location = new System.Drawing.Point(8, 40);
            this.dataGridCustomFields.Name = "dataGridCustomFields";
            this.dataGridCustomFields.Size = new System.Drawing.Size(792, 336);
            this.dataGridCustomFields.TabIndex = 20;
            this.dataGridCustomFields.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.dataGridCustomFields.DoubleClick += new System.EventHandler(this.dataGridCustomFields_DoubleClick);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.dataGridTableStyle1.DataGrid = this.dataGridCustomFields;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Blue;
            this.dataGridTableStyle1.MappingName = "CustomFields";
            this.dataGridTableStyle1.PreferredRowHeight = 25;
            this.dataGridTableStyle1.ReadOnly = true;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Name";
            this.dataGridTextBoxColumn1.MappingName = "Name";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.Width = 150;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Value";
            this.dataGridTextBoxColumn2.MappingName = "Data";
            this.dataGridTextBoxColumn2.NullText = "";
            this.dataGridTextBoxColumn2.Width = 500;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "Edit";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // OrderItemCustom
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(808, 382);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridCustomFields);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OrderItemCustom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom";
            this.Load += new System.EventHandler(this.OrderItemCustom_Load);
            ((System.ComponentModel.ISupportInitialize)(this.customFieldsDS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewCustomFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCustomFields)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitCustomName runs after TranslateForm, so the license's own caption is not overwritten
        /// if translation sets Text.
        /// </summary>
        private void OrderItemCustom_Load(object sender, System.EventArgs e)
        {
            Translation.TranslateForm(this, m_dataSetHolder);
            InitCustomFields();
            InitCustomName();
        }

        private void InitCustomName()
        {
            // Find looks up the row by the Licenses table's primary key; when the column is null
            // the caption stays as it was.
            DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(m_LicenseID);
            if (!dr.IsNull("CustomTabOpportunityProducts"))
            {
                this.Text = (string)dr["CustomTabOpportunityProducts"];
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            EditCustomField();
        }

        private void dataGridCustomFields_DoubleClick(object sender, System.EventArgs e)
        {
            EditCustomField();
        }

        private void EditCustomField()
        {
            // CurrentRowIndex is negative when no row is current, for example on an empty grid, so
            // nothing opens.
            int nRowIndex = dataGridCustomFields.CurrentRowIndex;
            if (nRowIndex < 0)
                return;

            CustomFieldsDS.CustomFieldsRow cr;
            // The grid is bound to the view sorted by Sequence, so the index is resolved through
            // the view rather than the table order.
            cr = (CustomFieldsDS.CustomFieldsRow)dataViewCustomFields[nRowIndex].Row;
            // Types 3 and 4 are never editable; InitCustomData treats 3 as a paragraph with no
            // stored data.
            if (cr.Field_Type == 3 || cr.Field_Type == 4)
                return;
            CustomFieldEdit newCustomFieldEdit = new CustomFieldEdit(cr.CustomFieldDataID, cr.CustomFieldTypeID, 0, 0, 0, 0, m_ID, m_dataSetHolder);
            newCustomFieldEdit.ShowDialog();
            if (newCustomFieldEdit.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The returned text is stored as shown, and URL fields also copy it into the URL
                // column.
                cr.Data = newCustomFieldEdit.m_RetVal;
                if (cr.Field_Type == 6)//url
                {
                    cr.URL = cr.Data;
                }
                cr.CustomFieldDataID = newCustomFieldEdit.m_CustomFieldDataID;
                // Marks the edited local row unchanged, so the local dataset keeps no pending
                // edits; the grid is then resized to fit the new text.
                cr.AcceptChanges();
                GlobalFunctions.AutoSizeGrid(ref this.dataGridCustomFields);
            }
        }

        private void InitCustomFields()
        {
            // Unbinds the grid while rows are added; it is rebound to the sorted view once loading
            // is done.
            this.dataGridCustomFields.DataSource=null;
            foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Deleted rows are skipped because reading their columns would throw; the
                    // casts expect int and long column types.
                    if ((int)dr["Data Type"] == 5 && ((long)dr["Licenses ID"] == m_LicenseID))
                    {
                        CustomFieldsDS.CustomFieldsRow cr;
                        cr = this.customFieldsDS1.CustomFields.NewCustomFieldsRow();
                        cr.CustomFieldTypeID = (long)dr["ID"];
                        // Defaults for a field with no stored data row; InitCustomData replaces
                        // them when it finds one.
                        cr.CustomFieldDataID = 0;
                        cr.Name = (string)dr["Name"];
                        cr.Data = "";
                        cr.Option = 0;
                        cr.Sequence = (int)dr["Sequence"];
                        cr.Field_Type = (int)dr["Field Type"];
                        cr.Length = (int)dr["Length"];
                        cr.NumLines = (int)dr["NumLines"];
                        cr.URL = "";
                        InitCustomData(cr);
                        this.customFieldsDS1.CustomFields.AddCustomFieldsRow(cr);
                    }
                }
            }
            // Commits the added rows so they count as unchanged.
            this.customFieldsDS1.AcceptChanges();
            this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
            GlobalFunctions.AutoSizeGrid(ref this.dataGridCustomFields);
            // Making the first row current lets Edit work at once without a click; an empty table
            // is left with no current row.
            if (this.customFieldsDS1.CustomFields.Count > 0)
            {
                this.dataGridCustomFields.CurrentRowIndex = 0;
            }
        }

        private void InitCustomData(CustomFieldsDS.CustomFieldsRow cr)
        {
            if (cr.Field_Type != 3 && cr.Field_Type != 4)
            {
                // Linear scan; the first non-deleted row with this order item and field type wins,
                // and break stops the search.
                foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        if (!dr.IsNull("Order Items ID"))
                        {
                            if ((long)dr["Order Items ID"] == m_ID)
                            {
                                if ((long)dr["Custom Field Types ID"] == cr.CustomFieldTypeID)
                                {
                                    cr.CustomFieldDataID = (long)dr["ID"];
                                    // A null option becomes 0 and null data becomes an empty
                                    // string, so the formatting below always gets non-null values.
                                    cr.Option = (dr.IsNull("Custom Field Options ID")) ? 0 : (long)dr["Custom Field Options ID"];
                                    cr.Data = (dr.IsNull("Data")) ? "" : (string)dr["Data"];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            switch (cr.Field_Type)
            {
                case 6://url
                    // Mirrors the data into URL so the hyperlink column shows it.
                    cr.URL = cr.Data;
                    break;
                case 3://paragraph
                    // Paragraph rows show no label in the Name column.
                    cr.Name = "";
                    break;
                case 1://pick list
                    {
                        // The stored option key is replaced by the option's name; when no option
                        // row matches, the translated "not set" text is shown.
                        DataRow tmpDR = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(cr.Option);
                        if (tmpDR != null)
                        {
                            cr.Data = (string)tmpDR["Name"];
                        }
                        else
                        {
                            cr.Data = Translation.GetNotSet(m_dataSetHolder);
                        }
                        break;
                    }
                case 2://currency
                    {
                        decimal currencyValue = 0;
                        if (cr.Data != "")
                        {
                            // Stored values use invariant format; for example "1234.5" with Length
                            // 2 becomes "N2" and displays as 1,234.50 under en-US settings, while
                            // empty data shows 0.00.
                            currencyValue = decimal.Parse(cr.Data, NumberFormatInfo.InvariantInfo);
                        }
                        cr.Data = currencyValue.ToString("N" + cr.Length.ToString());
                        break;
                    }
                case 5://date
                    {
                        if (cr.Data != "")
                        {
                            // Parsed with invariant format and redisplayed as a current-culture
                            // short date; empty data stays empty.
                            DateTime tmpDT = DateTime.Parse(cr.Data, DateTimeFormatInfo.InvariantInfo);
                            cr.Data = tmpDT.ToShortDateString();
                        }
                        break;
                    }
            }
        }
    }
}
