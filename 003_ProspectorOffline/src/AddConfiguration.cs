/*
 * Lets the user filter product configurations by name, description, vendor, product line, product
 * type and product, then copies the items of the chosen configuration into an order as order
 * items. On load the four combo boxes are filled as a cascade: the vendor limits the product
 * lines, the line limits the types, and the type limits the products. Search results go into
 * addConfigurationDS1, which the grid shows through dataView1 sorted by Name. Adding creates one
 * order item per item of the selected configuration, then links parents in a second pass.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Searches product configurations and adds the items of one to an order.
	/// </summary>
	public class AddConfiguration : Form
	{
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label4;
		private Label label5;
		private Label label6;
		private Button button1;
		private Label label7;
		private DataGrid dataGrid1;
		private Button button2;
		private TextBox textBox_Name;
		private TextBox textBox_Description;
		private ComboBox comboBox_Vendor;
		private ComboBox comboBox_ProductLine;
		private ComboBox comboBox_ProductType;
		private ComboBox comboBox_Product;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared holder whose dataSetProspector tables are read throughout; only the Order Items
		/// table is written.
		/// </summary>
		private dataSetHolderType m_dataSetHolder;
		private Label label_Vendor;
		/// <summary>
		/// Order that receives the new items; its Contract Date and pricing context are looked up
		/// by this ID.
		/// </summary>
		private long m_OrderID;
		/// <summary>
		/// Written into Licenses ID of each new order item; the vendor default uses
		/// settings.LicenseID instead.
		/// </summary>
		private long m_LicenseID;
		/// <summary>
		/// Holds only the current search results and is cleared on each search.
		/// </summary>
		private AddConfigurationDS addConfigurationDS1;
		private DataView dataView1;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn dataGridTextBoxColumn1;
		private DataGridTextBoxColumn dataGridTextBoxColumn2;
		/// <summary>
		/// True from construction until Load has filled every combo box; while set, the cascade
		/// handlers return early so each list is built exactly once, in order.
		/// </summary>
		private bool m_init;

		public AddConfiguration(dataSetHolderType dataSetHolder, long OrderID, long LicenseID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_OrderID = OrderID;
			m_LicenseID = LicenseID;
			m_dataSetHolder = dataSetHolder;

			this.BackColor = ProspectorCommon.GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackOrder, SystemColors.Control);

			// Set after InitializeComponent so selection events raised by data binding during Load
			// are ignored.
			m_init = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddConfiguration));
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBox_Product = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_ProductType = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_ProductLine = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox_Vendor = new System.Windows.Forms.ComboBox();
			this.label_Vendor = new System.Windows.Forms.Label();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataView1 = new System.Data.DataView();
			this.addConfigurationDS1 = new AddConfigurationDS();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button2 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addConfigurationDS1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Gainsboro;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.comboBox_Product);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.comboBox_ProductType);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBox_ProductLine);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.comboBox_Vendor);
			this.panel1.Controls.Add(this.label_Vendor);
			this.panel1.Controls.Add(this.textBox_Description);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBox_Name);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(16, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 168);
			this.panel1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Location = new System.Drawing.Point(328, 130);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 12;
			this.button1.Text = "Search";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboBox_Product
			// 
			this.comboBox_Product.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Product.Location = new System.Drawing.Point(112, 130);
			this.comboBox_Product.Name = "comboBox_Product";
			this.comboBox_Product.Size = new System.Drawing.Size(192, 21);
			this.comboBox_Product.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(8, 130);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 10;
			this.label6.Text = "Product";
			// 
			// comboBox_ProductType
			// 
			this.comboBox_ProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ProductType.Location = new System.Drawing.Point(112, 106);
			this.comboBox_ProductType.Name = "comboBox_ProductType";
			this.comboBox_ProductType.Size = new System.Drawing.Size(192, 21);
			this.comboBox_ProductType.TabIndex = 9;
			this.comboBox_ProductType.SelectedIndexChanged += new System.EventHandler(this.comboBox_ProductType_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(8, 106);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 8;
			this.label5.Text = "Product Type";
			// 
			// comboBox_ProductLine
			// 
			this.comboBox_ProductLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ProductLine.Location = new System.Drawing.Point(112, 82);
			this.comboBox_ProductLine.Name = "comboBox_ProductLine";
			this.comboBox_ProductLine.Size = new System.Drawing.Size(192, 21);
			this.comboBox_ProductLine.TabIndex = 7;
			this.comboBox_ProductLine.SelectedIndexChanged += new System.EventHandler(this.comboBox_ProductLine_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(8, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Product Line";
			// 
			// comboBox_Vendor
			// 
			this.comboBox_Vendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Vendor.Location = new System.Drawing.Point(112, 58);
			this.comboBox_Vendor.Name = "comboBox_Vendor";
			this.comboBox_Vendor.Size = new System.Drawing.Size(192, 21);
			this.comboBox_Vendor.TabIndex = 5;
			this.comboBox_Vendor.SelectedIndexChanged += new System.EventHandler(this.comboBox_Vendor_SelectedIndexChanged);
			// 
			// label_Vendor
			// 
			this.label_Vendor.BackColor = System.Drawing.Color.Transparent;
			this.label_Vendor.Location = new System.Drawing.Point(8, 58);
			this.label_Vendor.Name = "label_Vendor";
			this.label_Vendor.Size = new System.Drawing.Size(100, 23);
			this.label_Vendor.TabIndex = 4;
			this.label_Vendor.Text = "Vendor";
			// 
			// textBox_Description
			// 
			this.textBox_Description.Location = new System.Drawing.Point(112, 34);
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.Size = new System.Drawing.Size(192, 21);
			this.textBox_Description.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Description";
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(112, 10);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(192, 21);
			this.textBox_Name.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(16, 192);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 1;
			this.label7.Text = "Search Results";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dataView1;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 216);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(432, 208);
			this.dataGrid1.TabIndex = 13;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
			// 
			// dataView1
			// 
			this.dataView1.AllowDelete = false;
			this.dataView1.AllowNew = false;
			this.dataView1.Sort = "Name";
			this.dataView1.Table = this.addConfigurationDS1.AddConfiguration;
			// 
			// addConfigurationDS1
			// 
			this.addConfigurationDS1.DataSetName = "AddConfigurationDS";
			this.addConfigurationDS1.Locale = new System.Globalization.CultureInfo("en-US");
			this.addConfigurationDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "AddConfiguration";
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
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Description";
			this.dataGridTextBoxColumn2.MappingName = "Description";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 300;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Location = new System.Drawing.Point(152, 432);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(160, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Add Product Configuration";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// AddConfiguration
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(464, 462);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Product Configuration";
			this.Load += new System.EventHandler(this.AddConfiguration_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addConfigurationDS1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void AddConfiguration_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			// Order matters: each Init reads the SelectedValue of the combo filled just before it,
			// so a different order would read an unbound or stale selection.
			InitVendorList();
			InitProductLines();
			InitProductTypes();
			InitProducts();

			// From here on, changing a combo rebuilds the lists below it.
			m_init = false;

			textBox_Name.Select();
			textBox_Name.Focus();
		}

		/// <summary>
		/// Builds a local Vendors table whose first row is the own license with a translated name,
		/// followed by every non-deleted vendor; the list is sorted by Name and the own license is
		/// selected. Deleted rows are skipped because their column values can no longer be read as
		/// current data.
		/// </summary>
		private void InitVendorList()
		{
			DataTable verTable = new DataTable("Vendors");
			verTable.Columns.Add(new System.Data.DataColumn("ID", typeof(long)));
			verTable.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));

			DataRow newRow = verTable.NewRow();
			newRow["ID"] = m_dataSetHolder.settings.LicenseID;
			newRow["Name"] = Translation.GetSelf(m_dataSetHolder);
			verTable.Rows.Add(newRow);

			foreach (DataRow licRow in m_dataSetHolder.dataSetProspector.Tables["Vendors"].Rows)
			{
				if (licRow.RowState != DataRowState.Deleted)
				{
					newRow = verTable.NewRow();
					newRow["ID"] = licRow["ID"];
					newRow["Name"] = licRow["Name"];
					verTable.Rows.Add(newRow);
				}
			}

			DataView dv = new DataView(verTable);
			dv.Sort = "Name";

			comboBox_Vendor.DataSource = dv;
			comboBox_Vendor.DisplayMember = "Name";
			comboBox_Vendor.ValueMember = "ID";
			comboBox_Vendor.SelectedValue = this.m_dataSetHolder.settings.LicenseID;
			// The combo is hidden but keeps the own license selected, so product lines are still
			// filtered by it.
			if (!this.m_dataSetHolder.settings.LinkAvailable)
			{
				this.label_Vendor.Visible = false;
				this.comboBox_Vendor.Visible = false;
			}
		}
	
		/// <summary>
		/// Lists product categories that are leaves and belong to the selected vendor, sorted by
		/// Name and read from a copy of the shared table.
		/// </summary>
		private void InitProductLines()
		{
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Categories"].Copy());
			dv.Sort = "Name";
		
			DataTable plTable = new DataTable("ProductLines");
			plTable.Columns.Add("ID", typeof(long));
			plTable.Columns.Add("Name", typeof(string));

			for (int i=0; i<dv.Count; i++)
			{
				DataRow dlRow = dv[i].Row;
				if ((bool)dlRow["Leaf"] && (long)dlRow["Licenses ID"] == (long)comboBox_Vendor.SelectedValue)
				{
					DataRow newRow = plTable.NewRow();
					
					newRow["ID"] = (long)dlRow["ID"];
					newRow["Name"] = (string)dlRow["Name"];
					
					plTable.Rows.Add(newRow);
				}
			}
			
			// ID 0 stands for no filter: HasProductLine accepts every configuration for it. The
			// row is added after the sorted rows, so it appears last and is selected.
			DataRow dRow = plTable.NewRow();
			dRow["ID"] = 0L;
			dRow["Name"] = Translation.GetAll(m_dataSetHolder);
			plTable.Rows.Add(dRow);

			comboBox_ProductLine.DisplayMember = "Name";
			comboBox_ProductLine.ValueMember = "ID";
			// Once Load has finished, rebinding and selecting the "all" row raise the product line
			// handler, so types and products are rebuilt as well.
			comboBox_ProductLine.DataSource = plTable;
			comboBox_ProductLine.SelectedValue = 0L;
		}

		/// <summary>
		/// Lists only the product types whose Product Categories ID equals the selected line. With
		/// the "all" line (ID 0) selected, only types that belong to category 0 match, so the list
		/// usually holds just the "all" row.
		/// </summary>
		private void InitProductTypes()
		{
			long ProductLineID = (long)comboBox_ProductLine.SelectedValue;

			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Types"].Copy());
			dv.Sort = "Name";
		
			DataTable ptTable = new DataTable("ProductTypes");
			ptTable.Columns.Add("ID", typeof(long));
			ptTable.Columns.Add("Name", typeof(string));

			for (int i=0; i<dv.Count; i++)
			{
				DataRow ptRow = dv[i].Row;
				if ((long)ptRow["Product Categories ID"] == ProductLineID)
				{
					DataRow newRow = ptTable.NewRow();
					
					newRow["ID"] = (long)ptRow["ID"];
					newRow["Name"] = (string)ptRow["Name"];
					
					ptTable.Rows.Add(newRow);
				}
			}
			
			DataRow dRow = ptTable.NewRow();
			dRow["ID"] = 0L;
			dRow["Name"] = Translation.GetAll(m_dataSetHolder);
			ptTable.Rows.Add(dRow);

			comboBox_ProductType.DisplayMember = "Name";
			comboBox_ProductType.ValueMember = "ID";
			comboBox_ProductType.DataSource = ptTable;
			comboBox_ProductType.SelectedValue = 0L;
		}

		/// <summary>
		/// Same pattern for products, shown and sorted by SKU and filtered by the selected product
		/// type.
		/// </summary>
		private void InitProducts()
		{
			long ProductTypeID = (long)comboBox_ProductType.SelectedValue;

			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Products"].Copy());
			dv.Sort = "SKU";
		
			DataTable pTable = new DataTable("Products");
			pTable.Columns.Add("ID", typeof(long));
			pTable.Columns.Add("Name", typeof(string));

			for (int i=0; i<dv.Count; i++)
			{
				DataRow pRow = dv[i].Row;
				if ((long)pRow["Product Types ID"] == ProductTypeID)
				{
					DataRow newRow = pTable.NewRow();
					
					newRow["ID"] = (long)pRow["ID"];
					newRow["Name"] = (string)pRow["SKU"];
					
					pTable.Rows.Add(newRow);
				}
			}
			
			DataRow dRow = pTable.NewRow();
			dRow["ID"] = 0L;
			dRow["Name"] = Translation.GetAll(m_dataSetHolder);
			pTable.Rows.Add(dRow);

			comboBox_Product.DisplayMember = "Name";
			comboBox_Product.ValueMember = "ID";
			comboBox_Product.DataSource = pTable;
			comboBox_Product.SelectedValue = 0L;
		}

		private void comboBox_Vendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init)
				return;

			InitProductLines();
		}

		private void comboBox_ProductLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init)
				return;

			InitProductTypes();
		}

		private void comboBox_ProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init)
				return;

			InitProducts();
		}

		/// <summary>
		/// Searches the Product Configurations table. Name and description are filters only when
		/// they are non-empty after trimming. Product, type and line are checked independently, so
		/// different items of one configuration may satisfy different filters.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string name = textBox_Name.Text.Trim();
			string desc = textBox_Description.Text.Trim();

			// Removes the previous results before new ones are added.
			addConfigurationDS1.Clear();

			foreach (DataRow dRow in m_dataSetHolder.dataSetProspector.Tables["Product Configurations"].Rows)
			{
				if (dRow.RowState == DataRowState.Deleted)
					continue;
				if (name != "")
				{
					string data1 = (string)dRow["Name"];
					if (!GlobalFunctions.DBMatch(name, data1))
						continue;
				}
				if (desc != "")
				{
					string data2 = (string)dRow["Description"];
					if (!GlobalFunctions.DBMatch(desc, data2))
						continue;
				}
			
				// Each check scans all configuration items and passes when its combo value is 0.
				if (!HasProduct((long)dRow["ID"], (long)comboBox_Product.SelectedValue))
					continue;
				if (!HasProductType((long)dRow["ID"], (long)comboBox_ProductType.SelectedValue))
					continue;
				if (!HasProductLine((long)dRow["ID"], (long)comboBox_ProductLine.SelectedValue))
					continue;

				AddConfigurationDS.AddConfigurationRow dsRow = addConfigurationDS1.AddConfiguration.NewAddConfigurationRow();
				
				dsRow.ID = (long)dRow["ID"];
				dsRow.Name = (string)dRow["Name"];
				dsRow.Description = (string)dRow["Description"];

				addConfigurationDS1.AddConfiguration.AddAddConfigurationRow(dsRow);
			}

			// Marks the result rows Unchanged; they are never saved anywhere.
			addConfigurationDS1.AcceptChanges();

			GlobalFunctions.AutoSizeGrid(ref dataGrid1);
		}

		/// <summary>
		/// True when ProductID is 0 or any non-deleted item of the configuration references that
		/// product.
		/// </summary>
		private bool HasProduct(long ProductConfigurationID, long ProductID)
		{
			if (ProductID == 0)
				return true;

			foreach (DataRow dRow in m_dataSetHolder.dataSetProspector.Tables["Product Configuration Items"].Rows)
			{
				if (dRow.RowState == DataRowState.Deleted)
					continue;
				if ((long)dRow["Product Configurations ID"] == ProductConfigurationID)
				{
					if ((long)dRow["Products ID"] == ProductID)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Follows each item to its Products row via Rows.Find on the primary key and compares the
		/// product's type; items whose product is missing are skipped.
		/// </summary>
		private bool HasProductType(long ProductConfigurationID, long ProductTypeID)
		{
			if (ProductTypeID == 0)
				return true;

			foreach (DataRow dRow in m_dataSetHolder.dataSetProspector.Tables["Product Configuration Items"].Rows)
			{
				if (dRow.RowState == DataRowState.Deleted)
					continue;
				if ((long)dRow["Product Configurations ID"] == ProductConfigurationID)
				{
					long ProductID = (long)dRow["Products ID"];
					DataRow pRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
					if (pRow != null)
					{
						if ((long)pRow["Product Types ID"] == ProductTypeID)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Follows item, then product, then product type, and compares the type's Product
		/// Categories ID; a missing product or type skips the item.
		/// </summary>
		private bool HasProductLine(long ProductConfigurationID, long ProductLineID)
		{
			if (ProductLineID == 0)
				return true;

			foreach (DataRow dRow in m_dataSetHolder.dataSetProspector.Tables["Product Configuration Items"].Rows)
			{
				if (dRow.RowState == DataRowState.Deleted)
					continue;
				if ((long)dRow["Product Configurations ID"] == ProductConfigurationID)
				{
					long ProductID = (long)dRow["Products ID"];
					DataRow pRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
					if (pRow != null)
					{
						DataRow ptRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)pRow["Product Types ID"]);
						if (ptRow != null)
						{
							if ((long)ptRow["Product Categories ID"] == ProductLineID)
								return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the selected configuration into the order and closes the dialog with OK; if the
		/// grid is empty or the order is missing, it returns and the dialog stays open.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// Index into dataView1, so it refers to the Name-sorted order the grid shows.
			int curRow = dataGrid1.CurrentRowIndex;
			// An empty grid can still report row 0 (as under Mono).
			if (curRow < 0 || dataView1.Count == 0)
				return;

			DataRow oRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(m_OrderID);
			if (oRow == null)
				return;

			// Contract Date is the base for both the production date and the ship date of every
			// new item.
			DateTime baseDate = (System.DateTime)oRow["Contract Date"];

			ArrayList myIDList = new ArrayList();

			AddConfigurationDS.AddConfigurationRow sourceRow = (AddConfigurationDS.AddConfigurationRow)dataView1[curRow].Row;

			foreach (DataRow pciRow in m_dataSetHolder.dataSetProspector.Tables["Product Configuration Items"].Rows)
			{
				if (pciRow.RowState == DataRowState.Deleted)
					continue;
				if ((long)pciRow["Product Configurations ID"] == sourceRow.ID)
				{
					DataRow oiRow = m_dataSetHolder.dataSetProspector.Tables["Order Items"].NewRow();

					oiRow["Licenses ID"] = m_LicenseID;
					oiRow["Orders ID"] = m_OrderID;
					oiRow["Products ID"] = (long)pciRow["Products ID"];
					oiRow["Quantity"] = (decimal)pciRow["Quantity"];
					oiRow["Measure"] = (string)pciRow["Measure"];
					oiRow["Accounting Status"] = 0;
					oiRow["Production Date"] = baseDate;
					// For example, a Days Lead Time of 14 gives a ship date 14 days after the
					// contract date.
					oiRow["Ship Date"] = baseDate.AddDays((int)pciRow["Days Lead Time"]);

					decimal UnitCost;
					decimal UnitListPrice;
					// Unit Cost always comes from GetPrices; the list price from GetPrices is used
					// only when GetProductPrice reports a non-generic price.
					GetPrices((long)pciRow["Products ID"], out UnitCost, out UnitListPrice);

					oiRow["Unit Cost"] = UnitCost;

					bool Generic;
					decimal NewPrice = GlobalFunctions.GetProductPrice(m_dataSetHolder, m_OrderID, (long)pciRow["Products ID"], (decimal)pciRow["Quantity"], out Generic);
					// A generic price from GetProductPrice sets both list and final price, so no
					// discount is applied at this point.
					if (Generic)
					{
						oiRow["Unit List Price"] = NewPrice;
						oiRow["Unit Final Price"] = NewPrice;
					}
					else
					{
						oiRow["Unit List Price"] = UnitListPrice;
						oiRow["Unit Final Price"] = UnitListPrice;
					}
						
					m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Add(oiRow);

					// Records which order item was made from which configuration item, so parent
					// links between configuration items can be mapped to order items.
					parentRec myInfo = new parentRec();
					myInfo.OrderItemID = (long)oiRow["ID"];
					myInfo.ConfigID = (long)pciRow["ID"];
					// A null Parent becomes 0, which GetOrderItemID maps to "no parent".
					if (pciRow.IsNull("Parent"))
						myInfo.ParentID = 0;
					else
						myInfo.ParentID = (long)pciRow["Parent"];
					
					myIDList.Add(myInfo);
				}
			}

			// Parents are linked only after all items exist, because a child can appear in the
			// table before its parent. For example, configuration item 7 has parent 5 and item 5
			// became order item 102, so item 7's order item gets Parent 102.
			foreach (parentRec myInfo in myIDList)
			{
				long oiID = myInfo.OrderItemID;
				long parent = GetOrderItemID(myInfo.ParentID, myIDList);

				// A result of 0 (no parent, or a parent not in this configuration) leaves Parent
				// unset.
				if (parent > 0)
				{
					DataRow oiRow = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(oiID);
					oiRow["Parent"] = parent;
				}
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Linear search mapping a configuration item ID to the order item created from it; returns
		/// 0 for ID 0 or when no entry matches.
		/// </summary>
		private long GetOrderItemID(long ConfigID, ArrayList IDList)
		{
			if (ConfigID == 0)
				return 0;

			foreach (parentRec myInfo in IDList)
			{
				if (myInfo.ConfigID == ConfigID)
					return myInfo.OrderItemID;
			}
			return 0;
		}

		/// <summary>
		/// Starts from the product type's Unit Cost and Unit List Price, with null read as 0, and
		/// adds the attribute adders from GetAttributeInfo. For example, a cost of 10 with adders
		/// of 2.5 gives 12.5. Both values stay 0 when the product is not found.
		/// </summary>
		private void GetPrices(long ProductID, out decimal UnitCost, out decimal UnitListPrice)
		{
			UnitCost = 0;
			UnitListPrice = 0;

			DataRow pRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
			if (pRow == null)
				return;

			DataRow ptRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)pRow["Product Types ID"]);
			UnitCost = ptRow.IsNull("Unit Cost") ? 0 : (decimal)ptRow["Unit Cost"];
			UnitListPrice = ptRow.IsNull("Unit List Price") ? 0 : (decimal)ptRow["Unit List Price"];

			decimal CostAdders;
			decimal PriceAdders;
			GlobalFunctions.GetAttributeInfo(ProductID, m_dataSetHolder, out CostAdders, out PriceAdders);

			UnitCost += CostAdders;
			UnitListPrice += PriceAdders;
		}

		/// <summary>
		/// One entry per copied configuration item; OrderItemID and ConfigID are always set, and
		/// ParentID is 0 when there is no parent.
		/// </summary>
		private struct parentRec
		{
			public long ConfigID;
			public long OrderItemID;
			public long ParentID;
		}
	}
}
