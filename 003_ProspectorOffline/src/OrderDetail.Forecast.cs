using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ProspectorOffline
{
	/// <summary>
	/// The forecast tab, the resize handling, the product summary refresh and the e-mail list of
	/// the opportunity editor.
	/// </summary>
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stops the forecast grids' change handlers while their tables are rebuilt.
		/// </summary>
		private bool m_LoadingForecast;

		/// <summary>
		/// Mono's DataGrid refuses a current row before its window exists, and the grids on tab
		/// pages not shown yet have none; their windows are made before OrderDetail_Load selects
		/// rows in them.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			CreateGridHandles(this);
			base.OnLoad(e);
		}

		private void CreateGridHandles(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is DataGrid && !control.IsHandleCreated)
				{
					IntPtr handle = control.Handle;
				}
				CreateGridHandles(control);
			}
		}

		/// <summary>
		/// Ends the edit of the grid's current cell so its value reaches the row. Mono's grid
		/// fails repainting the row header of a row it has not laid out yet (one added while its
		/// tab was hidden); the value is committed by then, so that failure is ignored.
		/// </summary>
		private void EndGridEdit(DataGrid grid, DataGridColumnStyle column, int rowNumber)
		{
			try
			{
				grid.EndEdit(column, rowNumber, false);
			}
			catch (IndexOutOfRangeException)
			{
			}
		}

		private void OrderDetail_Resize(object sender, System.EventArgs e)
		{
			// Skipped until OrderDetail_Load has measured the offsets.
			if (!m_init)
				DoResize();
		}

		/// <summary>
		/// Each grid, panel and tab control keeps the gap to the form's right and bottom edges
		/// that OrderDetail_Load measured. The forecast apply row keeps its gap to the bottom.
		/// </summary>
		private void DoResize()
		{
			tabControl1.SetBounds(tabControl1.Location.X, tabControl1.Location.Y, this.Width - m_diffWidth, this.Height - m_diffHeight);
			tabControl2.SetBounds(tabControl2.Location.X, tabControl2.Location.Y, this.Width - m_diffWidthTab2, this.Height - m_diffHeightTab2);
			dataGridTree.SetBounds(dataGridTree.Location.X, dataGridTree.Location.Y, this.Width - m_diffWidthTreeGrid, dataGridTree.Height);
			dataGrid4.SetBounds(dataGrid4.Location.X, dataGrid4.Location.Y, this.Width - m_diffWidthCalendar, this.Height - m_diffHeightCalendar);
			dataGrid3.SetBounds(dataGrid3.Location.X, dataGrid3.Location.Y, this.Width - m_diffWidthInteractions, this.Height - m_diffHeightInteractions);
			dataGrid5.SetBounds(dataGrid5.Location.X, dataGrid5.Location.Y, this.Width - m_diffWidthForecasts, this.Height - m_diffHeightForecasts);
			dataGrid1.SetBounds(dataGrid1.Location.X, dataGrid1.Location.Y, this.Width - m_diffWidthProducts, this.Height - m_diffHeightProducts);
			dataGrid7.SetBounds(dataGrid7.Location.X, dataGrid7.Location.Y, this.Width - m_diffWidthAttachments, this.Height - m_diffHeightAttachments);
			dataGrid_Tasks.SetBounds(dataGrid_Tasks.Location.X, dataGrid_Tasks.Location.Y, this.Width - m_diffWidthTasks, this.Height - m_diffHeightTasks);
			dataGridEmails.SetBounds(dataGridEmails.Location.X, dataGridEmails.Location.Y, this.Width - m_diffWidthEmails, this.Height - m_diffHeightEmails);
			dataGridCustomFields.SetBounds(dataGridCustomFields.Location.X, dataGridCustomFields.Location.Y, this.Width - m_diffWidthCustom, this.Height - m_diffHeightCustom);
			panel8.SetBounds(panel8.Location.X, panel8.Location.Y, this.Width - m_diffWidthPanel, this.Height - m_diffHeightPanel);
			button14.Location = new Point(button14.Location.X, this.Height - m_diffButton);
			comboBox12.Location = new Point(comboBox12.Location.X, button14.Location.Y + 1);
		}

		#region --------------- Products ----------------
		/// <summary>
		/// Loads the detail grid for the product of the current summary row, or empties it when
		/// no row is current.
		/// </summary>
		private void SelectDetails()
		{
			int nSelected = dataGrid2.CurrentRowIndex;
			if (nSelected < 0 || nSelected >= dataView4.Count)
			{
				ClearDetailGrid();
				return;
			}

			ProspectProductSummaryDS.ProspectProductSummaryRow row = (ProspectProductSummaryDS.ProspectProductSummaryRow)dataView4[nSelected].Row;

			// Binding the detail grid moves its current cell; that must not be taken for an edit.
			bool loading = m_LoadingSummary;
			m_LoadingSummary = true;
			LoadDetailGrid(row.ProductID, row.SKU);
			m_LoadingSummary = loading;
		}

		/// <summary>
		/// Recomputes quantity, revenue and contribution of every summary row from the order's
		/// items, with the same role rules as LoadProductGrid, without rebuilding the grids. A
		/// product with no items left is removed from the summary.
		/// </summary>
		private void RecalcSummary()
		{
			bool loading = m_LoadingSummary;
			m_LoadingSummary = true;

			bool V_isDistributor = GetIsDistributor();
			ProspectProductSummaryDS.ProspectProductSummaryDataTable summary = prospectProductSummaryDS1.ProspectProductSummary;
			summary.QuantityColumn.ReadOnly = false;
			summary.RevenueColumn.ReadOnly = false;
			summary.ContributionColumn.ReadOnly = false;

			for (int i = summary.Count - 1; i >= 0; i--)
			{
				ProspectProductSummaryDS.ProspectProductSummaryRow row = summary[i];
				if (row.RowState == DataRowState.Deleted)
					continue;

				bool V_isVendor = GetIsVendor(row.ProductID);
				bool found = false;
				decimal TheQuantity = 0;
				decimal TheRevenue = 0;
				decimal TheContribution = 0;

				foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
				{
					if (dr.RowState == DataRowState.Deleted || (long)dr["Orders ID"] != m_OrderID || (long)dr["Products ID"] != row.ProductID)
						continue;

					found = true;
					decimal Quantity = (decimal)dr["Quantity"];
					TheQuantity += Quantity;
					if (V_isVendor && !V_isDistributor)
					{
						TheRevenue += GetTotalPrice(Quantity, (decimal)dr["Unit List Price"]);
						TheContribution += GetContribution(Quantity, (decimal)dr["Unit Cost"], (decimal)dr["Unit List Price"]);
					}
					else if (V_isDistributor && !V_isVendor)
					{
						TheRevenue += GetTotalPrice(Quantity, (decimal)dr["Unit Final Price"]);
						TheContribution += GetContribution(Quantity, (decimal)dr["Unit List Price"], (decimal)dr["Unit Final Price"]);
					}
					else
					{
						TheRevenue += GetTotalPrice(Quantity, (decimal)dr["Unit Final Price"]);
						TheContribution += GetContribution(Quantity, (decimal)dr["Unit Cost"], (decimal)dr["Unit Final Price"]);
					}
				}

				if (!found)
				{
					row.Delete();
					continue;
				}

				// Only changed values are written, so an unchanged row stays unchanged.
				if (row.Quantity != TheQuantity)
					row.Quantity = TheQuantity;
				if (row.Revenue != TheRevenue)
					row.Revenue = TheRevenue;
				if (row.Contribution != TheContribution)
					row.Contribution = TheContribution;
			}

			prospectProductSummaryDS1.AcceptChanges();
			m_LoadingSummary = loading;
		}

		/// <summary>
		/// A new summary row loads its product's details; edits made in the details of the
		/// previous product are saved first.
		/// </summary>
		private void dataGrid2_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingSummary)
				return;

			UpdateProductData();
			SelectDetails();
		}

		/// <summary>
		/// Opens the custom fields of the order item selected in the detail grid.
		/// </summary>
		private void linkLabel_Custom_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			int nSelected = dataGrid1.CurrentRowIndex;
			if (nSelected < 0 || nSelected >= dataView5.Count)
				return;

			UpdateProductData();
			ProspectProductsDS.ProductsRow prodRow = (ProspectProductsDS.ProductsRow)dataView5[nSelected].Row;
			OrderItemCustom oc = new OrderItemCustom(prodRow.ID, this.m_LicenseID, this.m_dataSetHolder);
			oc.ShowDialog();
			SelectDetails();
		}
		#endregion

		#region --------------- E-mails ----------------
		private void EmailsLoad()
		{
			LoadCategoriesEmail();
			SearchEmails();
		}

		/// <summary>
		/// Lists the archived e-mails filed under this opportunity, with the account page's rules.
		/// </summary>
		private void SearchEmails()
		{
			CompanyPage.SearchEmails(m_dataSetHolder, companyPageEmails1, dataGridEmails, dataViewEmails, (long)comboBoxEmailCategory.SelectedValue, 0, m_OrderID);
		}
		#endregion

		#region --------------- Forecast ----------------
		/// <summary>
		/// Days between production and shipping of a product, from its product type; 0 when the
		/// type does not give one.
		/// </summary>
		private int GetDaysLeadTime(long ProductID)
		{
			DataRow productRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
			if (productRow == null || productRow.IsNull("Product Types ID"))
				return 0;

			DataRow typeRow = m_dataSetHolder.dataSetProspector.Tables["Product Types"].Rows.Find((long)productRow["Product Types ID"]);
			if (typeRow == null || typeRow.IsNull("Days Lead Time"))
				return 0;

			return (int)typeRow["Days Lead Time"];
		}

		/// <summary>
		/// Rebuilds the forecast: one summary row per product of the order (quantity and revenue
		/// added up with the role rules of the product grid, and the lead time) and the calculated
		/// contract date. The details of the first product are shown.
		/// </summary>
		private void SalesForecasts_Load()
		{
			m_LoadingForecast = true;

			label_ContractDateCalculated.Text = GetContractDate().ToShortDateString();

			dataGrid6.DataSource = null;
			dataGrid5.DataSource = null;
			dataTableForecastDetails.Clear();
			dataTableForecastSummary.Clear();

			bool V_isDistributor = GetIsDistributor();

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState == DataRowState.Deleted || (long)dr["Orders ID"] != m_OrderID)
					continue;

				long ProductID = (long)dr["Products ID"];
				DataRow summaryRow = null;
				foreach (DataRow sr in dataTableForecastSummary.Rows)
				{
					if ((long)sr["ProductID"] == ProductID)
					{
						summaryRow = sr;
						break;
					}
				}

				if (summaryRow == null)
				{
					DataRow drProducts = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find(ProductID);
					summaryRow = dataTableForecastSummary.NewRow();
					summaryRow["ProductID"] = ProductID;
					summaryRow["Vendor"] = (string)m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)drProducts["Licenses ID"])["Name"];
					summaryRow["SKU"] = (string)drProducts["SKU"];
					summaryRow["Description"] = drProducts.IsNull("Description") ? "" : (string)drProducts["Description"];
					summaryRow["DaysLeadTime"] = GetDaysLeadTime(ProductID);
					summaryRow["Quantity"] = (decimal)0;
					summaryRow["Revenue"] = (decimal)0;
					dataTableForecastSummary.Rows.Add(summaryRow);
				}

				summaryRow["Quantity"] = (decimal)summaryRow["Quantity"] + (decimal)dr["Quantity"];
				summaryRow["Revenue"] = (decimal)summaryRow["Revenue"] + GetForecastRevenue(dr, V_isDistributor);
			}

			dataTableForecastSummary.AcceptChanges();
			dataGrid6.DataSource = dataViewForecastSummary;
			if (dataViewForecastSummary.Count > 0)
				dataGrid6.CurrentRowIndex = 0;

			m_LoadingForecast = false;

			LoadForecastDetails();
			GlobalFunctions.AutoSizeGrid(ref dataGrid6);
		}

		/// <summary>
		/// The revenue of one order item as the product grids count it for this user's role.
		/// </summary>
		private decimal GetForecastRevenue(DataRow dr, bool V_isDistributor)
		{
			bool V_isVendor = GetIsVendor((long)dr["Products ID"]);
			if (V_isVendor && !V_isDistributor)
				return GetTotalPrice((decimal)dr["Quantity"], (decimal)dr["Unit List Price"]);

			return GetTotalPrice((decimal)dr["Quantity"], (decimal)dr["Unit Final Price"]);
		}

		/// <summary>
		/// Lists the items of the product of the current forecast summary row with their
		/// production and ship dates; the calculated ship date is the order's contract date.
		/// </summary>
		private void LoadForecastDetails()
		{
			m_LoadingForecast = true;

			dataGrid5.DataSource = null;
			dataTableForecastDetails.Clear();

			int nSelected = dataGrid6.CurrentRowIndex;
			if (nSelected >= 0 && nSelected < dataViewForecastSummary.Count)
			{
				long ProductID = (long)dataViewForecastSummary[nSelected].Row["ProductID"];
				bool V_isDistributor = GetIsDistributor();
				DateTime ContractDate = (DateTime)m_OrderRow["Contract Date"];

				foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
				{
					if (dr.RowState == DataRowState.Deleted || (long)dr["Orders ID"] != m_OrderID || (long)dr["Products ID"] != ProductID)
						continue;

					DataRow detailRow = dataTableForecastDetails.NewRow();
					detailRow["ID"] = dr["ID"];
					detailRow["Quantity"] = dr["Quantity"];
					detailRow["Revenue"] = GetForecastRevenue(dr, V_isDistributor);
					detailRow["ProductionDate"] = dr["Production Date"];
					detailRow["ShipDate"] = dr["Ship Date"];
					detailRow["ShipDateCalculated"] = ContractDate;
					detailRow["AccountingStatusNum"] = dr["Accounting Status"];
					dataTableForecastDetails.Rows.Add(detailRow);
				}
			}

			// Loaded rows count as unchanged, so only the user's date edits are written back.
			dataTableForecastDetails.AcceptChanges();
			dataGrid5.DataSource = dataViewForecastDetails;

			m_LoadingForecast = false;
			GlobalFunctions.AutoSizeGrid(ref dataGrid5);
		}

		private void dataGrid6_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingForecast)
				return;

			UpdateForecastData();
			LoadForecastDetails();
		}

		/// <summary>
		/// Writes the production and ship dates edited in the forecast details into the order
		/// items, and the forecast lock into the order. Items that are processed in accounting
		/// keep their dates.
		/// </summary>
		private void UpdateForecastData()
		{
			if (dataGrid5.CurrentRowIndex != -1 && dataGrid5.CurrentRowIndex < dataViewForecastDetails.Count)
			{
				// end editing at the current cell
				DataGridColumnStyle dgcs = dataGrid5.TableStyles[dataViewForecastDetails.Table.TableName].GridColumnStyles[dataGrid5.CurrentCell.ColumnNumber];
				EndGridEdit(dataGrid5, dgcs, dataGrid5.CurrentCell.RowNumber);
				dataViewForecastDetails[dataGrid5.CurrentCell.RowNumber].Row.EndEdit();
			}

			foreach (DataRow row in dataTableForecastDetails.Rows)
			{
				if (row.RowState != DataRowState.Modified)
					continue;

				if ((int)row["AccountingStatusNum"] >= (int)GlobalFunctions.Accounting_Status.Processed)
				{
					row.RejectChanges();
					Translation.ExportedMessage(m_dataSetHolder);
					continue;
				}

				DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find((long)row["ID"]);
				if (dr == null)
					continue;

				dr["Production Date"] = row["ProductionDate"];
				dr["Ship Date"] = row["ShipDate"];
			}

			dataTableForecastDetails.AcceptChanges();

			bool OldLock = !m_OrderRow.IsNull("Forecast Lock") && (bool)m_OrderRow["Forecast Lock"];
			if (OldLock != checkBox_ForecastLock2.Checked)
				m_OrderRow["Forecast Lock"] = checkBox_ForecastLock2.Checked;
		}

		/// <summary>
		/// Applies the date adjustment chosen in comboBox12 (values 0 to 6, see Translate): #1 sets
		/// the contract date to the calculated one, #2 sets every ship date to the contract date,
		/// #3 sets every production date to its ship date minus the product's lead time. Items
		/// processed in accounting keep their dates.
		/// </summary>
		private void button14_Click(object sender, System.EventArgs e)
		{
			if (comboBox12.SelectedValue == null)
				return;

			UpdateForecastData();

			int Choice = (int)comboBox12.SelectedValue;

			if (Choice == 0 || Choice >= 3)
			{
				DateTime OldContractDate = (DateTime)m_OrderRow["Contract Date"];
				DateTime NewContractDate = GetContractDate();
				this.textBox_ContractDate.Text = NewContractDate.ToShortDateString();
				// The row takes the new date first, so UpdateDetails below sees no change and
				// moves no item dates by itself; only choice 3 ("#1 and move") moves them.
				m_OrderRow["Contract Date"] = NewContractDate;
				if (Choice == 3)
					UpdateAllProductionShipDatesInterval(NewContractDate.Subtract(OldContractDate).Days);
			}

			DateTime ContractDate = (DateTime)m_OrderRow["Contract Date"];

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (dr.RowState == DataRowState.Deleted || (long)dr["Orders ID"] != m_OrderID)
					continue;

				if ((int)dr["Accounting Status"] >= (int)GlobalFunctions.Accounting_Status.Processed)
					continue;

				if (Choice == 1 || Choice == 4 || Choice == 6)
					dr["Ship Date"] = ContractDate;

				if (Choice == 2 || Choice == 5)
					dr["Production Date"] = ((DateTime)dr["Ship Date"]).AddDays(-GetDaysLeadTime((long)dr["Products ID"]));

				if (Choice == 6)
					dr["Production Date"] = ContractDate;
			}

			UpdateDetails();

			SalesForecasts_Load();

			ProspectProducts_Load();
		}
		#endregion
	}
}
