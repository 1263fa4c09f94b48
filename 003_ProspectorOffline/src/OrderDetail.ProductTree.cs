/*
 * Runs the order form's email attachments list, the order's custom fields, the product line items
 * (as a grid and as a parent/child tree), accounting status changes and the account-to-contact
 * combo links. Every handler reads and writes rows in the shared m_dataSetHolder.dataSetProspector
 * tables, filtered by m_LicenseID and m_OrderID, and mirrors them into local display tables bound
 * to grids. Many product actions first call UpdateProductData so pending grid edits reach the
 * Order Items rows, then change those rows, then rebuild the views with InitTree,
 * ProspectProducts_Load or SelectDetails. Combo handlers check m_init and do nothing while the
 * form is still loading. Tree nodes carry the Order Items ID in Tag, and the root node carries 0.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using System.Resources;
using ProspectorCommon;

namespace ProspectorOffline
{
	/// <summary>
	/// Summary description for OrderDetail.
	/// </summary>
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		#region --------------------- Inner Classes -----------------------------
		/// <summary>
		/// Orders SalesCycleElem objects by ascending Sequence; passing any other type makes the
		/// cast throw InvalidCastException.
		/// </summary>
		public class SalesCycleSort : IComparer
		{
			int IComparer.Compare(Object x, Object y) 
			{
				OrderDetail.SalesCycleElem sc1 = (OrderDetail.SalesCycleElem)x;
				OrderDetail.SalesCycleElem sc2 = (OrderDetail.SalesCycleElem)y;
				return(sc1.Sequence.CompareTo(sc2.Sequence));
			} 
		}
		#endregion

		#region ------------ Enums -------------
		private enum ForcDetailCols
		{
			Quantity = 0,
			Revenue = 1,
			ProductionDate = 2,
			ShipDate = 3,
			ShipDateCalculated = 4
		}
		#endregion

		#region --------------- Product Line Items ----------------
		/// <summary>
		/// Builds a local two-column table holding an ID 0 "all" row plus this license's attachment
		/// categories, sorts it by name through a DataView and binds it to the email category
		/// combo. Selecting value 0 picks the "all" row wherever the name sort places it, so the
		/// first email filter covers every category.
		/// </summary>
		private void LoadCategoriesEmail()
		{
            DataTable dataTable = new DataTable("Categories");
			dataTable.Columns.Add("ID", typeof(System.Int64));
            dataTable.Columns.Add("Name", typeof(System.String));

			DataRow newRow = dataTable.NewRow();
			newRow["ID"] = (long)0;
			newRow["Name"] = Translation.GetAll(this.m_dataSetHolder);
			dataTable.Rows.Add(newRow);

			foreach(DataRow row in this.m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				// Deleted rows must be skipped because reading their fields throws
				// DeletedRowInaccessibleException.
				if(row.RowState == DataRowState.Deleted)
					continue;

				if((long)row["Licenses ID"]==this.m_LicenseID)
				{
					DataRow newRow1 = dataTable.NewRow();
					newRow1["ID"] = row["ID"];
					newRow1["Name"] = row["Name"];
					dataTable.Rows.Add(newRow1);
				}
			}

			DataView dataView = new DataView(dataTable);
			dataView.Sort = "Name";
			this.comboBoxEmailCategory.DataSource = dataView;
			this.comboBoxEmailCategory.DisplayMember = "Name";
			this.comboBoxEmailCategory.ValueMember = "ID";
			this.comboBoxEmailCategory.SelectedValue = (long)0;
		}
		/// <summary>
		/// Deletes the selected email: its zip file on disk, its share of the license's server
		/// space, its Attachments row and its grid row, and then refreshes the statistics. All
		/// attRow fields are read before attRow.Delete, because a deleted row's values can no
		/// longer be read.
		/// </summary>
		private void button16_Click(object sender, System.EventArgs e)
		{
			int nSelected = this.dataGridEmails.CurrentRowIndex;
			if ( nSelected < 0 )
				return;

			//confirmation
			if(Translation.DeleteConfirmation(m_dataSetHolder)==DialogResult.No)
				return;

			CompanyPageEmails.EmailRow currentRow = (CompanyPageEmails.EmailRow)dataViewEmails[nSelected].Row;
			DataRow attRow = this.m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(currentRow.ID);
			string zipFileName = (string)attRow["ZipFileName"];
			// For license 42 this gives StartupPath\Attachments\42\<directory from
			// GetAttachmentDirectory>\<zip name>, the same path that ReadEmail unzips from.
			string zipFileNameFull = Application.StartupPath + "\\Attachments\\" + this.m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;

			if(File.Exists(zipFileNameFull))
			{
				File.Delete(zipFileNameFull);
			}

			DataRow serverRow = this.m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(this.m_LicenseID);
			// SpaceUsed is reduced by the size stored for this zip. The deduction happens even
			// when the file was already missing from disk.
			serverRow["SpaceUsed"] = (long)serverRow["SpaceUsed"] - (long)attRow["ZipFileSizeOnDisk"];

			attRow.Delete();
			currentRow.Delete();
			UpdateStats();
		}
		private void linkLabel6_Click(object sender, System.EventArgs e)
		{
			ReadEmail();
		}
		/// <summary>
		/// Deletes only the top-level files of the folder and leaves subfolders alone. Each failed
		/// delete is ignored, so a locked file stays in place and the loop goes on with the rest.
		/// </summary>
		private void EmptyDirectory(string path)
		{
			if(!Directory.Exists(path))
				return;

			string[] files = Directory.GetFiles(path, "*.*");
			foreach(string file in files)
			{
				try
				{
					File.Delete(file);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Extracts the selected email's .eml file from its zip into StartupPath\Temp and opens it
		/// with the program the shell associates with that file type. The unzip password is a fixed
		/// prefix followed by the license id. Any exception from the unzip or from Process.Start is
		/// reported as the email already being open.
		/// </summary>
		private void ReadEmail()
		{
			int nSelected = this.dataGridEmails.CurrentRowIndex;
			if ( nSelected < 0 )
				return;

			CompanyPageEmails.EmailRow currentRow = (CompanyPageEmails.EmailRow)dataViewEmails[nSelected].Row;
			DataRow attRow = this.m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(currentRow.ID);
			string zipFileName = (string)attRow["ZipFileName"];
			string emlFileName = (string)attRow["FileName"];

			string zipFileNameFull = Application.StartupPath + "\\Attachments\\" + this.m_LicenseID.ToString() + "\\" + GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;
			string tempFolder = Application.StartupPath + "\\Temp";
			if(!Directory.Exists(tempFolder))
				Directory.CreateDirectory(tempFolder);
			// Clears earlier extractions so Temp holds mainly the email about to be opened. Files
			// that cannot be deleted stay where they are.
			EmptyDirectory(tempFolder);

			string emlFileFull = tempFolder + "\\" + emlFileName;

			try
			{
				Zip zip = new Zip();
				zip.UnZipFile(emlFileFull, zipFileNameFull, "ZIP_PASSWORD_PREFIX" + this.m_LicenseID.ToString());
				Process.Start(emlFileFull);
			}
			catch
			{
				Translation.Alert("This email is already open.", this.m_dataSetHolder);
			}
		}
		/// <summary>
		/// DoubleClick carries no coordinates, so the hit test uses the point saved in
		/// dataGridEmails_MouseDown. Only a double-click on a row header opens the email.
		/// </summary>
		private void dataGridEmails_DoubleClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DataGrid.HitTestInfo hti = this.dataGridEmails.HitTest(this.m_x, this.m_y);
			if(hti.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
			{
				ReadEmail();
			}
		}
		/// <summary>
		/// Saves the press position for the hit test in dataGridEmails_DoubleClick.
		/// </summary>
		private void dataGridEmails_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.m_x = e.X;
			this.m_y = e.Y;
		}
		private void comboBoxEmailCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While m_init is set, binding or preselecting the combo fires this event, and the
			// search is skipped until loading ends.
			if(this.m_init)
				return;

			SearchEmails();
		}
		private void button23_Click(object sender, System.EventArgs e)
		{
			EditCustomField();
		}
		private void dataGridCustomFields_DoubleClick(object sender, System.EventArgs e)
		{
			EditCustomField();
		}
		/// <summary>
		/// Opens the editor for the selected custom field row, except rows of type UserStuff or
		/// CompanyStuff, which cannot be edited here. After OK the returned display text and data
		/// id are written into the row, URL fields also copy the text into the URL column, and
		/// AcceptChanges leaves the local display row unchanged.
		/// </summary>
		private void EditCustomField()
		{
			int nSelected = this.dataGridCustomFields.CurrentRowIndex;
			if ( nSelected < 0 )
				return;

			CustomFieldsDS.CustomFieldsRow cfr = (CustomFieldsDS.CustomFieldsRow)dataViewCustomFields[nSelected].Row;
			if(cfr.Field_Type==(int)CustomFieldType.UserStuff ||
				cfr.Field_Type==(int)CustomFieldType.CompanyStuff)
			{
				return;
			}

			CustomFieldEdit cFedit = new CustomFieldEdit(cfr.CustomFieldDataID, cfr.CustomFieldTypeID, this.m_OrderID, 0, 0, 0, 0, this.m_dataSetHolder);
			cFedit.ShowDialog();
			if (cFedit.DialogResult == DialogResult.OK)
			{
				cfr.Data = cFedit.m_RetVal;
				if(cfr.Field_Type == (int)CustomFieldType.URL)
					cfr.URL = cfr.Data;
				cfr.CustomFieldDataID = cFedit.m_CustomFieldDataID;
				cfr.AcceptChanges();
				GlobalFunctions.AutoSizeGrid(ref this.dataGridCustomFields);
			}
		}
		/// <summary>
		/// Adds one grid row for each non-deleted Custom Field Type of this license whose Data Type
		/// is Orders. Each row starts with no data (CustomFieldDataID 0, empty Data, Option 0)
		/// until InitCustomData fills in any value stored for this order. The first row is selected
		/// only when at least one row exists.
		/// </summary>
		private void InitCustomFields()
		{
			this.dataGridCustomFields.DataSource = null;
			foreach(DataRow row in this.m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows)
			{
				if(row.RowState == DataRowState.Deleted)
					continue;

				int nDataType = (int)row["Data Type"];
				if((int)CustomFieldDataType.Orders != nDataType)
					continue;

				if((long)row["Licenses ID"]==this.m_LicenseID)
				{
					CustomFieldsDS.CustomFieldsRow newRow = this.customFieldsDS1.CustomFields.NewCustomFieldsRow();
					newRow.CustomFieldTypeID = (long)row["ID"];
					newRow.CustomFieldDataID = 0;
					newRow.Name = (string)row["Name"];
					newRow.Data = "";
					newRow.Option = 0;
					newRow.Sequence = (int)row["Sequence"];
					newRow.Field_Type = (int)row["Field Type"];
					newRow.Length = (int)row["Length"];
					newRow.NumLines = (int)row["NumLines"];
					newRow.URL = "";
					InitCustomData(newRow);
					this.customFieldsDS1.CustomFields.AddCustomFieldsRow(newRow);
				}
			}
			this.customFieldsDS1.AcceptChanges();
			this.dataGridCustomFields.DataSource = this.dataViewCustomFields;
			GlobalFunctions.AutoSizeGrid(ref this.dataGridCustomFields);
			if(this.customFieldsDS1.CustomFields.Count>0)
				this.dataGridCustomFields.CurrentRowIndex = 0;
		}
		/// <summary>
		/// Fills a custom field row with this order's stored value and turns it into display text
		/// according to the field type. Only the first matching Custom Field Data row is used, and
		/// UserStuff and CompanyStuff fields skip this lookup. Numeric example: stored "1234.5"
		/// with Length 2 gives "1,234.50" in a culture that uses those separators. Dates are parsed
		/// in invariant form and shown as the local short date.
		/// </summary>
		private void InitCustomData(CustomFieldsDS.CustomFieldsRow cr)
		{
			int nFieldType = cr.Field_Type;
			if(nFieldType!=(int)CustomFieldType.CompanyStuff &&
				nFieldType!=(int)CustomFieldType.UserStuff)
			{

				foreach(DataRow row in this.m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows)
				{
					if(row.RowState == DataRowState.Deleted)
						continue;

					// Custom Field Data rows that do not belong to an order have a null Orders ID
					// and must be skipped before the cast to long.
					if(!row.IsNull("Orders ID"))
					{
						if((long)row["Orders ID"]==this.m_OrderID && (long)row["Custom Field Types ID"]==cr.CustomFieldTypeID)
						{
							cr.CustomFieldDataID = (long)row["ID"];
							cr.Option = (row.IsNull("Custom Field Options ID"))?0:(long)row["Custom Field Options ID"];
							cr.Data = (row.IsNull("Data"))?"":(string)row["Data"];
							break;
						}
					}
				}
			}

			switch(nFieldType)
			{
				case (int)CustomFieldType.URL:
					cr.URL = cr.Data;
					break;
				case (int)CustomFieldType.CompanyStuff:
					cr.Name = "";
					break;
				case (int)CustomFieldType.Drop_Down_Selection:
					// Option stays 0 when no data was found, and Find then returns null unless an
					// option row has ID 0. That case shows the translated "not set" text.
					DataRow optionRow = this.m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(cr.Option);
					if(optionRow!=null)
						cr.Data = (string)optionRow["Name"];
					else
						cr.Data = Translation.GetNotSet(m_dataSetHolder);
					break;
				case (int)CustomFieldType.Numeric:
					decimal temp = new decimal(0);
					if(cr.Data!="")
						temp = decimal.Parse(cr.Data, NumberFormatInfo.InvariantInfo);
					cr.Data = temp.ToString("N" + cr.Length.ToString());
					break;
				case (int)CustomFieldType.Date:
					if(cr.Data != "")
					{
						System.DateTime temp1 = System.DateTime.Parse(cr.Data, DateTimeFormatInfo.InvariantInfo);
						cr.Data = temp1.ToShortDateString();
					}
					break;
			}
		}
		private void button19_Click(object sender, System.EventArgs e)
		{
			if(Translation.Confirmation("Are you sure you want to send all product details to accounting?", m_dataSetHolder)==System.Windows.Forms.DialogResult.No)
				return;

			SendToAccounting();
		}
		/// <summary>
		/// Saves pending grid edits first, then moves every live item of this order from
		/// No_Transaction to Sent_to_Accounting. Items in any other status keep it. The details and
		/// the tree are then rebuilt so they show the new statuses.
		/// </summary>
		private void SendToAccounting()
		{
			UpdateProductData();

			foreach(DataRow row in this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if(row.RowState == DataRowState.Deleted)
					continue;

				if((long)row["Orders ID"]==this.m_OrderID)
				{
					int nCurrent = (int)row["Accounting Status"];
					if(nCurrent==(int)GlobalFunctions.Accounting_Status.No_Transaction)
						row["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.Sent_to_Accounting;
				}
			}
			SelectDetails();
			this.InitTree();
		}
		/// <summary>
		/// Switches the selected line item between No_Transaction and Sent_to_Accounting. Items at
		/// Processed or above are refused with the exported message. Any other status below
		/// Processed is left as it is. Both the Order Items row and the grid row are updated, so
		/// the grid shows the change without a reload.
		/// </summary>
		private void button17_Click(object sender, System.EventArgs e)
		{
			int nSelected = dataGrid1.CurrentRowIndex;
			if ( nSelected < 0 )
				return;

			ProspectProductsDS.ProductsRow productRow = (ProspectProductsDS.ProductsRow)dataView5[nSelected].Row;
			// The grid row's ID is the Order Items primary key.
			DataRow orderItem = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(productRow.ID);
			int nCurStatus = (int)orderItem["Accounting Status"];
			if(nCurStatus>=(int)GlobalFunctions.Accounting_Status.Processed)
			{
				//error;
				Translation.ExportedMessage(m_dataSetHolder);
				return;
			}

			if(nCurStatus==(int)GlobalFunctions.Accounting_Status.No_Transaction)
			{
				orderItem["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.Sent_to_Accounting;
				productRow.AccountingStatusNum = (int)GlobalFunctions.Accounting_Status.Sent_to_Accounting;
				productRow.AccountingStatus = Translation.Translate("Sent to Accounting", this.m_dataSetHolder);
			}
			else if(nCurStatus==(int)GlobalFunctions.Accounting_Status.Sent_to_Accounting)
			{
				orderItem["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.No_Transaction;
				productRow.AccountingStatusNum = (int)GlobalFunctions.Accounting_Status.No_Transaction;
				productRow.AccountingStatus = Translation.Translate("No Transaction", this.m_dataSetHolder);
			}
		}
		/// <summary>
		/// Saves pending edits even when no summary row is selected. Then it opens the product
		/// details dialog for the selected product, and on OK it reloads the details and
		/// recalculates the summary. The contact panel is refreshed whatever the dialog returns.
		/// </summary>
		private void button18_Click(object sender, System.EventArgs e)
		{
			UpdateProductData();
			int nSelected = dataGrid2.CurrentRowIndex;
			if ( nSelected < 0 )
				return;

			ProspectProductSummaryDS.ProspectProductSummaryRow summaryRow = (ProspectProductSummaryDS.ProspectProductSummaryRow)dataView4[nSelected].Row;
			long nProductID = summaryRow.ProductID;

			OpportunityProductDetails orderDet = new OpportunityProductDetails(true, this.m_LicenseID, this.m_OrderID, nProductID, this.m_UserID, this.m_dataSetHolder);
			orderDet.ShowDialog();
			if(orderDet.DialogResult == DialogResult.OK)
			{
				SelectDetails();
				RecalcSummary();
			}
			this.UpdateContactInfoPanel();
		}
		private void linkLabel7_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Quote quote = new Quote(this.m_dataSetHolder, this.m_OrderID);
			quote.ShowDialog();
		}
		/// <summary>
		/// A selected value of 0 means no account is chosen. After the company dialog closes, the
		/// customer information is reloaded from the data.
		/// </summary>
		private void linkLabel_Account_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			long contactID = (long)this.comboBox4.SelectedValue;
			if(contactID == 0)
				return;

			CompanyPage cp = new CompanyPage(contactID, this.m_dataSetHolder, (int)GlobalFunctions.ContactType.Prospect, 0);
			cp.ShowDialog();

			this.RefreshCustomerInfo();
		}

        /// <summary>
        /// Opens the default mail program with the link text as recipient. Empty text does nothing.
        /// </summary>
        private void linkLabel8_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string email = this.linkLabel8.Text;
            if(email == "")
                return;
            Process.Start("mailto:" + email);
        }
        private void comboBox15_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skips reloading the calendar while the form is still initializing.
            if(this.m_init)
                return;

            this.Calendar_Load();
        }
		private void button21_Click(object sender, System.EventArgs e)
		{
			this.EditProduct();
		}
		/// <summary>
		/// Saves pending edits so the configuration dialog works on current rows, and reloads the
		/// products only when the dialog returns OK.
		/// </summary>
		private void button22_Click(object sender, System.EventArgs e)
		{
			UpdateProductData();
			AddConfiguration add = new AddConfiguration(this.m_dataSetHolder, this.m_OrderID, this.m_LicenseID);
			add.ShowDialog();
			if(add.DialogResult == DialogResult.OK)
			{
				ProspectProducts_Load();
			}
		}
		/// <summary>
		/// Tab 0 shows the flat product grid and any other tab shows the tree. Pending edits are
		/// saved first so the rebuilt view includes them.
		/// </summary>
		private void tabControl2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateProductData();
			if(this.tabControl2.SelectedIndex==0)
			{
				this.LoadProductGrid();
			}
			else
				this.InitTree();
		}
		/// <summary>
		/// SelectTreeNode leaves at most one row in prospectProductsDS2, the selected item. That
		/// row's ID is passed to the custom dialog, and the panel is rebuilt afterwards.
		/// </summary>
		private void linkLabel_CustomTree_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(this.prospectProductsDS2.Products.Count==0)
				return;
			ProspectProductsDS.ProductsRow prodRow = this.prospectProductsDS2.Products[0];
			OrderItemCustom oc = new OrderItemCustom(prodRow.ID, this.m_LicenseID, this.m_dataSetHolder);
			oc.ShowDialog();
			SelectTreeNode();
		}
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SelectTreeNode();
		}
		/// <summary>
		/// Saves pending edits, then rebuilds the one-row detail panel for the selected tree node.
		/// The root node (Tag 0), or an item that no longer exists, leaves the panel empty and only
		/// applies column hiding. Prices are formatted as strings here, and the panel is then
		/// adjusted by the vendor/distributor role. HideColumnsTree runs last so the user's
		/// settings win over the role layout.
		/// </summary>
		private void SelectTreeNode()
		{
			this.dataGridTree.Focus();
			UpdateProductData();

			this.prospectProductsDS2.Clear();
			this.prospectProductsDS2.AcceptChanges();
			this.label44.Text = Translation.Translate("Product Details", this.m_dataSetHolder);

			TreeNode nCurrrentNode = this.treeView1.SelectedNode;
			long nOrderItemID = (long)nCurrrentNode.Tag;
			DataRow orderItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(nOrderItemID);
			if(orderItemRow==null)
			{
				HideColumnsTree();
				return;
			}
			long nProductID = (long)orderItemRow["Products ID"];
			bool bIsDistributor = GetIsDistributor();
			bool bIsVendor = GetIsVendor(nProductID);

			this.label44.Text = Translation.Translate("Product Details", this.m_dataSetHolder) + " - " + this.m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(nProductID)["SKU"].ToString();
			ProspectProductsDS.ProductsRow productPanelRow = this.prospectProductsDS2.Products.NewProductsRow();

			productPanelRow.ID = nOrderItemID;
			productPanelRow.SerialNumber = orderItemRow.IsNull("Serial Number")?"":(string)orderItemRow["Serial Number"];
			// Formats with the current culture: quantity 3 becomes "3.00", and the "c" format adds
			// the local currency symbol, for example 12.5 becomes "$12.50" under en-US.
			productPanelRow.Quantity = ((decimal)orderItemRow["Quantity"]).ToString("N2");
			productPanelRow.Unit_Cost = ((decimal)orderItemRow["Unit Cost"]).ToString("c");
			productPanelRow.Unit_List_Price = ((decimal)orderItemRow["Unit List Price"]).ToString("c");
			productPanelRow.Unit_Final_Price = ((decimal)orderItemRow["Unit Final Price"]).ToString("c");
			productPanelRow.Discount = GetDiscount((decimal)orderItemRow["Unit List Price"], (decimal)orderItemRow["Unit Final Price"]);
			productPanelRow.Total_Cost = GetTotalCost((decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit Cost"]);
			////////////////
			//get the amounts based on user's role
			///////////////
			productPanelRow.AccountingStatusNum = (int)orderItemRow["Accounting Status"];
			productPanelRow.AccountingStatus = Translation.Translate(GlobalFunctions.GetAccountingStatusName(productPanelRow.AccountingStatusNum), this.m_dataSetHolder);
			productPanelRow.Measure = orderItemRow.IsNull("Measure")?"":(string)orderItemRow["Measure"];
			productPanelRow.Description = orderItemRow.IsNull("Description")?"":(string)orderItemRow["Description"];
			// The role decides which prices feed the totals. A vendor only works from list price,
			// with cost as the base. A distributor only works from final price, with list price as
			// the base. Both roles or neither use final price with cost as the base.
			if(bIsVendor && !bIsDistributor)
			{
				productPanelRow.Total_Price = GetTotalPrice((decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit List Price"]);
				productPanelRow.Contribution = GetContribution((
					decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit Cost"], (decimal)orderItemRow["Unit List Price"]);
			}
			else if(bIsDistributor && !bIsVendor)
			{
				productPanelRow.Total_Price = GetTotalPrice((decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit Final Price"]);
				productPanelRow.Contribution = GetContribution((
					decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit List Price"], (decimal)orderItemRow["Unit Final Price"]);
			}
			else
			{
				productPanelRow.Total_Price = GetTotalPrice((decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit Final Price"]);
				productPanelRow.Contribution = GetContribution((
					decimal)orderItemRow["Quantity"], (decimal)orderItemRow["Unit Cost"], (decimal)orderItemRow["Unit Final Price"]);
			}

			// Production Date and Ship Date are cast directly, so these columns must not be null.
			// A null Warranty is shown as an empty string.
			productPanelRow.Production_Date = (DateTime)orderItemRow["Production Date"];
			productPanelRow.Ship_Date = (DateTime)orderItemRow["Ship Date"];
			productPanelRow.Warranty = orderItemRow.IsNull("Warranty")?"":((DateTime)orderItemRow["Warranty"]).ToShortDateString();
			
			// Builds the custom field option lookup keyed on "Order Items ID" and passes it to
			// AddCFData, which adds this item's custom field values to the panel row.
			System.Data.DataTable dtOptionLookup = GlobalFunctions.BuildCFLookup(this.m_dataSetHolder, "Order Items ID");
			AddCFData(nOrderItemID, productPanelRow, dtOptionLookup);
			this.prospectProductsDS2.Products.AddProductsRow(productPanelRow);
			this.prospectProductsDS2.AcceptChanges();

			/////////////////////
			//hide columns based on user's privleges
			////////////////////
			dataGridTree.TableStyles[0].GridColumnStyles[4].Width = 75;
			dataGridTree.TableStyles[0].GridColumnStyles[5].Width = 75;
			dataGridTree.TableStyles[0].GridColumnStyles[6].Width = 75;
			dataGridTree.TableStyles[0].GridColumnStyles[7].Width = 75;
			dataGridTree.TableStyles[0].GridColumnStyles[8].Width = 75;
			GlobalFunctions.AutoSizeGrid(ref dataGridTree);

			// Column 4 is unit cost, 5 unit list price, 6 unit final price, 7 discount and 8 total
			// cost. A vendor only hides final price and discount. A distributor only hides cost,
			// discount and total cost, and renames column 5 in both cases.
			if(bIsVendor && !bIsDistributor)
			{
				this.dataGridTree.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit Distributor Price", this.m_dataSetHolder);
				this.dataGridTree.TableStyles[0].GridColumnStyles[6].Width = 0;
				this.dataGridTree.TableStyles[0].GridColumnStyles[7].Width = 0;
			}
			else if(bIsDistributor && !bIsVendor)
			{
				this.dataGridTree.TableStyles[0].GridColumnStyles[4].Width = 0;
				this.dataGridTree.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit Vendor Price", this.m_dataSetHolder);
				this.dataGridTree.TableStyles[0].GridColumnStyles[7].Width = 0;
				this.dataGridTree.TableStyles[0].GridColumnStyles[8].Width = 0;

			}
			else
			{
				this.dataGridTree.TableStyles[0].GridColumnStyles[5].HeaderText = Translation.Translate("Unit List Price", this.m_dataSetHolder);
			}
			HideColumnsTree();
		}
		/// <summary>
		/// Hides tree grid columns by setting their width to 0 and never widens any column.
		/// Accounting turned off hides the status column. Access below ViewOnly hides cost, total
		/// cost and contribution. Order_Item_Columns holds a serialized list of column names the
		/// user chose to hide, and when it is null no column is hidden by that list.
		/// </summary>
		private void HideColumnsTree()
		{
			if(!this.m_dataSetHolder.settings.Accounting)
			{
				this.dataGridTree.TableStyles[0].GridColumnStyles[1].Width = 0;
			}

			if(this.m_dataSetHolder.settings.AccountingAccess < (int)GlobalFunctions.AccountingAccess.ViewOnly)
			{
				this.dataGridTree.TableStyles[0].GridColumnStyles[4].Width = 0;
				this.dataGridTree.TableStyles[0].GridColumnStyles[8].Width = 0;
				this.dataGridTree.TableStyles[0].GridColumnStyles[10].Width = 0;
			}
			ArrayList al = null;
			if(m_dataSetHolder.settings.IsOrder_Item_ColumnsNull())
			{
				al = new ArrayList();
			}
			else
			{
				al = GlobalFunctions.DeserializeArrayList(this.m_dataSetHolder.settings.Order_Item_Columns);
			}
			//General settings hides
			//serial number
			if(GlobalFunctions.ListHasString(al, "SerialNumber"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[0].Width = 0;
			//accounting status
			if(GlobalFunctions.ListHasString(al, "AccountingStatus"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[1].Width = 0;
			//quantity
			if(GlobalFunctions.ListHasString(al, "Quantity"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[2].Width = 0;
			//measure
			if(GlobalFunctions.ListHasString(al, "Measure"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[3].Width = 0;
			//unit cost
			if(GlobalFunctions.ListHasString(al, "UnitCost"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[4].Width = 0;
			//unit list price
			if(GlobalFunctions.ListHasString(al, "UnitListPrice"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[5].Width = 0;
			//unit final pirce
			if(GlobalFunctions.ListHasString(al, "UnitFinalPrice"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[6].Width = 0;
			//discount
			if(GlobalFunctions.ListHasString(al, "Discount"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[7].Width = 0;
			//total cost
			if(GlobalFunctions.ListHasString(al, "TotalCost"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[8].Width = 0;
			//total price
			if(GlobalFunctions.ListHasString(al, "Revenue"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[9].Width = 0;
			//contribution
			if(GlobalFunctions.ListHasString(al, "Contribution"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[10].Width = 0;
			//production date
			if(GlobalFunctions.ListHasString(al, "ProductionDate"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[11].Width = 0;
			//ship date
			if(GlobalFunctions.ListHasString(al, "ShipDate"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[12].Width = 0;
			//warranty
			if(GlobalFunctions.ListHasString(al, "Warranty"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[13].Width = 0;
			//description
			if(GlobalFunctions.ListHasString(al, "Description"))
				this.dataGridTree.TableStyles[0].GridColumnStyles[14].Width = 0;
		}
		/// <summary>
		/// Does nothing while m_LoadingSummary is set. Otherwise it recalculates the panel fields
		/// and relabels the selected node from the stored SKU and serial number, so the tree label
		/// follows the current values.
		/// </summary>
		private void dataGridTree_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(this.m_LoadingSummary)
				return;

			this.RecalcFields(prospectProductsDS2.Products);
			TreeNode nCurrrentNode = this.treeView1.SelectedNode;
			long nOrderItemID = (long)nCurrrentNode.Tag;
			DataRow orderItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(nOrderItemID);
			if(orderItemRow==null)
				return;
			string sku = (string)this.m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)orderItemRow["Products ID"])["SKU"];
			string serialNumber = orderItemRow.IsNull("Serial Number")?"":(string)orderItemRow["Serial Number"];
			nCurrrentNode.Text = this.TreeString(sku, serialNumber);
		}
		/// <summary>
		/// Starts a move drag carrying the TreeNode itself. DragEnter accepts every drag as a move,
		/// and treeView1_DragDrop does the checks.
		/// </summary>
		private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Set the drag node and initiate the DragDrop
			
			DoDragDrop(e.Item, DragDropEffects.Move);
		}
		private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}
		/// <summary>
		/// Depth-first search for whether ID is the Tag of item or of any node below it. DragDrop
		/// uses it to refuse drops that would make an item its own ancestor.
		/// </summary>
		private bool InTreeOf(TreeNode item, long ID)
		{
			if((long)item.Tag == ID)
				return true;

			for(int i=0; i<item.Nodes.Count;i++)
				if(InTreeOf(item.Nodes[i], ID))
					return true;

			return false;
		}
		/// <summary>
		/// Reparents the dragged item under the node it is dropped on and rebuilds the tree from
		/// the data. The root cannot be moved. A target inside the dragged subtree is refused,
		/// which includes the dragged node itself. Dropping on the root (Tag 0) clears Parent,
		/// which makes the item top-level.
		/// </summary>
		private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
			{
				// Drag coordinates are in screen space and must be converted before GetNodeAt.
				Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
				TreeNode targetNode = ((TreeView)sender).GetNodeAt(pt);
				TreeNode dropped = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
				if(targetNode == null)
					return;

				if((long)dropped.Tag==0)
				{
					Translation.Alert("Cannot move root node.", this.m_dataSetHolder);
					return;
				}
					
				if(this.InTreeOf(dropped, (long)targetNode.Tag))
				{
					Translation.Alert("Cannot assign to own tree.", this.m_dataSetHolder);
					return;
				}
				if((long)targetNode.Tag==(long)dropped.Tag)
				{
					Translation.Alert("Cannot assign to own tree.", m_dataSetHolder);
					return;
				}

				long nOrderItemID = (long)dropped.Tag;
				long nTargetID = (long)targetNode.Tag;
				DataRow orderItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(nOrderItemID);
				
				if(nTargetID==0)
				{
					orderItemRow["Parent"] = System.DBNull.Value;
				}
				else
					orderItemRow["Parent"] = nTargetID;
				
				this.InitTree();
			}
		}
		/// <summary>
		/// Deletes the node's whole subtree, with children before their parent. Each existing item
		/// first has its links broken and its custom field data removed, and then its row is
		/// deleted. The root (Tag 0) has no row and is itself never deleted, so passing the root
		/// removes every item below it.
		/// </summary>
		private void DeleteTree(TreeNode parent)
		{
			foreach(TreeNode node in parent.Nodes)
			{
				DeleteTree(node);
			}
			long orderItemID = (long)parent.Tag;
			if(orderItemID == 0)//root
				return;
			DataRow itemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(orderItemID);
			if(itemRow != null)
			{
				GlobalFunctions.BreakOrderItemLinks(orderItemID, this.m_dataSetHolder);
				GlobalFunctions.DeleteOrderItemCFs(orderItemID, this.m_dataSetHolder);
				itemRow.Delete();
			}
		}
		/// <summary>
		/// Sets exported to true as soon as any item in the subtree has status Processed or above.
		/// The flag stops further searching. The root has no row, but its children are still
		/// checked.
		/// </summary>
		private void CheckTreeExportedRecursive(TreeNode node, ref bool exported)
		{
			if(exported)
				return;

			long orderItemID = (long)node.Tag;
			DataRow itemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(orderItemID);
			if(itemRow != null)
			{
				int status = (int)itemRow["Accounting Status"];
				if(status >= (int)GlobalFunctions.Accounting_Status.Processed)
				{
					exported = true;
					return;
				}
			}
			foreach(TreeNode child in node.Nodes)
			{
				CheckTreeExportedRecursive(child, ref exported);
			}
		}
		private bool CheckTreeExported(TreeNode node)
		{
			bool exported = false;
			CheckTreeExportedRecursive(node, ref exported);
			return exported;
		}
		private void button20_Click(object sender, System.EventArgs e)
		{
			if(Translation.DeleteConfirmation(this.m_dataSetHolder)==DialogResult.No)
				return;

			TreeNode currentNode = this.treeView1.SelectedNode;
			// One processed item anywhere under the selection blocks deleting the whole subtree.
			if(CheckTreeExported(currentNode))
			{
				Translation.Alert("You have exported items.  You cannot use this function.", this.m_dataSetHolder);
				return;
			}
			// Pending edits are saved while their items still exist; the grids are then rebuilt
			// without the deleted items.
			UpdateProductData();
			DeleteTree(currentNode);
			this.ProspectProducts_Load();
		}
		/// <summary>
		/// Copies the item under ParentID and then copies each child under the new copy, so the
		/// shape of the tree is repeated. Copies start at No_Transaction, and Serial Number is not
		/// among the copied columns. A ParentID of 0 leaves Parent null, so the copy is top-level.
		/// A node with no row (the root) creates nothing and passes 0 down, which makes its
		/// children's copies top-level.
		/// </summary>
		private void CopyTree(TreeNode parent, long ParentID)
		{
			long orderItemID = (long)parent.Tag;
			DataRow orderItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(orderItemID);
			long newOrderItemID = 0;
			if(orderItemRow!=null)
			{
				DataRow newItemRow = this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].NewRow();
				newItemRow["Licenses ID"] = orderItemRow["Licenses ID"];
				newItemRow["Orders ID"] = orderItemRow["Orders ID"];
				newItemRow["Products ID"] = orderItemRow["Products ID"];
				newItemRow["Quantity"] = orderItemRow["Quantity"];
				newItemRow["Unit Cost"] = orderItemRow["Unit Cost"];
				newItemRow["Unit List Price"] = orderItemRow["Unit List Price"];
				newItemRow["Unit Final Price"] = orderItemRow["Unit Final Price"];
				newItemRow["Production Date"] = orderItemRow["Production Date"];
				newItemRow["Ship Date"] = orderItemRow["Ship Date"];
				newItemRow["Accounting Status"] = (int)GlobalFunctions.Accounting_Status.No_Transaction;
				newItemRow["Description"] = orderItemRow["Description"];
				newItemRow["Measure"] = orderItemRow["Measure"];
				newItemRow["Warranty"] = orderItemRow["Warranty"];
				if(ParentID!=0)
					newItemRow["Parent"] = ParentID;
				this.m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Add(newItemRow);
				// The new ID is read after Add and becomes the parent of the copied children.
				newOrderItemID = (long)newItemRow["ID"];

				GlobalFunctions.CopyOrderItemCFS(orderItemID, newOrderItemID, this.m_dataSetHolder);
			}
			foreach(TreeNode node in parent.Nodes)
			{
				CopyTree(node, newOrderItemID);
			}
		}
		/// <summary>
		/// Makes x copies of the selected item and its subtree next to the original, under the same
		/// parent. Text that is not a number shows an alert, and 0 or a negative count returns
		/// without copying. Example: x = 3 on an item with two children adds 3 items and 6
		/// children, 9 rows in all.
		/// </summary>
		private void button_Copy_Click(object sender, System.EventArgs e)
		{
			if(Translation.Confirmation("Are you sure you want to make x copies of the selected product and its children?", this.m_dataSetHolder)==System.Windows.Forms.DialogResult.No)
				return;


			int nX = 0;
			try
			{
				nX = Int32.Parse(this.textBox_X.Text);
			}
			catch
			{
				nX = 0;
				Translation.Alert("Error in x input value.", this.m_dataSetHolder);
			}

			if(nX <= 0)
				return;

			TreeNode currentNode = this.treeView1.SelectedNode;
			long nOrderItemID = (long)currentNode.Tag;
			if(nOrderItemID==0)
			{
				Translation.Alert("You must select a product to copy.", this.m_dataSetHolder);
				return;
			}

			TreeNode parentNode = currentNode.Parent;
			// The root is the top node, so any selected item other than the root has a parent
			// node. The root's Tag 0 makes the copies top-level.
			long parentID = (long)parentNode.Tag;
			for(int i=0; i<nX; i++)
			{
				CopyTree(currentNode, parentID);
			}
			UpdateProductData();
			this.InitTree();
		}
		/// <summary>
		/// Searches the tree for the node tagged OrderItemID and sets retVal to true only when that
		/// node has children. retVal is only ever set to true, so the caller must start it at
		/// false.
		/// </summary>
		private void ProductItemHasChildrenRecursive(TreeNode node, long OrderItemID, ref bool retVal)
		{
			if((long)node.Tag == OrderItemID)
			{
				//we found it...does it have any children?
				if(node.Nodes.Count>0)
				{
					retVal = true;
				}
				return;
			}
			else
			{
				foreach(TreeNode kid in node.Nodes)
				{
					ProductItemHasChildrenRecursive(kid, OrderItemID, ref retVal);
				}
			}
		}
		private bool ProductItemHasChildren(long OrderItemID)
		{
			bool retVal=false;
			ProductItemHasChildrenRecursive(this.treeView1.Nodes[0], OrderItemID, ref retVal);
			return retVal;
		}
		/// <summary>
		/// Rebinds the contact combo to the contacts of CustomerID and selects value 0, which
		/// clears any earlier contact choice.
		/// </summary>
		private void RefreshContactsCombo(ComboBox comboBox, long CustomerID)
		{
			System.Data.DataTable dtContact;
			CreateContactsTable(CustomerID, out dtContact);
			comboBox.DataSource = dtContact;
			comboBox.DisplayMember = "Name";
			comboBox.ValueMember = "ID";
			comboBox.SelectedValue = 0L;
		}
		/// <summary>
		/// Changing the interaction account reloads its contact list, except while the form
		/// initializes.
		/// </summary>
		private void comboBox_InteractionAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_init)
				return;

			this.RefreshContactsCombo(this.comboBox_InteractionContact, (long)this.comboBox_InteractionAccount.SelectedValue);
		}
		/// <summary>
		/// Changing the task account reloads its contact list, except while the form initializes.
		/// </summary>
		private void comboBox_TaskAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_init)
				return;

			this.RefreshContactsCombo(this.comboBox_TaskContact, (long)this.comboBox_TaskAccount.SelectedValue);
		}
		/// <summary>
		/// Changing the calendar account reloads its contact list, except while the form
		/// initializes.
		/// </summary>
		private void comboBox_CalendarAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_init)
				return;

			this.RefreshContactsCombo(this.comboBox_CalendarContact, (long)this.comboBox_CalendarAccount.SelectedValue);
		}
		#endregion
	}
}
