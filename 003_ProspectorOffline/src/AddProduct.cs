/*
 * Runs a product picker and editor over the shared dataSetProspector tables. Cascading lists
 * narrow the choice from vendor to product line, product type and product, and from attribute type
 * to attribute option. The ">>" and "<<" buttons move chosen options into m_dt, which listBox4
 * shows. Search copies matching products into productsDS1, which the grid shows through dataView1
 * sorted by SKU. When the form is opened for an order, Add Product returns the chosen ID in
 * m_ProductID with DialogResult.OK. Custom mode and the auto-generate button instead add new
 * Products and Product Attributes rows, and m_init mutes the change handlers while Load fills the
 * lists in order.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ProspectorCommon;


namespace ProspectorOffline {

	public class AddProduct : System.Windows.Forms.Form {
		/// <summary>
		/// Translated once in the constructor into ConfirmationString, which AddCustomProduct shows
		/// when CheckSameProducts finds products with identical attributes.
		/// </summary>
		private const string AddDupeString = "There is at least one product with the same attributes as the one you are adding.  Are you sure you want to continue?";
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox listBox4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Set only by button4_Click, to the ID of the current grid row, just before the dialog
		/// closes with OK; the caller reads it afterwards.
		/// </summary>
		public long m_ProductID;
		/// <summary>
		/// Zero means no order: Load hides the Add Product button, and InitCustomProducts and
		/// VisibleAutoGenerate then keep custom mode and auto-generate off.
		/// </summary>
		private long m_OrderID;
		/// <summary>
		/// Used only by FindSKU, so SKU uniqueness is checked within this license alone.
		/// </summary>
		private long m_LicenseID;
		private bool m_CustomProducts;
		/// <summary>
		/// True from construction until the end of Load; each selection handler returns at once
		/// while it is set, so the Init methods can bind DataSource and SelectedValue without
		/// cascading. It also stops AddProduct_Resize from running before the margin fields exist.
		/// </summary>
		private bool m_init;
		private string ConfirmationString;

		/// <summary>
		/// Margins between the form and the grid's height, its width and the Add Product button's
		/// top, captured at Load; DoResize keeps all three constant.
		/// </summary>
		private int m_diffHeight;
		private int m_diffWidth;
		private int m_diffButton;
		private System.Windows.Forms.Label label_Vendor;
		private System.Windows.Forms.ComboBox comboBox_Vendor;
		private Prospector.dataSetHolderType m_dataSetHolder;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.ComboBox comboBox_ProductLine;
		private System.Windows.Forms.TextBox textBox_Description;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Button button_Search;
		private System.Windows.Forms.ComboBox comboBox_Mode;
		private System.Windows.Forms.ComboBox comboBox_ProductType;
		private System.Windows.Forms.Panel panel_Attributes;
		private System.Windows.Forms.ComboBox comboBox_Product;
		private ProductsDS productsDS1;
		private System.Data.DataView dataView1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		/// <summary>
		/// Selected attributes, with at most one row per attribute type: ID holds an Attributes ID
		/// and Name reads "attribute(type)". Search, the required and duplicate checks, SKU
		/// generation and product creation all read it.
		/// </summary>
		private System.Data.DataTable m_dt;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Label label_Product;
		private System.Windows.Forms.Button button_AutoGenerate;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		private enum Cols {Vendor = 0, ProductLine, ProductType, SKU, Description};

		/// <summary>
		/// Creates the m_dt schema once for the form's life; InitAttributeTypes later clears its
		/// rows but keeps the table, so listBox4 can stay bound to it.
		/// </summary>
		public AddProduct(long OrderID, long LicenseID, Prospector.dataSetHolderType dataSetHolder){
			InitializeComponent();
			m_OrderID = OrderID;
			m_LicenseID = LicenseID;
			m_CustomProducts = dataSetHolder.settings.CustomProducts;
			m_dataSetHolder = dataSetHolder;

			m_dt = new DataTable("Selected Attributes");
			m_dt.Columns.Add(new DataColumn("ID", typeof(long)));
			m_dt.Columns.Add(new DataColumn("Name", typeof(string)));

			m_init = true;

			ConfirmationString = Translation.Translate(AddDupeString, m_dataSetHolder);
		}

		protected override void Dispose( bool disposing ){
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Besides layout, this binds dataView1 read-only and SKU-sorted over productsDS1.Products,
		/// and starts panel_Attributes and button_AutoGenerate hidden. It also makes button_Search
		/// the AcceptButton, so Enter runs button1_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddProduct));
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_ProductLine = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.listBox4 = new System.Windows.Forms.ListBox();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.button_Search = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataView1 = new System.Data.DataView();
			this.productsDS1 = new ProductsDS();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label_Vendor = new System.Windows.Forms.Label();
			this.comboBox_Vendor = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBox_Product = new System.Windows.Forms.ComboBox();
			this.label_Product = new System.Windows.Forms.Label();
			this.panel_Attributes = new System.Windows.Forms.Panel();
			this.comboBox_ProductType = new System.Windows.Forms.ComboBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.comboBox_Mode = new System.Windows.Forms.ComboBox();
			this.button_AutoGenerate = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.productsDS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel_Attributes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(72, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Product Line";
			// 
			// comboBox_ProductLine
			// 
			this.comboBox_ProductLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ProductLine.Location = new System.Drawing.Point(176, 80);
			this.comboBox_ProductLine.Name = "comboBox_ProductLine";
			this.comboBox_ProductLine.Size = new System.Drawing.Size(168, 21);
			this.comboBox_ProductLine.TabIndex = 5;
			this.comboBox_ProductLine.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(72, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Product Type";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Attribute Types";
			// 
			// listBox2
			// 
			this.listBox2.Location = new System.Drawing.Point(8, 32);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(120, 95);
			this.listBox2.TabIndex = 8;
			this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(136, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 23);
			this.label5.TabIndex = 8;
			this.label5.Text = "Options";
			// 
			// listBox3
			// 
			this.listBox3.Location = new System.Drawing.Point(136, 32);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(120, 95);
			this.listBox3.TabIndex = 9;
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAdd.Location = new System.Drawing.Point(272, 48);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 10;
			this.buttonAdd.Text = ">>";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Location = new System.Drawing.Point(272, 88);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 11;
			this.button2.Text = "<<";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(360, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 23);
			this.label6.TabIndex = 12;
			this.label6.Text = "Selected Attributes";
			// 
			// listBox4
			// 
			this.listBox4.Location = new System.Drawing.Point(360, 32);
			this.listBox4.Name = "listBox4";
			this.listBox4.Size = new System.Drawing.Size(120, 95);
			this.listBox4.TabIndex = 12;
			// 
			// textBox_Description
			// 
			this.textBox_Description.Location = new System.Drawing.Point(176, 32);
			this.textBox_Description.MaxLength = 255;
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.Size = new System.Drawing.Size(168, 21);
			this.textBox_Description.TabIndex = 3;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(176, 8);
			this.textBox_Name.MaxLength = 60;
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(168, 21);
			this.textBox_Name.TabIndex = 2;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(72, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 1;
			this.label8.Text = "Description";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(72, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "SKU";
			// 
			// button_Search
			// 
			this.button_Search.BackColor = System.Drawing.SystemColors.Control;
			this.button_Search.Location = new System.Drawing.Point(176, 152);
			this.button_Search.Name = "button_Search";
			this.button_Search.Size = new System.Drawing.Size(75, 23);
			this.button_Search.TabIndex = 13;
			this.button_Search.Text = "Search";
			this.button_Search.UseVisualStyleBackColor = false;
			this.button_Search.Click += new System.EventHandler(this.button1_Click);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.SystemColors.Control;
			this.button4.Location = new System.Drawing.Point(400, 480);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(120, 23);
			this.button4.TabIndex = 16;
			this.button4.Text = "Add Product";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGrid1.CaptionText = "Search Results";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dataView1;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 264);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(898, 208);
			this.dataGrid1.TabIndex = 16;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
			// 
			// dataView1
			// 
			this.dataView1.AllowDelete = false;
			this.dataView1.AllowEdit = false;
			this.dataView1.AllowNew = false;
			this.dataView1.Sort = "SKU";
			this.dataView1.Table = this.productsDS1.Products;
			// 
			// productsDS1
			// 
			this.productsDS1.DataSetName = "ProductsDS";
			this.productsDS1.Locale = new System.Globalization.CultureInfo("en-US");
			this.productsDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn4,
            this.dataGridTextBoxColumn5});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Products";
			this.dataGridTableStyle1.PreferredRowHeight = 25;
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Vendor";
			this.dataGridTextBoxColumn1.MappingName = "Vendor";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Product Line";
			this.dataGridTextBoxColumn2.MappingName = "ProductLine";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Product Type";
			this.dataGridTextBoxColumn3.MappingName = "ProductType";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 75;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "SKU";
			this.dataGridTextBoxColumn4.MappingName = "SKU";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 75;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Description";
			this.dataGridTextBoxColumn5.MappingName = "Description";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// label_Vendor
			// 
			this.label_Vendor.BackColor = System.Drawing.Color.Transparent;
			this.label_Vendor.Location = new System.Drawing.Point(72, 56);
			this.label_Vendor.Name = "label_Vendor";
			this.label_Vendor.Size = new System.Drawing.Size(104, 23);
			this.label_Vendor.TabIndex = 19;
			this.label_Vendor.Text = "Vendor";
			// 
			// comboBox_Vendor
			// 
			this.comboBox_Vendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Vendor.Location = new System.Drawing.Point(176, 56);
			this.comboBox_Vendor.Name = "comboBox_Vendor";
			this.comboBox_Vendor.Size = new System.Drawing.Size(168, 21);
			this.comboBox_Vendor.TabIndex = 4;
			this.comboBox_Vendor.SelectedIndexChanged += new System.EventHandler(this.comboBox_Vendor_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 50);
			this.pictureBox1.TabIndex = 21;
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Gainsboro;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.comboBox_Product);
			this.panel2.Controls.Add(this.label_Product);
			this.panel2.Controls.Add(this.panel_Attributes);
			this.panel2.Controls.Add(this.comboBox_ProductType);
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.label_Vendor);
			this.panel2.Controls.Add(this.comboBox_Vendor);
			this.panel2.Controls.Add(this.comboBox_ProductLine);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.textBox_Name);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.textBox_Description);
			this.panel2.Controls.Add(this.button_Search);
			this.panel2.Location = new System.Drawing.Point(16, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(898, 184);
			this.panel2.TabIndex = 22;
			// 
			// comboBox_Product
			// 
			this.comboBox_Product.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Product.Location = new System.Drawing.Point(176, 128);
			this.comboBox_Product.Name = "comboBox_Product";
			this.comboBox_Product.Size = new System.Drawing.Size(168, 21);
			this.comboBox_Product.TabIndex = 7;
			// 
			// label_Product
			// 
			this.label_Product.BackColor = System.Drawing.Color.Transparent;
			this.label_Product.Location = new System.Drawing.Point(72, 128);
			this.label_Product.Name = "label_Product";
			this.label_Product.Size = new System.Drawing.Size(100, 23);
			this.label_Product.TabIndex = 26;
			this.label_Product.Text = "Product";
			// 
			// panel_Attributes
			// 
			this.panel_Attributes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(146)))), ((int)(((byte)(170)))));
			this.panel_Attributes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Attributes.Controls.Add(this.label4);
			this.panel_Attributes.Controls.Add(this.listBox2);
			this.panel_Attributes.Controls.Add(this.label5);
			this.panel_Attributes.Controls.Add(this.listBox3);
			this.panel_Attributes.Controls.Add(this.buttonAdd);
			this.panel_Attributes.Controls.Add(this.button2);
			this.panel_Attributes.Controls.Add(this.listBox4);
			this.panel_Attributes.Controls.Add(this.label6);
			this.panel_Attributes.Location = new System.Drawing.Point(352, 8);
			this.panel_Attributes.Name = "panel_Attributes";
			this.panel_Attributes.Size = new System.Drawing.Size(536, 136);
			this.panel_Attributes.TabIndex = 25;
			this.panel_Attributes.Visible = false;
			// 
			// comboBox_ProductType
			// 
			this.comboBox_ProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ProductType.Location = new System.Drawing.Point(176, 104);
			this.comboBox_ProductType.Name = "comboBox_ProductType";
			this.comboBox_ProductType.Size = new System.Drawing.Size(168, 21);
			this.comboBox_ProductType.TabIndex = 6;
			this.comboBox_ProductType.SelectedIndexChanged += new System.EventHandler(this.comboBox_ProductType_SelectedIndexChanged);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(64, 50);
			this.pictureBox2.TabIndex = 22;
			this.pictureBox2.TabStop = false;
			// 
			// comboBox_Mode
			// 
			this.comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Mode.Items.AddRange(new object[] {
            "Search",
            "Custom Products"});
			this.comboBox_Mode.Location = new System.Drawing.Point(16, 8);
			this.comboBox_Mode.Name = "comboBox_Mode";
			this.comboBox_Mode.Size = new System.Drawing.Size(168, 21);
			this.comboBox_Mode.TabIndex = 1;
			this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mode_SelectedIndexChanged);
			// 
			// button_AutoGenerate
			// 
			this.button_AutoGenerate.BackColor = System.Drawing.SystemColors.Control;
			this.button_AutoGenerate.Location = new System.Drawing.Point(368, 240);
			this.button_AutoGenerate.Name = "button_AutoGenerate";
			this.button_AutoGenerate.Size = new System.Drawing.Size(144, 23);
			this.button_AutoGenerate.TabIndex = 15;
			this.button_AutoGenerate.Text = "Auto-Generate Product";
			this.button_AutoGenerate.UseVisualStyleBackColor = false;
			this.button_AutoGenerate.Visible = false;
			this.button_AutoGenerate.Click += new System.EventHandler(this.button_AutoGenerate_Click);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.button1.Location = new System.Drawing.Point(192, 240);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 14;
			this.button1.Text = "Price Report";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// AddProduct
			// 
			this.AcceptButton = this.button_Search;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(935, 518);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button_AutoGenerate);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.comboBox_Mode);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddProduct";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Product";
			this.Resize += new System.EventHandler(this.AddProduct_Resize);
			this.Load += new System.EventHandler(this.AddProduct_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.productsDS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel_Attributes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}

		#region Event Handlers

		/// <summary>
		/// The Init calls must run in this order, because each reads the SelectedValue of the list
		/// filled before it: vendor, then product line, then product type, then products.
		/// </summary>
		private void AddProduct_Load(object sender, System.EventArgs e)
		{
			m_init = true;
			Translation.TranslateForm(this, m_dataSetHolder);
			InitVendorList();
			SetVisibleVendor();
			InitProductLines();
			InitProductTypes();
			InitProducts();
			textBox_Name.Select();
			textBox_Name.Focus();
			// Taken from the designer sizes before the first DoResize, so that call changes
			// nothing and later resizes keep these margins.
			m_diffHeight = this.Height - dataGrid1.Height;
			m_diffWidth = this.Width - dataGrid1.Width;
			m_diffButton = this.Height - button4.Location.Y;
			DoResize();
			// With no order the form is only for browsing: the select button and pictureBox1 are
			// hidden and the title becomes "Products". With an order, pictureBox2 is hidden and
			// the back colour comes from settings.ColorBackOrder, falling back to Control.
			if (m_OrderID == 0){
				button4.Visible = false;
				pictureBox1.Visible = false;
				this.Text = Translation.Translate("Products", m_dataSetHolder);
			}
			else{
				pictureBox2.Visible = false;
				this.BackColor = GlobalFunctions.NameToColor(m_dataSetHolder.settings.ColorBackOrder, Color.FromKnownColor(KnownColor.Control));
			}
			m_init = false;
		}

		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init){return;}
			if (comboBox_ProductLine.SelectedIndex < 0){return;}
			InitProductTypes();
			button_AutoGenerate.Visible = false;
		}

		private void comboBox_ProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init){return;}
			if (comboBox_ProductType.SelectedIndex < 0){return;}

			// Index 0 is the "All" row that InitProductTypes puts first; attributes belong to one
			// real type, so the panel shows only when a real type is chosen.
			if (comboBox_ProductType.SelectedIndex > 0){
				panel_Attributes.Visible = true;
			}
			else{
				panel_Attributes.Visible = false;
			}

			InitProducts();
			InitAttributeTypes();
			// Search is what computes whether auto-generate is visible, so any change to the
			// criteria hides the button until the next search.
			button_AutoGenerate.Visible = false;
		}

		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init){return;}
			if (listBox2.SelectedIndex < 0){return;}
			InitAttributes();
		}

		/// <summary>
		/// Maps each selected attribute back to its type through a Find on the Attributes table,
		/// and returns the m_dt row whose attribute has the given type, or null.
		/// </summary>
		private DataRow AttributeTypeExists(long AttributeTypeID){
			foreach (DataRow row in m_dt.Rows){
				long id = (long)row["ID"];
				long match_attrtypeid = (long)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Attribute Types ID"];
				if (match_attrtypeid == AttributeTypeID){
					return row;
				}
			}
			return null;
		}
		/// <summary>
		/// Keeps at most one attribute per type in m_dt. For example, with "Red(Color)" selected,
		/// adding Blue of type Color rewrites that row to "Blue(Color)" instead of adding a second
		/// row. It reads listBox2.SelectedValue, which is set whenever listBox3 has items, since
		/// only a listBox2 selection fills listBox3.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e){
			if (listBox3.SelectedIndex < 0){return;}
			long id = (long)listBox3.SelectedValue;
			long AttrTypeID = (long)listBox2.SelectedValue;
			string str = m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Name"].ToString() + "(" + m_dataSetHolder.dataSetProspector.Tables["Attribute Types"].Rows.Find(AttrTypeID)["Name"].ToString() + ")";
			DataRow drSameType = AttributeTypeExists(AttrTypeID);
			if (drSameType == null){
				DataRow row = m_dt.NewRow();
				row["ID"] = id;
				row["Name"] = str;
				m_dt.Rows.Add(row);
			}
			else{
				drSameType["ID"] = id;
				drSameType["Name"] = str;
			}
			m_dt.AcceptChanges();
			// Rebinds listBox4 after each change, then selects the entry just added or replaced by
			// its attribute ID.
			listBox4.DataSource = m_dt;
			listBox4.DisplayMember = "Name";
			listBox4.ValueMember = "ID";
			listBox4.SelectedValue = id;
			button_AutoGenerate.Visible = false;
		}

		/// <summary>
		/// One button, two jobs: mode index 0, or no mode chosen (-1), searches; "Custom Products"
		/// adds a product. comboBox_Mode_SelectedIndexChanged swaps the caption.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (comboBox_Mode.SelectedIndex <= 0){
				Search();
			}
			else{
				AddCustomProduct();
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (listBox4.SelectedIndex < 0){return;}
			// Removes by list position, which matches m_dt row order because listBox4 is bound to
			// the unsorted m_dt.
			m_dt.Rows.RemoveAt(listBox4.SelectedIndex);
			m_dt.AcceptChanges();
			listBox4.DataSource = m_dt;
			listBox4.DisplayMember = "Name";
			listBox4.ValueMember = "ID";
			listBox4.SelectedIndex = -1;
			button_AutoGenerate.Visible = false;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			int row = dataGrid1.CurrentRowIndex;
			// An empty grid can still report row 0 (as under Mono).
			if (row < 0 || dataView1.Count == 0){return;}
			// The index goes through dataView1, which is sorted by SKU, so it points at the row
			// that is shown, not at the row in the same position of productsDS1.
			ProductsDS.ProductsRow dr = (ProductsDS.ProductsRow)dataView1[row].Row;
			m_ProductID = dr.ID;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void AddProduct_Resize(object sender, System.EventArgs e){
			if (!m_init){
				DoResize();
			}
		}

		/// <summary>
		/// Rebuilds product lines for the chosen vendor's license and works out again whether
		/// custom mode is offered.
		/// </summary>
		private void comboBox_Vendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init){return;}
			InitProductLines();
			InitCustomProducts();
			button_AutoGenerate.Visible = false;
		}

		/// <summary>
		/// Search mode shows the product filter, and the vendor filter too when LinkAvailable.
		/// Custom mode hides both, relabels the button "Add" and resets the product filter to
		/// "All", so the Search run after an add is not narrowed by a hidden product choice.
		/// </summary>
		private void comboBox_Mode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init){return;}
			if (comboBox_Mode.SelectedIndex == 0){
				label_Product.Visible = true;
				comboBox_Product.Visible = true;
				if (m_dataSetHolder.settings.LinkAvailable){
					label_Vendor.Visible = true;
					comboBox_Vendor.Visible = true;
				}
				button_Search.Text = Translation.Translate("Search", m_dataSetHolder);
			}
			else{
				label_Product.Visible = false;
				comboBox_Product.Visible = false;
				label_Vendor.Visible = false;
				comboBox_Vendor.Visible = false;
				button_Search.Text = Translation.Translate("Add", m_dataSetHolder);
				comboBox_Product.SelectedIndex = 0;
			}
			button_AutoGenerate.Visible = false;
		}
		#endregion

		#region methods
		
		/// <summary>
		/// Without a link the vendor column is dropped from the grid style. Index 0 is
		/// dataGridTextBoxColumn1, the Vendor column. The hidden vendor combo is still filled and
		/// still filters Search, holding the license that InitVendorList selects.
		/// </summary>
		private void SetVisibleVendor(){
			if (!m_dataSetHolder.settings.LinkAvailable){
				label_Vendor.Visible = false;
				comboBox_Vendor.Visible = false;
				dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(0);
				// Binding again makes the grid lay out the columns that are left (Mono keeps the old count).
				dataGrid1.SetDataBinding(dataGrid1.DataSource, dataGrid1.DataMember);
			}
		}

		/// <summary>
		/// Example: if at Load Height was 560 and the grid 208 high, m_diffHeight is 352; at Height
		/// 660 the grid becomes 308, and the button moves down 100 as well.
		/// </summary>
		private void DoResize(){
			dataGrid1.SetBounds(dataGrid1.Location.X,
				dataGrid1.Location.Y,
				this.Width - m_diffWidth,
				this.Height - m_diffHeight);
			button4.SetBounds(button4.Location.X, this.Height - m_diffButton, button4.Width, button4.Height);
		}

		/// <summary>
		/// Lists leaf categories whose Licenses ID equals the selected vendor, sorted by name,
		/// under an ID 0 "All" row that is then selected. The vendor combo must already be filled,
		/// or the cast of its SelectedValue fails.
		/// </summary>
		private void InitProductLines(){
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Categories"].Copy());
			dv.Sort = "Name";
			DataTable dt = new DataTable("ProductLines");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));
			DataRow row = dt.NewRow();
			row["ID"] = 0;
			row["Name"] = Translation.GetAll(m_dataSetHolder);
			dt.Rows.Add(row);
			for (int i=0; i<dv.Count; i++){
				DataRowView dvr = (DataRowView)dv[i];
				DataRow dr = dvr.Row;
				if ((bool)dr["Leaf"] && (long)dr["Licenses ID"] == (long)comboBox_Vendor.SelectedValue){
					DataRow temp = dt.NewRow();
					temp["ID"] = (long)dr["ID"];
					temp["Name"] = (string)dr["Name"];
					dt.Rows.Add(temp);
				}
			}
			comboBox_ProductLine.DisplayMember = "Name";
			comboBox_ProductLine.ValueMember = "ID";
			comboBox_ProductLine.DataSource = dt;
			comboBox_ProductLine.SelectedValue = 0L;
		}

		/// <summary>
		/// Lists types whose category is the selected line. When the line is "All" (ID 0), only
		/// types with category ID 0 qualify, so usually just the "All" row remains.
		/// </summary>
		private void InitProductTypes(){
			long ProductLineID = (long)comboBox_ProductLine.SelectedValue;
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Types"].Copy());
			dv.Sort = "Name";
			DataTable dt = new DataTable("ProductTypes");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));
			DataRow row = dt.NewRow();
			row["ID"] = 0;
			row["Name"] = Translation.GetAll(m_dataSetHolder);
			dt.Rows.Add(row);
			for (int i=0; i<dv.Count; i++){
				DataRowView dvr = (DataRowView)dv[i];
				DataRow dr = dvr.Row;
				if ((long)dr["Product Categories ID"] == ProductLineID){
					DataRow temp = dt.NewRow();
					temp["ID"] = (long)dr["ID"];
					temp["Name"] = (string)dr["Name"];
					dt.Rows.Add(temp);
				}
			}
			comboBox_ProductType.DisplayMember = "Name";
			comboBox_ProductType.ValueMember = "ID";
			comboBox_ProductType.DataSource = dt;
			comboBox_ProductType.SelectedValue = 0L;
		}

		/// <summary>
		/// Product choices for the selected type, named and sorted by SKU, under an ID 0 "All" row
		/// that is then selected.
		/// </summary>
		private void InitProducts(){
			long ProductTypeID = (long)comboBox_ProductType.SelectedValue;
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Products"].Copy());
			dv.Sort = "SKU";
			DataTable dt = new DataTable("Products");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));
			DataRow row = dt.NewRow();
			row["ID"] = 0;
			row["Name"] = Translation.GetAll(m_dataSetHolder);
			dt.Rows.Add(row);
			for (int i=0; i<dv.Count; i++){
				DataRowView dvr = (DataRowView)dv[i];
				DataRow dr = dvr.Row;
				if ((long)dr["Product Types ID"] == ProductTypeID){
					DataRow temp = dt.NewRow();
					temp["ID"] = (long)dr["ID"];
					temp["Name"] = (string)dr["SKU"];
					dt.Rows.Add(temp);
				}
			}
			comboBox_Product.DisplayMember = "Name";
			comboBox_Product.ValueMember = "ID";
			comboBox_Product.DataSource = dt;
			comboBox_Product.SelectedValue = 0L;
		}

		/// <summary>
		/// Attribute types of the chosen product type, with no "All" row. Options already chosen
		/// belong to the previous type, so the option list and m_dt are both emptied.
		/// </summary>
		private void InitAttributeTypes(){
			long ProductTypeID = (long)comboBox_ProductType.SelectedValue;
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Attribute Types"].Copy());
			dv.Sort = "Name";
			DataTable dt = new DataTable("AttributeTypes");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));
			for (int i=0; i<dv.Count; i++){
				DataRowView dvr = (DataRowView)dv[i];
				DataRow dr = dvr.Row;
				if ((long)dr["Product Types ID"] == ProductTypeID){
					DataRow temp = dt.NewRow();
					temp["ID"] = (long)dr["ID"];
					temp["Name"] = (string)dr["Name"];
					dt.Rows.Add(temp);
				}
			}
			listBox2.DisplayMember = "Name";
			listBox2.ValueMember = "ID";
			listBox2.DataSource = dt;
			listBox2.SelectedIndex = -1;
			// Leaves listBox2 with nothing selected, so InitAttributes does not run until the user
			// picks a type.
			listBox2.ClearSelected();

			listBox3.DataSource = null;

			m_dt.Clear();
			m_dt.AcceptChanges();
			listBox4.DataSource = m_dt;
			listBox4.DisplayMember = "Name";
			listBox4.ValueMember = "ID";
		}

		/// <summary>
		/// Options of the selected attribute type, sorted by name; the first is preselected so
		/// "&gt;&gt;" works at once.
		/// </summary>
		private void InitAttributes(){	
			long AttrTypeID = (long)listBox2.SelectedValue;
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Attributes"].Copy());
			dv.Sort = "Name";
			DataTable dt = new DataTable("Attributes");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));
			for (int i=0; i<dv.Count; i++){
				DataRowView dvr = (DataRowView)dv[i];
				DataRow dr = dvr.Row;
				if ((long)dr["Attribute Types ID"] == AttrTypeID){
					DataRow temp = dt.NewRow();
					temp["ID"] = (long)dr["ID"];
					temp["Name"] = (string)dr["Name"];
					dt.Rows.Add(temp);
				}
			}
			listBox3.DisplayMember = "Name";
			listBox3.ValueMember = "ID";
			listBox3.DataSource = dt;
			if (dt.Rows.Count > 0){
				listBox3.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Puts the own license first (named by Translation.GetSelf) and then every non-deleted
		/// Vendors row, shows them through a view sorted by name, and selects the own license.
		/// InitCustomProducts is called here because the vendor handler is muted during Load.
		/// </summary>
		private void InitVendorList(){
			DataTable dt = new DataTable("Vendors");
			dt.Columns.Add(new DataColumn("ID", typeof(long)));
			dt.Columns.Add(new DataColumn("Name", typeof(string)));
			DataRow row = dt.NewRow();
			row["ID"] = m_dataSetHolder.settings.LicenseID;
			row["Name"] = Translation.GetSelf(m_dataSetHolder);
			dt.Rows.Add(row);

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Vendors"].Rows){
				if (dr.RowState != DataRowState.Deleted){
					DataRow temp = dt.NewRow();
					temp["ID"] = dr["ID"];
					temp["Name"] = dr["Name"];
					dt.Rows.Add(temp);
				}
			}
			DataView dv = new DataView(dt);
			dv.Sort = "Name";
			comboBox_Vendor.DataSource = dv;
			comboBox_Vendor.DisplayMember = "Name";
			comboBox_Vendor.ValueMember = "ID";
			comboBox_Vendor.SelectedValue = m_dataSetHolder.settings.LicenseID;
			InitCustomProducts();
		}

		/// <summary>
		/// Custom mode needs the CustomProducts setting, an order, and index 0 of the name-sorted
		/// vendor list selected.
		/// </summary>
		private void InitCustomProducts(){
			if (!m_CustomProducts || m_OrderID == 0){
				comboBox_Mode.Visible = false;
				return;
			}
			if (comboBox_Vendor.SelectedIndex == 0){
				comboBox_Mode.Visible = true;
			}
			else{
				comboBox_Mode.Visible = false;
			}
		}

		/// <summary>
		/// For every type in listBox2 whose Required flag is true, checks that m_dt holds an
		/// attribute of that type. The failure message lists every required type, not only the
		/// missing ones. For example, with Color and Size required and only Color chosen, it shows
		/// "(Color,Size)".
		/// </summary>
		private bool HasAllRequiredAttributeTypes(out string msg){
			ArrayList names = new ArrayList();
			bool ret = true;
			msg = "";
			foreach (DataRowView rowView in listBox2.Items){
				long AttrTypeID = (long)rowView["ID"];
				DataRow row = m_dataSetHolder.dataSetProspector.Tables["Attribute Types"].Rows.Find(AttrTypeID);
				if ((bool)row["Required"]){
					names.Add((string)row["Name"]);
					bool found = false;
					foreach (DataRow dr in m_dt.Rows){
						long id = (long)dr["ID"];
						long match_attrtypeid = (long)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Attribute Types ID"];
						if (match_attrtypeid == AttrTypeID){
							found = true;
						}
					}
					if (!found){
						ret = false;
					}
				}
			}
			if (!ret){
				string list = "(";
				int i;
				for (i=0; i<names.Count; i++){
					list += (string)names[i];
					if (i < names.Count - 1){
						list += ",";
					}
				}
				list += ")";
				msg = Translation.Translate("Attribute types %%list%% are required and must be selected.", m_dataSetHolder);
				msg = msg.Replace("%%list%%", list);
			}
			return ret;
		}

		/// <summary>
		/// Exact SKU match within m_LicenseID. Single quotes are doubled for the RowFilter literal,
		/// so A'B becomes 'A''B'.
		/// </summary>
		private bool FindSKU(string SKU){
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Products"].Copy());
			dv.RowFilter = "SKU = '" + SKU.Replace("'", "''") + "' and [Licenses ID] = " + m_LicenseID.ToString();
			if (dv.Count > 0){
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks in this order: SKU not blank, a real type chosen, SKU unused, required types
		/// present, then confirmation when the duplicate check finds matches. Only then does it
		/// write rows.
		/// </summary>
		private void AddCustomProduct(){
			if (textBox_Name.Text.Trim() == ""){
				Translation.NameBlankAlert(m_dataSetHolder);
				return;
			}
			if (comboBox_ProductType.SelectedIndex <= 0){
				Translation.Alert("You must select a product type.", m_dataSetHolder);
				return;
			}
			if (FindSKU(textBox_Name.Text)){
				Translation.NameInUseAlert(m_dataSetHolder);
				return;
			}
			string msg;
			if (!HasAllRequiredAttributeTypes(out msg)){
				MessageBox.Show(msg, Translation.Translate("Alert", m_dataSetHolder));
				return;
			}
			ArrayList same;
			CheckSameProducts(out same);
			if (same.Count > 0){
				if (Translation.Confirmation(ConfirmationString, m_dataSetHolder) == DialogResult.No){
					return;
				}
			}

			// The ID is never set here; the value read back after Rows.Add is whatever the
			// Products table assigns.
			long pt = (long)comboBox_ProductType.SelectedValue;
			DataRow drProduct = m_dataSetHolder.dataSetProspector.Tables["Products"].NewRow();
			drProduct["Licenses ID"] = (long)comboBox_Vendor.SelectedValue;
			drProduct["Product Types ID"] = pt;
			drProduct["SKU"] = textBox_Name.Text;
			drProduct["Description"] = textBox_Description.Text;
			m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Add(drProduct);

			// One Product Attributes row per selected attribute, with its type looked up from the
			// Attributes table.
			foreach (DataRow dr in m_dt.Rows){
				long id = (long)dr["ID"];
				long AttrTypeID = (long)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Attribute Types ID"];
				DataRow drProdAttr = m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].NewRow();
				drProdAttr["Licenses ID"] = (long)comboBox_Vendor.SelectedValue;
				drProdAttr["Products ID"] = (long)drProduct["ID"];
				drProdAttr["Attribute Types ID"] = AttrTypeID;
				drProdAttr["Attributes ID"] = id;
				m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].Rows.Add(drProdAttr);
			}
			
			// Refreshes the product list and reruns Search so the new product shows up.
			InitProducts();
			Search();
		}

		/// <summary>
		/// Builds a pivot with one row per non-deleted product of the selected type and one long
		/// column per type in listBox2, named by the type ID and defaulting to 0 for "no
		/// attribute". Example: types 5 and 7, and product 12 linked to attribute 40 of type 5,
		/// give the row {ID 12, "5": 40, "7": 0}.
		/// </summary>
		private void BuildProductCheckTable(out DataTable ProductCheckTable){
			ProductCheckTable = new DataTable();
			long pt = (long)comboBox_ProductType.SelectedValue;
			DataColumn dc0 = new DataColumn("ID", typeof(long));
			dc0.Unique = true;
			ProductCheckTable.Columns.Add(dc0);
			ProductCheckTable.PrimaryKey = new DataColumn[]{dc0};
			foreach (DataRowView rowView in listBox2.Items){
				long id = (long)rowView["ID"];
				DataColumn dc = new DataColumn(id.ToString(), typeof(long));
				dc.DefaultValue = 0;
				ProductCheckTable.Columns.Add(dc);
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Products"].Rows){
				if (dr.RowState != DataRowState.Deleted && (long)dr["Product Types ID"] == pt){
					long id = (long)dr["ID"];
					DataRow drChk = ProductCheckTable.NewRow();
					drChk["ID"] = id;
					ProductCheckTable.Rows.Add(drChk);
				}
			}
			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].Rows){
				if (dr.RowState != DataRowState.Deleted){
					long ProdID = (long)dr["Products ID"];
					// Copies only links whose product has the selected type; other products have
					// no pivot row to fill.
					if (pt == (long)m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProdID)["Product Types ID"]){
						DataRow drChk = ProductCheckTable.Rows.Find(ProdID);
						drChk[((long)dr["Attribute Types ID"]).ToString()] = (long)dr["Attributes ID"];
					}
				}
			}
		}
		/// <summary>
		/// Builds two parallel lists, the type IDs and the chosen attribute per type (0 when none),
		/// and reports each pivot row equal on every column. In the example above, choosing only 40
		/// for type 5 gives [40, 0], which matches product 12.
		/// </summary>
		private void CheckSameProducts(out ArrayList SameProductList){
			SameProductList = new ArrayList();
			if (comboBox_ProductType.SelectedIndex == -1){return;}
			ArrayList AttrTypeIDList = new ArrayList();
			ArrayList AttrTypeIDList2 = new ArrayList();
			foreach (DataRowView rowView in listBox2.Items){
				long AttrTypeID = (long)rowView["ID"];
				DataRow drAttrType = m_dataSetHolder.dataSetProspector.Tables["Attribute Types"].Rows.Find(AttrTypeID);
				long AttrID = 0;
				AttrTypeIDList2.Add(AttrTypeID);
				foreach (DataRow dr in m_dt.Rows){
					long id = (long)dr["ID"];
					long match_attrtypeid = (long)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Attribute Types ID"];
					if (match_attrtypeid == AttrTypeID){
						AttrID = id;
						break;
					}
				}
				AttrTypeIDList.Add(AttrID);
			}

			DataTable dtProducts;
			BuildProductCheckTable(out dtProducts);
			foreach (DataRow dr in dtProducts.Rows){
				bool same = true;
				for (int i=0; i<AttrTypeIDList.Count; i++){
					if ((long)dr[((long)(AttrTypeIDList2[i])).ToString()] != (long)AttrTypeIDList[i]){
						same = false;
						break;
					}
				}
				if (same){
					long ProdID = (long)dr["ID"];
					SameProductList.Add(ProdID);
				}
			}
		}

		/// <summary>
		/// Refills productsDS1 from non-deleted Products rows. SKU and description must pass
		/// DBMatch when not blank, and the license must equal the vendor combo. The line, type and
		/// product filters count only when their index is above 0. Every attribute in listBox4 must
		/// be linked to the product. Matching rows get vendor, line and type names resolved from
		/// their tables.
		/// </summary>
		private void Search(){
			string Name = textBox_Name.Text.Trim();
			string Description = textBox_Description.Text.Trim();
			productsDS1.Clear();
			// The grid is detached while productsDS1 is rebuilt and reattached after
			// AcceptChanges.
			dataGrid1.DataSource = null;
			foreach (DataRow drProd in m_dataSetHolder.dataSetProspector.Tables["Products"].Rows){
				if (drProd.RowState != DataRowState.Deleted){
					if (Name != ""){
						string SKU = (string)drProd["SKU"];
						if (!GlobalFunctions.DBMatch(Name, SKU)){
							continue;
						}
					}
					if (Description != ""){
						string Desc = drProd.IsNull("Description") ? "" : (string)drProd["Description"];
						if (!GlobalFunctions.DBMatch(Description, Desc)){
							continue;
						}
					}
					if ((long)drProd["Licenses ID"] == (long)comboBox_Vendor.SelectedValue){
						DataRow drPT = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)drProd["Product Types ID"]);
						if (comboBox_ProductLine.SelectedIndex <= 0 || (long)drPT["Product Categories ID"] == (long)comboBox_ProductLine.SelectedValue){
							if (comboBox_ProductType.SelectedIndex <= 0 || (long)drProd["Product Types ID"] == (long)comboBox_ProductType.SelectedValue){
								if (comboBox_Product.SelectedIndex <= 0 || (long)drProd["ID"] == (long)comboBox_Product.SelectedValue){
									// Set on the first selected attribute that is not linked to
									// this product, which excludes the product; an empty listBox4
									// lets every product through.
									bool InAll = false;
									foreach (DataRowView rowView in listBox4.Items){
										long AttrID = (long)rowView["ID"];
										DataRow drAttr = m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(AttrID);
										string filter = "[Products ID] = " + drProd["ID"].ToString() + " and [Attribute Types ID] = " + drAttr["Attribute Types ID"].ToString() + " and [Attributes ID] = " + AttrID.ToString();
										DataView dvx = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].Copy());
										dvx.RowFilter = filter;
										if (dvx.Count == 0)
										{ //there is no Product Attribute Record for this product
											InAll = true;
											break;
										}
									}
									if (!InAll){
										ProductsDS.ProductsRow row = productsDS1.Products.NewProductsRow();
										row.ID = (long)drProd["ID"];
										row.SKU = (string)drProd["SKU"];
										row.Description = drProd.IsNull("Description") ? "" : (string)drProd["Description"];
										DataRow drLic = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)drProd["Licenses ID"]);
										row.Vendor = (string)drLic["Name"];
										DataRow drPC = m_dataSetHolder.dataSetProspector.Tables["Product Categories"].Rows.Find((long)drPT["Product Categories ID"]);
										row.ProductLine = (string)drPC["Name"];
										row.ProductType = (string)drPT["Name"];
										productsDS1.Products.AddProductsRow(row);
									}
								}
							}
						}
					}
				}
			}
			productsDS1.AcceptChanges();
			dataGrid1.DataSource = dataView1;
			GlobalFunctions.AutoSizeGrid(ref dataGrid1);
			// Makes the first row current so Add Product and Price Report have a target.
			if (dataView1.Count > 0){
				dataGrid1.CurrentRowIndex = 0;
			}
			button_AutoGenerate.Visible = VisibleAutoGenerate();
		}

		/// <summary>
		/// Shown only in search mode, for a real type, with an order, and when no row in the
		/// results already has the SKU that would be generated.
		/// </summary>
		private bool VisibleAutoGenerate(){
			if (comboBox_Mode.SelectedIndex > 0){
				return false;
			}
			if ((long)comboBox_ProductType.SelectedValue == 0){
				return false;
			}
			if (m_OrderID == 0){
				return false;
			}
			string SKU = GetAutoGenerateSKU();
			for (int i=0; i<dataView1.Count; i++){
				ProductsDS.ProductsRow dr = (ProductsDS.ProductsRow)dataView1[i].Row;
				if (dr.SKU == SKU){
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Joins the uppercased, trimmed type name with the first two characters of each selected
		/// attribute, uppercased, in m_dt order. Example: type "Shirt" with Red and Large gives
		/// "SHIRTRELA".
		/// </summary>
		private string GetAutoGenerateSKU(){
			long pt = (long)comboBox_ProductType.SelectedValue;
			if (pt == 0){
				return "";
			}
			string name = (string)m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find(pt)["Name"];
			string strRet = name.ToUpper().Trim();
			foreach (DataRow dr in m_dt.Rows){
				long id = (long)dr["ID"];
				name = (string)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Name"];
				strRet += name.Substring(0, Math.Min(name.Length, 2)).ToUpper().Trim();
			}
			// Capping at 54 leaves room for up to six counter digits before the 60-character limit
			// checked in button_AutoGenerate_Click.
			if (strRet.Length > 54){
				strRet = strRet.Substring(0, 54);
			}
			return strRet;
		}

		private void button_AutoGenerate_Click(object sender, System.EventArgs e)
		{
			if (comboBox_ProductType.SelectedIndex <= 0){
				Translation.Alert("You must select a product type.", m_dataSetHolder);
				return;
			}
			string SKU = GetAutoGenerateSKU();
			string Description = "Auto-Generated";
			string msg;
			if (!HasAllRequiredAttributeTypes(out msg)){
				MessageBox.Show(msg, Translation.Translate("Alert", m_dataSetHolder));
				return;
			}

			long pt = (long)comboBox_ProductType.SelectedValue;
			bool BadSKU = false;
			long ctr = 0;
			long id = 0;
			string TempSKU = "";
			while (!BadSKU){
				TempSKU = SKU;
				if (ctr > 0){
					TempSKU += ctr.ToString();
				}
				if (TempSKU.Length > 60){
					break;
				}
				if (FindSKU(TempSKU)){
					ctr += 1;
				}
				else{
					BadSKU = true;
				}
			}
			if (BadSKU){
				DataRow drProduct = m_dataSetHolder.dataSetProspector.Tables["Products"].NewRow();
				drProduct["Licenses ID"] = (long)comboBox_Vendor.SelectedValue;
				drProduct["Product Types ID"] = pt;
				drProduct["SKU"] = TempSKU;
				drProduct["Description"] = Description;
				m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Add(drProduct);

				// Same links as in AddCustomProduct, one per selected attribute.
				foreach (DataRow dr in m_dt.Rows){
					id = (long)dr["ID"];
					long AttrTypeID = (long)m_dataSetHolder.dataSetProspector.Tables["Attributes"].Rows.Find(id)["Attribute Types ID"];
					DataRow drProdAttr = m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].NewRow();
					drProdAttr["Licenses ID"] = (long)comboBox_Vendor.SelectedValue;
					drProdAttr["Products ID"] = (long)drProduct["ID"];
					drProdAttr["Attribute Types ID"] = AttrTypeID;
					drProdAttr["Attributes ID"] = id;
					m_dataSetHolder.dataSetProspector.Tables["Product Attributes"].Rows.Add(drProdAttr);
				}
				
				InitProducts();
				Search();
			}
			else{
				Translation.NameInUseAlert(m_dataSetHolder);
			}
			// Hidden after either outcome, overriding the visibility that Search just computed.
			button_AutoGenerate.Visible = false;
		}
		#endregion
		
		/// <summary>
		/// Opens a price report for the current grid row, without blocking the form. The
		/// distributor is the order's Distributor ID, and a null or 0 falls back to the own
		/// license; if the order row is not found it stays 0.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e){
			int row = dataGrid1.CurrentRowIndex;
			if (row < 0 || dataView1.Count == 0){return;}
			ProductsDS.ProductsRow product = (ProductsDS.ProductsRow)dataView1[row].Row;

			DataRow drOrder = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(m_OrderID);
			long DistributorID = 0;
			if (drOrder != null){
				DistributorID = drOrder.IsNull("Distributor ID") ? 0 : (long)drOrder["Distributor ID"];
				if (DistributorID == 0){
					DistributorID = m_dataSetHolder.settings.LicenseID;
				}
			}
			PriceReport form = new PriceReport(ref m_dataSetHolder, product.ID, DistributorID);
			form.Show();
		}
	}
}
