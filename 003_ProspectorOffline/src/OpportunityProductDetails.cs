/*
 * Lets the user view, add, edit and delete the order items of one product in one order, working on
 * a private copy so that "Order Items" changes only when OK is pressed. The Load handler copies
 * the matching rows from the shared dataset into dataTableItems and calls AcceptChanges, so every
 * loaded row starts Unchanged. AddItems appends Added rows, priced through GetPrices and dated
 * through GetDaysLeadTime. The grid edits that copy through dataViewItems, which forbids new grid
 * rows. On OK, each row's RowState decides whether it is inserted, copied back through CopyItem,
 * or deleted from "Order Items"; Cancel discards the copy.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The order items of one product in one opportunity: quantity, prices, dates, serial
	/// number, warranty and description of each item. With editItems false the dialog also adds
	/// new items of the product (after AddProduct, or when the product is edited); with
	/// editItems true only the existing items are edited. Items processed in accounting are
	/// shown but not changed. OK writes the changes into "Order Items".
	/// </summary>
	public class OpportunityProductDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the dataset, the settings and the translations; every lookup and the final write
		/// go through it.
		/// </summary>
		private Prospector.dataSetHolderType m_dataSetHolder;
		/// <summary>
		/// True hides the add panel and skips the automatic first item in Load.
		/// </summary>
		private bool m_editItems;
		/// <summary>
		/// Used only as "Licenses ID" of newly inserted order items.
		/// </summary>
		private long m_LicenseID;
		/// <summary>
		/// With m_ProductID, selects which "Order Items" rows are loaded, and stamps the new ones.
		/// </summary>
		private long m_OrderID;
		private long m_ProductID;
		private long m_UserID;

		private System.Windows.Forms.Label label_Product;
		private System.Windows.Forms.Label label_Vendor;
		private System.Windows.Forms.Panel panel_Add;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Quantity;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Items;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		/// <summary>
		/// Local copy of the items; its table name "Items" matches the MappingName of the grid's
		/// table style, which is how the styles get applied.
		/// </summary>
		private System.Data.DataTable dataTableItems;
		/// <summary>
		/// AllowNew is false, so rows are added only through the Add button and never by typing
		/// into the grid's last line.
		/// </summary>
		private System.Data.DataView dataViewItems;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the arguments; all data work waits for Load.
		/// </summary>
		public OpportunityProductDetails(bool editItems, long LicenseID, long OrderID, long ProductID, long UserID, Prospector.dataSetHolderType dataSetHolder)
		{
			InitializeComponent();

			m_editItems = editItems;
			m_LicenseID = LicenseID;
			m_OrderID = OrderID;
			m_ProductID = ProductID;
			m_UserID = UserID;
			m_dataSetHolder = dataSetHolder;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The column styles bind by MappingName to the column names that Load creates in
		/// dataTableItems, so the two must match exactly. Columns 2 and 12 are read-only because
		/// they show a translated status name and a computed total.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Product = new System.Windows.Forms.Label();
			this.label_Vendor = new System.Windows.Forms.Label();
			this.panel_Add = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Quantity = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Items = new System.Windows.Forms.TextBox();
			this.button_Add = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.dataTableItems = new System.Data.DataTable();
			this.dataViewItems = new System.Data.DataView();
			this.panel_Add.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewItems)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Product
			// 
			this.label_Product.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.label_Product.Location = new System.Drawing.Point(8, 8);
			this.label_Product.Name = "label_Product";
			this.label_Product.Size = new System.Drawing.Size(760, 20);
			this.label_Product.TabIndex = 0;
			// 
			// label_Vendor
			// 
			this.label_Vendor.Location = new System.Drawing.Point(8, 30);
			this.label_Vendor.Name = "label_Vendor";
			this.label_Vendor.Size = new System.Drawing.Size(760, 16);
			this.label_Vendor.TabIndex = 1;
			// 
			// panel_Add
			// 
			this.panel_Add.Controls.Add(this.label1);
			this.panel_Add.Controls.Add(this.textBox_Quantity);
			this.panel_Add.Controls.Add(this.label2);
			this.panel_Add.Controls.Add(this.textBox_Items);
			this.panel_Add.Controls.Add(this.button_Add);
			this.panel_Add.Location = new System.Drawing.Point(8, 52);
			this.panel_Add.Name = "panel_Add";
			this.panel_Add.Size = new System.Drawing.Size(760, 30);
			this.panel_Add.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Quantity";
			// 
			// textBox_Quantity
			// 
			this.textBox_Quantity.Location = new System.Drawing.Point(104, 3);
			this.textBox_Quantity.Name = "textBox_Quantity";
			this.textBox_Quantity.Size = new System.Drawing.Size(80, 20);
			this.textBox_Quantity.TabIndex = 1;
			this.textBox_Quantity.Text = "1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Number of Items";
			// 
			// textBox_Items
			// 
			this.textBox_Items.Location = new System.Drawing.Point(324, 3);
			this.textBox_Items.Name = "textBox_Items";
			this.textBox_Items.Size = new System.Drawing.Size(60, 20);
			this.textBox_Items.TabIndex = 3;
			this.textBox_Items.Text = "1";
			// 
			// button_Add
			// 
			this.button_Add.Location = new System.Drawing.Point(400, 1);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(100, 23);
			this.button_Add.TabIndex = 4;
			this.button_Add.Text = "Add";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 88);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(760, 300);
			this.dataGrid1.TabIndex = 3;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn1,
				this.dataGridTextBoxColumn2,
				this.dataGridTextBoxColumn3,
				this.dataGridTextBoxColumn4,
				this.dataGridTextBoxColumn5,
				this.dataGridTextBoxColumn6,
				this.dataGridTextBoxColumn7,
				this.dataGridTextBoxColumn8,
				this.dataGridTextBoxColumn9,
				this.dataGridTextBoxColumn10,
				this.dataGridTextBoxColumn11,
				this.dataGridTextBoxColumn12});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Items";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Serial Number";
			this.dataGridTextBoxColumn1.MappingName = "Serial Number";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 90;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Accounting Status";
			this.dataGridTextBoxColumn2.MappingName = "Accounting Status Name";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 100;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn3.Format = "N2";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Quantity";
			this.dataGridTextBoxColumn3.MappingName = "Quantity";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 60;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Measure";
			this.dataGridTextBoxColumn4.MappingName = "Measure";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 60;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn5.Format = "N2";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Unit Cost";
			this.dataGridTextBoxColumn5.MappingName = "Unit Cost";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn6.Format = "N2";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Unit List Price";
			this.dataGridTextBoxColumn6.MappingName = "Unit List Price";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn7.Format = "N2";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Unit Final Price";
			this.dataGridTextBoxColumn7.MappingName = "Unit Final Price";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.Width = 75;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "d";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Production Date";
			this.dataGridTextBoxColumn8.MappingName = "Production Date";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.Width = 80;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "d";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Ship Date";
			this.dataGridTextBoxColumn9.MappingName = "Ship Date";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.Width = 80;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "d";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "Warranty";
			this.dataGridTextBoxColumn10.MappingName = "Warranty";
			this.dataGridTextBoxColumn10.NullText = "";
			this.dataGridTextBoxColumn10.Width = 80;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "Description";
			this.dataGridTextBoxColumn11.MappingName = "Description";
			this.dataGridTextBoxColumn11.NullText = "";
			this.dataGridTextBoxColumn11.Width = 160;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn12.Format = "N2";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "Total Price";
			this.dataGridTextBoxColumn12.MappingName = "Total Price";
			this.dataGridTextBoxColumn12.NullText = "";
			this.dataGridTextBoxColumn12.ReadOnly = true;
			this.dataGridTextBoxColumn12.Width = 80;
			// 
			// button_Delete
			// 
			this.button_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Delete.Location = new System.Drawing.Point(8, 396);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Size = new System.Drawing.Size(100, 23);
			this.button_Delete.TabIndex = 4;
			this.button_Delete.Text = "Delete Item";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(612, 396);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 5;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(693, 396);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "Cancel";
			// 
			// dataTableItems
			// 
			this.dataTableItems.TableName = "Items";
			// 
			// dataViewItems
			// 
			this.dataViewItems.AllowNew = false;
			this.dataViewItems.Table = this.dataTableItems;
			// 
			// OpportunityProductDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(776, 427);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel_Add);
			this.Controls.Add(this.label_Vendor);
			this.Controls.Add(this.label_Product);
			this.MinimizeBox = false;
			this.Name = "OpportunityProductDetails";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Product Details";
			this.Load += new System.EventHandler(this.OpportunityProductDetails_Load);
			this.panel_Add.ResumeLayout(false);
			this.panel_Add.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewItems)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Copies the order's items of the product into the local table, so nothing reaches
		/// "Order Items" before OK.
		/// </summary>
		private void OpportunityProductDetails_Load(object sender, System.EventArgs e)
		{
			// Translates the form's own texts before the labels below are filled.
			Translation.TranslateForm(this, m_dataSetHolder);

			// Rows.Find looks rows up by primary key; a missing product leaves both labels empty.
			DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(m_ProductID);
			if (productRow != null)
			{
				string Description = productRow.IsNull("Description") ? "" : (string)productRow["Description"];
				label_Product.Text = (string)productRow["SKU"] + " - " + Description;
				DataRow vendorRow = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)productRow["Licenses ID"]);
				if (vendorRow != null)
					label_Vendor.Text = Translation.Translate("Vendor", m_dataSetHolder) + ": " + (string)vendorRow["Name"];
			}

			// In edit mode no items can be added, only changed or deleted.
			panel_Add.Visible = !m_editItems;

			// ID keeps the "Order Items" key of loaded rows and is 0 for new ones; "Accounting
			// Status" holds the number, and the Name column holds only the translated text the
			// grid shows.
			dataTableItems.Columns.Add("ID", typeof(long));
			dataTableItems.Columns.Add("Serial Number", typeof(string));
			dataTableItems.Columns.Add("Accounting Status", typeof(int));
			dataTableItems.Columns.Add("Accounting Status Name", typeof(string));
			dataTableItems.Columns.Add("Quantity", typeof(decimal));
			dataTableItems.Columns.Add("Measure", typeof(string));
			dataTableItems.Columns.Add("Unit Cost", typeof(decimal));
			dataTableItems.Columns.Add("Unit List Price", typeof(decimal));
			dataTableItems.Columns.Add("Unit Final Price", typeof(decimal));
			dataTableItems.Columns.Add("Production Date", typeof(DateTime));
			dataTableItems.Columns.Add("Ship Date", typeof(DateTime));
			dataTableItems.Columns.Add("Warranty", typeof(DateTime));
			dataTableItems.Columns.Add("Description", typeof(string));
			// The total follows quantity and final price as they are edited.
			dataTableItems.Columns.Add("Total Price", typeof(decimal), "[Quantity] * [Unit Final Price]");

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				// A deleted row's current values can't be read, so such rows are skipped before
				// the key checks.
				if (dr.RowState == DataRowState.Deleted)
					continue;
				if ((long)dr["Orders ID"] != m_OrderID || (long)dr["Products ID"] != m_ProductID)
					continue;

				DataRow row = dataTableItems.NewRow();
				row["ID"] = dr["ID"];
				row["Serial Number"] = dr["Serial Number"];
				row["Accounting Status"] = dr["Accounting Status"];
				// The status number is turned into a name, then translated.
				row["Accounting Status Name"] = Translation.Translate(GlobalFunctions.GetAccountingStatusName((int)dr["Accounting Status"]), m_dataSetHolder);
				row["Quantity"] = dr["Quantity"];
				row["Measure"] = dr["Measure"];
				row["Unit Cost"] = dr["Unit Cost"];
				row["Unit List Price"] = dr["Unit List Price"];
				row["Unit Final Price"] = dr["Unit Final Price"];
				row["Production Date"] = dr["Production Date"];
				row["Ship Date"] = dr["Ship Date"];
				row["Warranty"] = dr["Warranty"];
				row["Description"] = dr["Description"];
				dataTableItems.Rows.Add(row);
			}
			// Marks the copied rows Unchanged with an Original version. Without this they would
			// stay Added, OK would insert them again as duplicates, and a later delete could not
			// read the original ID.
			dataTableItems.AcceptChanges();

			// Without accounting access the cost is not shown.
			if (m_dataSetHolder.settings.AccountingAccess < (int)GlobalFunctions.AccountingAccess.ViewOnly)
				dataGridTextBoxColumn5.Width = 0;
			// Without accounting, the status column is hidden the same way, by zero width.
			if (!m_dataSetHolder.settings.Accounting)
				dataGridTextBoxColumn2.Width = 0;

			// A product just picked in AddProduct has no items yet: one item is offered at once.
			if (!m_editItems && dataTableItems.Rows.Count == 0)
				AddItems(1, 1);

			// Bound only now that the table has its columns, so the grid keeps its column styles.
			dataGrid1.DataSource = dataViewItems;
		}

		/// <summary>
		/// Type cost and list price of the product plus its attribute adders; a price list of
		/// the product for the order's distributor and quantity replaces the list price.
		/// </summary>
		private void GetPrices(decimal Quantity, out decimal UnitCost, out decimal UnitListPrice)
		{
			// With no product or no product type, cost and list price start at 0; only the adders
			// and a price list change them.
			UnitCost = 0;
			UnitListPrice = 0;

			DataRow pRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(m_ProductID);
			if (pRow != null && !pRow.IsNull("Product Types ID"))
			{
				DataRow ptRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)pRow["Product Types ID"]);
				if (ptRow != null)
				{
					UnitCost = ptRow.IsNull("Unit Cost") ? 0 : (decimal)ptRow["Unit Cost"];
					UnitListPrice = ptRow.IsNull("Unit List Price") ? 0 : (decimal)ptRow["Unit List Price"];
				}
			}

			decimal CostAdders;
			decimal PriceAdders;
			// Example: a type cost of 10 and list price of 15, with adders of 2 and 3, give a cost
			// of 12 and a list price of 18.
			GlobalFunctions.GetAttributeInfo(m_ProductID, m_dataSetHolder, out CostAdders, out PriceAdders);
			UnitCost += CostAdders;
			UnitListPrice += PriceAdders;

			bool Generic;
			// When Generic comes back true, NewPrice replaces the whole list price, adders
			// included; the cost keeps its adders either way.
			decimal NewPrice = GlobalFunctions.GetProductPrice(m_dataSetHolder, m_OrderID, m_ProductID, Quantity, out Generic);
			if (Generic)
				UnitListPrice = NewPrice;
		}

		/// <summary>
		/// Returns the lead time in days from the product's type, or 0 when the product, its type
		/// or the value is missing.
		/// </summary>
		private int GetDaysLeadTime()
		{
			DataRow pRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(m_ProductID);
			if (pRow == null || pRow.IsNull("Product Types ID"))
				return 0;
			DataRow ptRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)pRow["Product Types ID"]);
			if (ptRow == null || ptRow.IsNull("Days Lead Time"))
				return 0;
			return (int)ptRow["Days Lead Time"];
		}

		/// <summary>
		/// Adds Items new rows of Quantity each. They are produced on the contract date and ship
		/// the product's lead time later, at the list price (final price = list price).
		/// </summary>
		private void AddItems(decimal Quantity, int Items)
		{
			DataRow orderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(m_OrderID);
			// Without an order row or a contract date, today's date (no time part) is used.
			DateTime ContractDate = (orderRow == null || orderRow.IsNull("Contract Date")) ? DateTime.Now.Date : (DateTime)orderRow["Contract Date"];

			decimal UnitCost;
			decimal UnitListPrice;
			// Prices are computed once for all new items, since every one of them has the same
			// quantity.
			GetPrices(Quantity, out UnitCost, out UnitListPrice);

			DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(m_ProductID);

			for (int i = 0; i < Items; i++)
			{
				DataRow row = dataTableItems.NewRow();
				row["ID"] = 0L;
				row["Serial Number"] = "";
				row["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.No_Transaction;
				row["Accounting Status Name"] = Translation.Translate(GlobalFunctions.GetAccountingStatusName((int)GlobalFunctions.Accounting_Status.No_Transaction), m_dataSetHolder);
				row["Quantity"] = Quantity;
				row["Measure"] = "";
				row["Unit Cost"] = UnitCost;
				row["Unit List Price"] = UnitListPrice;
				row["Unit Final Price"] = UnitListPrice;
				row["Production Date"] = ContractDate;
				// Example: with a lead time of 14 days the ship date is the contract date plus 14
				// days; with 0 the two dates match. Warranty is left empty.
				row["Ship Date"] = ContractDate.AddDays(GetDaysLeadTime());
				row["Description"] = (productRow == null || productRow.IsNull("Description")) ? "" : productRow["Description"];
				dataTableItems.Rows.Add(row);
			}
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			decimal Quantity;
			int Items;
			try
			{
				// NumberStyles.Number in the current culture accepts decimals and group
				// separators, so a quantity of "2.5" with "3" items gives three rows of quantity
				// 2.5 in a culture using the point. Int32.Parse takes whole numbers only; text
				// that either parse rejects ends in the catch.
				Quantity = decimal.Parse(textBox_Quantity.Text, NumberStyles.Number);
				Items = Int32.Parse(textBox_Items.Text);
			}
			catch
			{
				Translation.Alert("Error in input value.", m_dataSetHolder);
				return;
			}

			// Zero or negative values get the same message as unparseable input.
			if (Quantity <= 0 || Items <= 0)
			{
				Translation.Alert("Error in input value.", m_dataSetHolder);
				return;
			}

			AddItems(Quantity, Items);
		}

		/// <summary>
		/// Removes the current item from the list; processed items stay.
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			// CurrentRowIndex is -1 when the grid has no rows; the bounds check also covers an
			// index past the end of the view.
			int nSelected = dataGrid1.CurrentRowIndex;
			if (nSelected < 0 || nSelected >= dataViewItems.Count)
				return;

			DataRow row = dataViewItems[nSelected].Row;
			// Items at Processed status or above can't be removed; ExportedMessage is shown
			// instead.
			if ((int)row["Accounting Status"] >= (int)GlobalFunctions.Accounting_Status.Processed)
			{
				Translation.ExportedMessage(m_dataSetHolder);
				return;
			}

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			// A row added in this dialog is removed outright by Delete and never reaches OK; a
			// loaded row stays in the table as Deleted for OK to carry over.
			row.Delete();
		}

		/// <summary>
		/// Writes added, edited and deleted items into "Order Items". Edits of processed items are
		/// dropped.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// end editing at the current cell
			if (dataGrid1.CurrentRowIndex >= 0 && dataGrid1.CurrentRowIndex < dataViewItems.Count && dataGrid1.CurrentCell.ColumnNumber < dataGrid1.TableStyles[0].GridColumnStyles.Count)
			{
				// Ends the grid's edit of the current cell first, so a value still being typed
				// reaches the row; without this the RowState checks below would miss it.
				DataGridColumnStyle dgcs = dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber];
				try
				{
					dataGrid1.EndEdit(dgcs, dataGrid1.CurrentCell.RowNumber, false);
				}
				catch (IndexOutOfRangeException)
				{
					// Mono's grid can fail to repaint a row it has not laid out yet; the value
					// is committed by the row's EndEdit below all the same.
				}
				// DataRow.EndEdit commits the row's pending proposed values.
				dataViewItems[dataGrid1.CurrentCell.RowNumber].Row.EndEdit();
			}

			DataTable orderItems = m_dataSetHolder.dataSetProspector.Tables["Order Items"];

			foreach (DataRow row in dataTableItems.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
				{
					// A deleted row's current values can't be read, so the ID comes from its
					// Original version, which exists because Load accepted the loaded rows.
					long DeletedID = (long)row["ID", DataRowVersion.Original];
					DataRow dr = orderItems.Rows.Find(DeletedID);
					if (dr != null)
					{
						// Both helpers are called before the row itself is deleted; if the item is
						// already gone from "Order Items", nothing is done.
						GlobalFunctions.BreakOrderItemLinks(DeletedID, m_dataSetHolder);
						GlobalFunctions.DeleteOrderItemCFs(DeletedID, m_dataSetHolder);
						dr.Delete();
					}
					continue;
				}

				// Loaded rows that were never edited are skipped.
				if (row.RowState == DataRowState.Unchanged)
					continue;

				if (row.RowState == DataRowState.Added)
				{
					DataRow dr = orderItems.NewRow();
					// New items always start at No_Transaction, whatever the local status column
					// holds; the local ID 0 is not carried over, since CopyItem copies no ID.
					dr["Licenses ID"] = m_LicenseID;
					dr["Orders ID"] = m_OrderID;
					dr["Products ID"] = m_ProductID;
					dr["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.No_Transaction;
					CopyItem(row, dr);
					orderItems.Rows.Add(dr);
				}
				else
				{
					// Edits to items at Processed status or above are dropped here rather than
					// blocked in the grid.
					if ((int)row["Accounting Status"] >= (int)GlobalFunctions.Accounting_Status.Processed)
						continue;

					DataRow dr = orderItems.Rows.Find((long)row["ID"]);
					if (dr != null)
						CopyItem(row, dr);
				}
			}

			// Tells the caller the changes were kept; Cancel leaves "Order Items" untouched
			// because nothing is written before this handler runs.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Empty numbers count as 0 and empty dates as the contract date's default: today.
		/// </summary>
		private void CopyItem(DataRow row, DataRow dr)
		{
			// Only Warranty is copied as it stands, so an empty warranty stays empty.
			dr["Serial Number"] = row.IsNull("Serial Number") ? "" : row["Serial Number"];
			dr["Quantity"] = row.IsNull("Quantity") ? 0m : row["Quantity"];
			dr["Measure"] = row.IsNull("Measure") ? "" : row["Measure"];
			dr["Unit Cost"] = row.IsNull("Unit Cost") ? 0m : row["Unit Cost"];
			dr["Unit List Price"] = row.IsNull("Unit List Price") ? 0m : row["Unit List Price"];
			dr["Unit Final Price"] = row.IsNull("Unit Final Price") ? 0m : row["Unit Final Price"];
			dr["Production Date"] = row.IsNull("Production Date") ? DateTime.Now.Date : row["Production Date"];
			dr["Ship Date"] = row.IsNull("Ship Date") ? DateTime.Now.Date : row["Ship Date"];
			dr["Warranty"] = row["Warranty"];
			dr["Description"] = row.IsNull("Description") ? "" : row["Description"];
		}
	}
}
