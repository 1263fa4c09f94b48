/*
 * Builds and edits the order's product views on the order form: a summary grid with one row per
 * product, a detail grid with one row per order item of the chosen product, and a tree of order
 * items nested by their Parent link. It also lists, downloads and deletes the order's zipped
 * attachments. Every view is filled from the shared "Order Items", "Products" and "Licenses"
 * tables of m_dataSetHolder.dataSetProspector. Grid edits are held as formatted strings in local
 * display datasets. RecalcFields normalizes them, and UpdateProductData parses them back into
 * "Order Items". The m_LoadingSummary flag is raised while grids are refilled so the cell-change
 * handler does not react to programmatic changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;

namespace ProspectorOffline
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deletes the selected attachment after the user confirms. It removes the zip file from
		/// the per-license attachment folder, takes its size off the license's
		/// AttachmentServerSpace usage, and deletes both the master row and the grid's row before
		/// refreshing the stats.
		/// </summary>
		private void button_DeleteAttachment(object sender, System.EventArgs e)
		{
			int DataGridRow = dataGrid7.CurrentRowIndex;
			if(DataGridRow < 0)
				return;

			if(Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			// The grid row only supplies the ID. The authoritative row is looked up by primary key
			// in the master "Attachments" table.
			AttachmentsDS.AttachmentsRow row = (AttachmentsDS.AttachmentsRow)dataView3[dataGrid7.CurrentRowIndex].Row;
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(row.ID);
			// The zip name and size are read here, before dr.Delete() further down. Fields of a
			// deleted row can no longer be read through the normal indexer.
			string ZipFileName = (string)dr["ZipFileName"];

			//The file name
			string sFileName = System.Windows.Forms.Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(ZipFileName) + "\\" + ZipFileName;
			// A file already gone from disk is not an error. The rows and the space counter are
			// still updated.
			if(System.IO.File.Exists(sFileName))
				System.IO.File.Delete(sFileName);

			//Update the disk space
			DataRow drs = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			// Example: SpaceUsed 5000 and ZipFileSizeOnDisk 1200 leave SpaceUsed at 3800. The size
			// is subtracted once per delete, so the rows must be deleted in the same call to avoid
			// double counting.
			drs["SpaceUsed"] = (long)drs["SpaceUsed"] - (long)dr["ZipFileSizeOnDisk"];

			//Delete the row
			dr.Delete();
			// Both the master row and the bound display row are deleted, so the grid and the
			// shared dataset stay in step.
			row.Delete();

			UpdateStats();
		}

		/// <summary>
		/// Extracts the selected attachment to a path the user picks in a Save As dialog, then
		/// optionally opens it. Callers are the row-header double-click and the download link. It
		/// does nothing when no grid row is current or the dialog is cancelled.
		/// </summary>
		private void LoadFile()
		{
			int DataGridRow = dataGrid7.CurrentRowIndex;
			if(DataGridRow < 0)
				return;

			AttachmentsDS.AttachmentsRow row = (AttachmentsDS.AttachmentsRow)dataView3[dataGrid7.CurrentRowIndex].Row;

			//Find the file names
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(row.ID);
			// ZipFileName locates the stored archive. FileName is only the suggested name shown in
			// the dialog.
			string ZipFileName = (string)dr["ZipFileName"];
			string FileName = (string)dr["FileName"];
			
			//The file name
			string sFileName = System.Windows.Forms.Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(ZipFileName) + "\\" + ZipFileName;

			saveFileDialog1.Title = "Save As";
			saveFileDialog1.FileName = FileName;
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string NewDir = saveFileDialog1.FileName;
				// A file already at the chosen path is deleted first, so the extraction writes to
				// a free path.
				if(System.IO.File.Exists(NewDir))
					System.IO.File.Delete(NewDir);

				ProspectorCommon.Zip zip = new ProspectorCommon.Zip();
				// The archive password is a fixed prefix followed by the license ID, the same
				// license ID used in the folder path.
				zip.UnZipFile(NewDir,
					sFileName,
					"ZIP_PASSWORD_PREFIX" + m_LicenseID.ToString());

				// Process.Start on a file path opens it with whatever the shell has associated
				// with its extension.
				if(Translation.OpenFileConfirmation(m_dataSetHolder) == DialogResult.Yes)
				{
					System.Diagnostics.Process.Start(NewDir);
				}
			}
		}

		private void dataGrid7_DoubleClick(object sender, System.EventArgs e)
		{
			// The DoubleClick event carries no mouse position, so the point saved by
			// dataGrid7_MouseDown is hit-tested instead. Only a double-click on a row header
			// downloads. A double-click inside a cell does nothing here.
			DataGrid.HitTestInfo ht = dataGrid7.HitTest(m_x,m_y);

			if(ht.Type == DataGrid.HitTestType.RowHeader)
				LoadFile();	
		}
		
		private void linkLabel_Download(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LoadFile();
		}

		private void dataGrid7_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the press position for the later DoubleClick hit test. These coordinates are
			// client coordinates of dataGrid7.
			m_x = e.X;
			m_y = e.Y;
		}

		/// <summary>
		/// Tree node label: SKU alone, or SKU plus the serial number in parentheses. Example:
		/// "AB-1" with "S9" gives "AB-1 (S9)"; with "" gives "AB-1".
		/// </summary>
		private string TreeString(string SKU, string SerialNumber)
		{
			string TheSN = "";
			if(SerialNumber != "")
				TheSN = " (" + SerialNumber + ")";

			return SKU + TheSN;
		}

		/// <summary>
		/// Adds as children of parent every row whose Parent equals the parent node's Tag, in SKU
		/// order, then recurses into each new node. Each call scans the whole table, so the work
		/// grows with rows times nodes.
		/// </summary>
		private void InitTreeRecursive(TreeNode parent, DataTable dt)
		{
			DataView dv = new DataView(dt);
			dv.Sort = "SKU";

			// Tag is unboxed as long, so every node's Tag must hold a boxed long; a boxed int
			// would make this cast throw.
			long ParentID = (long)parent.Tag;
			for(int i=0;i<dv.Count;i++)
			{
				DataRow tr = dv[i].Row;
				if(tr.RowState != DataRowState.Deleted)
				{
					long Parent = (long)tr["Parent"];
					if(Parent == ParentID)
					{
						TreeNode t1 = new TreeNode();
						t1.Tag = (long)tr["ID"];
						t1.Text = TreeString((string)tr["SKU"], (string)tr["SerialNumber"]);
						parent.Nodes.Add(t1);
						InitTreeRecursive(t1,dt);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds treeView1 from the order's items. A flat temporary table of ID, Parent, SKU and
		/// SerialNumber is filled first, and then the nesting is built from the root. The root node
		/// is always selected at the end.
		/// </summary>
		private void InitTree()
		{
			m_LoadingSummary = true;

			treeView1.Nodes.Clear();

			//The root node has a tag=0 and always exists
			TreeNode t0 = new TreeNode(Translation.Translate("All Products",m_dataSetHolder));
			// 0L rather than 0 keeps the Tag a long for the unboxing in InitTreeRecursive. Items
			// with no parent are given Parent 0 below so they hang under this root.
			t0.Tag = 0L;
			treeView1.Nodes.Add(t0);
			
			DataTable dtt = new DataTable("Tree");
			dtt.Columns.Add(new DataColumn("ID",typeof(long)));
			dtt.Columns.Add(new DataColumn("Parent",typeof(long)));
			dtt.Columns.Add(new DataColumn("SKU",typeof(string)));
			dtt.Columns.Add(new DataColumn("SerialNumber",typeof(string)));

			foreach(DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(dr.RowState != DataRowState.Deleted && (long)dr["Orders ID"] == m_OrderID)
				{
					DataRow drt = dtt.NewRow();
					drt["ID"] = dr["ID"];
					// A null Parent maps to 0, which attaches the item directly to the "All
					// Products" root.
					drt["Parent"] = dr.IsNull("Parent") ? 0 : dr["Parent"];
					drt["SerialNumber"] = dr.IsNull("Serial Number") ? "" : dr["Serial Number"];

					// The SKU comes from the product row, so every order item's Products ID must
					// exist in "Products".
					DataRow dri = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)dr["Products ID"]);
					drt["SKU"] = dri["SKU"];
					dtt.Rows.Add(drt);
				}
			}

			// The rows become Unchanged, so the RowState check in InitTreeRecursive passes for all
			// of them.
			dtt.AcceptChanges();

			//Must load sub-trees recursively
			InitTreeRecursive(t0,dtt);
	
			t0.ExpandAll();
			treeView1.SelectedNode = treeView1.Nodes[0];

			m_LoadingSummary = false;
		}

		/// <summary>
		/// Discount as a whole percent of list price. Example: list 80 and final 60 give 100*20/80
		/// = 25. A zero list price returns 0 to avoid dividing by zero. Math.Round on decimal
		/// rounds halves to even, so 12.5 becomes 12. A final price above list gives a negative
		/// discount.
		/// </summary>
		private int GetDiscount(decimal UnitListPrice, decimal UnitFinalPrice)
		{
			if(UnitListPrice == (decimal)0)
				return 0;
			else
				return (int)Math.Round((decimal)100 * (UnitListPrice - UnitFinalPrice) / UnitListPrice,0);
		}

		private decimal GetTotalCost(decimal Quantity, decimal UnitCost)
		{
			return Quantity * UnitCost;
		}

		private decimal GetTotalPrice(decimal Quantity, decimal UnitFinalPrice)
		{
			return Quantity * UnitFinalPrice;
		}

		private decimal GetContribution(decimal Quantity, decimal UnitCost, decimal UnitFinalPrice)
		{
			// Margin per unit times quantity. Example: quantity 2, cost 10, final 25 gives 30.
			// Callers pass list price as the "cost" or "final" argument depending on the vendor
			// and distributor case.
			return Quantity * (UnitFinalPrice - UnitCost);
		}

		/// <summary>
		/// Fills the detail grid with every order item of one product in this order and computes
		/// its derived totals. It then sets column widths and headers for the vendor or distributor
		/// view, the accounting settings and the user's hidden-column list. Column indices are
		/// fixed: 0 SerialNumber, 1 AccountingStatus, 2 Quantity, 3 Measure, 4 UnitCost, 5
		/// UnitListPrice, 6 UnitFinalPrice, 7 Discount, 8 TotalCost, 9 Revenue, 10 Contribution, 11
		/// ProductionDate, 12 ShipDate, 13 Warranty, 14 Description.
		/// </summary>
		private void LoadDetailGrid(long ProductID, string SKU)
		{
			dataGrid1.Focus();

			label_Details.Text = Translation.Translate("Product Details",m_dataSetHolder) + " - " + SKU;

			bool V_isDistributor = GetIsDistributor();
			bool V_isVendor      = GetIsVendor(ProductID);

			prospectProductsDS1.Clear();

			//Lookup table for Cost Factors
			DataTable dtCF = GlobalFunctions.BuildCFLookup(m_dataSetHolder,"Order Items ID");

			//Unbind grid
			dataGrid1.DataSource = null;

			// The grid was unbound just above, so adding rows does not repaint it row by row. It
			// is rebound to dataView5 after the loop.
			foreach(DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(dr.RowState != DataRowState.Deleted && (long)dr["Orders ID"] == m_OrderID && (long)dr["Products ID"] == ProductID)
				{
					ProspectProductsDS.ProductsRow row = prospectProductsDS1.Products.NewProductsRow();

					row.ID = (long)dr["ID"];
					row.SerialNumber = dr.IsNull("Serial Number") ? "" : (string)dr["Serial Number"];
					// Editable numbers are stored as culture-formatted strings, N2 for quantity
					// and currency for prices. RecalcFields and UpdateProductData parse them back,
					// falling back to 0 when parsing fails.
					row.Quantity = ((decimal)dr["Quantity"]).ToString("N2");
					row.Unit_Cost = ((decimal)dr["Unit Cost"]).ToString("c");
					row.Unit_List_Price = ((decimal)dr["Unit List Price"]).ToString("c");
					row.Unit_Final_Price = ((decimal)dr["Unit Final Price"]).ToString("c");
					row.Discount = GetDiscount((decimal)dr["Unit List Price"],(decimal)dr["Unit Final Price"]);
					row.Total_Cost = GetTotalCost((decimal)dr["Quantity"],(decimal)dr["Unit Cost"]);

					//Status is a number, translate its name
					row.AccountingStatusNum = (int)dr["Accounting Status"];
					row.AccountingStatus = Translation.Translate(ProspectorCommon.GlobalFunctions.GetAccountingStatusName(row.AccountingStatusNum),m_dataSetHolder);

					row.Measure = dr.IsNull("Measure") ? "" : (string)dr["Measure"];
					row.Description = dr.IsNull("Description") ? "" : (string)dr["Description"];

					// Vendor only: revenue and margin are priced at list. Example: quantity 2,
					// cost 10, list 25 gives total 50 and contribution 30. Distributor only: list
					// is what the distributor pays and final is what it sells for. Example: list
					// 20, final 25, quantity 2 gives total 50 and contribution 10. Any other case
					// uses final price against unit cost.
					if(V_isVendor && !V_isDistributor)
					{
						row.Total_Price = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit List Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit Cost"],(decimal)dr["Unit List Price"]);
					}
					else if(V_isDistributor && !V_isVendor)
					{
						row.Total_Price = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit Final Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit List Price"],(decimal)dr["Unit Final Price"]);
					}
					else
					{
						row.Total_Price = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit Final Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit Cost"],(decimal)dr["Unit Final Price"]);
					}

					row.Production_Date = (DateTime)dr["Production Date"];
					row.Ship_Date = (DateTime)dr["Ship Date"];
					// A null warranty becomes an empty string. UpdateProductData maps an empty
					// string back to DBNull.
					row.Warranty = dr.IsNull("Warranty") ? "" : ((DateTime)dr["Warranty"]).ToShortDateString();

					//Add Cost Factors
					AddCFData((long)dr["ID"], row, dtCF);
					// Cost-factor values are put on the row before it is added to the table.
					prospectProductsDS1.Products.AddProductsRow(row);
				}
			}

			// Accepting here marks every loaded row Unchanged, so UpdateProductData later copies
			// back only rows the user has edited.
			prospectProductsDS1.AcceptChanges();

			//Rebind grid
			dataGrid1.DataSource = dataView5;

			//Adjust width
			dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 75;
			dataGrid1.TableStyles[0].GridColumnStyles[5].Width = 75;
			dataGrid1.TableStyles[0].GridColumnStyles[6].Width = 75;
			dataGrid1.TableStyles[0].GridColumnStyles[7].Width = 50;
			dataGrid1.TableStyles[0].GridColumnStyles[8].Width = 75;

			// Auto-sizing runs before the role and permission rules below, so the zero widths that
			// hide columns are the last widths set.
			GlobalFunctions.AutoSizeGrid(ref dataGrid1);

			//Modify headers
			//Distributors don't care about unit cost (hide it)
			//Vendors don't care about unit final price / discount (hide it)
			if(V_isVendor && !V_isDistributor)
			{
				// Vendor view: column 5 holds list price, relabelled as the price charged to
				// distributors. Final price (6) and discount (7) are hidden.
				dataGrid1.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit Distributor Price",m_dataSetHolder);
				dataGrid1.TableStyles[0].GridColumnStyles[6].Width = 0;
				dataGrid1.TableStyles[0].GridColumnStyles[7].Width = 0;
			}
			else if(V_isDistributor && !V_isVendor)
			{
				dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 0;
				// Distributor view: unit cost (4), discount (7) and total cost (8) are hidden.
				// List price is relabelled as the price paid to the vendor.
				dataGrid1.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit Vendor Price",m_dataSetHolder);
				dataGrid1.TableStyles[0].GridColumnStyles[7].Width = 0;
				dataGrid1.TableStyles[0].GridColumnStyles[8].Width = 0;
			}
			else
			{
				dataGrid1.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit List Price",m_dataSetHolder);
			}

			//If this is turned off, hide the accounting status column
			if(!m_dataSetHolder.settings.Accounting)
				dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 0;

			//Hide cost columns if user doesn't have access
			if(m_dataSetHolder.settings.AccountingAccess < 1)
			{
				// Without accounting access, unit cost, total cost and contribution are hidden
				// whatever the role.
				dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 0;
				dataGrid1.TableStyles[0].GridColumnStyles[8].Width = 0;
				dataGrid1.TableStyles[0].GridColumnStyles[10].Width = 0;
			}

			//Set user customized columns
			ArrayList alc = null;
			// The setting holds a serialized list of column keys the user chose to hide. A null
			// setting means nothing extra is hidden.
			if(m_dataSetHolder.settings.IsOrder_Item_ColumnsNull())
				alc = new ArrayList();
			else
				alc = GlobalFunctions.DeserializeArrayList(m_dataSetHolder.settings.Order_Item_Columns);

			// Each key hides the column at its fixed index. Keys not in this list are ignored.
			if(GlobalFunctions.ListHasString(alc,"SerialNumber"))
				dataGrid1.TableStyles[0].GridColumnStyles[0].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"AccountingStatus"))
				dataGrid1.TableStyles[0].GridColumnStyles[1].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Quantity"))
				dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Measure"))
				dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"UnitCost"))
				dataGrid1.TableStyles[0].GridColumnStyles[4].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"UnitListPrice"))
				dataGrid1.TableStyles[0].GridColumnStyles[5].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"UnitFinalPrice"))
				dataGrid1.TableStyles[0].GridColumnStyles[6].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Discount"))
				dataGrid1.TableStyles[0].GridColumnStyles[7].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"TotalCost"))
				dataGrid1.TableStyles[0].GridColumnStyles[8].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Revenue"))
				dataGrid1.TableStyles[0].GridColumnStyles[9].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Contribution"))
				dataGrid1.TableStyles[0].GridColumnStyles[10].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"ProductionDate"))
				dataGrid1.TableStyles[0].GridColumnStyles[11].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"ShipDate"))
				dataGrid1.TableStyles[0].GridColumnStyles[12].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Warranty"))
				dataGrid1.TableStyles[0].GridColumnStyles[13].Width = 0;
			if(GlobalFunctions.ListHasString(alc,"Description"))
				dataGrid1.TableStyles[0].GridColumnStyles[14].Width = 0;
		}

		/// <summary>
		/// Empties the detail grid and resets its caption without the SKU suffix.
		/// </summary>
		private void ClearDetailGrid()
		{
			label_Details.Text = Translation.Translate("Product Details",m_dataSetHolder);
			prospectProductsDS1.Clear();
			prospectProductsDS1.AcceptChanges();
		}

		/// <summary>
		/// Merges summary rows with the same ProductID into the first such row, summing Quantity,
		/// Revenue and Contribution. Example: rows A(1), B(2), A(3) become A(4), B(2). The later A
		/// is deleted and removed by AcceptChanges before TopIndex moves on.
		/// </summary>
		private void ConsolidateProducts()
		{
			//Consolidate product list by finding items with the same product from top -> bottom
			//and gobbling it up from bottom -> top

			//Turn off readonly columns so they can be set
			prospectProductSummaryDS1.ProspectProductSummary.QuantityColumn.ReadOnly = false;
			// The generated summary columns are read-only by default, so they are unlocked before
			// the merged totals are written.
			prospectProductSummaryDS1.ProspectProductSummary.RevenueColumn.ReadOnly = false;
			prospectProductSummaryDS1.ProspectProductSummary.ContributionColumn.ReadOnly = false;

			for(int TopIndex=0;TopIndex<prospectProductSummaryDS1.ProspectProductSummary.Count;TopIndex++)
			{
				long ProductID          = prospectProductSummaryDS1.ProspectProductSummary[TopIndex].ProductID;
				decimal TheQuantity     = prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Quantity;
				decimal TheRevenue      = prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Revenue;
				decimal TheContribution = prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Contribution;
				
				// Scanning from the end down to just past TopIndex means a deleted row never sits
				// between TopIndex and the rows still to be checked.
				for(int BottomIndex=prospectProductSummaryDS1.ProspectProductSummary.Count - 1;BottomIndex>TopIndex;BottomIndex--)
				{
					if(prospectProductSummaryDS1.ProspectProductSummary[BottomIndex].ProductID == ProductID)
					{
						TheQuantity += prospectProductSummaryDS1.ProspectProductSummary[BottomIndex].Quantity;
						TheRevenue  += prospectProductSummaryDS1.ProspectProductSummary[BottomIndex].Revenue;
						TheContribution +=  prospectProductSummaryDS1.ProspectProductSummary[BottomIndex].Contribution;

						prospectProductSummaryDS1.ProspectProductSummary[BottomIndex].Delete();
					}
				}

				// The first occurrence keeps its place and receives the summed totals.
				prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Quantity     = TheQuantity;
				prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Revenue      = TheRevenue;
				prospectProductSummaryDS1.ProspectProductSummary[TopIndex].Contribution = TheContribution;
				
				//If we don't accept the changes, we crash on the second time
				//through the list with the same item we are trying to merge
				prospectProductSummaryDS1.AcceptChanges();		
			}
		}

		/// <summary>
		/// True unless the selected distributor ID is positive and differs from the current
		/// license. So both "no distributor" (0) and "this license is the distributor" count as
		/// distributor.
		/// </summary>
		private bool GetIsDistributor()
		{
			bool RetVal = true;

			long ID = (long)comboBox_Distributor.SelectedValue;
			if(ID > 0 && ID != m_dataSetHolder.settings.LicenseID)
				RetVal = false;

			return RetVal;
		}

		/// <summary>
		/// True when the product row is owned by the current license. The product must exist in
		/// "Products".
		/// </summary>
		private bool GetIsVendor(long ProductID)
		{
			DataRow drProducts = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
			return (long)drProducts["Licenses ID"] == m_dataSetHolder.settings.LicenseID;
		}

		/// <summary>
		/// Rebuilds the product summary grid: one row per order item, with vendor name, SKU,
		/// quantity, revenue and contribution priced by the same vendor and distributor rules as
		/// the detail grid. Duplicate products are then merged, and the first row's details are
		/// loaded when any rows exist.
		/// </summary>
		private void LoadProductGrid()
		{
			m_LoadingSummary = true;

			bool V_isDistributor = GetIsDistributor();

			ClearDetailGrid();
			prospectProductSummaryDS1.Clear();

			//Unbind grid
			dataGrid2.DataSource = null;

			foreach(DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(dr.RowState != DataRowState.Deleted && (long)dr["Orders ID"] == m_OrderID)
				{
					ProspectProductSummaryDS.ProspectProductSummaryRow row = prospectProductSummaryDS1.ProspectProductSummary.NewProspectProductSummaryRow();
					
					row.ProductID = (long)dr["Products ID"];

					//Get the Vendor
					DataRow drProducts = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(row.ProductID);
					// The vendor name is the Name of the license that owns the product, so the
					// product's Licenses ID must exist in "Licenses".
					row.Vendor = (string)m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)drProducts["Licenses ID"])["Name"];
					
					bool V_isVendor = GetIsVendor(row.ProductID);

					row.SKU = (string)drProducts["SKU"];
					row.Quantity = (decimal)dr["Quantity"];
					if(V_isVendor && !V_isDistributor)
					{
						row.Revenue = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit List Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit Cost"],(decimal)dr["Unit List Price"]);
					}
					else if(V_isDistributor && !V_isVendor)
					{
						row.Revenue = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit Final Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit List Price"],(decimal)dr["Unit Final Price"]);
					}
					else
					{
						row.Revenue = GetTotalPrice((decimal)dr["Quantity"],(decimal)dr["Unit Final Price"]);
						row.Contribution = GetContribution((decimal)dr["Quantity"],(decimal)dr["Unit Cost"],(decimal)dr["Unit Final Price"]);
					}

					row.Description = (string)drProducts["Description"];

					prospectProductSummaryDS1.ProspectProductSummary.AddProspectProductSummaryRow(row);
				}
			}

			// ConsolidateProducts relies on AcceptChanges to remove rows, so every row must start
			// Unchanged.
			prospectProductSummaryDS1.AcceptChanges();

			//Consolidate the summary list, collapsing rows
			//that have the same product together
			ConsolidateProducts();

			//Rebind grid
			dataGrid2.DataSource = dataView4;

			// Selecting row 0 and calling SelectDetails happens while m_LoadingSummary is still
			// true.
			if(prospectProductSummaryDS1.ProspectProductSummary.Count > 0)
			{
				dataGrid2.CurrentRowIndex = 0;
				SelectDetails();
			}

			m_LoadingSummary = false;

			//Auto-size
			GlobalFunctions.AutoSizeGrid(ref dataGrid2);
		}

		/// <summary>
		/// Refreshes the summary grid, the quote link visibility and the item tree, in that order.
		/// </summary>
		private void ProspectProducts_Load()
		{
			LoadProductGrid();
			InitQuoteLink();
			InitTree();
		}

		private void InitQuoteLink()
		{
			// The quote link shows only when no distributor is chosen or the distributor is this
			// license.
			if((long)comboBox_Distributor.SelectedValue != 0 && (long)comboBox_Distributor.SelectedValue != m_LicenseID)
			{
				linkLabel7.Visible = false;
				return;
			}
		
			linkLabel7.Visible = true;
		}

		private void HideAccounting()
		{
			// With accounting switched off in settings, both accounting buttons are hidden.
			// Nothing re-shows them here.
			if(!m_dataSetHolder.settings.Accounting)
			{
				button19.Visible = false;
				button17.Visible = false;
			}
		}
		
		/// <summary>
		/// Writes user edits from the detail grid dataset and then from the tree grid dataset back
		/// into "Order Items". The same steps run on each dataset. Rows at accounting status 3 or
		/// above are reverted instead of written. Both datasets are accepted afterwards so the next
		/// call sees only new edits.
		/// </summary>
		private void UpdateProductData()
		{
			//Update all the detail grid products
			if(dataGrid1.CurrentRowIndex != -1 && dataGrid1.CurrentRowIndex < dataView5.Count)
			{
                //Protect user from pulling grid row away from keyboard
				DataGridColumnStyle dgcs = dataGrid1.TableStyles[dataView5.Table.TableName].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber];
				// Ends the edit in progress first, so the value still in the active cell reaches
				// the row before rows are scanned.
				EndGridEdit(dataGrid1, dgcs, dataGrid1.CurrentCell.RowNumber);
				dataView5[dataGrid1.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach(ProspectProductsDS.ProductsRow row in prospectProductsDS1.Products)
			{
				// Only Added or Modified rows are copied. Unchanged rows need no write.
				if(row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Unchanged)
				{
					// Status 3 or higher marks an item as exported (see ProductHasExported). Its
					// edits are discarded and "Order Items" is left untouched.
					if(row.AccountingStatusNum >= 3)
					{
						row.RejectChanges();
						continue;
					}

					DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(row.ID);

					try
					{
						// Each field is parsed on its own. A value that fails to parse is stored
						// as 0 rather than stopping the rest of the row.
						dr["Quantity"] = decimal.Parse(row.Quantity, System.Globalization.NumberStyles.Number);
					}
					catch
					{
						dr["Quantity"] = 0;
					}

					try
					{
						dr["Unit Cost"] = SqlMoney.Parse(row.Unit_Cost).ToDecimal();
					}
					catch
					{
						dr["Unit Cost"] = 0;
					}

					try
					{
						dr["Unit List Price"] = SqlMoney.Parse(row.Unit_List_Price).ToDecimal();
					}
					catch
					{
						dr["Unit List Price"] = 0;
					}

					try
					{
						dr["Unit Final Price"] = SqlMoney.Parse(row.Unit_Final_Price).ToDecimal();
					}
					catch
					{
						dr["Unit Final Price"] = 0;
					}

					dr["Production Date"]  = row.Production_Date;
					dr["Ship Date"]  = row.Ship_Date;
					dr["Measure"]   = row.Measure;
					dr["Description"]   = row.Description;
					dr["Serial Number"] = row.SerialNumber;

					// An empty warranty or an unparsable date clears the warranty to DBNull.
					if(row.Warranty == "")
						dr["Warranty"] = DBNull.Value;
					else
						try
						{
							dr["Warranty"]  = DateTime.Parse(row.Warranty);
						}
						catch
						{
							dr["Warranty"] = DBNull.Value;
						}
				}
			}

			// After this, every detail row is Unchanged, so repeated calls copy nothing until the
			// next edit.
			prospectProductsDS1.AcceptChanges();

			//
			//Update the tree view products
			//
			
			if(dataGridTree.CurrentRowIndex != -1 && dataGridTree.CurrentRowIndex < dataViewTree.Count)
			{
				//Protect user from pulling grid row away from keyboard
				DataGridColumnStyle dgcsTree = dataGridTree.TableStyles[dataViewTree.Table.TableName].GridColumnStyles[dataGridTree.CurrentCell.ColumnNumber];
				EndGridEdit(dataGridTree, dgcsTree, dataGridTree.CurrentCell.RowNumber);
				dataViewTree[dataGridTree.CurrentCell.RowNumber].Row.EndEdit();
			}

			// Same copy-back for the tree grid's dataset, including the exported-status rejection.
			foreach(ProspectProductsDS.ProductsRow row in prospectProductsDS2.Products)
			{
				if(row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Unchanged)
				{
					if(row.AccountingStatusNum >= 3)
					{
						row.RejectChanges();
						continue;
					}

					DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(row.ID);

					try
					{
						dr["Quantity"] = decimal.Parse(row.Quantity, System.Globalization.NumberStyles.Number);
					}
					catch
					{
						dr["Quantity"] = 0;
					}

					try
					{
						dr["Unit Cost"] = SqlMoney.Parse(row.Unit_Cost).ToDecimal();
					}
					catch
					{
						dr["Unit Cost"] = 0;
					}

					try
					{
						dr["Unit List Price"] = SqlMoney.Parse(row.Unit_List_Price).ToDecimal();
					}
					catch
					{
						dr["Unit List Price"] = 0;
					}

					try
					{
						dr["Unit Final Price"] = SqlMoney.Parse(row.Unit_Final_Price).ToDecimal();
					}
					catch
					{
						dr["Unit Final Price"] = 0;
					}

					dr["Production Date"]  = row.Production_Date;
					dr["Ship Date"]  = row.Ship_Date;
					dr["Measure"]   = row.Measure;
					dr["Description"]   = row.Description;
					dr["Serial Number"] = row.SerialNumber;

					if(row.Warranty == "")
						dr["Warranty"] = DBNull.Value;
					else
						try
						{
							dr["Warranty"]  = DateTime.Parse(row.Warranty);
						}
						catch
						{
							dr["Warranty"] = DBNull.Value;
						}
				}
			}

			prospectProductsDS2.AcceptChanges();
		}

		/// <summary>
		/// Normalizes every non-deleted row of a products display table. It reparses each price and
		/// quantity, rewrites it in its canonical format, and recomputes discount, total cost,
		/// total price and contribution. Rows at status 3 or above that would change are reverted
		/// with a message. UpdateProductData then stores the results.
		/// </summary>
		private void RecalcFields(DataTable dt)
		{
			bool V_isDistributor = GetIsDistributor();

			//If things changed, need to normalize them
			foreach(ProspectProductsDS.ProductsRow row in (ProspectProductsDS.ProductsDataTable)dt)
			{
				if(row.RowState != DataRowState.Deleted)
				{
					bool isChanged = false;

					decimal UnitListPrice = (decimal)0;
					//Validate unit list price
					try
					{
						SqlMoney TheValue = SqlMoney.Parse(row.Unit_List_Price);
						UnitListPrice = TheValue.ToDecimal();
					}
					catch
					{
						UnitListPrice = (decimal)0;
					}

					// Example: a typed "12" becomes 12 formatted as currency, which differs from
					// the text, so the row is marked changed and the cell is rewritten.
					string V_Unit_List_Price = UnitListPrice.ToString("c");

					try
					{
						// Setting the column can throw, and that case also counts as a change with
						// the normalized value assigned again.
						if(V_Unit_List_Price != row.Unit_List_Price)
						{
							isChanged = true;
							row.Unit_List_Price = V_Unit_List_Price;
						}
					}
					catch
					{
						isChanged = true;
						row.Unit_List_Price = V_Unit_List_Price;
					}	
	

					decimal Quantity = (decimal)0;
					//Validate Quantity
					try
					{
						Quantity = decimal.Parse(row.Quantity, System.Globalization.NumberStyles.Number);
					}
					catch
					{
						Quantity = (decimal)0;
					}

					// N2 gives two decimals, so "3" becomes "3.00" in a culture using "." as
					// separator.
					string V_Quantity = Quantity.ToString("N2");

					try
					{
						if(V_Quantity != row.Quantity)
						{
							isChanged = true;
							row.Quantity = V_Quantity;
						}
					}
					catch
					{
						isChanged = true;
						row.Quantity = V_Quantity;
					}	



					decimal UnitCost = (decimal)0;
					//Validate UnitCost
					try
					{
						SqlMoney TheValue = SqlMoney.Parse(row.Unit_Cost);
						UnitCost = TheValue.ToDecimal();
					}
					catch
					{
						UnitCost = (decimal)0;
					}

					string V_Unit_Cost = UnitCost.ToString("c");

					try
					{
						if(V_Unit_Cost != row.Unit_Cost)
						{
							isChanged = true;
							row.Unit_Cost = V_Unit_Cost;
						}
					}
					catch
					{
						isChanged = true;
						row.Unit_Cost = V_Unit_Cost;
					}		



					decimal ThisUnitFinalPrice = (decimal)0;
					//Validate UnitFinalPrice
					try
					{
						ThisUnitFinalPrice = SqlMoney.Parse(row.Unit_Final_Price).ToDecimal();
					}
					catch
					{
						ThisUnitFinalPrice = (decimal)0;
					}

					string V_Unit_Final_Price = ThisUnitFinalPrice.ToString("c");

					try
					{
						if(V_Unit_Final_Price != row.Unit_Final_Price)
						{
							isChanged = true;
							row.Unit_Final_Price = V_Unit_Final_Price;
						}
					}
					catch
					{
						isChanged = true;
						row.Unit_Final_Price = V_Unit_Final_Price;
					}

					// The vendor test needs the product ID, which the display row lacks, so it is
					// read from the matching "Order Items" row.
					DataRow drOrderItem = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(row.ID);
					bool V_isVendor = GetIsVendor((long)drOrderItem["Products ID"]);
					int V_Discount = GetDiscount(UnitListPrice,ThisUnitFinalPrice);

					if(V_Discount != row.Discount)
					{
						isChanged = true;
						row.Discount = V_Discount;
					}

					decimal V_Total_Cost = GetTotalCost(Quantity,UnitCost);
					if(V_Total_Cost != row.Total_Cost)
					{
						isChanged = true;
						row.Total_Cost = V_Total_Cost;
					}

					decimal V_Total_Price;
					decimal V_Contribution;
					if(V_isVendor && !V_isDistributor)
					{
						V_Total_Price = GetTotalPrice(Quantity,UnitListPrice);
						V_Contribution = GetContribution(Quantity,UnitCost,UnitListPrice);
					}
					else if(V_isDistributor && !V_isVendor)
					{
						V_Total_Price = GetTotalPrice(Quantity,ThisUnitFinalPrice);
						V_Contribution = GetContribution(Quantity,UnitListPrice,ThisUnitFinalPrice);
					}
					else
					{
						V_Total_Price = GetTotalPrice(Quantity,ThisUnitFinalPrice);
						V_Contribution = GetContribution(Quantity,UnitCost,ThisUnitFinalPrice);
					}

					if(V_Total_Price != row.Total_Price)
					{
						isChanged = true;
						row.Total_Price = V_Total_Price;
					}

					if(V_Contribution != row.Contribution)
					{
						isChanged = true;
						row.Contribution = V_Contribution;
					}

					//If this thing is exported, don't allow the change
					if(isChanged && row.AccountingStatusNum >= 3)
					{
						// RejectChanges restores the row's last accepted values, undoing both the
						// user's edit and the recomputed fields.
						row.RejectChanges();
						Translation.ExportedMessage(m_dataSetHolder);
					}
				}
			}

			//Must update the XML dataset
			UpdateProductData();
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Skips recalculation while grids are being filled programmatically.
			if(m_LoadingSummary)
				return;

			RecalcFields(prospectProductsDS1.Products);

			//The details may have changed, so refresh the summary
			m_LoadingSummary = true;
			// The flag is raised around RecalcSummary so grid events fired by refreshing the
			// summary return at the check above.
			RecalcSummary();
			m_LoadingSummary = false;
		}

		/// <summary>
		/// Saves pending detail edits, lets the user pick a product, and opens the product details
		/// dialog for it, reloading the grids and tree when that dialog returns OK. Products with
		/// items exported or sent to accounting are refused before the details dialog opens.
		/// </summary>
		private void button_AddProduct(object sender, System.EventArgs e)
		{
			//Save the user's work
			UpdateProductData();

			AddProduct a = new AddProduct(m_OrderID,m_LicenseID,m_dataSetHolder);
			a.ShowDialog();
			if(a.DialogResult == DialogResult.OK)
			{
				long NewProductID = a.m_ProductID;

				if(ProductHasExported(NewProductID))
					return;

				//If we already have this thing going to accounting, don't allow
				//it to be reapplied
				if(ProductHasSendToAccounting(NewProductID))
					return;

				OpportunityProductDetails opd = new OpportunityProductDetails(false,m_LicenseID,m_OrderID,NewProductID,m_UserID,m_dataSetHolder);
				opd.ShowDialog();
				// The contact panel is refreshed whether or not the details dialog was confirmed.
				UpdateContactInfoPanel();
				if(opd.DialogResult == DialogResult.OK)
					ProspectProducts_Load();
			}
		}

		/// <summary>
		/// Returns true, after showing the exported message, at the first live item of this order
		/// and product with status 3 or above.
		/// </summary>
		private bool ProductHasExported(long ProductID)
		{
			//Don't allow changes to a product that has items already exported to accounting
			foreach(DataRow drOI in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(drOI.RowState != DataRowState.Deleted && (long)drOI["Orders ID"] == m_OrderID && (long)drOI["Products ID"] == ProductID)
				{
					int AccountingStatusNum = (int)drOI["Accounting Status"];
					if(AccountingStatusNum >= 3)
					{
						Translation.ExportedProductMessage(m_dataSetHolder);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true, after an alert, at the first live item of this order and product with
		/// status exactly 2. Status 3 and above are left to ProductHasExported, which callers check
		/// first.
		/// </summary>
		private bool ProductHasSendToAccounting(long ProductID)
		{
			//Don't allow changes to a product that has items already sent to accounting
			foreach(DataRow drOI in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(drOI.RowState != DataRowState.Deleted && (long)drOI["Orders ID"] == m_OrderID && (long)drOI["Products ID"] == ProductID)
				{
					int AccountingStatusNum = (int)drOI["Accounting Status"];
					if(AccountingStatusNum == 2)
					{
						Translation.Alert("This product has items that have been sent to accounting.",m_dataSetHolder);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Opens the product details dialog for the summary grid's selected product. It refuses
		/// exported or sent products, and those checks run before UpdateProductData, so a refused
		/// product leaves pending edits unsaved. It does nothing when no summary row is current.
		/// </summary>
		private void EditProduct()
		{
			int DataGridRow = dataGrid2.CurrentRowIndex;
			if(DataGridRow < 0)
				return;

			ProspectProductSummaryDS.ProspectProductSummaryRow row = (ProspectProductSummaryDS.ProspectProductSummaryRow)dataView4[dataGrid2.CurrentRowIndex].Row;

			long PID = row.ProductID;

			if(ProductHasExported(PID))
				return;

			//If we already have this thing going to accounting, don't allow
			//it to be reapplied
			if(ProductHasSendToAccounting(PID))
				return;

			//Save the user's work
			UpdateProductData();

			OpportunityProductDetails opd = new OpportunityProductDetails(false,m_LicenseID,m_OrderID,PID,m_UserID,m_dataSetHolder);
			opd.ShowDialog();
			// Only the summary grid is reloaded here. The quote link and the tree are not rebuilt,
			// unlike in button_AddProduct.
			if(opd.DialogResult == DialogResult.OK)
				LoadProductGrid();
			UpdateContactInfoPanel();
		}
	}
}
