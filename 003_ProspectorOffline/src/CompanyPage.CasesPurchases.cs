/*
 * Manages a company page's email deletion, email category filter, custom fields, cases and
 * purchases tabs, all by reading and writing the shared m_dataSetHolder.dataSetProspector tables
 * and keeping only rows for m_LicenseID or m_CustomerID. Each grid is rebuilt the same way: clear
 * its typed dataset, detach the grid's DataSource, copy matching master rows into display rows,
 * call AcceptChanges, reattach the view and auto-size. Case actions write to the Cases table, open
 * a CaseDetails dialog, then call Search and reload the dependent tabs. Purchases list this
 * customer's won order items, both in a grid and in a product tree where each replacement chain
 * appears as one node.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ProspectorOffline
{
	public partial class CompanyPage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Removes the selected email together with its zip file on disk, its Attachments row
		/// (found by the email's ID) and that file's share of this license's server space.
		/// </summary>
		private void button_deleteEmail_Click(object sender, System.EventArgs e)
		{
			int Index = dataGridEmails.CurrentRowIndex;
			if (Index < 0)
				return;

			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			CompanyPageEmails.EmailRow er = (CompanyPageEmails.EmailRow)(dataViewEmails[Index].Row);
			DataRow MessageRow= m_dataSetHolder.dataSetProspector.Tables["Attachments"].Rows.Find(er.ID);

			string ZipFileName = (string)MessageRow["ZipFileName"];
			// Path is StartupPath\Attachments\<license ID>\<directory from
			// GetAttachmentDirectory>\<zip name>; the file is deleted only if it exists, so a
			// missing file does not stop the row deletes.
			string FilePath = System.Windows.Forms.Application.StartupPath + "\\Attachments\\" + m_LicenseID.ToString() + "\\"+GetAttachmentDirectory(ZipFileName)+"\\" + ZipFileName;

			if (System.IO.File.Exists(FilePath) == true)
				System.IO.File.Delete(FilePath);

			DataRow ServerAttachmentUsageRow = m_dataSetHolder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(m_LicenseID);
			// The size is subtracted before MessageRow.Delete() because ADO.NET throws when
			// reading current values of a row already marked deleted.
			ServerAttachmentUsageRow["SpaceUsed"]= (long)ServerAttachmentUsageRow["SpaceUsed"] - (long)MessageRow["ZipFileSizeOnDisk"];
			MessageRow.Delete();

			// Deleting the typed display row removes the email from the grid; UpdateStats then
			// refreshes the counts.
			er.Delete();
			UpdateStats();
		}

		/// <summary>
		/// Builds the email category combo source: an "all" entry with ID 0 plus every non-deleted
		/// Attachment Categories row of this license.
		/// </summary>
		private void LoadCategoriesEmail()
		{
			DataTable tempTable = new DataTable("Categories");
			tempTable.Columns.Add("ID", typeof(System.Int64));
			tempTable.Columns.Add("Name", typeof(System.String));

			DataRow newRow = tempTable.NewRow();
			newRow["ID"] = (long)(0);
			newRow["Name"] = Translation.GetAll(m_dataSetHolder);
			tempTable.Rows.Add(newRow);

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"].Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;
				if ((long)dr["Licenses ID"] != m_LicenseID)
					continue;

				newRow = tempTable.NewRow();
				newRow["ID"] = dr["ID"];
				newRow["Name"] = dr["Name"];
				tempTable.Rows.Add(newRow);
			}

			DataView dv = new DataView(tempTable);
			// Sorting by Name places the "all" entry alphabetically among the categories, so it is
			// selected by value 0 below rather than by position.
			dv.Sort = "Name";

			comboBoxEmailCategory.DataSource = dv;
			comboBoxEmailCategory.DisplayMember="Name";
			comboBoxEmailCategory.ValueMember="ID";
			comboBoxEmailCategory.SelectedValue= (long)(0);
		}

		private void button16_Click_1(object sender, System.EventArgs e)
		{
			EditCustomField();
		}

		private void dataGridCustomFields_DoubleClick(object sender, System.EventArgs e)
		{
			EditCustomField();
		}

		
		/// <summary>
		/// Opens the editor for the selected custom field and writes the result back into the grid
		/// row; shared by the edit button and the grid double click.
		/// </summary>
		private void EditCustomField()
		{
			int Index = dataGridCustomFields.CurrentRowIndex;
			if (Index < 0)
				return;

			CustomFieldsDS.CustomFieldsRow cr = (CustomFieldsDS.CustomFieldsRow)(dataViewCustomFields[Index].Row);
			// Label and discount fields hold no editable value, so nothing opens for them.
			if (cr.Field_Type == (int)CustomFieldType.Label || cr.Field_Type == (int)CustomFieldType.Discount)
				return;

			CustomFieldEdit cfe = null;
			cfe = new CustomFieldEdit(cr.CustomFieldDataID, cr.CustomFieldTypeID, 0, 0, 0, m_CustomerID, 0 , m_dataSetHolder);
			cfe.ShowDialog();
			if (cfe.DialogResult == DialogResult.OK)
			{
				// m_RetVal is the formatted value to display; Url fields also copy it into URL,
				// which feeds the link shown in the grid.
				cr.Data = cfe.m_RetVal;

				if (cr.Field_Type == (int)CustomFieldType.Url)
					cr.URL = cr.Data;

				// The editor may have created a stored data row, so its ID replaces the 0 that
				// AddCustomField put there when no value existed.
				cr.CustomFieldDataID = cfe.m_CustomFieldDataID;
				// AcceptChanges keeps the display row unmodified, matching the state
				// InitCustomFields leaves every row in.
				cr.AcceptChanges();
				GlobalFunctions.AutoSizeGrid(ref dataGridCustomFields);
			}
		}

		/// <summary>
		/// Refills the custom field grid with one row per Contact-data-type field defined for this
		/// license, each filled from this customer's stored value.
		/// </summary>
		private void InitCustomFields()
		{
			customFieldsDS1.Clear();
			dataGridCustomFields.DataSource=null;

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Custom Field Types"].Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;

				//need to reference 2 for customers
				if ((int)dr["Data Type"] != (int)CustomFieldDataType.Contact)
					continue;

				if ((long)dr["Licenses ID"] != m_LicenseID)
					continue;

				// "Customers ID" tells InitCustomData which Custom Field Data column must equal
				// m_CustomerID.
				AddCustomField(m_dataSetHolder, customFieldsDS1, dr, "Customers ID", m_CustomerID);
			}
			customFieldsDS1.AcceptChanges();
			dataGridCustomFields.DataSource = this.dataViewCustomFields;
			GlobalFunctions.AutoSizeGrid(ref dataGridCustomFields);

			// Selects the first row only when one exists; setting CurrentRowIndex on an empty grid
			// is avoided.
			if (customFieldsDS1.CustomFields.Count > 0)
				dataGridCustomFields.CurrentRowIndex = 0;
		}

		/// <summary>
		/// Shared with Person: adds the grid row of the custom field type dr, filled from the
		/// stored value whose keyColumn ("Customers ID" here, "Customer Contacts ID" on a
		/// contact's page) is m_CustomerID.
		/// </summary>
		internal static void AddCustomField(Prospector.dataSetHolderType m_dataSetHolder, CustomFieldsDS customFieldsDS1, DataRow dr, string keyColumn, long m_CustomerID)
		{
			// The defaults set here (data ID 0, empty Data, Option 0, empty URL) stay in place
			// when InitCustomData finds no stored value.
			CustomFieldsDS.CustomFieldsRow cr = customFieldsDS1.CustomFields.NewCustomFieldsRow();

			cr.CustomFieldTypeID= (long)dr["ID"];
			cr.CustomFieldDataID = (long)0;
			cr.Name = (string)dr["Name"];
			cr.Data="";
			cr.Option=(long)(0);
			cr.Sequence = (int)dr["Sequence"];
			cr.Field_Type = (int)dr["Field Type"];
			cr.Length = (int)dr["Length"];
			cr.NumLines = (int)dr["NumLines"];
			cr.URL="";
			InitCustomData(m_dataSetHolder, cr, keyColumn, m_CustomerID);
			customFieldsDS1.CustomFields.AddCustomFieldsRow(cr);
		}

		/// <summary>
		/// Fills cr from the first non-deleted Custom Field Data row whose keyColumn equals
		/// m_CustomerID and whose type matches, then converts Data into its display form according
		/// to the field type.
		/// </summary>
		private static void InitCustomData(Prospector.dataSetHolderType m_dataSetHolder, CustomFieldsDS.CustomFieldsRow cr, string keyColumn, long m_CustomerID)
		{
			// Label and discount fields never look for stored data; they keep the defaults from
			// AddCustomField.
			if (cr.Field_Type != (int)CustomFieldType.Label && cr.Field_Type != (int)CustomFieldType.Discount)
			{
				foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Custom Field Data"].Rows)
				{
					if (dr.RowState == DataRowState.Deleted)
						continue;
					if (dr.IsNull(keyColumn))
						continue;
					if ((long)dr[keyColumn] != m_CustomerID)
						continue;
					if ((long)dr["Custom Field Types ID"] != cr.CustomFieldTypeID)
						continue;

					cr.CustomFieldDataID = (long)dr["ID"];
					cr.Option = dr.IsNull("Custom Field Options ID") ? (long)0 : (long)dr["Custom Field Options ID"];
					cr.Data = dr.IsNull("Data") ? "" : (string)dr["Data"];
					// Only the first matching data row is used; any later duplicates for the same
					// field and owner are ignored.
					break;
				}		
			}

			switch (cr.Field_Type)
			{
				case (int)CustomFieldType.Url:
					cr.URL = cr.Data;
					return;
				case (int)CustomFieldType.Label:
					// Labels show only as a row with no name.
					cr.Name="";
					return;
				case (int)CustomFieldType.AddressBook_Dropdown:
					// Data of a dropdown becomes the chosen option's name; when Find returns null
					// for cr.Option (for example Option left at 0 with no row of that ID) the
					// translated "not set" text is shown.
					DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Custom Field Options"].Rows.Find(cr.Option);
					if (dr != null)
						cr.Data = (string)dr["Name"];
					else
						cr.Data = Translation.GetNotSet(m_dataSetHolder);
					return;
				case (int)CustomFieldType.AddressBook_Number:
					decimal num = (decimal)0;
					if (cr.Data != "")
						num = decimal.Parse(cr.Data, System.Globalization.NumberFormatInfo.InvariantInfo);		
					// Stored numbers use invariant format and are shown with cr.Length decimals in
					// the current culture: Length 2 and Data "1234.5" give "1,234.50" under en-US,
					// and empty Data gives "0.00".
					cr.Data = num.ToString("N" + cr.Length.ToString());
					return;
				case (int)CustomFieldType.AddressBook_Date:
					if (cr.Data != "")
					{
						// Stored dates are parsed with invariant format and shown as the current
						// culture's short date; empty Data stays empty.
						DateTime dt = System.DateTime.Parse(cr.Data, System.Globalization.DateTimeFormatInfo.InvariantInfo);
						cr.Data = dt.ToShortDateString();
					}
					return;
			}
		}


		private void InitCases()
		{
			// Index 2 is the Open filter in Search's status switch, so the tab starts with open
			// cases only.
			comboBox_Status.SelectedIndex = 2;
			Search();
			if (casesDS1.Cases.Count >0)
				dataGridCases.CurrentRowIndex = 0;
		}

		/// <summary>
		/// Rebuilds the cases grid from the Cases table, keeping rows of this customer that
		/// CaseAvailable allows and that match the status combo.
		/// </summary>
		private void Search()
		{
			// Both custom field lookups are built once here and passed to every row, rather than
			// rebuilt per case.
			DataTable	CaseCFLookup = GlobalFunctions.BuildCFLookup(m_dataSetHolder, "Cases ID");
			DataTable	AccountCFLookup = GlobalFunctions.BuildCFLookup(m_dataSetHolder, "Customers ID");

			casesDS1.Cases.Clear();
			dataGridCases.DataSource=null;

			foreach (DataRow dr in m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;


				// A case with no customer counts as customer 0, so it appears only when
				// m_CustomerID is 0.
				long	CustomerID = dr.IsNull("Customers ID") ? (long)0 : (long)dr["Customers ID"];
				if (CustomerID != m_CustomerID)
					continue;

				//User Filter - which cases are available?
				if (!GlobalFunctions.CaseAvailable(dr, m_dataSetHolder))
					continue;

					//Status Filter
				switch (comboBox_Status.SelectedIndex)
				{
					// Indexes 1 to 4 filter to one status; any other index, such as 0, keeps every
					// status.
					case 1:
						if ((int)dr["Status"] != (int)CaseStatus.Pending)
							continue;
						break;
					case 2:
						if ((int)dr["Status"] != (int)CaseStatus.Open)
							continue;
						break;
					case 3:
						if ((int)dr["Status"] != (int)CaseStatus.ClosedResolved)
							continue;
						break;
					case 4:
						if ((int)dr["Status"] != (int)CaseStatus.ClosedUnresolved)
							continue;
						break;
				}
				

				CasesDS.CasesRow cr = casesDS1.Cases.NewCasesRow();
				InitCaseRow(dr, cr, CaseCFLookup, AccountCFLookup);
				casesDS1.Cases.AddCasesRow(cr);
			}
			casesDS1.AcceptChanges();
			dataGridCases.DataSource = this.dataViewCases;
			GlobalFunctions.AutoSizeGrid(ref dataGridCases);
		}

		/// <summary>
		/// Copies one Cases row into a display row, turning each foreign key into a name from its
		/// lookup table and leaving empty text where the key is null.
		/// </summary>
		private void InitCaseRow(DataRow dr, CasesDS.CasesRow cr, DataTable CaseCFLookup, DataTable AccountCFLookup)
		{
			long CaseID = (long)dr["ID"];
			cr.ID = CaseID;
			DataRow UserRow = m_dataSetHolder.dataSetProspector.Tables["Master Users"].Rows.Find((long)dr["Users ID"]);
			cr.User = (string)UserRow["User Name"];

			if (dr.IsNull("Case Reasons ID"))
				cr.CaseReason="";
			else
			{
				long CaseReasonsID = (long)dr["Case Reasons ID"];
				DataRow CR = m_dataSetHolder.dataSetProspector.Tables["Case Reasons"].Rows.Find(CaseReasonsID);
				cr.CaseReason = (string)CR["Name"];
			}

			if (dr.IsNull("Customers ID"))
			{
				cr.Company="";
				cr.CustomerID = 0;
			}
			else
			{
				DataRow CustRow = m_dataSetHolder.dataSetProspector.Tables["Customers"].Rows.Find((long)dr["Customers ID"]);
				cr.Company = (string)CustRow["Name"];
				cr.CustomerID = (long)CustRow["ID"];
			}

			if (!dr.IsNull("Customer Contacts ID"))
			{
				// PeopleID is set even when the People row is missing; Contact is then left unset.
				cr.PeopleID = (long)dr["Customer Contacts ID"];
				DataRow PeopleRow = m_dataSetHolder.dataSetProspector.Tables["People"].Rows.Find(cr.PeopleID);
				if (PeopleRow != null)
				{
					string FirstName = PeopleRow.IsNull("First Name") ? "" : (string)PeopleRow["First Name"];
					string LastName = PeopleRow.IsNull("Last Name") ? "" : (string)PeopleRow["Last Name"];
					// First and last names are joined by one space, so a missing first name gives
					// " Smith".
					cr.Contact= FirstName + " "+ LastName;
				}
			}
			cr.Start_Date = (DateTime)dr["Start Date"];


			if (dr.IsNull("Case Cycle Items ID"))
				cr.Case_Cycle_Step = "";
			else
			{
				DataRow CCI = m_dataSetHolder.dataSetProspector.Tables["Case Cycle Items"].Rows.Find((long)dr["Case Cycle Items ID"]);
				cr.Case_Cycle_Step = (string)CCI["Name"];
			}
			
			cr.Importance = (int)dr["Importance"];

			if (dr.IsNull("Customer Locations ID"))
				cr.Company_Location="";
			else
			{
				DataRow CL = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find((long)dr["Customer Locations ID"]);
				cr.Company_Location = (string)CL["Name"];
			}

			// Status codes become English words first so Translation.Translate can map them; an
			// unknown code becomes empty text.
			switch ((int)dr["Status"])
			{
				case (int)CaseStatus.Pending:
					cr.Status = "Pending";
					break;
				case (int)CaseStatus.Open:
					cr.Status = "Open";
					break;
				case (int)CaseStatus.ClosedResolved:
					cr.Status = "Closed-Resolved";
					break;
				case (int)CaseStatus.ClosedUnresolved:
					cr.Status = "Closed-Unresolved";
					break;
				default:
					cr.Status = "";
					break;
			}

			cr.Status = Translation.Translate(cr.Status, m_dataSetHolder);
			cr.Last_Status_Change = (DateTime)dr["Last Status Change"];
			
			cr.Comments = (string)dr["Comments"];

			AddCFDataCases(CaseID, cr, CaseCFLookup, AccountCFLookup);
		}

		private void comboBox_Status_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While m_init is true the change comes from form setup; InitCases sets the index and
			// calls Search itself.
			if (m_init == true)
				return;

			Search();
		}

		/// <summary>
		/// Adds a new open, normal-importance case for this customer and user, dated now, then lets
		/// the user fill it in CaseDetails.
		/// </summary>
		private void button12_Click(object sender, System.EventArgs e)
		{
			DateTime dt = DateTime.Now;
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Cases"].NewRow();

			dr["Users ID"] = m_UserID;
			dr["Licenses ID"] = m_LicenseID;
			dr["Start Date"] = dt;
			dr["Status"] = (int)CaseStatus.Open;
			dr["Last Status Change"] = dt;
			dr["Importance"] = (int)ProspectPriority.Normal;
			dr["Comments"] = "";
			dr["Customers ID"] = m_CustomerID;
			// The row is added before the dialog so its ID exists and CaseDetails can load it by
			// that ID.
			m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Add(dr);
			long ID = (long)dr["ID"];

			CaseDetails cd = new CaseDetails(true, ID, m_dataSetHolder);
			cd.ShowDialog();
			
			// If the dialog did not save, the placeholder row is looked up again and deleted so no
			// empty case is left.
			if (cd.m_CaseUpdate == false)
			{
				dr = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(ID);
				dr.Delete();
				return;
			}

			//Search again to add the new case to the datagrid
			Search();
			
			// A saved case can add interactions, tasks, events, attachments and emails, so every
			// dependent tab is reloaded.
			InitInteractions();
			Tasks_Load();
			Calendar_Load();
			SelectAttachments();
			SearchEmails();
		}

		/// <summary>
		/// Deletes the selected case, and its order if it has one, unless that order has exported
		/// items.
		/// </summary>
		private void button13_Click(object sender, System.EventArgs e)
		{
			if (Translation.DeleteConfirmation(m_dataSetHolder) == DialogResult.No)
				return;

			int Index = dataGridCases.CurrentRowIndex;
			if (Index < 0)
				return;

			CasesDS.CasesRow cr = (CasesDS.CasesRow)(dataViewCases[Index].Row);

			long ID = cr.ID;
			DataRow CasesRow = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(ID);

			// A case without an order gives OrderID 0, which skips DeleteOrder below.
			long OrderID = CasesRow.IsNull("Orders ID") ? (long)0 : (long)CasesRow["Orders ID"];
			

			if (GlobalFunctions.OrderHasExported(ref m_dataSetHolder, OrderID))
			{
				Translation.Alert("You have exported items.  You cannot use this function.", m_dataSetHolder);
				return;
			}
				

			//This call will delete the referenced child rows EXCEPT the orders table, if one exists
			GlobalFunctions.DeleteCase(ID, m_dataSetHolder);

			//Now delete the child "Order" rows if an order exists
			if (OrderID > 0)
			{
				GlobalFunctions.DeleteOrder(OrderID, m_dataSetHolder);
				LoadOrders();
			}
			
			//User Interface
			cr.Delete();


			InitInteractions();
			Tasks_Load();
			Calendar_Load();
			SelectAttachments();
			SearchEmails();
		}

		/// <summary>
		/// Opens the selected case for editing, rebuilds the cases grid and the dependent tabs,
		/// then tries to keep the same row position.
		/// </summary>
		private void EditCase()
		{
			int Index = dataGridCases.CurrentRowIndex;
			if (Index < 0)
				return;

			CasesDS.CasesRow cr = (CasesDS.CasesRow)(dataViewCases[Index].Row);
			CaseDetails cd = new CaseDetails(false, cr.ID, m_dataSetHolder);
			cd.ShowDialog();

			Search();
			InitInteractions();
			Tasks_Load();
			Calendar_Load();
			SelectAttachments();
			SearchEmails();

			// The old index is restored only if the refreshed view still has that many rows; for
			// example index 5 with 3 rows left leaves the selection where Search put it.
			if (Index < dataViewCases.Count)
				dataGridCases.CurrentRowIndex = Index;
		}

		/// <summary>
		/// DoubleClick's EventArgs carries no position, so the last mouse-down point is saved in
		/// m_x and m_y for the hit test below.
		/// </summary>
		private void dataGridCases_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_x = e.X;
			m_y = e.Y;
		}

		private void dataGridCases_DoubleClick(object sender, System.EventArgs e)
		{
			DataGrid.HitTestInfo hti = dataGridCases.HitTest(m_x , m_y);
			// Only a double click on the row header opens the case; clicks inside cells are
			// ignored.
			if (hti.Type != DataGrid.HitTestType.RowHeader)
				return;
			EditCase();
		}

		private void linkLabel4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The label's text itself is used as the URL; an empty label opens nothing.
			string Url = linkLabel4.Text;
			if (Url=="")
				return;
			JaltelinWebBrowser aw = new JaltelinWebBrowser(Url);
			aw.Show();
		}

		private void comboBox15_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_init == true)
				return;
			Calendar_Load();
		}


		private void button14_Click(object sender, System.EventArgs e)
		{
			EditDetails();
		}

		private void button15_Click(object sender, System.EventArgs e)
		{
			EditCase();
		}

		/// <summary>
		/// Rebuilds the purchases grid from Order Items whose order exists, is marked won and
		/// belongs to this customer, then rebuilds the product dropdown and the product tree.
		/// </summary>
		private void InitPurchases()
		{
			purchasesDS1.Clear();
			dataGridPurchases.DataSource=null;

		
			foreach (DataRow OrderItemRow in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (OrderItemRow.RowState == DataRowState.Deleted)
					continue;

				DataRow OrdRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderItemRow["Orders ID"]);
				if (OrdRow == null)
					continue;

				bool	OrderWon = OrdRow.IsNull("Won") ? false : (bool)OrdRow["Won"];
				if (!OrderWon)
					continue;
				
				long CustomerID = OrdRow.IsNull("Customers ID") ? (long)0 : (long)OrdRow["Customers ID"];
				// An order with no customer counts as 0 and is excluded even if m_CustomerID were
				// 0.
				if (CustomerID == 0 || CustomerID != m_CustomerID )
					continue;

				PurchasesDS.PurchasesRow pr = purchasesDS1.Purchases.NewPurchasesRow();
				InitPurchaseRow(pr, OrderItemRow);
				purchasesDS1.Purchases.AddPurchasesRow(pr);
			}


			purchasesDS1.AcceptChanges();
			dataGridPurchases.DataSource = this.dataViewPurchases;
			InitProductDropdown();
			GlobalFunctions.AutoSizeGrid(ref dataGridPurchases);
			
			// Width 0 hides a column: column 3 when links are unavailable, column 1 in
			// contacts-only mode or without customer service, column 0 in contacts-only mode.
			if (m_dataSetHolder.settings.LinkAvailable == false)
				dataGridPurchases.TableStyles[0].GridColumnStyles[3].Width = 0;
			if (m_dataSetHolder.settings.ContactsOnly == true || m_dataSetHolder.settings.CustomerService == false)
				dataGridPurchases.TableStyles[0].GridColumnStyles[1].Width = 0;
			if (m_dataSetHolder.settings.ContactsOnly == true)
				dataGridPurchases.TableStyles[0].GridColumnStyles[0].Width = 0;


			// The tree is rebuilt after the grid and ends by selecting its root, which refreshes
			// the second purchases grid.
			InitTreeProducts();
			
		}
		/// <summary>
		/// Builds the product combo from the distinct SKUs in the purchases grid, with a "not set"
		/// entry of ID 0 first.
		/// </summary>
		private void InitProductDropdown()
		{
			DataTable	dt = new DataTable("Products");
			dt.Columns.Add( new DataColumn("ID", typeof (long)));
			dt.Columns.Add( new DataColumn("SKU", typeof (string)));

			DataColumn[] PrimaryKey = new DataColumn[1];
			PrimaryKey[0] = dt.Columns["SKU"];
			// SKU is the primary key so Rows.Find can detect a SKU already added; with duplicates,
			// the first row in SKU order supplies the ID.
			dt.PrimaryKey = PrimaryKey;

			DataView dv = new DataView(purchasesDS1.Purchases);
			dv.Sort = "SKU";

			DataRow dr = dt.NewRow();
			dr["ID"] =0;
			dr["SKU"] = Translation.GetNotSet(m_dataSetHolder);
			dt.Rows.Add(dr);
			
			for (int i=0; i < dv.Count; i++)
			{
				PurchasesDS.PurchasesRow pr =(PurchasesDS.PurchasesRow)(dv[i].Row);
				if (dt.Rows.Find(pr.SKU) != null)
					continue;

				DataRow newRow = dt.NewRow();

				//Need to go back to the original order item row because for exports, the ProductID will be negative
				DataRow po = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(pr.ID);

				newRow["ID"] = po["Products ID"];
				newRow["SKU"] = pr.SKU;

				dt.Rows.Add(newRow);
			}

			comboBox_Product.DataSource = dt;
			comboBox_Product.ValueMember="ID";
			comboBox_Product.DisplayMember="SKU";
			comboBox_Product.SelectedIndex = 0;
		}

		/// <summary>
		/// Builds a tree label: SKU "AB1" with serial "77" gives "AB1 (77)", and an empty serial
		/// gives just "AB1".
		/// </summary>
		private string TreeString(string SKU, string SerialNumber)
		{
			string	Tag="";
			if (SerialNumber != "")
				Tag = " (" + SerialNumber + ")";
			return SKU + Tag;
			
		}

		/// <summary>
		/// Follows the replacement chain forward from dr, each step taking the first row whose
		/// ReplacementParentID is the current ID; if 10 was replaced by 12 and 12 by 15, passing 10
		/// returns the row of 15.
		/// </summary>
		private DataRow GetFinalReplacement(DataRow dr, DataTable dt)
		{
			DataRow dr2 = dr;

			DataView dv = new DataView(dt);
			dv.RowFilter = "[ReplacementParentID] = " + dr2["ID"].ToString();
			while (dv.Count > 0)
			{
				dr2 = dv[0].Row;
				dv.RowFilter = "[ReplacementParentID] = " + dr2["ID"].ToString();
			}
			return dr2;
			
		}

		/// <summary>
		/// Adds under parent every original item (ReplacementParentID 0) whose parent maps to
		/// parent's Tag, showing each item as its final replacement, and recurses into each new
		/// node.
		/// </summary>
		private void InitTreeRecursiveProducts(TreeNode parent, DataTable dt, DataTable parentReplacements)
		{
			long ParentID = (long)parent.Tag;
			DataView dv = new DataView(dt);
			dv.RowFilter = "[ReplacementParentID] = 0";
			dv.Sort = "SKU";
			for (int  i=0; i < dv.Count ; i++)
			{
				DataRow dr = dv[i].Row;
				
				if (dr.RowState == DataRowState.Deleted)
					continue;

				long Parent = (long)dr["Parent"];

				//See if this row has had its Parents replacement added into it
				DataRow ParentReplacement = parentReplacements.Rows.Find(Parent);
				if (ParentReplacement != null)
					Parent = (long)ParentReplacement["Replacement"];

				if (Parent != ParentID)
					continue;

				
				//Get the replacement row for is record. 
				DataRow FinalReplacementRow = GetFinalReplacement(dr, dt);
				//If this is a replacement row, add it in the parent table and record its ID
				if ((long)FinalReplacementRow["ID"] != (long)dr["ID"])
				{
					// The mapping is recorded before the recursive call below so that this item's
					// children, searched during that call, can already be remapped.
					DataRow rr = parentReplacements.NewRow();
					rr["ID"] = dr["ID"];
					rr["Replacement"] = FinalReplacementRow["ID"];
					parentReplacements.Rows.Add(rr);
				}

				TreeNode tn = new TreeNode();
				// The tag is the final replacement's ID, which SelectItemTreeProducts uses to find
				// the Order Items row to show.
				tn.Tag = (long)FinalReplacementRow["ID"];
				tn.Text =TreeString(FinalReplacementRow["SKU"].ToString(), FinalReplacementRow["SerialNumber"].ToString());
				parent.Nodes.Add(tn);
				InitTreeRecursiveProducts(tn, dt, parentReplacements);
			}
		}

		
		/// <summary>
		/// Builds a flat table of this customer's won order items (parent, SKU, serial and the item
		/// each one replaces) and turns it into the product tree under an "All Products" root.
		/// </summary>
		private void InitTreeProducts()
		{
			DataTable dt = new DataTable("Tree");
			dt.Columns.Add(new DataColumn("ID", typeof(long)));
			dt.Columns.Add(new DataColumn("Parent", typeof(long)));
			dt.Columns.Add(new DataColumn("SKU", typeof(string)));
			dt.Columns.Add(new DataColumn("SerialNumber", typeof(string)));
			dt.Columns.Add(new DataColumn("ReplacementParentID", typeof(long)));


			DataTable TableReplacements = new DataTable("TableReplacements");
			TableReplacements.Columns.Add(new DataColumn("ID", typeof(long)));
			TableReplacements.Columns.Add(new DataColumn("Replacement", typeof(long)));

			DataColumn[] PrimaryKey = new DataColumn[1];
			PrimaryKey[0] = TableReplacements.Columns["ID"];
			TableReplacements.PrimaryKey = PrimaryKey;
			
			foreach (DataRow OrderItemRow in m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows)
			{
				if (OrderItemRow.RowState == DataRowState.Deleted)
					continue;

				DataRow OrdRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find((long)OrderItemRow["Orders ID"]);
				if (OrdRow == null)
					continue;

				bool	OrderWon = OrdRow.IsNull("Won") ? false : (bool)OrdRow["Won"];
				if (!OrderWon)
					continue;
				
				long	CustomerID = OrdRow.IsNull("Customers ID") ? (long)0 : (long)OrdRow["Customers ID"];
				if (CustomerID == 0 || CustomerID != m_CustomerID)
					continue;

				DataRow newRow = dt.NewRow();
				newRow["ID"] = OrderItemRow["ID"];
				// A null Parent becomes 0, which equals the root's Tag, so such items appear at
				// top level.
				newRow["Parent"] = OrderItemRow.IsNull("Parent") ? 0 : (long)OrderItemRow["Parent"];
				newRow["SerialNumber"] = OrderItemRow.IsNull("Serial Number") ? "" : (string)OrderItemRow["Serial Number"];
				DataRow ProductRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)OrderItemRow["Products ID"]);
				newRow["SKU"] = ProductRow["SKU"];
				// A null Replacement Parent ID becomes 0, which marks an original item for
				// InitTreeRecursiveProducts.
				newRow["ReplacementParentID"] = OrderItemRow.IsNull("Replacement Parent ID") ? (long)0 : (long)OrderItemRow["Replacement Parent ID"];

				dt.Rows.Add(newRow);
			}
			
			dt.AcceptChanges();
			treeView2.Nodes.Clear();
			TreeNode root = new TreeNode();
			// Tag 0 marks the root; button16_Click refuses to replace it.
			root.Tag =(long)(0);
			root.Text= Translation.Translate("All Products", m_dataSetHolder);
			treeView2.Nodes.Add(root);
			InitTreeRecursiveProducts(root, dt, TableReplacements);
			treeView2.SelectedNode = treeView2.Nodes[0];
			root.ExpandAll();
			
			// The root is selected here, so the detail grid shows a row only if Order Items has a
			// row with ID 0.
			SelectItemTreeProducts();
		}

		/// <summary>
		/// Fills the second purchases grid with the selected item followed by each item it
		/// replaced, following Replacement Parent ID back: selecting 15 in the chain 10 → 12 → 15
		/// shows 15, 12, 10.
		/// </summary>
		private void SelectItemTreeProducts()
		{
			purchasesDS2.Clear();;
			long ID = (long)treeView2.SelectedNode.Tag;
			DataRow OrderItemRow = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(ID);

			if (OrderItemRow != null)
			{
				PurchasesDS.PurchasesRow pr = purchasesDS2.Purchases.NewPurchasesRow();
				InitPurchaseRow(pr, OrderItemRow);
				purchasesDS2.Purchases.AddPurchasesRow(pr);

				//set its parents too
				while (!OrderItemRow.IsNull("Replacement Parent ID"))
				{
					OrderItemRow = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find((long)OrderItemRow["Replacement Parent ID"]);
					pr = purchasesDS2.Purchases.NewPurchasesRow();
					InitPurchaseRow(pr, OrderItemRow);
					purchasesDS2.Purchases.AddPurchasesRow(pr);
				}
			}
			
			purchasesDS2.AcceptChanges();
			GlobalFunctions.AutoSizeGrid(ref dataGridPurchases2);
	
			// The same column-hiding rules as the main purchases grid keep both grids consistent.
			if (m_dataSetHolder.settings.LinkAvailable == false)
				dataGridPurchases2.TableStyles[0].GridColumnStyles[3].Width = 0;
			if (m_dataSetHolder.settings.ContactsOnly == true || m_dataSetHolder.settings.CustomerService == false)
				dataGridPurchases2.TableStyles[0].GridColumnStyles[1].Width = 0;
			if (m_dataSetHolder.settings.ContactsOnly == true)
				dataGridPurchases2.TableStyles[0].GridColumnStyles[0].Width = 0;
		}
		/// <summary>
		/// Copies one Order Items row into a purchase display row, resolving location, linked case
		/// or order, SKU, vendor, dates and the serial of the item it replaces.
		/// </summary>
		private void InitPurchaseRow(PurchasesDS.PurchasesRow pr, DataRow dr)
		{
			pr.ID = (long)dr["ID"];

			long	OrderID = (long)dr["Orders ID"];
			DataRow OrderRow = m_dataSetHolder.dataSetProspector.Tables["Orders"].Rows.Find(OrderID);
			if (OrderRow == null)
				pr.AccountLocation="";
			else
			{
				// An order without a location uses key 0; when Find finds no row the location is
				// empty.
				long LocationID = OrderRow.IsNull("Customer Locations ID") ? (long)0 : (long)OrderRow["Customer Locations ID"];
				DataRow LocationRow = m_dataSetHolder.dataSetProspector.Tables["Customer Locations"].Rows.Find(LocationID);
				if (LocationRow == null)
					pr.AccountLocation="";
				else
					pr.AccountLocation= (string)LocationRow["Name"];
			}

			DataRow ProductRow = m_dataSetHolder.dataSetProspector.Tables["Products"].Rows.Find((long)dr["Products ID"]);


			DataView dv = new DataView(m_dataSetHolder.dataSetProspector.Tables["Cases"].Copy());
			// Only the first case whose Orders ID matches is used as the link.
			dv.RowFilter = "[Orders ID] = " + OrderID.ToString();
			long CaseID = 0;
			if (dv.Count > 0)
				CaseID = (long)dv[0].Row["ID"];

			//User Filter - Only set the CaseID if the user has permissions to see this case
			if (CaseID > 0)
			{
				// If a case exists but the user cannot see it, neither CaseID nor OrderID is set,
				// so no link is offered.
				if (GlobalFunctions.CaseAvailable(dv[0].Row, m_dataSetHolder))
					pr.CaseID = CaseID;
			}
			else
			{
				//no case - only link to the order if they have permissions to view it
				if (GlobalFunctions.OrderAvailable(OrderRow, m_dataSetHolder))
					pr.OrderID = OrderID;
			}

			pr.SKU=(string)ProductRow["SKU"];

			DataRow Prov = m_dataSetHolder.dataSetProspector.Tables["Licenses"].Rows.Find((long)ProductRow["Licenses ID"]);
			// Vendor is the name of the Licenses row that owns the product.
			pr.Vendor= (string)Prov["Name"];

			pr.SerialNumber = dr.IsNull("Serial Number") ? "" : (string)dr["Serial Number"];
			pr.Quantity = dr.IsNull("Quantity") ? (decimal)0 :(decimal)dr["Quantity"];
			pr.Measure = dr.IsNull("Measure") ? "" :(string)dr["Measure"];
			pr.ProductionDate= (DateTime)dr["Production Date"];
			pr.ShipDate = (DateTime)dr["Ship Date"];
			// Warranty is stored as a date and shown as the short date, or empty when null.
			pr.Warranty = dr.IsNull("Warranty") ? "" : ((DateTime)dr["Warranty"]).ToShortDateString();

			long ReplacementParentID = dr.IsNull("Replacement Parent ID") ? 0 : (long)dr["Replacement Parent ID"];
			// An original item uses key 0 here; when no row is found, Replaces is empty.
			DataRow ReplacesRow = m_dataSetHolder.dataSetProspector.Tables["Order Items"].Rows.Find(ReplacementParentID);
			if (ReplacesRow == null)
				pr.Replaces="";
			else
				pr.Replaces=ReplacesRow.IsNull("Serial Number") ? "" : (string)ReplacesRow["Serial Number"];

			
		}
		

		private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SelectItemTreeProducts();
		}

		private void button16_Click(object sender, System.EventArgs e)
		{
			// Starts a product replacement for the selected tree item by creating an open case for
			// this customer and opening CaseDetails with that order item's ID.
			TreeNode tn = treeView2.SelectedNode;
			long ID = (long)tn.Tag;
			// Tag 0 is the "All Products" root, which is not a product.
			if (ID == 0)
				return;

			if (Translation.Confirmation("Are you sure you want to replace the selected product?", m_dataSetHolder) == DialogResult.No)
				return;

			//Replacement Product
			DateTime dt = DateTime.Now;
			DataRow dr = m_dataSetHolder.dataSetProspector.Tables["Cases"].NewRow();

			dr["Users ID"] = m_UserID;
			dr["Licenses ID"] = m_LicenseID;
			dr["Start Date"] = dt;
			dr["Status"] = (int)CaseStatus.Open;
			dr["Last Status Change"] = dt;
			dr["Importance"] = (int)ProspectPriority.Normal;
			dr["Comments"] = "";
			dr["Customers ID"] = m_CustomerID;
			m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Add(dr);
			// The case row is added first so its ID exists for CaseDetails.
			long CaseID = (long)dr["ID"];

			CaseDetails cd = new CaseDetails(false, CaseID, m_dataSetHolder, 0, 0, ID);
			cd.ShowDialog();
			// An unsaved dialog leaves the placeholder case, which is deleted here; both grids are
			// refreshed either way.
			if (cd.m_CaseUpdate == false)
			{
				dr = m_dataSetHolder.dataSetProspector.Tables["Cases"].Rows.Find(CaseID);
				dr.Delete();
			}
			
			Search();
			// InitPurchases also rebuilds the tree, so any new replacement item appears under its
			// original.
			InitPurchases();
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int TabIndex = tabControl1.SelectedIndex;
			switch (TabIndex)
			{
				// Purchases are rebuilt every time their tab is selected, so they reflect changes
				// made in other tabs.
				case 8:			//purchases
					InitPurchases();
					break;
				
			}
		}

		private void linkLabelEditCategories_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The category editor works directly on the shared Attachment Categories table, so
			// afterwards every list that shows or filters by category is reloaded.
			string Col = Translation.Translate("Attachment Categories", m_dataSetHolder);
			CategoryEdit ce = new CategoryEdit(m_dataSetHolder, CategoryEdit.CategoryEditType.Attachment, 0, m_dataSetHolder.dataSetProspector.Tables["Attachment Categories"], Col);
			ce.ShowDialog();
			LoadCategories();
			LoadCategoriesNew();
			SelectAttachments();
			EmailsLoad();
			UpdateStats();
		}

		private void linkLabelIntCatEdit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string Col = Translation.Translate("Interaction Categories", m_dataSetHolder);
			// Interaction categories live in the Prospect Conversation Categories table; only the
			// interactions list depends on them here.
			CategoryEdit ce = new CategoryEdit(m_dataSetHolder, CategoryEdit.CategoryEditType.Interaction, 0, m_dataSetHolder.dataSetProspector.Tables["Prospect Conversation Categories"], Col);
			ce.ShowDialog();
			InitInteractions();
		}

		private void linkLabelCFEdit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// After fields are added or changed, the grid is rebuilt and the tab name refreshed
			// through InitTabName.
			CustomFieldAdmin cf = new CustomFieldAdmin(m_dataSetHolder, CustomFieldDataType.Contact);
			cf.ShowDialog();
			InitCustomFields();
			InitTabName();
		}

		private partial class ContactInfoColumn : DataGridLinkButtonColumn
		{
			/// <summary>
			/// The page that created this column, kept so the column can reach its members.
			/// </summary>
			CompanyPage m_p;
			public ContactInfoColumn(CompanyPage p) : base()
			{
				m_p = p;
			}
		}
	}
}
