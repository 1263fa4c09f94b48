/*
 * Load builds and binds the distributor list, then calls LoadPrices once. After that, each change
 * of the selected distributor reloads the grid through the SelectedIndexChanged handler. m_init
 * keeps that handler quiet while the list is being built and bound. Load and LoadPrices both name
 * distributors through GetDistributorName, so the list and the grid show the same names.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The price list of one product ("Product Prices"): for each distributor the quantity tiers
	/// and their unit prices, cheapest tier first. Prices without a distributor apply to every
	/// distributor that has none of its own. The list opens on the given distributor.
	/// </summary>
	public class PriceReport : System.Windows.Forms.Form
	{
		private Prospector.dataSetHolderType m_dataSetHolder;
		private long m_ProductID;
		private long m_DistributorID;
		/// <summary>
		/// True from construction until Load has bound and selected the distributor list; while
		/// set, selection changes do not reload prices.
		/// </summary>
		private bool m_init;

		private System.Windows.Forms.Label label_Product;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Distributor;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button button_Close;
		private System.ComponentModel.Container components = null;

		public PriceReport(ref Prospector.dataSetHolderType dataSetHolder, long ProductID, long DistributorID)
		{
			// Set before InitializeComponent, which wires the SelectedIndexChanged handler.
			m_init = true;
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
			m_ProductID = ProductID;
			m_DistributorID = DistributorID;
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
		private void InitializeComponent()
		{
			this.label_Product = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Distributor = new System.Windows.Forms.ComboBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Product
			// 
			this.label_Product.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.label_Product.Location = new System.Drawing.Point(8, 8);
			this.label_Product.Name = "label_Product";
			this.label_Product.Size = new System.Drawing.Size(420, 20);
			this.label_Product.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Distributor";
			// 
			// comboBox_Distributor
			// 
			this.comboBox_Distributor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Distributor.Location = new System.Drawing.Point(92, 36);
			this.comboBox_Distributor.Name = "comboBox_Distributor";
			this.comboBox_Distributor.Size = new System.Drawing.Size(336, 21);
			this.comboBox_Distributor.TabIndex = 2;
			this.comboBox_Distributor.SelectedIndexChanged += new System.EventHandler(this.comboBox_Distributor_SelectedIndexChanged);
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(8, 64);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(420, 236);
			this.listView1.TabIndex = 3;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Distributor";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Quantity";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Unit Price";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 100;
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(353, 308);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 4;
			this.button_Close.Text = "Close";
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// PriceReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(436, 339);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.comboBox_Distributor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label_Product);
			this.MinimizeBox = false;
			this.Name = "PriceReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Price Report";
			this.Load += new System.EventHandler(this.PriceReport_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The distributor list holds "all" (ID -1), "no distributor" (ID 0, the prices for
		/// everyone) and each distributor that has prices for the product.
		/// </summary>
		private void PriceReport_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);

			DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(m_ProductID);
			if (productRow != null)
			{
				string Description = productRow.IsNull("Description") ? "" : (string)productRow["Description"];
				label_Product.Text = (string)productRow["SKU"] + " - " + Description;
			}

			DataTable dt = new DataTable("Distributors");
			dt.Columns.Add("ID", typeof(long));
			dt.Columns.Add("Name", typeof(string));

			// Added first, so "all" is always the list's first entry.
			DataRow allRow = dt.NewRow();
			allRow["ID"] = -1L;
			allRow["Name"] = Translation.GetAll(m_dataSetHolder);
			dt.Rows.Add(allRow);

			// Set when the given distributor has at least one price row. For example, opened with
			// distributor 5 when only unassigned prices exist, it stays false and the list opens
			// on "all" (-1).
			bool selectedHasPrices = false;
			foreach (DataRow priceRow in m_dataSetHolder.dataSetProspector.Tables["Product Prices"].Rows)
			{
				// The state is checked before any column is read, since a deleted row's current
				// values cannot be read.
				if (priceRow.RowState == DataRowState.Deleted || (long)priceRow["Products ID"] != m_ProductID)
					continue;

				// A null distributor is grouped under ID 0.
				long DistributorID = priceRow.IsNull("Distributor ID") ? 0 : (long)priceRow["Distributor ID"];
				if (DistributorID == m_DistributorID)
					selectedHasPrices = true;
				// Each distributor is listed once, however many quantity tiers it has.
				if (dt.Select("ID = " + DistributorID.ToString()).Length > 0)
					continue;

				DataRow newRow = dt.NewRow();
				newRow["ID"] = DistributorID;
				newRow["Name"] = GetDistributorName(DistributorID);
				dt.Rows.Add(newRow);
			}

			comboBox_Distributor.DataSource = dt;
			comboBox_Distributor.DisplayMember = "Name";
			comboBox_Distributor.ValueMember = "ID";
			// The given distributor is shown when it has prices of its own, otherwise every price.
			comboBox_Distributor.SelectedValue = selectedHasPrices ? m_DistributorID : -1L;

			// Cleared only after binding and selection; prices are then loaded once here.
			m_init = false;
			LoadPrices();
		}

		/// <summary>
		/// 0 stands for the prices that are not tied to a distributor.
		/// </summary>
		private string GetDistributorName(long DistributorID)
		{
			if (DistributorID == 0)
				return Translation.GetNone(m_dataSetHolder);

			// An ID not found in Distributors is looked up in Licenses, and one found in neither
			// is shown as the number itself, such as "42".
			DataRow row = m_dataSetHolder.dataSetProspector.Tables["Distributors"].Rows.Find(DistributorID);
			if (row == null)
				row = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find(DistributorID);
			return row == null ? DistributorID.ToString() : (string)row["Name"];
		}

		private void LoadPrices()
		{
			listView1.Items.Clear();

			// No selection is treated as "all".
			long SelectedID = comboBox_Distributor.SelectedValue == null ? -1 : (long)comboBox_Distributor.SelectedValue;

			// A new DataView shows current rows only, so deleted price rows drop out without a
			// state check. Sorting by Quantity lists each distributor's tiers from the smallest
			// quantity up.
			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Product Prices"]);
			dv.Sort = "Quantity";
			for (int i = 0; i < dv.Count; i++)
			{
				DataRow priceRow = dv[i].Row;
				if ((long)priceRow["Products ID"] != m_ProductID)
					continue;

				long DistributorID = priceRow.IsNull("Distributor ID") ? 0 : (long)priceRow["Distributor ID"];
				// -1 shows every distributor; any other ID, including 0, shows only that
				// distributor's rows.
				if (SelectedID != -1 && DistributorID != SelectedID)
					continue;

				ListViewItem item = new ListViewItem(GetDistributorName(DistributorID));
				item.SubItems.Add(((long)priceRow["Quantity"]).ToString("N0"));
				// Both columns use the current culture, such as 1,000 and $12.50 under US English.
				item.SubItems.Add(((decimal)priceRow["Unit Price"]).ToString("c"));
				listView1.Items.Add(item);
			}
		}

		private void comboBox_Distributor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init)
				return;

			LoadPrices();
		}

		private void button_Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
